using System;
using System.Collections.Generic;
using System.Globalization;
using System.Threading;
using System.Drawing;
using System.Drawing.Imaging;
using System.Runtime.InteropServices;
using Galdanor.Util;

namespace Galdanor.Appleman
{
    /// <summary>
    /// Manages complete fractal drawing
    /// </summary>
    internal class FracDrawing : IDisposable
    {
        /// <summary>
        /// Tile data
        /// </summary>
        private double m_XOrigin;
        
        /// <summary>
        /// Tile data
        /// </summary>
        private double m_YOrigin;
        
        /// <summary>
        /// Tile data
        /// </summary>
        private double m_TileSize;
        
        /// <summary>
        /// Fractal picture deep
        /// </summary>
        private int m_MaxDeep = 500;
        
        /// <summary>
        /// Calculation of fractal picture
        /// </summary>
        private Dictionary<string, FracTileItem> m_Tiles;
        
        /// <summary>
        /// Thread pool for tile calculation
        /// </summary>
        private FracTileThreadPool m_ThreadPool;

        /// <summary>
        /// Picture size for one tile
        /// </summary>
        private int m_TilePixelCount = 128;
        
        /// <summary>
        /// Palette to use for drawing tile
        /// </summary>
        private FracPaletteData m_PaletteData = null;

        /// <summary>
        /// Palette to use for drawing tile
        /// </summary>
        private FracPalette m_Palette = null;

        /// <summary>
        /// Compute method
        /// </summary>
        private FracTile.ComputeMethod m_Method;
        
        /// <summary>
        /// Temporary storage before tile is complete computed
        /// </summary>
        private Bitmap m_TempBitmap;
        
        /// <summary>
        /// Color of points that are not in the mandelbrotset
        /// </summary>
        private Color m_BackgroundColor;

        /// <summary>
        /// Create an empty drawing
        /// </summary>
        public FracDrawing()
        {
            // Whole mandelbrotset on the beginning
            m_XOrigin = -0.5;
            // Start() repeats these values, so the two must be changed together to keep the
            // initial view and the reset view identical.
            m_YOrigin = 0.0;
            m_TileSize = 2.0;

            // Prepare fractal calculation objects
            m_Tiles = new Dictionary<string, FracTileItem>();
            // The pool is created before any tile can be requested; GetRelativeTile dereferences
            // it without a null check.
            m_ThreadPool = new FracTileThreadPool();

            // Allocate temporary bitmap
            m_TempBitmap = new Bitmap(m_TilePixelCount, m_TilePixelCount, 
                PixelFormat.Format32bppArgb);

            // Set default background color
            m_BackgroundColor = Color.Black;
        }

        /// <summary>
        /// Origin of whole set tiles
        /// </summary>
        public double XOrigin
        {
            get { return m_XOrigin; }
        }
        public double YOrigin
        {
            get { return m_YOrigin; }
        }

        /// <summary>
        /// Size of whole norm set tiles
        /// </summary>
        public double TileSize
        {
            get { return m_TileSize; }
        }

        /// <summary>
        /// Size of a tile in pixels
        /// </summary>
        public int TilePixelCount
        {
            get { return m_TilePixelCount; }
        }
        
        /// <summary>
        /// Notification target for progress information
        /// </summary>
        public IProgressNotify NotifyTarget
        {
            get 
            {
                // The pool is null after Dispose, so the notify target reads as null instead of
                // throwing.
                if (m_ThreadPool == null)
                    return null;
                else
                    return m_ThreadPool.NotifyTarget;
            }
            set 
            {
                // Setting the target after Dispose is silently ignored.
                if (m_ThreadPool == null)
                    return;
                else
                    m_ThreadPool.NotifyTarget = value;
            }
        }

        /// <summary>
        /// Fractal picture deep
        /// </summary>
        public int MaxDeep
        {
            get
            { 
                return m_MaxDeep; 
            }
            set
            { 
                // An unchanged value returns early, so reassigning the same depth does not throw
                // away all computed tiles.
                if (m_MaxDeep == value)
                    return;
                m_MaxDeep = value;
                OnMaxDeepChanged(EventArgs.Empty);
            }
        }
        
        /// <summary>
        /// Compute method
        /// </summary>
        public FracTile.ComputeMethod Method
        {
            get
            {
                return m_Method;
            }
            set
            {
                // As with MaxDeep, only a real change aborts the running work and clears the
                // tiles.
                if (m_Method == value)
                    return;
                m_Method = value;
                OnMethodChanged(EventArgs.Empty);
            }
        }
        
        /// <summary>
        /// Palette to use for drawing tile
        /// </summary>
        internal FracPaletteData PaletteData
        {
            get 
            {
                if  (m_PaletteData == null)
                {
                    // A lazily created palette data object makes the derived palette stale, so it
                    // is reset together with it.
                    m_PaletteData = new FracPaletteData();
                    m_Palette = null;
                }
                return m_PaletteData; 
            }
            set 
            {
                // Cached bitmaps were coloured with the old palette; they are freed and rebuilt on
                // the next request, while the tile depth data is kept.
                m_PaletteData = value;
                m_Palette = null;
                FreeAllCachedBitmaps();
            }
        }
        
