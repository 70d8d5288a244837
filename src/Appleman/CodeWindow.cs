/*
 * Dialog that shows the view of a FracDrawControl as text code and accepts a new code. Setting
 * FracDrawControl fills the read-only box from CreateCode. Entering code passes the text to
 * EnterCode and closes with OK, or shows the exception message and stays open.
 */
namespace Galdanor.Appleman {

  using System;
  using System.Windows.Forms;

  internal partial class CodeWindow : Form {
    public CodeWindow() {
      InitializeComponent();
    }

    public FracDrawControl FracDrawControl {
      get { return m_FracDrawControl; }
      set {
        m_FracDrawControl = value;

        if (m_FracDrawControl == null) {
          textBoxOldCode.Text = string.Empty;
        } else {
          textBoxOldCode.Text = m_FracDrawControl.CreateCode();
        }
      }
    }

    private void buttonEnterCode_Click(object sender, EventArgs e) {
      if (m_FracDrawControl == null) {
        return;
      }

      try {
        m_FracDrawControl.EnterCode(textBoxNewCode.Text);
        DialogResult = DialogResult.OK;
      } catch (Exception ex) {
        MessageBox.Show(this, ex.Message, @"Fehlerhafter Code");
      }
    }

    private void buttonToClipboard_Click(object sender, EventArgs e) {
      string text = textBoxOldCode.Text;
      if (!string.IsNullOrEmpty(text)) {
        Clipboard.SetText(text);
      }
    }
  }
}
