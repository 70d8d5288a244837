namespace Galdanor.Appleman {

  using System.Drawing;
  using System.Windows.Forms;

  internal partial class CodeWindow {
    private System.ComponentModel.IContainer components = null;

    private TextBox textBoxOldCode;
    private Label label1;
    private Label label2;
    private TextBox textBoxNewCode;
    private Button buttonEnterCode;
    private Button buttonClose;
    private Button buttonToClipboard;
    private FracDrawControl m_FracDrawControl;

    protected override void Dispose(bool disposing) {
      if (disposing && (components != null)) {
        components.Dispose();
      }
      base.Dispose(disposing);
    }

    private void InitializeComponent() {
      textBoxOldCode = new TextBox();
      label1 = new Label();
      label2 = new Label();
      textBoxNewCode = new TextBox();
      buttonEnterCode = new Button();
      buttonClose = new Button();
      buttonToClipboard = new Button();
      SuspendLayout();
      //
      // textBoxOldCode
      //
      textBoxOldCode.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
      textBoxOldCode.Location = new Point(12, 25);
      textBoxOldCode.Multiline = true;
      textBoxOldCode.Name = "textBoxOldCode";
      textBoxOldCode.ReadOnly = true;
      textBoxOldCode.Size = new Size(557, 100);
      textBoxOldCode.TabIndex = 5;
      //
      // label1
      //
      label1.AutoSize = true;
      label1.Location = new Point(12, 9);
      label1.Name = "label1";
      label1.Size = new Size(79, 13);
      label1.TabIndex = 4;
      label1.Text = "&Aktueller Code:";
      //
      // label2
      //
      label2.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
      label2.AutoSize = true;
      label2.Location = new Point(12, 173);
      label2.Name = "label2";
      label2.Size = new Size(82, 13);
      label2.TabIndex = 0;
      label2.Text = "Code &eingeben:";
      //
      // textBoxNewCode
      //
      textBoxNewCode.Anchor = AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
      textBoxNewCode.Location = new Point(12, 189);
      textBoxNewCode.Multiline = true;
      textBoxNewCode.Name = "textBoxNewCode";
      textBoxNewCode.Size = new Size(557, 119);
      textBoxNewCode.TabIndex = 1;
      //
      // buttonEnterCode
      //
      buttonEnterCode.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
      buttonEnterCode.Location = new Point(12, 314);
      buttonEnterCode.Name = "buttonEnterCode";
      buttonEnterCode.Size = new Size(135, 23);
      buttonEnterCode.TabIndex = 2;
      buttonEnterCode.Text = "&Code übernehmen";
      buttonEnterCode.UseVisualStyleBackColor = true;
      buttonEnterCode.Click += new System.EventHandler(buttonEnterCode_Click);
      //
      // buttonClose
      //
      buttonClose.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
      buttonClose.DialogResult = DialogResult.Cancel;
      buttonClose.Location = new Point(469, 314);
      buttonClose.Name = "buttonClose";
      buttonClose.Size = new Size(100, 23);
      buttonClose.TabIndex = 3;
      buttonClose.Text = "Schliessen";
      buttonClose.UseVisualStyleBackColor = true;
      //
      // buttonToClipboard
      //
      buttonToClipboard.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
      buttonToClipboard.Location = new Point(12, 131);
      buttonToClipboard.Name = "buttonToClipboard";
      buttonToClipboard.Size = new Size(135, 23);
      buttonToClipboard.TabIndex = 6;
      buttonToClipboard.Text = "&Ins Clipboard kopieren";
      buttonToClipboard.UseVisualStyleBackColor = true;
      buttonToClipboard.Click += new System.EventHandler(buttonToClipboard_Click);
      //
      // CodeWindow
      //
      AutoScaleDimensions = new SizeF(6F, 13F);
      AutoScaleMode = AutoScaleMode.Font;
      CancelButton = buttonClose;
      ClientSize = new Size(581, 349);
      Controls.Add(buttonToClipboard);
      Controls.Add(buttonClose);
      Controls.Add(buttonEnterCode);
      Controls.Add(textBoxNewCode);
      Controls.Add(label2);
      Controls.Add(label1);
      Controls.Add(textBoxOldCode);
      FormBorderStyle = FormBorderStyle.FixedDialog;
      MaximizeBox = false;
      MinimizeBox = false;
      Name = "CodeWindow";
      ShowIcon = false;
      ShowInTaskbar = false;
      StartPosition = FormStartPosition.CenterParent;
      Text = "Code anzeigen/eingeben";
      ResumeLayout(false);
      PerformLayout();
    }
  }
}
