/*
 * Pairs a fractal tile with the bitmap it is drawn into, and ties their cleanup together:
 * disposing the item aborts any computation still running on the tile and disposes the bitmap,
 * clearing both references.
 */
namespace Galdanor.Appleman
{
    using System;
    using System.Drawing;

    class FracTileItem : IDisposable
    {
        private FracTile m_Tile;
        private Bitmap m_TileBitmap;

        #region Properties

        public Bitmap TileBitmap
        {
            get { return m_TileBitmap; }
            set { m_TileBitmap = value; }
        }

        internal FracTile Tile
        {
            get { return m_Tile; }
            set { m_Tile = value; }
        }

        #endregion

        #region IDisposable Members

        public void Dispose()
        {
            Dispose(true);
        }

        ~FracTileItem()
        {
            Dispose(false);
        }

        protected virtual void Dispose(bool disposing)
        {
            // Only the explicit Dispose path touches the tile and bitmap; the finalizer passes
            // false and releases nothing.
            if (disposing)
            {
                if (m_Tile != null)
                {
                    m_Tile.AbortComputing();
                    m_Tile = null;
                }

                if (m_TileBitmap != null)
                {
                    m_TileBitmap.Dispose();
                    m_TileBitmap = null;
                }
            }
        }
        #endregion
    }
}
