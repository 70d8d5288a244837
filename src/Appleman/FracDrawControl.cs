/*
 * Shows a fractal as a grid of tiles supplied by a FracDrawing. A left-drag rectangle zooms in, a
 * right-drag pans, and keys zoom out or return to the start. The view is the drawing's origin plus
 * a pixel scroll offset, which scale changes fold into a new origin through SetNewScale.
 * User-level changes first push the current view onto an undo list.
 */
namespace Galdanor.Appleman
{
  using System;
  using System.Collections.Generic;
  using System.Drawing;
  using System.Windows.Forms;

  internal partial class FracDrawControl : UserControl, IProgressNotify
  {
    FracDrawing m_FracDrawing;
    /// <summary>
    /// Pixel offset of the view center from the drawing origin. Panning changes only these values.
    /// </summary>
    int m_ScrollX;
    int m_ScrollY;
    Point m_DragStartPos;
    int m_DragMode; // 0, Zoom (Left), Scroll(Right)
    /// <summary>
    /// Zoom selection in client pixels. It is empty when no zoom drag is shown.
    /// </summary>
    Rectangle m_ZoomRect;

    #region ctors
    public FracDrawControl()
    {
      InitializeComponent();

      DoubleBuffered = true;
      // Create Objects here, not in Designer
      if (!DesignMode)
      {
        // The drawing is created only at run time, so every member using m_FracDrawing relies on a
        // non-designer instance.
        m_FracDrawing = new FracDrawing();
        m_FracDrawing.NotifyTarget = new ThreadChangingProgressNotify(this, this);
      }
    }
    #endregion

    protected override void Dispose(bool disposing) {
      if (disposing) {
        if (components != null) {
          components.Dispose();
        }

        if (m_FracDrawing != null) {
          m_FracDrawing.Dispose();
          m_FracDrawing = null;
        }
      }
      base.Dispose(disposing);
    }

    #region Properties
    public int MaxDeep {
      get { return m_FracDrawing.MaxDeep; }
      set {
        // An unchanged value returns early without a repaint. None of these property setters
        // records an undo step.
        if (value == m_FracDrawing.MaxDeep)
          return;

        m_FracDrawing.MaxDeep = value;
        Invalidate();
      }
    }

    public FracTile.ComputeMethod Method {
      get { return m_FracDrawing.Method; }
      set {
        if (value == m_FracDrawing.Method)
          return;
        m_FracDrawing.Method = value;
        Invalidate();
      }
    }

    public FracPaletteData PaletteData {
      get { return m_FracDrawing.PaletteData; }
      set {
        m_FracDrawing.PaletteData = value;
        Invalidate();
      }
    }

    public FracPalette Palette {
      get { return m_FracDrawing.Palette; }
    }

    #endregion

    #region Computed Properties
    /// <summary>
    /// Converts pixels to drawing units at TileSize / TilePixelCount per pixel, around the scrolled
    /// origin. Example: Width 800, scroll 0, TileSize 1 and TilePixelCount 200 give XOrigin + 400 *
    /// 0.005 = XOrigin + 2.
    /// </summary>
    public double RightPos {
      get {
        int halfX = Width / 2;
        int shiftX = -m_ScrollX - halfX;
        double x = m_FracDrawing.XOrigin - ((shiftX * m_FracDrawing.TileSize) / m_FracDrawing.TilePixelCount);

        return x;
      }
    }

    public double LeftPos {
      get {
        int halfX = Width / 2;
        int shiftX = Width - halfX - m_ScrollX;
        double x = m_FracDrawing.XOrigin - shiftX * m_FracDrawing.TileSize / m_FracDrawing.TilePixelCount;
        return x;
      }
    }
    /// <summary>
    /// Y grows downward like screen rows, so the bottom edge has the larger value.
    /// </summary>
    public double BottomPos {
      get {
        int halfY = Height / 2;
        int shiftY = -m_ScrollY - halfY;
        double y = m_FracDrawing.YOrigin - (shiftY * m_FracDrawing.TileSize) / m_FracDrawing.TilePixelCount;
        return y;
      }
    }
    public double TopPos {
      get {
        int halfY = Height / 2;
        int shiftY = -m_ScrollY - halfY + Height;
        double y = m_FracDrawing.YOrigin - (shiftY * m_FracDrawing.TileSize) / m_FracDrawing.TilePixelCount;
        return y;
      }
    }

