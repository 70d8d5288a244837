/*
 * Exercises the fractal view end to end through the App harness: the start view and its colours,
 * zooming into a dragged box, panning with the right button, zooming out, returning to the start,
 * undo and redo, iteration depth and the number type used. Regions are read as four values, left,
 * right, top and bottom, and a unit is the width in the complex plane covered by one screen pixel.
 * Most tests change the view, wait for the tiles where a recompute is expected, and then check the
 * region, the undo stack or the tiles.
 */
using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace Galdanor.Appleman.Tests
{
    public class ViewTests
    {
        [Fact]
        public void StartShowsTheWholeSetInThePaletteColours()
        {
            using (var app = new App())
            {
                Assert.NotNull(app.Form.Icon);
                Assert.NotNull(app.Item("buttonSaveImage").Image);
                // The view starts at 500 iterations.
                Assert.Equal("Iterationen: 500", app.Item("textBoxDeep").Text);
                // Both edge pairs lie strictly outside the given bounds, so the start view shows
                // the whole set with a margin.
                Assert.True(app.View.LeftPos < -2.0 && app.View.RightPos > 0.5);
                Assert.True(app.View.TopPos < -1.2 && app.View.BottomPos > 1.2);

                // Inside the set is background, a point that escapes at once takes palette entry 1.
                Assert.Equal(Color.Black.ToArgb(), app.ColorAt(-0.2, 0.0).ToArgb());
                // -3.5 + 0i lies far outside the set, so its depth is 1 and its colour is
                // ColorValues[1].
                Assert.Equal(app.View.Palette.ColorValues[1], app.ColorAt(-3.5, 0.0).ToArgb());
            }
        }

        [Fact]
        public void LeftDragShowsTheBoxAndZoomsIntoIt()
        {
            using (var app = new App())
            {
                // r holds left, right, top and bottom; unit converts a pixel offset into a
                // distance on the plane.
                double[] r = app.Region;
                double unit = (r[1] - r[0]) / app.View.Width;
                // Pixel (140, 130) is the centre of the box dragged next, and it must look
                // different while the box is shown.
                Color before = app.ColorAt(r[0] + 140 * unit, r[2] + 130 * unit);

                // The protected mouse handlers are called one at a time so the view can be
                // captured between the move and the release.
                App.Call(app.View, "OnMouseDown", new MouseEventArgs(MouseButtons.Left, 1, 100, 100, 0));
                App.Call(app.View, "OnMouseMove", new MouseEventArgs(MouseButtons.Left, 0, 180, 160, 0));
                using (var shown = new Bitmap(app.View.Width, app.View.Height))
                {
                    app.View.DrawToBitmap(shown, new Rectangle(0, 0, shown.Width, shown.Height));
                    Assert.NotEqual(before.ToArgb(), shown.GetPixel(140, 130).ToArgb());
                }
                App.Call(app.View, "OnMouseUp", new MouseEventArgs(MouseButtons.Left, 1, 180, 160, 0));

                // The box from 100 to 180 and 100 to 160 spans 81 by 61 pixels, and the larger
                // ratio keeps all of it visible; an 800 by 600 view gives max(0.10125, 0.10167) =
                // 0.10167 of the old size.
                double ratio = Math.Max(81.0 / app.View.Width, 61.0 / app.View.Height);
                double halfWidth = (r[1] - r[0]) * ratio / 2;
                double halfHeight = (r[3] - r[2]) * ratio / 2;
                // The new region must be centred on the box centre at (140, 130), accurate to one
                // old pixel.
                app.AssertRegion(new[] {
                    r[0] + 140 * unit - halfWidth, r[0] + 140 * unit + halfWidth,
                    r[2] + 130 * unit - halfHeight, r[2] + 130 * unit + halfHeight }, unit);
            }
        }

        [Fact]
        public void RightDragPansAndComputesTheNewEdges()
        {
            using (var app = new App())
            {
                double[] r = app.Region;
                double unit = (r[1] - r[0]) / app.View.Width;
                int tiles = app.Tiles.Count();

                // Dragging from (300, 300) to (100, 150) moves the picture 200 pixels left and 150
                // up, so the left edge rises by 200 units and the top by 150.
                app.Drag(MouseButtons.Right, new Point(300, 300), new Point(100, 150));

                Assert.Equal(r[0] + 200 * unit, app.View.LeftPos, 9);
                Assert.Equal(r[2] + 150 * unit, app.View.TopPos, 9);
                // Panning leaves no undo step.
                Assert.Null(app.View.TopUndo);
                app.WaitForTiles();
                // The area that comes into view adds newly computed tiles on top of those already
                // there.
                Assert.True(app.Tiles.Count() > tiles);
            }
        }

        [Fact]
        public void ZoomOutWidensAroundTheCentreUpToTheStartScale()
        {
            using (var app = new App())
            {
                double startWidth = app.View.RightPos - app.View.LeftPos;
                // The small box zooms in far, which leaves room to zoom out several steps before
                // reaching the start scale.
                app.Drag(MouseButtons.Left, new Point(100, 100), new Point(110, 110));
                double width = app.View.RightPos - app.View.LeftPos;
                double centre = (app.View.LeftPos + app.View.RightPos) / 2;

                app.Click("menuZoomOut");
                // The menu item doubles the width, and the Alt+minus step takes it from two to ten
                // times the zoomed width.
                Assert.Equal(2 * width, app.View.RightPos - app.View.LeftPos, 9);
                app.Key(Keys.Subtract | Keys.Alt);
                Assert.Equal(10 * width, app.View.RightPos - app.View.LeftPos, 9);
                double unit = (app.View.RightPos - app.View.LeftPos) / app.View.Width;
                // Zooming out keeps the centre within one pixel of where it was.
                Assert.InRange((app.View.LeftPos + app.View.RightPos) / 2, centre - unit, centre + unit);
                app.Key(Keys.Subtract | Keys.Control);
                // Ctrl+minus goes straight back to the start width.
                Assert.Equal(startWidth, app.View.RightPos - app.View.LeftPos, 9);

                // Already at the start scale, the zoom-out button must not push another undo step.
                SavedViewState top = app.View.TopUndo;
                app.Click("buttonZoomOut3");
                Assert.Same(top, app.View.TopUndo);
            }
        }

        [Fact]
        public void HomeKeyAndMenuGoBackToTheStartPosition()
        {
            using (var app = new App())
            {
                double[] start = app.Region;
                app.Drag(MouseButtons.Left, new Point(100, 100), new Point(150, 150));
                // Home returns to the start region after a zoom.
                app.Key(Keys.Home);
                app.AssertRegion(start);

                app.Drag(MouseButtons.Right, new Point(100, 100), new Point(150, 150));
                app.Click("menuZoomStart");
                app.AssertRegion(start);
                // The menu route also records the return as an undo step named Startposition.
                Assert.Equal("Startposition", app.View.TopUndo.Name);
            }
        }

        [Fact]
        public void UndoAndRedoStepThroughTheViewChangesAndNameThem()
        {
            using (var app = new App())
            {
                double[] start = app.Region;
                // With no change yet, undo is disabled.
                Assert.False(app.Item("buttonUndo").Enabled);
                app.Drag(MouseButtons.Left, new Point(100, 100), new Point(150, 150));
                double[] zoomed = app.Region;
                // The button text names the step, and the ampersand marks its access key.
                Assert.Equal("&Rückgängig: Bereich vergrößern", app.Item("buttonUndo").Text);

                app.Click("buttonUndo");
                app.AssertRegion(start);
                Assert.False(app.Item("buttonUndo").Enabled);
                Assert.Equal("&Wiederherstellen: Bereich vergrößern", app.Item("buttonRedo").Text);

                var zoomMenu = (ToolStripMenuItem)app.Item("menuZoom");
                // The menu is opened before its items are read, as a user would see them.
                zoomMenu.ShowDropDown();
                Assert.Equal("&Wiederherstellen: Bereich vergrößern", app.Item("menuRedo").Text);
                Assert.False(app.Item("menuUndo").Enabled);
                zoomMenu.HideDropDown();

                app.Click("menuRedo");
                app.AssertRegion(zoomed);
                Assert.False(app.Item("buttonRedo").Enabled);

                // a new change after an undo drops the redo steps
                app.Click("menuUndo");
                // menuDeep100 is a new change made after the undo, so the redo step it would have
                // replayed is lost.
                app.Click("menuDeep100");
                Assert.Null(app.View.TopRedo);
            }
        }

        [Fact]
        public void IterationDepthFromMenuAndButtonsRecomputes()
        {
            using (var app = new App())
            {
                app.Click("menuDeep1000");
                Assert.Equal("Iterationen: 1000", app.Item("textBoxDeep").Text);
                app.WaitForTiles();
                // Every tile must be recomputed with the new depth, none kept from the old 500.
                Assert.All(app.Tiles, t => Assert.Equal(1000, t.MaxDeep));

                var deepMenu = (ToolStripMenuItem)app.Item("menuDeep");
                deepMenu.ShowDropDown();
                Assert.True(((ToolStripMenuItem)app.Item("menuDeep1000")).Checked);
                Assert.False(((ToolStripMenuItem)app.Item("menuDeep500")).Checked);
                deepMenu.HideDropDown();

                // Each press moves up one step of the 1-2-5 series starting from 1000.
                int[] more = { 2000, 5000, 10000 };
                foreach (int deep in more)
                {
                    app.Click("buttonMoreDeep");
                    Assert.Equal(deep, app.View.MaxDeep);
                }
                app.Click("buttonLessDeep");
                Assert.Equal(5000, app.View.MaxDeep);
                // The undo step is named after the new depth.
                Assert.Equal("Iterationstiefe 5000", app.View.TopUndo.Name);
            }
        }

        /// <summary>
        /// Depths off the series move to the next step in the chosen direction: 750 down to 500 or
        /// up to 1000, 300 up to 500, 100 down to 50, and 999999 up to 1000000.
        /// </summary>
        [Theory]
        [InlineData(750, "buttonLessDeep", 500)]
        [InlineData(750, "buttonMoreDeep", 1000)]
        [InlineData(300, "buttonMoreDeep", 500)]
        [InlineData(100, "buttonLessDeep", 50)]
        [InlineData(999999, "buttonMoreDeep", 1000000)]
        public void DepthButtonsFollowTheOneTwoFiveSeries(int from, string button, int to)
        {
            using (var app = new App())
            {
                app.View.SetMaxDeep(from);
                app.Click(button);
                Assert.Equal(to, app.View.MaxDeep);
            }
        }

        [Fact]
        public void DepthButtonsAreDisabledAtTheirLimits()
        {
            using (var app = new App())
            {
                // 50 is the lowest depth and 1000000 the highest, and each button is disabled only
                // at its own end.
                app.View.SetMaxDeep(50);
                Assert.False(app.Item("buttonLessDeep").Enabled);
                app.View.SetMaxDeep(1000000);
                Assert.False(app.Item("buttonMoreDeep").Enabled);
                Assert.True(app.Item("buttonLessDeep").Enabled);
            }
        }

        [Fact]
        public void DecimalAndDoubleMenuItemsRecomputeWithThatType()
        {
            using (var app = new App())
            {
                app.Click("menuDecimalMethod");
                Assert.Equal(FracTile.ComputeMethod.Decimal, app.View.Method);
                // The Decimal check follows a Refresh of the view, while the Double check waits
                // for the tiles to finish.
                app.View.Refresh();
                Assert.All(app.Tiles, t => Assert.Equal(FracTile.ComputeMethod.Decimal, t.Method));

                app.Click("menuDoubleMethod");
                app.WaitForTiles();
                Assert.All(app.Tiles, t => Assert.Equal(FracTile.ComputeMethod.Double, t.Method));
            }
        }

        [Fact]
        public void SmallBoxesAndUnchangedDepthsLeaveNoUndoStep()
        {
            using (var app = new App())
            {
                double[] start = app.Region;
                // A 3 by 3 pixel box is too small to zoom, and setting the depth it already has
                // changes nothing, so neither leaves an undo step.
                app.Drag(MouseButtons.Left, new Point(100, 100), new Point(102, 102));
                app.View.SetMaxDeep(500);
                app.AssertRegion(start);
                Assert.Null(app.View.TopUndo);
            }
        }
    }
}
