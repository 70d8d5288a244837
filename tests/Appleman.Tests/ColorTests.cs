/*
 * Tests the colour editor against the live view, and the palette classes on their own. Each editor
 * change is pushed to the view at once; OK keeps the result with one undo step, while Cancel puts
 * back the original palette object and background. FracPalette expands the entries into a colour
 * table that fades each one into the next and wraps round, and ColorFlowControl keeps its entry
 * count between two and fifty.
 */
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace Galdanor.Appleman.Tests
{
    public class ColorTests
    {
        /// <summary>
        /// Selects a cell, then invokes OnColorSelected by reflection so the editor's ColorSelected
        /// handler runs as on a click; index 11 is the cell these tests expect to be white.
        /// </summary>
        private static void Pick(ColorMatrixControl matrix, int index)
        {
            matrix.SelectedIndex = index;
            App.Call(matrix, "OnColorSelected", System.EventArgs.Empty);
        }

        [Fact]
        public void EditorPreviewsEveryChangeAndOkKeepsItWithAnUndoStep()
        {
            using (var app = new App())
            {
                FracPaletteData original = app.View.PaletteData;
                App.Modal<ColorEditor2>(() => app.Click("buttonColors"), editor =>
                {
                    var flow = App.Named<ColorFlowControl>(editor, "colorFlow");
                    Assert.Equal(4, flow.PaletteItemCount);
                    flow.SelectedIndex = 1;
                    // The step count applies to the selected entry, index 1, as the asserts below
                    // show.
                    App.Named<NumericUpDown>(editor, "numericSteps").Value = 100;
                    Pick(App.Named<ColorMatrixControl>(editor, "matrixPalette"), 11);
                    Assert.Equal(Color.White.ToArgb(), app.View.PaletteData.Items[1].Color.ToArgb());
                    Assert.Equal(100, app.View.PaletteData.Items[1].Count);

                    Pick(App.Named<ColorMatrixControl>(editor, "matrixBack"), 11);
                    Assert.Equal(Color.White.ToArgb(), app.View.BackGroundColor.ToArgb());

                    // Insert and delete are previewed at once: 4 entries become 5, then 4 again.
                    App.Named<Button>(editor, "buttonInsert").PerformClick();
                    Assert.Equal(5, app.View.PaletteData.Items.Count);
                    App.Named<Button>(editor, "buttonDelete").PerformClick();
                    // Up moves the selected white entry from index 1 to 0, and the selection
                    // follows it.
                    App.Named<Button>(editor, "buttonUp").PerformClick();
                    Assert.Equal(Color.White.ToArgb(), app.View.PaletteData.Items[0].Color.ToArgb());
                    Assert.Equal(0, flow.SelectedIndex);

                    App.Named<Button>(editor, "buttonOK").PerformClick();
                });

                Assert.Equal(Color.White.ToArgb(), app.View.PaletteData.Items[0].Color.ToArgb());
                Assert.Equal(Color.White.ToArgb(), app.View.BackGroundColor.ToArgb());
                Assert.Equal("&Rückgängig: Farben ändern", app.Item("buttonUndo").Text);
                // The editor never changed the original object, which is what lets undo restore
                // it.
                Assert.Equal(Color.Blue.ToArgb(), original.Items[0].Color.ToArgb());

                app.Click("buttonUndo");
                // Undo restores the very same palette instance.
                Assert.Same(original, app.View.PaletteData);
            }
        }

        [Fact]
        public void CancelBringsTheOldColoursBack()
        {
            using (var app = new App())
            {
                FracPaletteData original = app.View.PaletteData;
                App.Modal<ColorEditor2>(() => app.Click("menuColors"), editor =>
                {
                    Pick(App.Named<ColorMatrixControl>(editor, "matrixBack"), 11);
                    // Calling the control directly also previews in the view.
                    App.Named<ColorFlowControl>(editor, "colorFlow").InsertColor();
                    Assert.Equal(5, app.View.PaletteData.Items.Count);
                    App.Named<Button>(editor, "buttonCancel").PerformClick();
                });

                Assert.Same(original, app.View.PaletteData);
                Assert.Equal(4, original.Items.Count);
                Assert.Equal(Color.Black.ToArgb(), app.View.BackGroundColor.ToArgb());
                // Cancel leaves no undo step behind.
                Assert.Null(app.View.TopUndo);
            }
        }

        [Fact]
        public void PaletteFadesEachItemIntoTheNextAndWraps()
        {
            var standard = new FracPalette(new FracPaletteData());
            // The default palette is 4 entries of 64 steps: blue at 0 fades to red, reached at 64.
            Assert.Equal(256, standard.ColorCount);
            Assert.Equal(Color.Blue.ToArgb(), standard.ColorValues[0]);
            Assert.Equal(Color.Red.ToArgb(), standard.ColorValues[64]);

            var palette = new FracPalette(new FracPaletteData(new[] {
                new FracPaletteItem(Color.Black, 2), new FracPaletteItem(Color.White, 2) }));
            int[] grey = palette.ColorValues.Select(v => (int)Color.FromArgb(v).R).ToArray();
            // Black and white, 2 steps each: 0, halfway 127, 255, then halfway back 255 - 127 =
            // 128 as white fades into the wrapped black.
            Assert.Equal(new[] { 0, 127, 255, 128 }, grey);
        }

        [Fact]
        public void PaletteBandKeepsTwoToFiftyEntriesAndWrapsMoves()
        {
            var flow = new ColorFlowControl();
            flow.PaletteData = new FracPaletteData();
            flow.SelectedIndex = 0;
            // Moving the first entry left wraps it to the end, and the selection follows it to
            // index 3.
            flow.ColorUp();
            Assert.Equal(3, flow.SelectedIndex);
            Assert.Equal(Color.Blue, flow.PaletteData.Items[3].Color);

            flow.DeleteColor();
            flow.DeleteColor();
            flow.SelectedIndex = 0;
            // Two deletes leave 2 entries; the third is refused at the minimum.
            flow.DeleteColor();
            Assert.Equal(2, flow.PaletteItemCount);

            for (int i = 0; i < 60; i++)
                flow.InsertColor();
            // Inserting stops at 50 entries.
            Assert.Equal(50, flow.PaletteItemCount);
        }
    }
}
