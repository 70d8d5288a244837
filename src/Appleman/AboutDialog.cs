/*
 * Builds the about dialog, then fills its version label from the executing assembly.
 */
namespace Galdanor.Appleman {

  using System.Reflection;
  using System.Windows.Forms;

  internal partial class AboutDialog : Form {
    public AboutDialog() {
      InitializeComponent();

      labelVersion.Text = "Version " + Assembly.GetExecutingAssembly().GetName().Version;
    }
  }
}
