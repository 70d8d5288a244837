/*
 * Drives the save and about dialogs, the refusal to exit while a save dialog is open, and the
 * config file through the App harness. The save test writes the current view at its own size and
 * at double size, then compares sampled pixels of the shown, saved and enlarged images. The config
 * tests check that the window size survives a restart and that a file with no values falls back to
 * -1, while a partial one throws.
 */
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace Galdanor.Appleman.Tests
{
    public class DialogTests
    {
        /// <summary>
        /// Compares every third pixel of a, in both directions, with b at scale times the same
        /// coordinates, so with scale 2 pixel (3, 6) of a meets (6, 12) of b. b must be at least
        /// scale times as large as a, and the result is the number of mismatches.
        /// </summary>
        private static int Differences(Bitmap a, Bitmap b, int scale)
        {
            int count = 0;
            for (int y = 0; y < a.Height; y += 3)
                for (int x = 0; x < a.Width; x += 3)
                    if (a.GetPixel(x, y).ToArgb() != b.GetPixel(x * scale, y * scale).ToArgb())
                        ++count;
            return count;
        }

        [Fact]
        public void SaveDialogWritesTheViewAtTheChosenSize()
        {
            // Both files are deleted first, so the File.Exists polls below can only succeed once
            // the new images have been written.
            string file = Path.Combine(Path.GetTempPath(), "appleman-test.png");
            string large = Path.Combine(Path.GetTempPath(), "appleman-test-large.bmp");
            File.Delete(file);
            File.Delete(large);
            using (var app = new App())
            {
                // Zooming first means the saved image is not just the start view; WaitForTiles
                // lets the view finish drawing before it is captured.
                app.Drag(MouseButtons.Left, new Point(150, 150), new Point(350, 300));
                app.WaitForTiles();
                app.Click("buttonSaveImage");
                SaveFracPictureDialog dialog = Application.OpenForms.OfType<SaveFracPictureDialog>().Single();
                // ActiveDialogCount is a static counter of open save dialogs, which must go back
                // to 0 when this dialog closes.
                Assert.Equal(1, SaveFracPictureDialog.ActiveDialogCount);
                Assert.Equal(app.View.CreateCode(), dialog.Code);
                Assert.Equal(app.View.Width, dialog.PreviewPicture.Width);

                dialog.SavePicture(file);
                // The test polls for the file instead of assuming SavePicture has written it by
                // the time it returns.
                App.WaitFor(() => File.Exists(file));
                App.Named<NumericUpDown>(dialog, "numericWidth").Value = 2 * app.View.Width;
                App.Named<NumericUpDown>(dialog, "numericHeight").Value = 2 * app.View.Height;
                dialog.SavePicture(large);
                App.WaitFor(() => File.Exists(large));

                using (var shown = (Bitmap)app.View.CreateImage())
                using (var saved = new Bitmap(file))
                using (var twice = new Bitmap(large))
                {
                    Assert.Equal(shown.Size, saved.Size);
                    Assert.Equal(new Size(2 * shown.Width, 2 * shown.Height), twice.Size);
                    // Up to 5 percent of the samples may differ; a 600 by 450 view gives 200 * 150
                    // = 30000 samples, so 1500 mismatches are allowed.
                    int samples = (shown.Width / 3) * (shown.Height / 3);
                    Assert.InRange(Differences(shown, saved, 1), 0, samples / 20);
                    // Comparing saved with twice at doubled coordinates checks that the larger
                    // render shows the same region, not a cropped or shifted one.
                    Assert.InRange(Differences(saved, twice, 2), 0, samples / 20);
                }

                dialog.Close();
                Assert.Equal(0, SaveFracPictureDialog.ActiveDialogCount);
            }
            // The deletes follow the using blocks because a Bitmap loaded from a file keeps that
            // file locked until it is disposed.
            File.Delete(file);
            File.Delete(large);
        }

        [Fact]
        public void AboutDialogOpensFromMenuAndToolbar()
        {
            using (var app = new App())
            {
                // The menu item and the toolbar button must open the same dialog with the same
                // contents.
                foreach (string item in new[] { "menuAbout", "buttonAbout" })
                {
                    // The handler closes the modal dialog through its accept button, so the click
                    // returns and the next entry can be tried.
                    App.Modal<AboutDialog>(() => app.Click(item), about =>
                    {
                        string texts = string.Join(" ", about.Controls.Cast<Control>().Select(c => c.Text));
                        Assert.Contains("Apfelmännchen", texts);
                        Assert.Contains("Version 1.0", texts);
                        Assert.NotNull(App.Named<PictureBox>(about, "pictureBoxLogo").Image);
                        ((Button)about.AcceptButton).PerformClick();
                    });
                }
            }
        }

        [Fact]
        public void ExitIsRefusedWhileASaveDialogIsOpen()
        {
            using (var app = new App())
            {
                // The save dialog is not modal; it stays open and is found later in
                // Application.OpenForms.
                app.Click("menuSaveImage");
                Form message = null;
                // Exit must show some other modal form rather than close the main window; it is
                // captured so it can be told apart from app.Form.
                App.Modal<Form>(() => app.Click("menuExit"), box => { message = box; box.Close(); });
                Assert.NotSame(app.Form, message);
                Assert.True(app.Form.Visible);

                Application.OpenForms.OfType<SaveFracPictureDialog>().Single().Close();
                app.Click("menuExit");
                // Once no save dialog is open, exit goes ahead, and the main form ends up either
                // disposed or hidden.
                Assert.True(app.Form.IsDisposed || !app.Form.Visible);
            }
        }

        [Fact]
        public void WindowSizeIsKeptForTheNextStart()
        {
            // Removing the settings folder means the second start can only get its size from what
            // the first run wrote.
            string folder = Path.Combine(App.ConfigHome, "GaldaNor");
            if (Directory.Exists(folder))
                Directory.Delete(folder, true);

            using (var app = new App())
            {
                app.Form.Size = new Size(500, 450);
                // Closing the form is what writes LastWindowWidth to the config file, before the
                // App is disposed.
                app.Form.Close();
            }
            Assert.Contains("<LastWindowWidth>500</LastWindowWidth>", File.ReadAllText(Path.Combine(folder, "Appleman Config.xml")));

            using (var app = new App())
                Assert.Equal(new Size(500, 450), app.Form.Size);
        }

        [Fact]
        public void ConfigWithoutValuesFallsBackToTheDefaults()
        {
            // A width of 7 is set before each load, so a reset to the default of -1 is visible.
            string file = Path.GetTempFileName();
            var config = new ProgramConfig();
            config.LastWindowWidth = 7;
            File.WriteAllText(file, "<Other />");
            config.LoadFromFile(file);
            Assert.Equal(-1, config.LastWindowWidth);

            config.LastWindowWidth = 7;
            // A file that does not exist is handled like an empty one, not as an error.
            config.LoadFromFile(file + ".missing");
            Assert.Equal(-1, config.LastWindowWidth);

            // A Config element that holds only some of the values is refused with an exception
            // instead of being half applied.
            File.WriteAllText(file, "<Config><LastWindowWidth>1</LastWindowWidth></Config>");
            Assert.ThrowsAny<System.Exception>(() => config.LoadFromFile(file));
            File.Delete(file);
        }
    }
}