    public Color BackGroundColor {
      get { return m_FracDrawing.BackGroundColor; }
      set {
        m_FracDrawing.BackGroundColor = value;
        Invalidate();
      }
    }
    #endregion

    #region Zoom, Start, Center...
    /// <summary>
    /// Uses the larger size ratio so the whole selection fits. Example: an 800x600 view and a
    /// 200x100 selection give 0.25 and 0.167, so TileSize is multiplied by 0.25.
    /// </summary>
    private void ZoomTo(Rectangle zoomRect) {
      double ratioX = zoomRect.Width / (double)Width;
      double ratioY = zoomRect.Height / (double)Height;
      double maxR = Math.Max(ratioX, ratioY);
      // A selection covering almost the whole view would not enlarge anything, so there is no undo
      // entry and no rescale.
      if (maxR >= 0.99) {
        return; // soll nicht vergrößert werden
      }

      SaveUndo(@"Bereich vergrößern");

      double tileSize = m_FracDrawing.TileSize * maxR;

      int halfX = Width / 2;
      int halfY = Height / 2;
      int cenX = (zoomRect.Left + zoomRect.Right) / 2;
      int cenY = (zoomRect.Top + zoomRect.Bottom) / 2;

      // The selection center in drawing units becomes the new origin, which is why the scroll
      // offset is reset afterwards.
      double xOrigin = m_FracDrawing.XOrigin + (((m_ScrollX - halfX + cenX) * m_FracDrawing.TileSize) / m_FracDrawing.TilePixelCount);
      double yOrigin = m_FracDrawing.YOrigin + (((m_ScrollY - halfY + cenY) * m_FracDrawing.TileSize) / m_FracDrawing.TilePixelCount);

      m_FracDrawing.SetNewScale(xOrigin, yOrigin, tileSize);

      m_ScrollX = 0;
      m_ScrollY = 0;

      Invalidate();
    }

    public void Start() {
      SaveUndo("Startposition");
      m_FracDrawing.Start();
      m_ScrollX = 0;
      m_ScrollY = 0;
      Invalidate();
    }

    /// <summary>
    /// Multiplies the tile size by factor, capped at 2.0, and keeps the view center. Example: 1.5 *
    /// 2 = 3 is capped to 2. At 2 already, it returns without an undo entry.
    /// </summary>
    public void ZoomOut(double factor) {
      double tileSize = m_FracDrawing.TileSize * factor;
      if (tileSize > 2.0)
        tileSize = 2.0;

      if (tileSize == m_FracDrawing.TileSize)
        return;

      SaveUndo(@"Herauszoomen");

      double xOrigin = m_FracDrawing.XOrigin + ((m_ScrollX * m_FracDrawing.TileSize) / m_FracDrawing.TilePixelCount);
      double yOrigin = m_FracDrawing.YOrigin + ((m_ScrollY * m_FracDrawing.TileSize) / m_FracDrawing.TilePixelCount);

      m_FracDrawing.SetNewScale(xOrigin, yOrigin, tileSize);

      m_ScrollX = 0;
      m_ScrollY = 0;
      Invalidate();
    }

    /// <summary>
    /// Undo is saved before any change, so a whole code entry is one undo step. Each part is
    /// applied only if the parser found it.
    /// </summary>
    internal void EnterCode(FCodeParser parser) {
      SaveUndo(@"Codeeingabe");
      if (parser.HasPosition) {
        double xCen = (parser.Left + parser.Right) / 2.0;
        double yCen = (parser.Top + parser.Bottom) / 2.0;
        // This is the tile size at which the horizontal span fills the width. The larger of both
        // sizes is kept so both spans fit. Example: Left -2, Right 2, Width 800 and TilePixelCount
        // 200 give 200*4/800 = 1.
        double setWidth = m_FracDrawing.TilePixelCount * (parser.Right - parser.Left) / Width;
        double setHeight = m_FracDrawing.TilePixelCount * (parser.Bottom - parser.Top) / Height;
        double setSize = Math.Max(setWidth, setHeight);

        m_FracDrawing.SetNewScale(xCen, yCen, setSize);
        m_ScrollX = 0;
        m_ScrollY = 0;
      }

      if (parser.HasPaletteData)
        m_FracDrawing.PaletteData = parser.PaletteData;

      if (parser.HasMaxDeep)
        MaxDeep = parser.MaxDeep;

      if (parser.HasBackColor)
        BackGroundColor = parser.BackColor;

      Invalidate();
    }

