using System;

namespace Galdanor.Appleman
{
    /// <summary>
    /// Calculation of one rectengle in the complex number palne
    /// </summary>
    internal partial class FracTile
    {
        /// <summary>
        /// Definitions for special points
        /// </summary>
        public const int DEEP_EXCEEDS_LIMIT = -1;
        /// <summary>
        /// These markers are negative so they can never collide with a real iteration count, which
        /// is always at least 1.
        /// </summary>
        public const int NOT_COMPUTED = -2;
        /// <summary>
        /// This marker is returned only by corner checks and is never stored in the pixel data.
        /// </summary>
        public const int DIFFERENT_COLORS = -3;
        
        /// <summary>
        /// lower left corner of rectangle in the complex number plane
        /// </summary>
        private double m_x1;
        private double m_y1;
        
        /// <summary>
        /// width and height of rectangle in the complex number plane
        /// </summary>
        private double m_TileSizeX;
        private double m_TileSizeY;
        
        /// <summary>
        /// width and height of rectangle pixel count
        /// </summary>
        private int m_xs;
        private int m_ys;
        
        /// <summary>
        /// Extern data
        /// </summary>
        private object m_Tag;
        
        /// <summary>
        /// Pixeluebersetzte Daten
        /// </summary>
        private bool m_Computed;
        private int[] m_PixelData;
        
        /// <summary>
        /// Calculation may be terminated.
        /// Frequently checked in calculation function.
        /// </summary>
        private volatile bool m_AbortComputing;
        
        /// <summary>
        /// fractal picture deep
        /// </summary>
        private int m_MaxDeep = 32;
        
        /// <summary>
        /// calculation method
        /// </summary>
        public enum ComputeMethod
        {
            Double,
            Decimal,
        }
        
        /// <summary>
        /// calculation method
        /// </summary>
        private FracTile.ComputeMethod m_Method;

        /// <summary>
        /// creates a calculation rectangle
        /// </summary>
        /// <param name="x1">left position in the complex number plane</param>
        /// <param name="y1">lower position in the complex number plane</param>
        /// <param name="tileSizeX">width in the complex number plane</param>
        /// <param name="tileSizeY">height in the complex number plane</param>
        /// <param name="xs">width in pixels</param>
        /// <param name="ys">height in pixels</param>
        public FracTile(double x1, double y1, double tileSizeX, double tileSizeY, 
            int xs, int ys)
        {
            // The size limit keeps xs*ys within 100,000,000 cells, well within the int array size
            // used by Compute.
            if (xs < 1 || ys < 1 || xs > 10000 || ys > 10000)
                throw new Exception(
                    string.Format("Invalid fractal tile size {0}x{1}.", xs, ys));
            
            m_x1 = x1;
            m_y1 = y1;
            
            m_TileSizeX = tileSizeX;
            m_TileSizeY = tileSizeY;
            
            m_xs = xs;
            m_ys = ys;
            
            m_Computed = false;
            m_PixelData = null;
        }

        /// <summary>
        /// width
        /// </summary>
        public int Width
        {
            get { return m_xs; }
            set { m_xs = value; }
        }

        /// <summary>
        /// height
        /// </summary>
        public int Height
        {
            get { return m_ys; }
            set { m_ys = value; }
        }

        /// <summary>
        /// Calculation is done
        /// </summary>
        public bool Computed
        {
            get { return m_Computed; }
        }

        /// <summary>
        /// Calculation result
        /// </summary>
        public int[] PixelData
        {
            get { return m_PixelData; }
        }

        /// <summary>
        /// fractal picture deep
        /// </summary>
        public int MaxDeep
        {
            get
            { 
                return m_MaxDeep; 
            }
            set
            { 
                m_MaxDeep = value;
                // A depth below 1 is raised to 1 so the iteration loop always runs at least once.
                if (m_MaxDeep < 1)
                    m_MaxDeep = 1;
            }
        }

        /// <summary>
        /// calculation method
        /// </summary>
        public FracTile.ComputeMethod Method
        {
            get
            {
                return m_Method;
            }
            set
            {
                m_Method = value;
            }
        }

        /// <summary>
        /// Externally defined data
        /// </summary>
        public object Tag
        {
            get { return m_Tag; }
            set { m_Tag = value; }
        }
    }
}
