/*
 * Holds an ordered list of palette entries, built from a given sequence, deep-copied from another
 * instance, or filled with a default the first time Items is read while no list exists. Readers
 * therefore never see a null list.
 */
namespace Galdanor.Appleman
{
    using System.Collections.Generic;
    using System.Drawing;

    internal class FracPaletteData
    {
        private List<FracPaletteItem> m_Items;

        public FracPaletteData()
        {
        }

        public FracPaletteData(IEnumerable<FracPaletteItem> list)
        {
            if (list == null) return;

            this.m_Items = new List<FracPaletteItem>(list);
        }

        public FracPaletteData(FracPaletteData x)
        {
            if (x == null) return;

            m_Items = new List<FracPaletteItem>();

            // Reading x.Items makes the source build its default first if it had none, and each
            // entry is copied with the item constructor, so the two palettes share no entries.
            foreach(FracPaletteItem item in x.Items)
            {
                m_Items.Add(new FracPaletteItem(item));
            }
        }

        public List<FracPaletteItem> Items
        {
            get
            {
                if(m_Items == null)
                {
                    GenerateDefaultPalette();
                }
                return m_Items;
            }
        }

        private void GenerateDefaultPalette()
        {
            m_Items = new List<FracPaletteItem>();
        
            m_Items.Add(new FracPaletteItem(Color.Blue, 64));
            m_Items.Add(new FracPaletteItem(Color.Red, 64));
            m_Items.Add(new FracPaletteItem(Color.Yellow, 64));
            m_Items.Add(new FracPaletteItem(Color.Green, 64));
        }
    }
}