        /// <summary>
        /// Color of points that are not in the mandelbrotset
        /// </summary>
        public Color BackGroundColor
        {
            get
            {
                return m_BackgroundColor;
            }
            set
            {
                // Background colour is baked into cached bitmaps, so they must be rebuilt even
                // though the tiles need no recomputation.
                m_BackgroundColor = value;
                FreeAllCachedBitmaps();
            }
        }

        /// <summary>
        /// Palette to use for drawing tile
        /// </summary>
        internal FracPalette Palette
        {
            get 
            {
                // The palette is rebuilt only on demand after PaletteData changes, so swapping
                // palettes costs nothing until a tile is drawn.
                if (m_Palette == null)
                    m_Palette = new FracPalette(PaletteData);
                return m_Palette; 
            }
        }

        /// <summary>
        /// Drop all tiles and stop running calculations
        /// </summary>
        private void AbortAndPrepareNewComputing()
        {
            // Tiles are disposed before the dictionary is cleared; clearing first would lose the
            // references and leak the bitmaps.
            foreach (FracTileItem item in m_Tiles.Values)
                item.Dispose();
            m_Tiles.Clear();
            // Queued and running calculations for the dropped tiles are stopped so they no longer
            // compete with the new view.
            if (m_ThreadPool != null)
                m_ThreadPool.StopComputing();
        }

        /// <summary>
        /// Transfer tile data into a bitmap using the palette
        /// </summary>
        /// <param name="img">bitmap to fill</param>
        /// <param name="tile">tile with calculation result</param>
        /// <param name="palette">palette to use</param>
        /// <param name="backgroundColor">color of points that are not in the mandelbrotset</param>
        private static void CopyTileToBitmap(Bitmap img, FracTile tile, FracPalette palette, Color backgroundColor)
        {
            int colorCount = palette.ColorCount;
            int[] colorValues = palette.ColorValues;
            int width = tile.Width;
            int height = tile.Height;
            int[] pixelData = tile.PixelData;

            BitmapData bitmapData = img.LockBits(new Rectangle(0, 0, width, height),
                ImageLockMode.WriteOnly, PixelFormat.Format32bppArgb);
            // Stride is in bytes; with 4 bytes per 32-bit pixel, a stride of 512 gives 128 ints
            // per line. Rows are addressed by stride, not by width, because the two may differ.
            int lineLength = bitmapData.Stride / 4;
            int[] buffer = new int[lineLength * height];
            int background = backgroundColor.ToArgb();

            if (pixelData != null)
            {
                for (int y=0; y < height; ++y)
                {
                    for (int x=0; x < width; ++x)
                    {
                        // Positive depths cycle through the palette, so with 64 colours a depth of
                        // 130 uses entry 2. Zero and the negative markers (limit exceeded, not yet
                        // computed) all show as background.
                        int deep = pixelData[width * y + x];
                        if (deep > 0)
                            buffer[y * lineLength + x] = colorValues[deep % colorCount];
                        else
                            buffer[y * lineLength + x] = background;
                    }
                }
            }
            else
            {
                // A tile whose computation has not started yet has no pixel data and is drawn
                // entirely in the background colour.
                for (int y=0; y < height; ++y)
                {
                    for (int x=0; x < width; ++x)
                        buffer[y * lineLength + x] = background;
                }
            }

            // The whole buffer, including any stride padding, is copied in one call and must
            // happen before UnlockBits.
            Marshal.Copy(buffer, 0, bitmapData.Scan0, lineLength * height);
            img.UnlockBits(bitmapData);
        }

        /// <summary>
        /// Create a new bitmap from tile data
        /// </summary>
        /// <param name="tile">tile with calculation result</param>
        /// <param name="palette">palette to use</param>
        /// <param name="backgroundColor">color of points that are not in the mandelbrotset</param>
        /// <returns>new bitmap</returns>
        internal static Bitmap MakeBitmapFrom(FracTile tile, FracPalette palette, Color backgroundColor)
        {
            int width = tile.Width;
            int height = tile.Height;
            Bitmap bitmap = new Bitmap(width, height, PixelFormat.Format32bppArgb);
            CopyTileToBitmap(bitmap, tile, palette, backgroundColor);
            return bitmap;
        }

        /// <summary>
        /// Get cached bitmap or draw the current state of a tile
        /// </summary>
        /// <param name="item">tile to draw</param>
        /// <returns>bitmap of the tile</returns>
        private Bitmap GetTileBitmap(FracTileItem item)
        {
            if (item == null)
                return null;
            // A cached bitmap is returned as is, so any change that affects colouring must dispose
            // it first, as FreeAllCachedBitmaps does.
            if (item.TileBitmap != null)
                return item.TileBitmap;
            if (item.Tile == null)
                return null;

            // Complete tiles get their own cached bitmap
            if (item.Tile.Computed)
            {
                // Only finished tiles are cached, because their pixel data will not change any
                // more.
                item.TileBitmap = MakeBitmapFrom(item.Tile, Palette, m_BackgroundColor);
                return item.TileBitmap;
            }

            // Incomplete tiles are drawn into the temporary bitmap
            CopyTileToBitmap(m_TempBitmap, item.Tile, Palette, m_BackgroundColor);
            // All unfinished tiles share this one bitmap, so the caller must draw it before
            // requesting the next tile, which overwrites it.
            return m_TempBitmap;
        }

