namespace Galdanor.Appleman {

  using System.Drawing;
  using System.Windows.Forms;

  internal partial class SaveFracPictureDialog {
    private System.ComponentModel.IContainer components = null;

    private PictureBox pictureBoxPreview;
    private Label labelCode;
    private TextBox textBoxCode;
    private Label labelWidth;
    private NumericUpDown numericWidth;
    private Label labelHeight;
    private NumericUpDown numericHeight;
    private ProgressBar progressBar;
    private Button buttonSave;
    private Button buttonClose;
    private SaveFileDialog saveFileDialog;

    protected override void Dispose(bool disposing) {
      if (disposing && (components != null)) {
        components.Dispose();
      }
      base.Dispose(disposing);
    }

    private void InitializeComponent() {
      pictureBoxPreview = new PictureBox();
      labelCode = new Label();
      textBoxCode = new TextBox();
      labelWidth = new Label();
      numericWidth = new NumericUpDown();
      labelHeight = new Label();
      numericHeight = new NumericUpDown();
      progressBar = new ProgressBar();
      buttonSave = new Button();
      buttonClose = new Button();
      saveFileDialog = new SaveFileDialog();
      ((System.ComponentModel.ISupportInitialize)(pictureBoxPreview)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(numericWidth)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(numericHeight)).BeginInit();
      SuspendLayout();
      //
      // pictureBoxPreview
      //
      pictureBoxPreview.BorderStyle = BorderStyle.FixedSingle;
      pictureBoxPreview.Location = new Point(12, 12);
      pictureBoxPreview.Name = "pictureBoxPreview";
      pictureBoxPreview.Size = new Size(260, 200);
      pictureBoxPreview.SizeMode = PictureBoxSizeMode.Zoom;
      pictureBoxPreview.TabIndex = 0;
      pictureBoxPreview.TabStop = false;
      //
      // labelCode
      //
      labelCode.AutoSize = true;
      labelCode.Location = new Point(284, 12);
      labelCode.Name = "labelCode";
      labelCode.TabIndex = 1;
      labelCode.Text = "&Code:";
      //
      // textBoxCode
      //
      textBoxCode.Location = new Point(284, 28);
      textBoxCode.Multiline = true;
      textBoxCode.Name = "textBoxCode";
      textBoxCode.ReadOnly = true;
      textBoxCode.ScrollBars = ScrollBars.Vertical;
      textBoxCode.Size = new Size(284, 184);
      textBoxCode.TabIndex = 2;
      //
      // labelWidth
      //
      labelWidth.AutoSize = true;
      labelWidth.Location = new Point(12, 226);
      labelWidth.Name = "labelWidth";
      labelWidth.TabIndex = 3;
      labelWidth.Text = "&Breite:";
      //
      // numericWidth
      //
      numericWidth.Location = new Point(70, 224);
      numericWidth.Maximum = new decimal(new int[] { 10000, 0, 0, 0 });
      numericWidth.Minimum = new decimal(new int[] { 1, 0, 0, 0 });
      numericWidth.Name = "numericWidth";
      numericWidth.Size = new Size(80, 20);
      numericWidth.TabIndex = 4;
      numericWidth.Value = new decimal(new int[] { 1, 0, 0, 0 });
      //
      // labelHeight
      //
      labelHeight.AutoSize = true;
      labelHeight.Location = new Point(170, 226);
      labelHeight.Name = "labelHeight";
      labelHeight.TabIndex = 5;
      labelHeight.Text = "&Höhe:";
      //
      // numericHeight
      //
      numericHeight.Location = new Point(220, 224);
      numericHeight.Maximum = new decimal(new int[] { 10000, 0, 0, 0 });
      numericHeight.Minimum = new decimal(new int[] { 1, 0, 0, 0 });
      numericHeight.Name = "numericHeight";
      numericHeight.Size = new Size(80, 20);
      numericHeight.TabIndex = 6;
      numericHeight.Value = new decimal(new int[] { 1, 0, 0, 0 });
      //
      // progressBar
      //
      progressBar.Location = new Point(12, 256);
      progressBar.Name = "progressBar";
      progressBar.Size = new Size(556, 23);
      progressBar.TabIndex = 7;
      //
      // buttonSave
      //
      buttonSave.Location = new Point(12, 292);
      buttonSave.Name = "buttonSave";
      buttonSave.Size = new Size(135, 23);
      buttonSave.TabIndex = 8;
      buttonSave.Text = "&Speichern...";
      buttonSave.UseVisualStyleBackColor = true;
      buttonSave.Click += new System.EventHandler(buttonSave_Click);
      //
      // buttonClose
      //
      buttonClose.Location = new Point(468, 292);
      buttonClose.Name = "buttonClose";
      buttonClose.Size = new Size(100, 23);
      buttonClose.TabIndex = 9;
      buttonClose.Text = "Schliessen";
      buttonClose.UseVisualStyleBackColor = true;
      buttonClose.Click += new System.EventHandler(buttonClose_Click);
      //
      // saveFileDialog
      //
      saveFileDialog.DefaultExt = "png";
      saveFileDialog.FileName = "Fraktal.png";
      saveFileDialog.Filter = "PNG-Bild (*.png)|*.png|JPEG-Bild (*.jpg)|*.jpg;*.jpeg|BMP-Bild (*.bmp)|*.bmp";
      saveFileDialog.Title = "Bild speichern";
      //
      // SaveFracPictureDialog
      //
      AutoScaleDimensions = new SizeF(6F, 13F);
      AutoScaleMode = AutoScaleMode.Font;
      CancelButton = buttonClose;
      ClientSize = new Size(580, 327);
      Controls.Add(buttonClose);
      Controls.Add(buttonSave);
      Controls.Add(progressBar);
      Controls.Add(numericHeight);
      Controls.Add(labelHeight);
      Controls.Add(numericWidth);
      Controls.Add(labelWidth);
      Controls.Add(textBoxCode);
      Controls.Add(labelCode);
      Controls.Add(pictureBoxPreview);
      FormBorderStyle = FormBorderStyle.FixedDialog;
      MaximizeBox = false;
      MinimizeBox = false;
      Name = "SaveFracPictureDialog";
      ShowIcon = false;
      ShowInTaskbar = false;
      StartPosition = FormStartPosition.CenterParent;
      Text = "Bild speichern";
      ((System.ComponentModel.ISupportInitialize)(pictureBoxPreview)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(numericWidth)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(numericHeight)).EndInit();
      ResumeLayout(false);
      PerformLayout();
    }
  }
}
