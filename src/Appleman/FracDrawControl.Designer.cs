namespace Galdanor.Appleman
{
  internal partial class FracDrawControl
  {
    private System.ComponentModel.IContainer components;

    private void InitializeComponent()
    {
      components = new System.ComponentModel.Container();
      AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
    }
  }
}
