/*
 * Callback interface for reporting that a FracTile has finished.
 */
namespace Galdanor.Appleman
{
    internal interface IProgressNotify
    {
        void TileFinished(FracTile tile);
    }
}
