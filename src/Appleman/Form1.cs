/*
 * Hosts the fractal drawing control in the main window and connects every menu item and toolbar
 * button to an action on that control. The control reports changes through its
 * UndoRedoStateChanged and MaxDeepChanged events, and the form answers by refreshing the undo/redo
 * buttons and the iteration display. Window size is read from an XML config in the constructor and
 * written back when the form closes. Fractal code can come from a file or from a drag-and-drop; it
 * is parsed, entered into the control and, if the color editor exists, loaded into it too. Saving,
 * color editing and code entry each open their own dialogs, which are handed the control or its
 * current values.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Galdanor.Appleman {

    public partial class Form1 : Form {

        /// <summary>
        /// Created in the constructor and docked into panel1. Every zoom, undo, depth and color
        /// action works through this instance.
        /// </summary>
        private FracDrawControl m_FracControl;
        /// <summary>
        /// Assigned by LoadConfig, with a default object when loading fails. SaveConfig returns
        /// early while it is still null.
        /// </summary>
        private ProgramConfig m_Config;
        /// <summary>
        /// Created on the first EditColors call and reused afterwards. OnDragDrop only pushes
        /// dropped colors into it once it exists.
        /// </summary>
        private ColorEditor2 m_ColorEditor;


        #region "Initialization"

        /// <summary>
        /// InitializeComponent must run first because panel1 and textBoxDeep are created there. The
        /// handlers are attached before the two Update calls. Those calls set the initial button
        /// states and depth text, and the handlers then keep them current.
        /// </summary>
        public Form1() {
            InitializeComponent();

            m_FracControl = new FracDrawControl();
            m_FracControl.Dock = DockStyle.Fill;
            panel1.Controls.Add(m_FracControl);

            m_FracControl.UndoRedoStateChanged += new EventHandler(FracControl_UndoRedoStateChanged);
            m_FracControl.MaxDeepChanged += new EventHandler(FracControl_MaxDeepChanged);

            // Runs after the control is in the panel and only changes the form's Width and Height.
            // If no usable size is stored, the form keeps the size set in the designer.
            LoadConfig();

            Icon = Galdanor.Appleman.Properties.Resources.AppIcon;

            UpdateUndoRedoButtons();
            UpdateDeep();
        }

        /// <summary>
        /// Mono sets the width of a text box that is already in the menu bar to 0, which hides the
        /// iteration text; its size is set again once the bar exists.
        /// </summary>
        protected override void OnLoad(EventArgs e) {
            base.OnLoad(e);
            textBoxDeep.Size = new Size(150, 20);
        }

        /// <summary>
        /// This is the roaming application data folder with a GaldaNor subfolder. The config file
        /// lives there.
        /// </summary>
        private string ApplicationDataPath {
            get {
                string localAppData = System.Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData);
                return System.IO.Path.Combine(localAppData, "GaldaNor");
            }
        }

        private string ConfigFileName {
            get {
                // The directory is not created here. SaveConfig creates it before writing, and
                // LoadConfig relies on its catch when the file or folder is missing.
                return System.IO.Path.Combine(ApplicationDataPath, "Appleman Config.xml");
            }
        }

        #endregion

        #region "Actions"

        /// <summary>
        /// All view values, the code and the preview image are read from the control at the moment
        /// of the call. The dialog is shown modeless with Show, so several can be open at once.
        /// OnClosing counts them through SaveFracPictureDialog.ActiveDialogCount.
        /// </summary>
        private void SaveImageDialog() {
            SaveFracPictureDialog dialog = new SaveFracPictureDialog();
            dialog.Owner = this;

            dialog.ViewWidth = m_FracControl.Width;
            dialog.ViewHeight = m_FracControl.Height;
            dialog.LeftPos = m_FracControl.LeftPos;
            dialog.RightPos = m_FracControl.RightPos;
            dialog.TopPos = m_FracControl.TopPos;
            dialog.BottomPos = m_FracControl.BottomPos;
            dialog.Palette = m_FracControl.Palette;
            dialog.MaxDeep = m_FracControl.MaxDeep;
            dialog.BackGroundColor = m_FracControl.BackGroundColor;

            dialog.Code = m_FracControl.CreateCode();
            dialog.PreviewPicture = m_FracControl.CreateImage();

            dialog.Show();
        }

        /// <summary>
        /// A null top state means there is nothing to undo or redo, which disables the button and
        /// drops the name suffix. Only the toolbar buttons are refreshed here. The menu items get
        /// the same logic in UpdateUndoRedoMenuItems when the Zoom menu opens, so a change to the
        /// label format must be made in both places.
        /// </summary>
        private void UpdateUndoRedoButtons() {

            SavedViewState undoState = m_FracControl.TopUndo;
            if (undoState == null) {
                buttonUndo.Enabled = false;
                buttonUndo.Text = "&Rückgängig";
            } else {
                buttonUndo.Enabled = true;
                buttonUndo.Text = "&Rückgängig: " + undoState.Name;
            }

            SavedViewState redoState = m_FracControl.TopRedo;
            if (redoState == null) {
                buttonRedo.Enabled = false;
                buttonRedo.Text = "&Wiederherstellen";
            } else {
                buttonRedo.Enabled = true;
                buttonRedo.Text = "&Wiederherstellen: " + redoState.Name;
            }
        }

        private void UpdateUndoRedoMenuItems() {

            SavedViewState undoState = m_FracControl.TopUndo;
            if (undoState == null) {
                menuUndo.Enabled = false;
                menuUndo.Text = "&Rückgängig";
            } else {
                menuUndo.Enabled = true;
                menuUndo.Text = "&Rückgängig: " + undoState.Name;
            }

            SavedViewState redoState = m_FracControl.TopRedo;
            if (redoState == null) {
                menuRedo.Enabled = false;
                menuRedo.Text = "&Wiederherstellen";
            } else {
                menuRedo.Enabled = true;
                menuRedo.Text = "&Wiederherstellen: " + redoState.Name;
            }
        }

        /// <summary>
        /// The original background and palette are captured before the editor opens because the
        /// editor may apply colors live while it is shown. After it closes they are restored, and
        /// only on OK are the editor's values applied in a single SetColorData call. Cancel
        /// therefore leaves the view exactly as it was.
        /// </summary>
        private void EditColors() {

            if (m_ColorEditor == null) {
                m_ColorEditor = new ColorEditor2();
                m_ColorEditor.Owner = this;
                m_ColorEditor.FracControl = m_FracControl;
                m_ColorEditor.FCodeFileDialog = openFileDialogFcode;
            }

            Color origBackColor = m_FracControl.BackGroundColor;
            FracPaletteData origPalette = m_FracControl.PaletteData;

            try {
                DialogResult result = m_ColorEditor.ShowDialog();

                // restore colors as they may have beem modified by live setting during the editor is open
                m_FracControl.BackGroundColor = origBackColor;
                m_FracControl.PaletteData = origPalette;

                if (result == DialogResult.OK) {
                    m_FracControl.SetColorData(
                        m_ColorEditor.BackGroundColor,
                        m_ColorEditor.PaletteData);
                }
            } catch (Exception ex) {
                m_FracControl.BackGroundColor = origBackColor;
                m_FracControl.PaletteData = origPalette;

                MessageBox.Show(ex.Message);
            }
        }

        #endregion

        #region "Configuration"

        /// <summary>
        /// Any failure while reading the file, such as a missing file or a malformed one, falls
        /// back to a fresh default ProgramConfig. Stored sizes of zero or below are ignored. Height
        /// and width are checked independently.
        /// </summary>
        private void LoadConfig() {

            // load config
            try {
                m_Config = new ProgramConfig();
                m_Config.LoadFromFile(ConfigFileName);
            } catch {
                m_Config = new ProgramConfig();
            }

            // use config values
            if (m_Config.LastWindowHeight > 0) {
                this.Height = m_Config.LastWindowHeight;
            }
            if (m_Config.LastWindowWidth > 0) {
                this.Width = m_Config.LastWindowWidth;
            }
        }

        /// <summary>
        /// CreateDirectory does nothing if the folder already exists. Every error is swallowed so
        /// that closing is never blocked by a failed save.
        /// </summary>
        private void SaveConfig() {

            if (m_Config == null) {
                return;
            }

            try {
                // get config values
                m_Config.LastWindowHeight = this.Height;
                m_Config.LastWindowWidth = this.Width;

                // save config
                System.IO.Directory.CreateDirectory(ApplicationDataPath);
                m_Config.SaveToFile(ConfigFileName);

            } catch {
                // just do not save
            }
        }

        #endregion

        #region "Deep management"

        /// <summary>
        /// Steps the depth down along the 1-2-5 series. The loop reduces md to its leading digit
        /// tmp, with exp10 as the matching power of ten. Examples: 2000 gives tmp 2 and exp10 1000,
        /// so the new depth is 1000. 1000 gives 500, 500 gives 200, and 100 gives 50. A value off
        /// the series drops to the next lower series value, for example 3000 becomes 2000 and 750
        /// becomes 500. Nothing changes at 50 or below.
        /// </summary>
        private void LessDeep() {

            // get current deep
            int md = m_FracControl.MaxDeep;
            if (md <= 50) {
                return;
            }

            // Integer division strips one digit per pass. For md = 2000 the loop ends with tmp = 2
            // and exp10 = 1000.
            int exp10 = 1;
            int tmp = md;
            while (tmp >= 10) {
                tmp /= 10;
                exp10 *= 10;
            }

            if (tmp <= 1) {
                md = exp10 / 2;
            } else if (tmp <= 2) {
                md = exp10;
            } else if (tmp <= 5) {
                md = 2 * exp10;
            } else {
                md = 5 * exp10;
            }

            m_FracControl.SetMaxDeep(md);
        }

        /// <summary>
        /// Steps the depth up along the 1-2-5 series. A leading digit of 1 goes to 2, a leading
        /// digit of 2 to 4 goes to 5, and 5 or more goes to the next power of ten. Examples: 50
        /// becomes 100, 100 becomes 200, 300 becomes 500, and 500000 becomes 1000000. The cap at
        /// 1000000 keeps 10 * exp10 far below the int limit.
        /// </summary>
        private void MoreDeep() {

            // get current deep
            int md = m_FracControl.MaxDeep;
            if (md >= 1000000) {
                return;
            }

            int exp10 = 1;
            int tmp = md;
            while (tmp >= 10) {
                tmp /= 10;
                exp10 *= 10;
            }

            if (tmp <= 1) {
                md = 2 * exp10;
            } else if (tmp <= 4) {
                md = 5 * exp10;
            } else {
                md = 10 * exp10;
            }

            m_FracControl.SetMaxDeep(md);
        }

        /// <summary>
        /// Called at startup and on every MaxDeepChanged event. The enable limits of 50 and 1000000
        /// match the early returns in LessDeep and MoreDeep, so a button is disabled exactly when
        /// pressing it would change nothing.
        /// </summary>
        private void UpdateDeep() {
            int md = m_FracControl.MaxDeep;
            textBoxDeep.Text = string.Format(
                System.Globalization.CultureInfo.CurrentCulture,
                "Iterationen: {0}",
                md);

            // activate/deactivate deep buttons
            buttonLessDeep.Enabled = md > 50;
            buttonMoreDeep.Enabled = md < 1000000;
        }

        #endregion

        #region "Computation"

        private void SetMethod(FracTile.ComputeMethod computeMethod) {
            m_FracControl.Method = computeMethod;
        }

        #endregion

        #region "Menu Handlers"

        private void menuExit_Click(object sender, EventArgs e) {
            Close();
        }

        private void menuSaveImage_Click(object sender, EventArgs e) {
            SaveImageDialog();
        }

        /// <summary>
        /// A new window is created for each use and shown modally with the live control. Any code
        /// it enters applies to the current view.
        /// </summary>
        private void menuCode_Click(object sender, EventArgs e) {
            CodeWindow codeWindow = new CodeWindow();
            codeWindow.Owner = this;
            codeWindow.FracDrawControl = m_FracControl;
            codeWindow.ShowDialog();
        }

        /// <summary>
        /// The dialog instance is shared with the color editor through FCodeFileDialog. Cancelling
        /// loads nothing, and parse or entry errors are shown as a message box.
        /// </summary>
        private void menuLoadCode_Click(object sender, EventArgs e) {

            if (openFileDialogFcode.ShowDialog() != DialogResult.OK) {
                return;
            }

            try {
                FCodeParser parser = new FCodeParser();
                parser.ParseFile(openFileDialogFcode.FileName);
                m_FracControl.EnterCode(parser);
            } catch (Exception ex) {
                MessageBox.Show(ex.Message);
            }
        }

        private void menuColors_Click(object sender, EventArgs e) {
            EditColors();
        }


        private void menuDoubleMethod_Click(object sender, EventArgs e) {
            SetMethod(FracTile.ComputeMethod.Double);
        }

        private void menuDecimalMethod_Click(object sender, EventArgs e) {
            SetMethod(FracTile.ComputeMethod.Decimal);
        }


        /// <summary>
        /// The menu items are not updated by UndoRedoStateChanged. They are refreshed here just
        /// before the drop-down becomes visible.
        /// </summary>
        private void menuZoom_DropDownOpening(object sender, EventArgs e) {
            UpdateUndoRedoMenuItems();
        }

        private void menuUndo_Click(object sender, EventArgs e) {
            m_FracControl.Undo();
        }

        private void menuRedo_Click(object sender, EventArgs e) {
            m_FracControl.Redo();
        }

        private void menuZoomStart_Click(object sender, EventArgs e) {
            m_FracControl.Start();
        }

        private void menuZoomOut_Click(object sender, EventArgs e) {
            m_FracControl.ZoomOut(2);
        }

        private void menuZoomOut2_Click(object sender, EventArgs e) {
            m_FracControl.ZoomOut(5);
        }

        private void menuZoomOut3_Click(object sender, EventArgs e) {
            m_FracControl.ZoomOut(10);
        }

        private void SetMaxDeep(int deep) {
            m_FracControl.SetMaxDeep(deep);
        }

        /// <summary>
        /// Checks the entry equal to the current depth. Depths reached through the toolbar steps
        /// that are not listed, such as 200000 or 1000000, leave no entry checked.
        /// </summary>
        private void menuDeep_DropDownOpening(object sender, EventArgs e) {

            menuDeep50.Checked = (m_FracControl.MaxDeep == 50);
            menuDeep100.Checked = (m_FracControl.MaxDeep == 100);
            menuDeep200.Checked = (m_FracControl.MaxDeep == 200);
            menuDeep500.Checked = (m_FracControl.MaxDeep == 500);
            menuDeep1000.Checked = (m_FracControl.MaxDeep == 1000);
            menuDeep2000.Checked = (m_FracControl.MaxDeep == 2000);
            menuDeep5000.Checked = (m_FracControl.MaxDeep == 5000);
            menuDeep10000.Checked = (m_FracControl.MaxDeep == 10000);
            menuDeep20000.Checked = (m_FracControl.MaxDeep == 20000);
            menuDeep50000.Checked = (m_FracControl.MaxDeep == 50000);
            menuDeep100000.Checked = (m_FracControl.MaxDeep == 100000);
        }

        private void menuDeep50_Click(object sender, EventArgs e) {
            SetMaxDeep(50);
        }

        private void menuDeep100_Click(object sender, EventArgs e) {
            SetMaxDeep(100);
        }

        private void menuDeep200_Click(object sender, EventArgs e) {
            SetMaxDeep(200);
        }

        private void menuDeep500_Click(object sender, EventArgs e) {
            SetMaxDeep(500);
        }

        private void menuDeep1000_Click(object sender, EventArgs e) {
            SetMaxDeep(1000);
        }

        private void menuDeep2000_Click(object sender, EventArgs e) {
            SetMaxDeep(2000);
        }

        private void menuDeep5000_Click(object sender, EventArgs e) {
            SetMaxDeep(5000);
        }

        private void menuDeep10000_Click(object sender, EventArgs e) {
            SetMaxDeep(10000);
        }

        private void menuDeep20000_Click(object sender, EventArgs e) {
            SetMaxDeep(20000);
        }

        private void menuDeep50000_Click(object sender, EventArgs e) {
            SetMaxDeep(50000);
        }

        private void menuDeep100000_Click(object sender, EventArgs e) {
            SetMaxDeep(100000);
        }

        private void menuGaldanor_Click(object sender, EventArgs e) {
            System.Diagnostics.Process.Start("http://www.galdanor.example");
        }

        private void menuForum_Click(object sender, EventArgs e) {
            System.Diagnostics.Process.Start("http://forum.galdanor.example");
        }

        private void menuAbout_Click(object sender, EventArgs e) {
            AboutDialog dlg = new AboutDialog();
            dlg.Owner = this;
            dlg.ShowDialog();
        }

        #endregion

        #region "Button Handlers"

        private void buttonSaveImage_Click(object sender, EventArgs e) {
            SaveImageDialog();
        }

        private void buttonColors_Click(object sender, EventArgs e) {
            EditColors();
        }

        /// <summary>
        /// Does the same as the Zoom menu entry. The UndoRedoStateChanged event then refreshes the
        /// buttons.
        /// </summary>
        private void buttonUndo_Click(object sender, EventArgs e) {
            m_FracControl.Undo();
        }

        private void buttonRedo_Click(object sender, EventArgs e) {
            m_FracControl.Redo();
        }

        private void buttonZoomHome_Click(object sender, EventArgs e) {
            m_FracControl.Start();
        }

        private void buttonZoomOut_Click(object sender, EventArgs e) {
            m_FracControl.ZoomOut(2);
        }

        private void buttonZoomOut2_Click(object sender, EventArgs e) {
            m_FracControl.ZoomOut(5);
        }

        private void buttonZoomOut3_Click(object sender, EventArgs e) {
            m_FracControl.ZoomOut(10);
        }

        private void buttonLessDeep_Click(object sender, EventArgs e) {
            LessDeep();
        }

        private void buttonMoreDeep_Click(object sender, EventArgs e) {
            MoreDeep();
        }

        private void buttonGaldanor_Click(object sender, EventArgs e) {
            System.Diagnostics.Process.Start("http://www.galdanor.example");
        }

        private void buttonAbout_Click(object sender, EventArgs e) {
            AboutDialog dlg = new AboutDialog();
            dlg.Owner = this;
            dlg.ShowDialog();
        }

        #endregion

        #region "FracDrawControl Change Handlers"

        /// <summary>
        /// Only the toolbar buttons are refreshed here. The menu entries are refreshed in
        /// menuZoom_DropDownOpening.
        /// </summary>
        private void FracControl_UndoRedoStateChanged(object sender, EventArgs e) {
            UpdateUndoRedoButtons();
        }

        private void FracControl_MaxDeepChanged(object sender, EventArgs e) {
            UpdateDeep();
        }

        #endregion

        /// <summary>
        /// Closing is vetoed while any save dialog is still open, so their work is not lost with
        /// the main window. The config is saved before base.OnClosing raises the Closing event, so
        /// it is written even if a Closing handler cancels afterwards.
        /// </summary>
        protected override void OnClosing(CancelEventArgs e) {

            // cancel if there are still save image dialogs open
            if (SaveFracPictureDialog.ActiveDialogCount > 0) {
                MessageBox.Show("Es sind noch Speicher-Fenster offen. Bitte diese erst schliessen.");
                e.Cancel = true;
                return;
            }

            SaveConfig();
            base.OnClosing(e);
        }

        /// <summary>
        /// The accept or reject decision, and the drag effect set on e, are left entirely to
        /// FCodeParser.HandleDragEnter. Drops are possible because AllowDrop is set in the
        /// designer.
        /// </summary>
        protected override void OnDragEnter(DragEventArgs e) {
            FCodeParser.HandleDragEnter(e);
        }

        /// <summary>
        /// Errors from parsing or from EnterCode are reported in one message box. Failures while
        /// loading colors into the color editor are swallowed separately, so the fractal that was
        /// already updated is not followed by an error message.
        /// </summary>
        protected override void OnDragDrop(DragEventArgs e) {
            try {
                FCodeParser parser = new FCodeParser();
                parser.Parse(e.Data);

                // show it immediately
                m_FracControl.EnterCode(parser);

                // try to show it in open color edit window
                if (m_ColorEditor != null) {
                    try {
                        m_ColorEditor.LoadColorsFrom(parser);
                    } catch {
                    }
                }

            } catch (Exception ex) {
                MessageBox.Show(ex.Message);
            }
        }
    }
}
