/*
 * Test harness that opens the main form, finds its drawing view and drives it as a user would,
 * then reads back its state. Menu and toolbar items are found by name through nested drop-downs,
 * while mouse and key input goes straight to the view's protected handlers by reflection. Tile
 * state is read from private fields, and the wait loops pump the message queue until every tile is
 * computed. Tests run one at a time, so Modal's search of Application.OpenForms only ever sees the
 * forms of a single test.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Galdanor.Appleman.Tests
{
    /// <summary>
    /// Starts Form1 as Program.Main does and drives it through its menus, buttons, keys and mouse.
    /// </summary>
    internal sealed class App : IDisposable
    {
        /// <summary>
        /// Mono takes the application data folder from XDG_CONFIG_HOME, so the tests never touch
        /// the user's own config.
        /// </summary>
        public static readonly string ConfigHome = Path.Combine(Path.GetTempPath(),
            "appleman-tests-" + Process.GetCurrentProcess().Id);

        public readonly Form1 Form;
        /// <summary>
        /// The first FracDrawControl found in Form's control tree; all input, tile and region
        /// queries go through it.
        /// </summary>
        public readonly FracDrawControl View;

        /// <summary>
        /// Runs before any App instance exists, so the variable is set before the first Form1 is
        /// constructed.
        /// </summary>
        static App()
        {
            Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", ConfigHome);
        }

        /// <summary>
        /// Showing the form gives its controls handles so they can paint; waiting for the tiles
        /// means each test starts from a finished picture.
        /// </summary>
        public App()
        {
            Form = new Form1();
            Form.Show();
            View = Find<FracDrawControl>(Form);
            WaitForTiles();
        }

        /// <summary>
        /// Depth-first: each child is tested, then its whole subtree, before the next sibling;
        /// returns null when no control of type T exists.
        /// </summary>
        public static T Find<T>(Control parent) where T : Control
        {
            foreach (Control child in parent.Controls)
            {
                T found = child as T ?? Find<T>(child);
                if (found != null)
                    return found;
            }
            return null;
        }

        /// <summary>
        /// Searches nested controls by Name; Single throws on none or several matches, so a wrong
        /// name fails at the lookup.
        /// </summary>
        public static T Named<T>(Form form, string name) where T : Control
        {
            return (T)form.Controls.Find(name, true).Single();
        }

        /// <summary>
        /// MenuStrip derives from ToolStrip, so the main menu is searched too; Single fails on a
        /// missing or duplicated name.
        /// </summary>
        public ToolStripItem Item(string name)
        {
            return Form.Controls.OfType<ToolStrip>().SelectMany(s => All(s.Items)).Single(i => i.Name == name);
        }

        /// <summary>
        /// Pre-order walk: each menu item is yielded before its drop-down entries, recursing into
        /// sub-menus at any depth.
        /// </summary>
        private static IEnumerable<ToolStripItem> All(ToolStripItemCollection items)
        {
            foreach (ToolStripItem item in items)
            {
                yield return item;
                var menu = item as ToolStripMenuItem;
                if (menu != null)
                    foreach (ToolStripItem sub in All(menu.DropDownItems))
                        yield return sub;
            }
        }

        public void Click(string name)
        {
            Item(name).PerformClick();
        }

        /// <summary>
        /// Matches a non-public instance method whose parameter types equal the arguments' runtime
        /// types, which reaches protected handlers such as OnMouseDown; a null argument throws at
        /// a.GetType().
        /// </summary>
        public static object Call(object target, string method, params object[] args)
        {
            MethodInfo info = target.GetType().GetMethod(method, BindingFlags.NonPublic | BindingFlags.Instance,
                null, args.Select(a => a.GetType()).ToArray(), null);
            return info.Invoke(target, args);
        }

        public static object Field(object target, string name)
        {
            return target.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(target);
        }

        /// <summary>
        /// A drag is one press at from, a single move to to with the button held, and a release at
        /// to.
        /// </summary>
        public void Drag(MouseButtons button, Point from, Point to)
        {
            Call(View, "OnMouseDown", new MouseEventArgs(button, 1, from.X, from.Y, 0));
            Call(View, "OnMouseMove", new MouseEventArgs(button, 0, to.X, to.Y, 0));
            Call(View, "OnMouseUp", new MouseEventArgs(button, 1, to.X, to.Y, 0));
        }

        /// <summary>
        /// Calls the key handler directly, so the view needs no keyboard focus.
        /// </summary>
        public void Key(Keys keys)
        {
            Call(View, "OnKeyDown", new KeyEventArgs(keys));
        }

        public IEnumerable<FracTile> Tiles
        {
            get
            {
                // ToList takes a snapshot, so later changes to the dictionary don't alter what the
                // caller enumerates.
                var tiles = (Dictionary<string, FracTileItem>)Field(Field(View, "m_FracDrawing"), "m_Tiles");
                return tiles.Values.Select(item => item.Tile).ToList();
            }
        }

        /// <summary>
        /// Polls every 10 ms and pumps messages between checks so painting and posted updates can
        /// run; throws TimeoutException after 60 seconds.
        /// </summary>
        public static void WaitFor(Func<bool> condition)
        {
            Stopwatch watch = Stopwatch.StartNew();
            while (!condition())
            {
                if (watch.Elapsed > TimeSpan.FromSeconds(60))
                    throw new TimeoutException();
                Application.DoEvents();
                Thread.Sleep(10);
            }
        }

        /// <summary>
        /// The view asks for its tiles when it paints, and the worker threads compute them.
        /// </summary>
        public void WaitForTiles()
        {
            // Refreshing in every round repaints the view, so tiles it still lacks are requested
            // before all are checked.
            WaitFor(() => { View.Refresh(); return Tiles.All(t => t.Computed); });
            // One more pump runs messages posted after the last tile finished.
            Application.DoEvents();
        }

        /// <summary>
        /// The colour the view shows at a point of the complex number plane
        /// </summary>
        public Color ColorAt(double x, double y)
        {
            using (Bitmap image = (Bitmap)View.CreateImage())
            {
                // Linear map onto pixels, truncated: with LeftPos -2, RightPos 1 and Width 300, x
                // = -0.5 gives 1.5 / 3 * 300 = 150; x must be below RightPos to stay inside the
                // bitmap.
                int px = (int)((x - View.LeftPos) / (View.RightPos - View.LeftPos) * View.Width);
                int py = (int)((y - View.TopPos) / (View.BottomPos - View.TopPos) * View.Height);
                return image.GetPixel(px, py);
            }
        }

        public double[] Region
        {
            // The order left, right, top, bottom is the order AssertRegion expects.
            get { return new[] { View.LeftPos, View.RightPos, View.TopPos, View.BottomPos }; }
        }

        /// <summary>
        /// Odd view sizes put the centre between two pixels, so positions are compared to a pixel.
        /// </summary>
        public void AssertRegion(double[] expected, double unit = 0)
        {
            if (unit == 0)
                unit = (expected[1] - expected[0]) / View.Width;
            double[] actual = Region;
            for (int i = 0; i < 4; i++)
                Assert.InRange(actual[i], expected[i] - unit, expected[i] + unit);
        }

        /// <summary>
        /// Runs open, which shows a modal form of type T, and handles that form with action
        /// once it is shown. The action has to close the form.
        /// </summary>
        public static void Modal<T>(Action open, Action<T> action) where T : Form
        {
            // Carries an exception out of the timer callback to the caller after open returns.
            Exception error = null;
            // A Windows Forms timer ticks on the UI thread, so Tick still runs while open is
            // blocked in the modal dialog's message loop.
            using (var timer = new System.Windows.Forms.Timer { Interval = 100 })
            {
                timer.Tick += (s, e) =>
                {
                    T form = Application.OpenForms.OfType<T>().LastOrDefault(f => f.Visible);
                    if (form == null)
                        return;
                    // Stopped first so it cannot fire again inside a nested modal loop that action
                    // opens.
                    timer.Stop();
                    try
                    {
                        action(form);
                    }
                    catch (Exception ex)
                    {
                        error = ex;
                        // Closing ends the modal loop, so open returns and the error can be
                        // rethrown.
                        form.Close();
                    }
                };
                timer.Start();
                open();
            }
            if (error != null)
                throw new Exception("In the modal form: " + error.Message, error);
        }

        public void Dispose()
        {
            // ToList copies the list first, because closing a form removes it from
            // Application.OpenForms during the loop.
            foreach (Form form in Application.OpenForms.OfType<SaveFracPictureDialog>().ToList())
                form.Close();
            Form.Close();
            Form.Dispose();
        }
    }
}
