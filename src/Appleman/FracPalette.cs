namespace Galdanor.Appleman
{
    using System.Collections.Generic;
    using System.Drawing;

    /// <summary>
    /// The palette expanded to one ARGB value per colour step. Each item gives Count entries that
    /// fade from its own colour to the next item's colour; the last item fades back into item 0,
    /// as ColorFlowControl draws the cyclic palette.
    /// </summary>
    internal class FracPalette
    {
        private int[] m_ColorValues;

        public FracPalette(FracPaletteData data)
        {
            List<FracPaletteItem> items = data.Items;
            List<int> values = new List<int>();
            for (int i = 0; i < items.Count; i++)
            {
                Color from = items[i].Color;
                Color to = items[(i + 1) % items.Count].Color;
                int count = items[i].Count;
                for (int step = 0; step < count; step++)
                {
                    values.Add(Color.FromArgb(
                        from.R + (to.R - from.R) * step / count,
                        from.G + (to.G - from.G) * step / count,
                        from.B + (to.B - from.B) * step / count).ToArgb());
                }
            }
            m_ColorValues = values.ToArray();
        }

        public int ColorCount
        {
            get { return m_ColorValues.Length; }
        }

        /// <summary>
        /// ARGB values, as they are written into the tile bitmaps
        /// </summary>
        public int[] ColorValues
        {
            get { return m_ColorValues; }
        }
    }
}