    /// <summary>
    /// Parse runs before the overload that saves undo. An exception from Parse therefore leaves the
    /// view and the undo lists unchanged and reaches the caller.
    /// </summary>
    public void EnterCode(string code) {
      FCodeParser parser = new FCodeParser();
      parser.Parse(code);
      EnterCode(parser);
    }

    /// <summary>
    /// The code holds the visible edges, so entering it again fits that area to the control's
    /// current size.
    /// </summary>
    public string CreateCode() {
      return FCodeParser.CreateCode(LeftPos, RightPos, TopPos, BottomPos, MaxDeep, PaletteData, BackGroundColor);
    }

    private void DrawTo(Graphics g, bool onlyImage) {

      // startX..endX is the visible pixel range measured from the drawing origin. Tiles are
      // TilePixelCount pixels wide and are indexed relative to that origin.
      int halfX = Width / 2;
      int halfY = Height / 2;

      int startX = m_ScrollX - halfX;
      int endX = startX + Width - 1;

      int startY = m_ScrollY - halfY;
      int endY = startY + Height - 1;

      // Subtracting TilePixelCount - 1 makes the truncating division round down for negative
      // starts. Example: startX -401 with 200 gives -600/200 = -3, and tile -3 covers -600..-401.
      int startIndexX = (startX - m_FracDrawing.TilePixelCount + 1) / m_FracDrawing.TilePixelCount;
      int endIndexX = endX / m_FracDrawing.TilePixelCount;

      int startIndexY = (startY - m_FracDrawing.TilePixelCount + 1) / m_FracDrawing.TilePixelCount;
      int endIndexY = endY / m_FracDrawing.TilePixelCount;

      // Offset of the view start inside the first tile. In the example, -401 + 600 = 199, so tile
      // -3 is drawn at x = -199.
      int originShiftX = startX - m_FracDrawing.TilePixelCount * startIndexX;
      int originShiftY = startY - m_FracDrawing.TilePixelCount * startIndexY;

      for (int relY = startIndexY; relY <= endIndexY; ++relY) {
        for (int relX = startIndexX; relX <= endIndexX; ++relX) {
          Bitmap tile = m_FracDrawing.GetRelativeTile(relX, relY);
          if (tile != null) {
            int xShift = m_FracDrawing.TilePixelCount * (relX - startIndexX) - originShiftX;
            int yShift = m_FracDrawing.TilePixelCount * (relY - startIndexY) - originShiftY;

            g.DrawImageUnscaled(tile, xShift, yShift);
          }
        }
      }

      if (onlyImage)
        return;

      if (m_DragMode == 1 && !m_ZoomRect.IsEmpty) {
        var c = Color.FromArgb(128, Color.SlateBlue);
        using (Brush brush = new SolidBrush(c))
          g.FillRectangle(brush, m_ZoomRect);

        g.DrawRectangle(Pens.Blue, m_ZoomRect);
      }
    }

    /// <summary>
    /// Renders the current tiles at control size, without the zoom overlay, into a new bitmap the
    /// caller owns.
    /// </summary>
    public Image CreateImage() {
      var image = new Bitmap(Width, Height, System.Drawing.Imaging.PixelFormat.Format32bppArgb);
      using (Graphics g = Graphics.FromImage(image)) {
        DrawTo(g, true);
      }

      return image;
    }
    #endregion

    public void SetColorData(Color background, FracPaletteData palette) {
      SaveUndo("Farben ändern");
      m_FracDrawing.BackGroundColor = background;
      m_FracDrawing.PaletteData = palette;
      Invalidate();
    }

