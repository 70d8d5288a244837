namespace Galdanor.Appleman {

  using System;
  using System.Drawing;
  using System.Drawing.Imaging;
  using System.IO;
  using System.Windows.Forms;

  /// <summary>
  /// Non-modal dialog that computes the picture of a snapshot of the view at a chosen size and
  /// saves it. The tiles are computed on a thread pool of the dialog's own, so the main view goes
  /// on working and several dialogs can be open at once.
  /// </summary>
  internal partial class SaveFracPictureDialog : Form, IProgressNotify {
    /// <summary>
    /// Size of the tiles the picture is split into, in pixels
    /// </summary>
    private const int TilePixelCount = 128;

    private static int s_ActiveDialogCount;

    private int m_ViewWidth;
    private int m_ViewHeight;
    private FracTileThreadPool m_ThreadPool;
    private Bitmap m_Picture;
    private string m_FileName;

    public SaveFracPictureDialog() {
      InitializeComponent();
    }

    /// <summary>
    /// Number of these dialogs open now. The main window does not close while it is above 0.
    /// </summary>
    public static int ActiveDialogCount {
      get { return s_ActiveDialogCount; }
    }

    public int ViewWidth {
      get { return m_ViewWidth; }
      set {
        m_ViewWidth = value;
        numericWidth.Value = value;
      }
    }

    public int ViewHeight {
      get { return m_ViewHeight; }
      set {
        m_ViewHeight = value;
        numericHeight.Value = value;
      }
    }

    /// <summary>
    /// The region of the view; Top is less than Bottom, as FracDrawControl defines them.
    /// </summary>
    public double LeftPos { get; set; }

    public double RightPos { get; set; }

    public double TopPos { get; set; }

    public double BottomPos { get; set; }

    public FracPalette Palette { get; set; }

    public int MaxDeep { get; set; }

    public Color BackGroundColor { get; set; }

    public string Code {
      get { return textBoxCode.Text; }
      set { textBoxCode.Text = value; }
    }

    public Image PreviewPicture {
      get { return pictureBoxPreview.Image; }
      set { pictureBoxPreview.Image = value; }
    }

    private void buttonSave_Click(object sender, EventArgs e) {
      if (saveFileDialog.ShowDialog(this) == DialogResult.OK) {
        SavePicture(saveFileDialog.FileName);
      }
    }

    /// <summary>
    /// Splits the picture into tiles and queues them; TileFinished puts them together and saves
    /// the picture when the last one is in.
    /// </summary>
    internal void SavePicture(string fileName) {
      m_FileName = fileName;

      int width = (int)numericWidth.Value;
      int height = (int)numericHeight.Value;
      double pixelSizeX = (RightPos - LeftPos) / width;
      double pixelSizeY = (BottomPos - TopPos) / height;

      m_Picture = new Bitmap(width, height, PixelFormat.Format32bppArgb);
      if (m_ThreadPool == null) {
        m_ThreadPool = new FracTileThreadPool();
        m_ThreadPool.NotifyTarget = new ThreadChangingProgressNotify(this, this);
      }

      int tileCount = 0;
      for (int y = 0; y < height; y += TilePixelCount) {
        for (int x = 0; x < width; x += TilePixelCount) {
          int xs = Math.Min(TilePixelCount, width - x);
          int ys = Math.Min(TilePixelCount, height - y);
          FracTile tile = new FracTile(LeftPos + x * pixelSizeX, TopPos + y * pixelSizeY,
            xs * pixelSizeX, ys * pixelSizeY, xs, ys);
          tile.MaxDeep = MaxDeep;
          tile.Tag = new Point(x, y);
          m_ThreadPool.AddTileToQueue(tile);
          ++tileCount;
        }
      }

      progressBar.Maximum = tileCount;
      progressBar.Value = 0;
      buttonSave.Enabled = false;
    }

    public void TileFinished(FracTile tile) {
      // A notice may still arrive after the dialog was closed.
      if (m_Picture == null) {
        return;
      }

      using (Bitmap bitmap = FracDrawing.MakeBitmapFrom(tile, Palette, BackGroundColor)) {
        using (Graphics g = Graphics.FromImage(m_Picture)) {
          g.DrawImageUnscaled(bitmap, (Point)tile.Tag);
        }
      }

      progressBar.Value += 1;
      if (progressBar.Value < progressBar.Maximum) {
        return;
      }

      try {
        m_Picture.Save(m_FileName, ImageFormatOf(m_FileName));
      } catch (Exception ex) {
        MessageBox.Show(this, ex.Message);
      }
      m_Picture.Dispose();
      m_Picture = null;
      buttonSave.Enabled = true;
    }

    private static ImageFormat ImageFormatOf(string fileName) {
      string extension = Path.GetExtension(fileName).ToLowerInvariant();
      if (extension == ".jpg" || extension == ".jpeg") {
        return ImageFormat.Jpeg;
      }
      if (extension == ".bmp") {
        return ImageFormat.Bmp;
      }
      return ImageFormat.Png;
    }

    private void buttonClose_Click(object sender, EventArgs e) {
      Close();
    }

    protected override void OnLoad(EventArgs e) {
      ++s_ActiveDialogCount;
      base.OnLoad(e);
    }

    /// <summary>
    /// The pool's threads are stopped here, otherwise they would keep the program running.
    /// </summary>
    protected override void OnFormClosed(FormClosedEventArgs e) {
      --s_ActiveDialogCount;
      if (m_ThreadPool != null) {
        m_ThreadPool.StopComputing();
        m_ThreadPool.Dispose();
        m_ThreadPool = null;
      }
      if (m_Picture != null) {
        m_Picture.Dispose();
        m_Picture = null;
      }
      base.OnFormClosed(e);
    }
  }
}
