namespace Galdanor.Appleman {

  using System.Drawing;
  using System.Windows.Forms;

  internal partial class AboutDialog {
    private System.ComponentModel.IContainer components = null;

    private PictureBox pictureBoxLogo;
    private Label labelTitle;
    private Label labelVersion;
    private Label labelWebsite;
    private Button buttonClose;

    protected override void Dispose(bool disposing) {
      if (disposing && (components != null)) {
        components.Dispose();
      }
      base.Dispose(disposing);
    }

    private void InitializeComponent() {
      pictureBoxLogo = new PictureBox();
      labelTitle = new Label();
      labelVersion = new Label();
      labelWebsite = new Label();
      buttonClose = new Button();
      ((System.ComponentModel.ISupportInitialize)(pictureBoxLogo)).BeginInit();
      SuspendLayout();
      //
      // pictureBoxLogo
      //
      pictureBoxLogo.Image = global::Galdanor.Appleman.Properties.Resources.logo;
      pictureBoxLogo.Location = new Point(12, 12);
      pictureBoxLogo.Name = "pictureBoxLogo";
      pictureBoxLogo.Size = new Size(100, 100);
      pictureBoxLogo.SizeMode = PictureBoxSizeMode.CenterImage;
      pictureBoxLogo.TabIndex = 0;
      pictureBoxLogo.TabStop = false;
      //
      // labelTitle
      //
      labelTitle.AutoSize = true;
      labelTitle.Font = new Font(Font.FontFamily, 12F, FontStyle.Bold);
      labelTitle.Location = new Point(130, 20);
      labelTitle.Name = "labelTitle";
      labelTitle.TabIndex = 1;
      labelTitle.Text = "Apfelmännchen";
      //
      // labelVersion
      //
      labelVersion.AutoSize = true;
      labelVersion.Location = new Point(130, 50);
      labelVersion.Name = "labelVersion";
      labelVersion.TabIndex = 2;
      //
      // labelWebsite
      //
      labelWebsite.AutoSize = true;
      labelWebsite.Location = new Point(130, 75);
      labelWebsite.Name = "labelWebsite";
      labelWebsite.TabIndex = 3;
      labelWebsite.Text = "www.GaldaNor.example";
      //
      // buttonClose
      //
      buttonClose.DialogResult = DialogResult.OK;
      buttonClose.Location = new Point(232, 125);
      buttonClose.Name = "buttonClose";
      buttonClose.Size = new Size(100, 23);
      buttonClose.TabIndex = 4;
      buttonClose.Text = "Schliessen";
      buttonClose.UseVisualStyleBackColor = true;
      //
      // AboutDialog
      //
      AcceptButton = buttonClose;
      AutoScaleDimensions = new SizeF(6F, 13F);
      AutoScaleMode = AutoScaleMode.Font;
      CancelButton = buttonClose;
      ClientSize = new Size(344, 160);
      Controls.Add(buttonClose);
      Controls.Add(labelWebsite);
      Controls.Add(labelVersion);
      Controls.Add(labelTitle);
      Controls.Add(pictureBoxLogo);
      FormBorderStyle = FormBorderStyle.FixedDialog;
      MaximizeBox = false;
      MinimizeBox = false;
      Name = "AboutDialog";
      ShowIcon = false;
      ShowInTaskbar = false;
      StartPosition = FormStartPosition.CenterParent;
      Text = "Über Apfelmännchen";
      ((System.ComponentModel.ISupportInitialize)(pictureBoxLogo)).EndInit();
      ResumeLayout(false);
      PerformLayout();
    }
  }
}
