using System;
using System.Drawing.Imaging;

namespace Galdanor.Appleman
{
    internal partial class FracTile
    {
        /// <summary>
        /// Canculate color data of a point
        /// </summary>
        /// <param name="xrel">horizontal pixel position</param>
        /// <param name="yrel">vertical pixel position</param>
        /// <returns>color data, values beyond number of colors in palette are usable</returns>
        private int ComputeDeepAt(int xrel, int yrel)
        {
            // If further computing is no longer required return early
            if (m_AbortComputing)
                return FracTile.NOT_COMPUTED;

            // Both branches compute the same iteration; the decimal branch trades speed for more
            // mantissa digits at deep zoom.
            if (m_Method == FracTile.ComputeMethod.Double)
            {
                // Calculate normal point on complex number plane
                double a0 = m_x1 + xrel * m_TileSizeX / m_xs;
                // Pixel to plane: with x1 = -2.5, size 2.0 and 128 pixels, pixel 64 maps to -2.5 +
                // 64*2/128 = -1.5.
                double b0 = m_y1 + yrel * m_TileSizeY / m_ys;

                // Break after so many steps
                int steps = 0;

                // Start of iteration
                double a = a0;
                double b = b0;

                // Start of loop
                while (steps < m_MaxDeep)
                {
                    ++steps;

                    // Z = (A+Bi) * (A+Bi)  +  (a0+b0i)
                    double aa = a * a - b * b + a0;
                    double bb = 2 * a * b + b0;
                    a = aa;
                    b = bb;

                    double a2 = a * a;
                    double b2 = b * b;
                
                    // Maybe we can iterate through infinity ;-)
                    if (a2 > 1.0e20 || b2 > 1.0e20)
                        return FracTile.DEEP_EXCEEDS_LIMIT;

                    // square of absolute value is da*da + db*db
                    // Needed: complex distance from zero point greater then 3.0
                    double abs2 = a2 + b2;
                    // A radius of 3 is used instead of the usual 2; any point that leaves it
                    // escapes, and the returned step count becomes the colour index.
                    if (abs2 > 9.0)
                        return steps;
                }
            }
            else
            {
                // Calculate normal point on complex number plane
                decimal a0 = (decimal)(m_x1 + xrel * m_TileSizeX / m_xs);
                // The start point is computed in double, so its precision is limited to double
                // even in decimal mode; only the iteration gains precision.
                decimal b0 = (decimal)(m_y1 + yrel * m_TileSizeY / m_ys);

                // Break after so many steps
                int steps = 0;

                // Start of iteration
                decimal a = a0;
                decimal b = b0;

                // Start of loop
                while (steps < m_MaxDeep)
                {
                    ++steps;

                    // Z = (A+Bi) * (A+Bi)  +  (a0+b0i)
                    decimal aa = a * a - b * b + a0;
                    decimal bb = 2 * a * b + b0;
                    a = aa;
                    b = bb;

                    decimal a2 = a * a;
                    decimal b2 = b * b;
                
                    // Maybe we can iterate through infinity ;-)
                    if (a2 > 1.0e20m || b2 > 1.0e20m)
                        return FracTile.DEEP_EXCEEDS_LIMIT;

                    // square of absolute value is a2 + b2
                    // Needed: complex distance from zero point greater then 3.0
                    decimal abs2 = a2 + b2;
                    if (abs2 > 9.0m)
                        return steps;
                }
            }

            // This value becomes black, because it is not greater then 3.0
            return FracTile.DEEP_EXCEEDS_LIMIT;
        }

        /// <summary>
        /// Make the drawing using all settings
        /// </summary>
        public void Compute()
        {
            if (m_AbortComputing)
                return;
            // A restarted tile is marked incomplete before its array is replaced.
            m_Computed = false;
            
            // allocate array for all points
            int arraysize = m_xs * m_ys;
            m_PixelData = new int[arraysize];
            for (int i=0; i < arraysize; ++i)
               m_PixelData[i] = FracTile.NOT_COMPUTED;

            // Inclusive pixel bounds, so a 128-pixel tile spans 0..127.
            ComputeRectangle(0, 0, m_xs - 1, m_ys - 1);

            // A tile aborted part way stays uncomputed, which keeps it out of the bitmap cache.
            m_Computed = !m_AbortComputing;
        }

        /// <summary>
        /// Abort computing
        /// </summary>
        public void AbortComputing()
        {
            m_AbortComputing = true;
        }

        /// <summary>
        /// Get cached or compute one point
        /// </summary>
        /// <param name="x">horizontal relative position</param>
        /// <param name="y">vertiacl relative position</param>
        private int GetColorAt(int x, int y)
        {
            int pos = y * m_xs + x;
            int color = m_PixelData[pos];
            // Every pixel is computed at most once, because neighbouring rectangles share border
            // lines.
            if (color == FracTile.NOT_COMPUTED)
            {
                color = ComputeDeepAt(x, y);
                // If an abort occurs, NOT_COMPUTED is stored again, so the pixel is not treated as
                // a valid depth.
                m_PixelData[pos] = color;
            }
            return color;
        }