        /// <summary>
        /// Get bitmap of a tile relative to the origin, start computing if necessary
        /// </summary>
        /// <param name="rx">horizontal tile index</param>
        /// <param name="ry">vertical tile index</param>
        /// <returns>bitmap of the tile</returns>
        public Bitmap GetRelativeTile(int rx, int ry)
        {
            // The key uses tile indices relative to the origin, formatted invariantly so negative
            // indices such as "-1_2" stay unambiguous.
            string key = string.Format(CultureInfo.InvariantCulture, "{0}_{1}", rx, ry);
            if (m_Tiles.ContainsKey(key))
                return GetTileBitmap(m_Tiles[key]);

            FracTileItem item = new FracTileItem();
            // Tile index times tile size gives the lower-left corner, so with origin -0.5 and size
            // 2.0, index rx = -1 starts at x = -2.5.
            double x1 = m_XOrigin + rx * m_TileSize;
            double y1 = m_YOrigin + ry * m_TileSize;
            item.Tile = new FracTile(x1, y1, m_TileSize, m_TileSize,
                m_TilePixelCount, m_TilePixelCount);
            // Depth and method are fixed when the tile is created; later changes reach it only
            // through the abort-and-clear path.
            item.Tile.MaxDeep = m_MaxDeep;
            item.Tile.Method = Method;
            // The tile is registered before it is queued, so a repeated request while it computes
            // finds it instead of queuing a duplicate.
            m_Tiles[key] = item;
            m_ThreadPool.AddTileToQueue(item.Tile);
            return GetTileBitmap(item);
        }

        /// <summary>
        /// Set new origin and tile size
        /// </summary>
        /// <param name="xOrigin">horizontal origin</param>
        /// <param name="yOrigin">vertical origin</param>
        /// <param name="tileSize">size of a tile in the complex number plane</param>
        public void SetNewScale(double xOrigin, double yOrigin, double tileSize)
        {
            m_XOrigin = xOrigin;
            m_YOrigin = yOrigin;
            m_TileSize = tileSize;
            // Every scale change discards all tiles, because their coordinates are relative to the
            // old origin and size.
            AbortAndPrepareNewComputing();
        }

        /// <summary>
        /// Restart with whole mandelbrotset
        /// </summary>
        public void Start()
        {
            m_XOrigin = -0.5;
            m_YOrigin = 0.0;
            m_TileSize = 2.0;
            AbortAndPrepareNewComputing();
        }

        /// <summary>
        /// Free all bitmaps of complete tiles
        /// </summary>
        private void FreeAllCachedBitmaps()
        {
            foreach (FracTileItem item in m_Tiles.Values)
            {
                if (item.TileBitmap != null)
                {
                    item.TileBitmap.Dispose();
                    item.TileBitmap = null;
                }
            }
        }

        /// <summary>
        /// Free all resources
        /// </summary>
        /// <param name="disposing">called from Dispose</param>
        protected virtual void Dispose(bool disposing)
        {
            if (disposing)
            {
                // Work is stopped before the pool is disposed so no worker is still writing into a
                // tile that is being released.
                AbortAndPrepareNewComputing();
                if (m_ThreadPool != null)
                {
                    m_ThreadPool.Dispose();
                    m_ThreadPool = null;
                }
                if (m_TempBitmap != null)
                {
                    m_TempBitmap.Dispose();
                    m_TempBitmap = null;
                }
            }
        }

        ~FracDrawing()
        {
            Dispose(false);
        }

        public void Dispose()
        {
            Dispose(true);
        }

        /// <summary>
        /// Fractal picture deep changed
        /// </summary>
        private event EventHandler m_MaxDeepChanged;

        public event EventHandler MaxDeepChanged
        {
            add { m_MaxDeepChanged += value; }
            remove { m_MaxDeepChanged -= value; }
        }

        protected virtual void OnMaxDeepChanged(EventArgs e)
        {
            // Tiles computed with the old depth are discarded before listeners are told, so a
            // redraw from a handler starts fresh tiles.
            AbortAndPrepareNewComputing();
            if (m_MaxDeepChanged != null)
                m_MaxDeepChanged(this, e);
        }

        /// <summary>
        /// Compute method changed
        /// </summary>
        private event EventHandler m_MethodChanged;

        public event EventHandler MethodChanged
        {
            add { m_MethodChanged += value; }
            remove { m_MethodChanged -= value; }
        }

        protected virtual void OnMethodChanged(EventArgs e)
        {
            // Tiles computed with the old method are discarded before listeners run.
            AbortAndPrepareNewComputing();
            if (m_MethodChanged != null)
                m_MethodChanged(this, e);
        }
    }
}
