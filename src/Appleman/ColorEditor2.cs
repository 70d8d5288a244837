namespace Galdanor.Appleman {

  using System;
  using System.Drawing;
  using System.Windows.Forms;

  /// <summary>
  /// Edits the palette and the background colour. Each change shows at once in FracControl; the
  /// caller puts the view's own colours back when the dialog closes.
  /// </summary>
  internal partial class ColorEditor2 : Form {
    private FracDrawControl m_FracControl;
    private Color m_BackGroundColor;

    public ColorEditor2() {
      InitializeComponent();
    }

    /// <summary>
    /// Takes the view's colours into the editor. The palette is copied, because the view's own
    /// object is also held by undo entries and must not be edited in place.
    /// </summary>
    public FracDrawControl FracControl {
      get { return m_FracControl; }
      set {
        m_FracControl = value;
        if (m_FracControl != null) {
          m_BackGroundColor = m_FracControl.BackGroundColor;
          colorFlow.PaletteData = new FracPaletteData(m_FracControl.PaletteData);
        }
      }
    }

    public OpenFileDialog FCodeFileDialog { get; set; }

    public Color BackGroundColor {
      get { return m_BackGroundColor; }
    }

    public FracPaletteData PaletteData {
      get { return new FracPaletteData(colorFlow.PaletteData); }
    }

    /// <summary>
    /// Only the sections the code has are taken over.
    /// </summary>
    public void LoadColorsFrom(FCodeParser parser) {
      if (parser.HasPaletteData) {
        colorFlow.PaletteData = new FracPaletteData(parser.PaletteData);
      }
      if (parser.HasBackColor) {
        m_BackGroundColor = parser.BackColor;
        ShowPreview();
      }
    }

    /// <summary>
    /// The view is only previewed while the editor is shown, because LoadColorsFrom is also
    /// called while it is hidden.
    /// </summary>
    private void ShowPreview() {
      if (m_FracControl == null || !Visible) {
        return;
      }
      m_FracControl.PaletteData = PaletteData;
      m_FracControl.BackGroundColor = m_BackGroundColor;
    }

    private void colorFlow_SelectedIndexChanged(object sender, EventArgs e) {
      numericSteps.Value = colorFlow.SelectedSteps;
    }

    private void colorFlow_PaletteDataChanged(object sender, EventArgs e) {
      numericSteps.Value = colorFlow.SelectedSteps;
      ShowPreview();
    }

    private void numericSteps_ValueChanged(object sender, EventArgs e) {
      colorFlow.SelectedSteps = (int)numericSteps.Value;
      ShowPreview();
    }

    private void matrixPalette_ColorSelected(object sender, EventArgs e) {
      colorFlow.SelectedColor = matrixPalette.SelectedColor;
      ShowPreview();
    }

    private void matrixBack_ColorSelected(object sender, EventArgs e) {
      m_BackGroundColor = matrixBack.SelectedColor;
      ShowPreview();
    }

    private void buttonInsert_Click(object sender, EventArgs e) {
      colorFlow.InsertColor();
    }

    private void buttonDelete_Click(object sender, EventArgs e) {
      colorFlow.DeleteColor();
    }

    private void buttonUp_Click(object sender, EventArgs e) {
      colorFlow.ColorUp();
    }

    private void buttonDown_Click(object sender, EventArgs e) {
      colorFlow.ColorDown();
    }

    /// <summary>
    /// A cancelled file dialog changes nothing, and neither does code that fails to parse.
    /// </summary>
    private void buttonLoad_Click(object sender, EventArgs e) {
      if (FCodeFileDialog.ShowDialog(this) != DialogResult.OK) {
        return;
      }

      try {
        FCodeParser parser = new FCodeParser();
        parser.ParseFile(FCodeFileDialog.FileName);
        LoadColorsFrom(parser);
      } catch (Exception ex) {
        MessageBox.Show(this, ex.Message, @"Fehlerhafter Code");
      }
    }
  }
}