    /// <summary>
    /// Equal values are skipped so no empty undo entry is recorded. The undo name carries the new
    /// depth.
    /// </summary>
    public void SetMaxDeep(int deep) {
      if (deep == MaxDeep)
        return;

      SaveUndo(string.Format(System.Globalization.CultureInfo.CurrentCulture, "Iterationstiefe {0}", deep));

      MaxDeep = deep;
    }

    #region Undo Redo
    /// <summary>
    /// The center comes from the visible edges, so it includes the scroll offset. Background color
    /// is not stored, so restoring a state leaves it unchanged.
    /// </summary>
    public SavedViewState CreateSavedViewState(string name) {
      SavedViewState state = new SavedViewState();
      state.Name = name;
      state.Palette = m_FracDrawing.PaletteData;
      state.XCenter = (LeftPos + RightPos) / 2.0;
      state.YCenter = (TopPos + BottomPos) / 2.0;
      state.TileSize = m_FracDrawing.TileSize;
      state.MaxDeep = MaxDeep;

      return state;
    }

    /// <summary>
    /// The scroll is reset because the stored center becomes the new origin.
    /// </summary>
    public void RestoreState(SavedViewState state) {
      m_FracDrawing.PaletteData = state.Palette;
      m_FracDrawing.SetNewScale(state.XCenter, state.YCenter, state.TileSize);
      m_ScrollX = 0;
      m_ScrollY = 0;
      MaxDeep = state.MaxDeep;
      Invalidate();
    }

    List<SavedViewState> m_UndoList = new List<SavedViewState>();
    List<SavedViewState> m_RedoList = new List<SavedViewState>();

    public void SaveUndo(string name) {
      // Wird grundsätzlich bei einer Änderung auf dem Stack gelegt und der RedoStack gelöscht
      SaveUndo(name, true, true);
    }

    public void SaveUndo(string name, bool clearRedo, bool notify) {
      // Wird grundsätzlich bei einer Änderung auf dem Stack gelegt
      SavedViewState state = CreateSavedViewState(name);
      m_UndoList.Add(state);
      if (clearRedo)
        m_RedoList.Clear();

      if (notify)
        OnUndoRedoChanged(EventArgs.Empty);
    }

    public void SaveRedo(string name, bool notify) {
      // Soll durch Undo direkt aufgerufen werden

      SavedViewState state = CreateSavedViewState(name);
      m_RedoList.Add(state);
      if (notify)
        OnUndoRedoChanged(EventArgs.Empty);
    }

    /// <summary>
    /// The current view is saved as redo before RestoreState overwrites it. It gets the popped
    /// entry's name, so the action label moves between the lists.
    /// </summary>
    public void Undo() {
      if (m_UndoList.Count < 1)
        return;

      SavedViewState state = m_UndoList[m_UndoList.Count - 1];
      m_UndoList.RemoveAt(m_UndoList.Count - 1);

      SaveRedo(state.Name, false);
      RestoreState(state);
      OnUndoRedoChanged(EventArgs.Empty);
    }

    public void Redo() {
      if (m_RedoList.Count < 1)
        return;

      SavedViewState state = m_RedoList[m_RedoList.Count - 1];
      m_RedoList.RemoveAt(m_RedoList.Count - 1);

      SaveUndo(state.Name, false, false);
      RestoreState(state);
      OnUndoRedoChanged(EventArgs.Empty);
    }

    public SavedViewState TopUndo {
      get {
        if (m_UndoList.Count < 1)
          return null;

        return m_UndoList[m_UndoList.Count - 1];
      }
    }

    public SavedViewState TopRedo {
      get {
        if (m_RedoList.Count < 1)
          return null;

        return m_RedoList[m_RedoList.Count - 1];
      }
    }
    #endregion

    #region Events
    public event EventHandler MaxDeepChanged {
      add { m_FracDrawing.MaxDeepChanged += value; }
      remove { m_FracDrawing.MaxDeepChanged -= value; }
    }

    event EventHandler m_UndoRedoStateChanged;
    public event EventHandler UndoRedoStateChanged {
      add { m_UndoRedoStateChanged += value; }
      remove { m_UndoRedoStateChanged -= value; }
    }