        /// <summary>
        /// Unconditionally compute all points of a rectangle
        /// </summary>
        /// <param name="x1">left position</param>
        /// <param name="y1">top position</param>
        /// <param name="x2">right position</param>
        /// <param name="y2">bottom position</param>
        private void ComputeFullRectangle(int x1, int y1, int x2, int y2)
        {
            for (int x=x1; x <= x2; ++x)
            {
                for (int y=y1; y <= y2; ++y)
                {
                    if (m_AbortComputing)
                        return;
                    GetColorAt(x, y);
                }
            }
        }

        /// <summary>
        /// Test all corner points of a rectangle
        /// </summary>
        /// <param name="x1">left position</param>
        /// <param name="y1">top position</param>
        /// <param name="x2">right position</param>
        /// <param name="y2">bottom position</param>
        /// <returns>if all corners are equal return this color, otherwise DIFFERENT_COLORS</returns>
        private int GetSameColorAtRectangle(int x1, int y1, int x2, int y2)
        {
            // Get some help if possible
            int first = GetColorAt(x1, y1);

            // Horizontal line
            for (int x=x1; x <= x2; ++x)
            {
                if (m_AbortComputing)
                    return FracTile.NOT_COMPUTED;

                int pos = y1 * m_xs + x;
                // Border pixels are read from the array without being computed; any that are still
                // NOT_COMPUTED differ from the first value and force a split, so only already
                // computed borders can trigger a fill.
                int color = m_PixelData[pos];
                if (color != first)
                    return FracTile.DIFFERENT_COLORS;
                
                pos = y2 * m_xs + x;
                color = m_PixelData[pos];
                if (color != first)
                    return FracTile.DIFFERENT_COLORS;
            }
            
            // Vertical line
            for (int y=y1 + 1; y <= y2 - 1; ++y)
            {
                if (m_AbortComputing)
                    return FracTile.NOT_COMPUTED;
                
                int pos = y * m_xs + x1;
                int color = m_PixelData[pos];
                if (color != first)
                    return FracTile.DIFFERENT_COLORS;
                
                pos = y * m_xs + x2;
                color = m_PixelData[pos];
                if (color != first)
                    return FracTile.DIFFERENT_COLORS;
            }
            
            // OK, all corners are the same
            return first;
        }
        
        /// <summary>
        /// Fill a rectangle with one color
        /// </summary>
        /// <param name="x1">left position</param>
        /// <param name="y1">top position</param>
        /// <param name="x2">right position</param>
        /// <param name="y2">bottom position</param>
        /// <param name="color">color to fill with</param>
        private void FillColorRectangle(int x1, int y1, int x2, int y2, int color)
        {
            for (int x=x1; x <= x2; ++x)
            {
                for (int y=y1; y <= y2; ++y)
                {
                    int pos = y * m_xs + x;
                    m_PixelData[pos] = color;
                }
            }
        }

        /// <summary>
        /// This is the recursive function to compute a rectangle
        /// </summary>
        /// <param name="x1">left position</param>
        /// <param name="y1">top position</param>
        /// <param name="x2">right position</param>
        /// <param name="y2">bottom position</param>
        private void ComputeRectangle(int x1, int y1, int x2, int y2)
        {
            // Calculation was aborted
            if (m_AbortComputing)
                return;
            
            int dx = x2 - x1;
            int dy = y2 - y1;
            
            // Small enough to be fully computed
            if (dx < 2 || dy < 2)
            {
                ComputeFullRectangle(x1, y1, x2, y2);
                return;
            }
            
            // Check if edges of rectangle have all same color
            // If all edges (Icorners in fact) have the same color try this value
            int color = GetSameColorAtRectangle(x1, y1, x2, y2);
            // An aborted border check returns NOT_COMPUTED, which is not DIFFERENT_COLORS, so the
            // interior is filled with NOT_COMPUTED and stays blank.
            if (color != FracTile.DIFFERENT_COLORS)
            {
                // Fill interior of rectangle with that color
                FillColorRectangle(x1 + 1, y1 + 1, x2 - 1, y2 - 1, color);
                return;
            }
            
            // Divide rectangle into 2 parts
            int m;
            if (dx > dy)
            {
                // The halves share column m, so the shared line is read from the cache in the
                // second call instead of being recomputed.
                m = x1 + dx / 2;
                ComputeRectangle(x1, y1, m, y2);
                ComputeRectangle(m, y1, x2, y2);
            }
            else
            {
                m = y1 + dy / 2;
                ComputeRectangle(x1, y1, x2, m);
                ComputeRectangle(x1, m, x2, y2);
            }
        }
    }
}
