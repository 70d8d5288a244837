/*
 * A first-in, first-out list of tiles waiting to be computed, shared by worker threads; every
 * access takes the same lock, which Sync also hands out.
 */
namespace Galdanor.Appleman
{
    using System.Collections.Generic;

    class FracTileQueue
    {
        private List<FracTile> m_Tiles = new List<FracTile>();
        private object m_Sync = new object();

        public object Sync
        {
            get { return m_Sync; }
        }

        public void AddTile(FracTile tile)
        {
            if (tile == null) return;

            lock (m_Sync)
            {
                m_Tiles.Add(tile);
            }
        }

        public FracTile GetNextTile()
        {
            // Returns null when the queue is empty, which workers treat as the signal to go idle.
            FracTile returnTile = null;
            lock (m_Sync)
            {
                if (m_Tiles.Count > 0)
                {
                    returnTile = m_Tiles[0];
                    m_Tiles.RemoveAt(0);
                }
            }
            return returnTile;
        }

        public void Clear()
        {
            lock (m_Sync)
            {
                m_Tiles.Clear();
            }
        }
    }
}
