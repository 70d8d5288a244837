/*
 * Checks the fractal code path end to end: the code window shows, copies and applies codes, a code
 * file and dropped text or files reach the view and the colour editor, and FCodeParser reads back
 * what CreateCode writes. UI tests build an App, open modal windows through App.Modal and then
 * read the result from the view. The parser is also tested on its own for defaults, clamped values
 * and refused codes.
 */
using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using Xunit;

namespace Galdanor.Appleman.Tests
{
    public class CodeTests
    {
        [Fact]
        public void CodeWindowShowsCopiesAndEntersCode()
        {
            using (var app = new App())
            {
                // Taken before the window opens, so the window must show the view's current code.
                string code = app.View.CreateCode();
                App.Modal<CodeWindow>(() => app.Click("menuCode"), window =>
                {
                    Assert.Equal(code, App.Named<TextBox>(window, "textBoxOldCode").Text);
                    App.Named<Button>(window, "buttonToClipboard").PerformClick();
                    Assert.Equal(code, Clipboard.GetText());

                    // bad code shows the parser's message and changes nothing
                    App.Named<TextBox>(window, "textBoxNewCode").Text = "[R]1, 0";
                    // Two numbers after [R] are rejected; the nested Modal closes the message form
                    // and hands control back to the code window.
                    App.Modal<Form>(() => App.Named<Button>(window, "buttonEnterCode").PerformClick(), box => box.Close());
                    Assert.Equal(code, app.View.CreateCode());
                    Assert.True(window.Visible);

                    // Leading "Code: " is accepted here, whereas leading text such as "text
                    // [D]100" is refused by the parser in BadCodeIsRefused.
                    App.Named<TextBox>(window, "textBoxNewCode").Text = "Code: [R]-1, 0, -0.5, 0.5 [D]200";
                    // A valid code closes the window, which is what ends this Modal call.
                    App.Named<Button>(window, "buttonEnterCode").PerformClick();
                });

                // [R] gives left -1, right 0, top -0.5, bottom 0.5: centre (-0.5, 0), side 1; the
                // view may widen one axis to its shape, so only the centre and the smaller extent
                // are checked.
                Assert.Equal(-0.5, (app.View.LeftPos + app.View.RightPos) / 2, 2);
                Assert.Equal(0.0, (app.View.TopPos + app.View.BottomPos) / 2, 2);
                Assert.InRange(Math.Min(app.View.RightPos - app.View.LeftPos, app.View.BottomPos - app.View.TopPos), 0.99, 1.01);
                Assert.Equal(200, app.View.MaxDeep);
                Assert.Equal("Codeeingabe", app.View.TopUndo.Name);
            }
        }

        [Fact]
        public void CodeFileAppliesItsFirstLineAndRejectsAnEmptyFile()
        {
            string file = Path.GetTempFileName();
            using (var app = new App())
            {
                // Only the first line is applied; the second line is ignored.
                File.WriteAllText(file, "[D]100 [B]ff0000\nrubbish\n");
                var parser = new FCodeParser();
                parser.ParseFile(file);
                app.View.EnterCode(parser);
                Assert.Equal(100, app.View.MaxDeep);
                Assert.Equal(Color.FromArgb(255, 0, 0), app.View.BackGroundColor);

                File.WriteAllText(file, "");
                // An empty file throws InvalidDataException instead of applying nothing.
                Assert.Throws<InvalidDataException>(() => new FCodeParser().ParseFile(file));
            }
            File.Delete(file);
        }

        [Fact]
        public void DroppedTextAndFilesReachTheViewAndTheColourEditor()
        {
            string file = Path.Combine(Path.GetTempPath(), "drop-test.fcode");
            using (var app = new App())
            {
                var text = new DragEventArgs(new DataObject(DataFormats.Text, "[D]200"), 0, 0, 0,
                    DragDropEffects.Copy | DragDropEffects.Move, DragDropEffects.None);
                App.Call(app.Form, "OnDragEnter", text);
                Assert.Equal(DragDropEffects.Copy, text.Effect);
                App.Call(app.Form, "OnDragDrop", text);
                Assert.Equal(200, app.View.MaxDeep);

                // Opening and closing the editor once makes m_ColorEditor available for the checks
                // after the file drop.
                App.Modal<ColorEditor2>(() => app.Click("menuColors"), editor => editor.Close());
                // Two palette entries, ff0000 for 100 steps and 00ff00 for 10, plus a green
                // background.
                File.WriteAllText(file, "[P]ff000010000ff00010 [B]00ff00");
                var drop = new DragEventArgs(new DataObject(DataFormats.FileDrop, new[] { file }), 0, 0, 0,
                    DragDropEffects.Copy, DragDropEffects.None);
                App.Call(app.Form, "OnDragDrop", drop);

                var colorEditor = (ColorEditor2)App.Field(app.Form, "m_ColorEditor");
                // The view's palette must now begin with the dropped first entry, and the editor
                // must hold the same palette and background.
                Assert.Equal("[P]ff0000100", FCodeParser.CreateCode(app.View.PaletteData).Substring(0, 12));
                Assert.Equal(FCodeParser.CreateCode(app.View.PaletteData), FCodeParser.CreateCode(colorEditor.PaletteData));
                Assert.Equal(Color.FromArgb(0, 255, 0), colorEditor.BackGroundColor);
            }
            File.Delete(file);
        }

        [Fact]
        public void CreatedCodeParsesBackToTheSameView()
        {
            var palette = new FracPaletteData(new[] { new FracPaletteItem(Color.FromArgb(1, 2, 3), 7), new FracPaletteItem(Color.White, 1000) });
            // Coordinates are exact binary fractions, so they survive writing and parsing and
            // compare with plain Equal.
            string code = FCodeParser.CreateCode(-1.25, 0.5, -0.75, 0.875, 321, palette, Color.FromArgb(10, 20, 30));

            var parser = new FCodeParser();
            parser.Parse(code);
            Assert.Equal(new[] { -1.25, 0.5, -0.75, 0.875 }, new[] { parser.Left, parser.Right, parser.Top, parser.Bottom });
            Assert.Equal(321, parser.MaxDeep);
            Assert.Equal(FCodeParser.CreateCode(palette), FCodeParser.CreateCode(parser.PaletteData));
            Assert.Equal(Color.FromArgb(10, 20, 30), parser.BackColor);

            // A code with no [R], [P] or [B] tag sets none of the Has flags, and depth 0 is raised
            // to 1.
            parser.Parse("[D]0");
            Assert.False(parser.HasPosition || parser.HasPaletteData || parser.HasBackColor);
            Assert.Equal(1, parser.MaxDeep);
            // Out-of-range numbers are clamped: entry counts 000 and 9999 become 1 and 1000, depth
            // 5000000 becomes 1000000.
            parser.Parse("[P]000000000ffffff9999 [D]5000000");
            Assert.Equal(new[] { 1, 1000 }, new[] { parser.PaletteData.Items[0].Count, parser.PaletteData.Items[1].Count });
            Assert.Equal(1000000, parser.MaxDeep);
        }

        [Theory]
        [InlineData("[R]1, 2, 3")]
        [InlineData("[R]1, 0, 0, 1")]
        [InlineData("[R]0, 1, 1, 0")]
        [InlineData("[P]12345678")]
        [InlineData("[P]gg0000010")]
        [InlineData("[B]ff00")]
        [InlineData("text [D]100")]
        public void BadCodeIsRefused(string code)
        {
            Assert.ThrowsAny<Exception>(() => new FCodeParser().Parse(code));
        }
    }
}