    public void TileFinished(FracTile tile) {
      Invalidate();
    }

    protected virtual void OnUndoRedoChanged(EventArgs e) {
      EventHandler h = m_UndoRedoStateChanged;
      if (h != null)
        h(this, e);
    }
    #endregion

    #region Control-Overrides
    protected override void OnPaintBackground(PaintEventArgs e) {
      base.OnPaintBackground(e);
    }

    protected override void OnPaint(PaintEventArgs e) {
      base.OnPaint(e);
      if (DesignMode)
        return;

      DrawTo(e.Graphics, false);
    }

    protected override void OnSizeChanged(EventArgs e) {
      Invalidate();
      base.OnSizeChanged(e);
    }

    /// <summary>
    /// Capture keeps mouse events arriving outside the control. A right press during a zoom
    /// selection cancels that selection.
    /// </summary>
    protected override void OnMouseDown(MouseEventArgs e) {
      base.OnMouseDown(e);

      if (m_DragMode == 0) {
        if (e.Button == MouseButtons.Left) {
          m_DragMode = 1;
          m_DragStartPos = e.Location;
          Capture = true;
        } else if (e.Button == MouseButtons.Right) {
          m_DragMode = 2;
          m_DragStartPos = e.Location;
          Capture = true;
        }
      } else if (m_DragMode == 1
              && e.Button == MouseButtons.Right) {
        m_DragMode = 0;
        m_ZoomRect = new Rectangle();
        Invalidate();
      }
    }

    protected override void OnMouseUp(MouseEventArgs e) {
      base.OnMouseUp(e);

      if (m_DragMode != 0) {
        if (m_DragMode == 1) {
          if (!m_ZoomRect.IsEmpty) {
            // A click without movement yields a 3x3 rectangle from OnMouseMove, which fails this
            // test, so plain clicks do not zoom.
            if (m_ZoomRect.Width > 3 || m_ZoomRect.Height > 3)
              ZoomTo(m_ZoomRect);
          }
          m_ZoomRect = new Rectangle();
          Invalidate();
        }
        m_DragMode = 0;
        Capture = false;
      }
    }

    protected override void OnMouseMove(MouseEventArgs e) {
      base.OnMouseMove(e);

      if (m_DragMode == 1) {
        int x0 = m_DragStartPos.X;
        int x1 = e.Location.X;
        int y0 = m_DragStartPos.Y;
        int y1 = e.Location.Y;

        // Corners are ordered so width and height are positive. Equal coordinates widen to three
        // pixels.
        if (x0 == x1) {
          --x0;
          ++x1;
        } else if (x0 > x1) {
          int tmp = x0;
          x0 = x1;
          x1 = tmp;
        }

        if (y0 == y1) {
          --y0;
          ++y1;
        } else if (y0 > y1) {
          int tmp = y0;
          y0 = y1;
          y1 = tmp;
        }

        m_ZoomRect = new Rectangle(x0, y0, x1 - x0 + 1, y1 - y0 + 1);
        Invalidate();
      } else if (m_DragMode == 2) {
        int dX = e.Location.X - m_DragStartPos.X;
        int dY = e.Location.Y - m_DragStartPos.Y;

        if (dX != 0 || dY != 0) {
          // The scroll moves opposite to the mouse so the image follows the pointer. Resetting the
          // start position makes each delta incremental.
          m_ScrollX -= dX;
          m_ScrollY -= dY;

          Invalidate();

          m_DragStartPos = e.Location;
        }
      }
    }

    protected override void OnKeyDown(KeyEventArgs e) {
      // Keypad minus zooms out by 2, by 5 with Alt and by 10 with Ctrl. Home without modifiers
      // returns to the start view.
      if (e.KeyCode == Keys.Subtract) {
        if (e.Modifiers == Keys.None)
          ZoomOut(2.0);
        else if (e.Modifiers == Keys.Alt)
          ZoomOut(5.0);
        else if (e.Modifiers == Keys.Control)
          ZoomOut(10.0);
      } else if (e.KeyCode == Keys.Home
              && e.Modifiers == Keys.None) {
        Start();
      }
      base.OnKeyDown(e);
    }

    #endregion

  }
}
