namespace Galdanor.Appleman {

  using System.Drawing;
  using System.Windows.Forms;

  internal partial class ColorEditor2 {
    private System.ComponentModel.IContainer components = null;

    private Label labelPalette;
    private ColorFlowControl colorFlow;
    private Button buttonInsert;
    private Button buttonDelete;
    private Button buttonUp;
    private Button buttonDown;
    private Label labelSteps;
    private NumericUpDown numericSteps;
    private Label labelColor;
    private ColorMatrixControl matrixPalette;
    private Label labelBack;
    private ColorMatrixControl matrixBack;
    private Button buttonLoad;
    private Button buttonOK;
    private Button buttonCancel;

    protected override void Dispose(bool disposing) {
      if (disposing && (components != null)) {
        components.Dispose();
      }
      base.Dispose(disposing);
    }

    private void InitializeComponent() {
      labelPalette = new Label();
      colorFlow = new ColorFlowControl();
      buttonInsert = new Button();
      buttonDelete = new Button();
      buttonUp = new Button();
      buttonDown = new Button();
      labelSteps = new Label();
      numericSteps = new NumericUpDown();
      labelColor = new Label();
      matrixPalette = new ColorMatrixControl();
      labelBack = new Label();
      matrixBack = new ColorMatrixControl();
      buttonLoad = new Button();
      buttonOK = new Button();
      buttonCancel = new Button();
      ((System.ComponentModel.ISupportInitialize)(numericSteps)).BeginInit();
      SuspendLayout();
      //
      // labelPalette
      //
      labelPalette.AutoSize = true;
      labelPalette.Location = new Point(12, 9);
      labelPalette.Name = "labelPalette";
      labelPalette.TabIndex = 0;
      labelPalette.Text = "&Farbverlauf:";
      //
      // colorFlow
      //
      colorFlow.Location = new Point(12, 25);
      colorFlow.Name = "colorFlow";
      colorFlow.Size = new Size(536, 60);
      colorFlow.TabIndex = 1;
      colorFlow.SelectedIndexChanged += new System.EventHandler(colorFlow_SelectedIndexChanged);
      colorFlow.PaletteDataChanged += new System.EventHandler(colorFlow_PaletteDataChanged);
      //
      // buttonInsert
      //
      buttonInsert.Image = global::Galdanor.Appleman.Properties.Resources.buttonAdd;
      buttonInsert.Location = new Point(12, 91);
      buttonInsert.Name = "buttonInsert";
      buttonInsert.Size = new Size(80, 52);
      buttonInsert.TabIndex = 2;
      buttonInsert.Text = "Einfügen";
      buttonInsert.UseVisualStyleBackColor = true;
      buttonInsert.Click += new System.EventHandler(buttonInsert_Click);
      //
      // buttonDelete
      //
      buttonDelete.Image = global::Galdanor.Appleman.Properties.Resources.buttonDel;
      buttonDelete.Location = new Point(98, 91);
      buttonDelete.Name = "buttonDelete";
      buttonDelete.Size = new Size(80, 52);
      buttonDelete.TabIndex = 3;
      buttonDelete.Text = "Löschen";
      buttonDelete.UseVisualStyleBackColor = true;
      buttonDelete.Click += new System.EventHandler(buttonDelete_Click);
      //
      // buttonUp
      //
      buttonUp.Image = global::Galdanor.Appleman.Properties.Resources.buttonUp;
      buttonUp.Location = new Point(184, 91);
      buttonUp.Name = "buttonUp";
      buttonUp.Size = new Size(80, 52);
      buttonUp.TabIndex = 4;
      buttonUp.Text = "Nach links";
      buttonUp.UseVisualStyleBackColor = true;
      buttonUp.Click += new System.EventHandler(buttonUp_Click);
      //
      // buttonDown
      //
      buttonDown.Image = global::Galdanor.Appleman.Properties.Resources.buttonDown;
      buttonDown.Location = new Point(270, 91);
      buttonDown.Name = "buttonDown";
      buttonDown.Size = new Size(80, 52);
      buttonDown.TabIndex = 5;
      buttonDown.Text = "Nach rechts";
      buttonDown.UseVisualStyleBackColor = true;
      buttonDown.Click += new System.EventHandler(buttonDown_Click);
      //
      // labelSteps
      //
      labelSteps.AutoSize = true;
      labelSteps.Location = new Point(380, 110);
      labelSteps.Name = "labelSteps";
      labelSteps.TabIndex = 6;
      labelSteps.Text = "&Schritte:";
      //
      // numericSteps
      //
      numericSteps.Location = new Point(448, 107);
      numericSteps.Maximum = new decimal(new int[] { 1000, 0, 0, 0 });
      numericSteps.Minimum = new decimal(new int[] { 1, 0, 0, 0 });
      numericSteps.Name = "numericSteps";
      numericSteps.Size = new Size(100, 20);
      numericSteps.TabIndex = 7;
      numericSteps.Value = new decimal(new int[] { 64, 0, 0, 0 });
      numericSteps.ValueChanged += new System.EventHandler(numericSteps_ValueChanged);
      //
      // labelColor
      //
      labelColor.AutoSize = true;
      labelColor.Location = new Point(12, 155);
      labelColor.Name = "labelColor";
      labelColor.TabIndex = 8;
      labelColor.Text = "Farbe des gewählten &Eintrags:";
      //
      // matrixPalette
      //
      matrixPalette.Location = new Point(12, 171);
      matrixPalette.Name = "matrixPalette";
      matrixPalette.Size = new Size(260, 130);
      matrixPalette.TabIndex = 9;
      matrixPalette.ColorSelected += new System.EventHandler(matrixPalette_ColorSelected);
      //
      // labelBack
      //
      labelBack.AutoSize = true;
      labelBack.Location = new Point(288, 155);
      labelBack.Name = "labelBack";
      labelBack.TabIndex = 10;
      labelBack.Text = "&Hintergrundfarbe:";
      //
      // matrixBack
      //
      matrixBack.Location = new Point(288, 171);
      matrixBack.Name = "matrixBack";
      matrixBack.Size = new Size(260, 130);
      matrixBack.TabIndex = 11;
      matrixBack.ColorSelected += new System.EventHandler(matrixBack_ColorSelected);
      //
      // buttonLoad
      //
      buttonLoad.Location = new Point(12, 314);
      buttonLoad.Name = "buttonLoad";
      buttonLoad.Size = new Size(135, 23);
      buttonLoad.TabIndex = 12;
      buttonLoad.Text = "Farben &laden...";
      buttonLoad.UseVisualStyleBackColor = true;
      buttonLoad.Click += new System.EventHandler(buttonLoad_Click);
      //
      // buttonOK
      //
      buttonOK.DialogResult = DialogResult.OK;
      buttonOK.Location = new Point(342, 314);
      buttonOK.Name = "buttonOK";
      buttonOK.Size = new Size(100, 23);
      buttonOK.TabIndex = 13;
      buttonOK.Text = "OK";
      buttonOK.UseVisualStyleBackColor = true;
      //
      // buttonCancel
      //
      buttonCancel.DialogResult = DialogResult.Cancel;
      buttonCancel.Location = new Point(448, 314);
      buttonCancel.Name = "buttonCancel";
      buttonCancel.Size = new Size(100, 23);
      buttonCancel.TabIndex = 14;
      buttonCancel.Text = "Abbrechen";
      buttonCancel.UseVisualStyleBackColor = true;
      //
      // ColorEditor2
      //
      AcceptButton = buttonOK;
      AutoScaleDimensions = new SizeF(6F, 13F);
      AutoScaleMode = AutoScaleMode.Font;
      CancelButton = buttonCancel;
      ClientSize = new Size(560, 349);
      Controls.Add(buttonCancel);
      Controls.Add(buttonOK);
      Controls.Add(buttonLoad);
      Controls.Add(matrixBack);
      Controls.Add(labelBack);
      Controls.Add(matrixPalette);
      Controls.Add(labelColor);
      Controls.Add(numericSteps);
      Controls.Add(labelSteps);
      Controls.Add(buttonDown);
      Controls.Add(buttonUp);
      Controls.Add(buttonDelete);
      Controls.Add(buttonInsert);
      Controls.Add(colorFlow);
      Controls.Add(labelPalette);
      FormBorderStyle = FormBorderStyle.FixedDialog;
      MaximizeBox = false;
      MinimizeBox = false;
      Name = "ColorEditor2";
      ShowIcon = false;
      ShowInTaskbar = false;
      StartPosition = FormStartPosition.CenterParent;
      Text = "Farben einstellen";
      ((System.ComponentModel.ISupportInitialize)(numericSteps)).EndInit();
      ResumeLayout(false);
      PerformLayout();
    }
  }
}
