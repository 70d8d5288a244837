namespace Galdanor.Appleman {
    partial class Form1 {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing) {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent() {
            this.menuStrip1 = new System.Windows.Forms.MenuStrip();
            this.menuFractal = new System.Windows.Forms.ToolStripMenuItem();
            this.menuSaveImage = new System.Windows.Forms.ToolStripMenuItem();
            this.menuColors = new System.Windows.Forms.ToolStripMenuItem();
            this.menuCode = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.menuExit = new System.Windows.Forms.ToolStripMenuItem();
            this.menuZoom = new System.Windows.Forms.ToolStripMenuItem();
            this.menuUndo = new System.Windows.Forms.ToolStripMenuItem();
            this.menuRedo = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.menuZoomStart = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator3 = new System.Windows.Forms.ToolStripSeparator();
            this.menuZoomOut = new System.Windows.Forms.ToolStripMenuItem();
            this.menuZoomOut2 = new System.Windows.Forms.ToolStripMenuItem();
            this.menuZoomOut3 = new System.Windows.Forms.ToolStripMenuItem();
            this.menuDeep = new System.Windows.Forms.ToolStripMenuItem();
            this.menuDeep50 = new System.Windows.Forms.ToolStripMenuItem();
            this.menuDeep100 = new System.Windows.Forms.ToolStripMenuItem();
            this.menuDeep200 = new System.Windows.Forms.ToolStripMenuItem();
            this.menuDeep500 = new System.Windows.Forms.ToolStripMenuItem();
            this.menuDeep1000 = new System.Windows.Forms.ToolStripMenuItem();
            this.menuDeep2000 = new System.Windows.Forms.ToolStripMenuItem();
            this.menuDeep5000 = new System.Windows.Forms.ToolStripMenuItem();
            this.menuDeep10000 = new System.Windows.Forms.ToolStripMenuItem();
            this.menuDeep20000 = new System.Windows.Forms.ToolStripMenuItem();
            this.menuDeep50000 = new System.Windows.Forms.ToolStripMenuItem();
            this.menuDeep100000 = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator9 = new System.Windows.Forms.ToolStripSeparator();
            this.menuDoubleMethod = new System.Windows.Forms.ToolStripMenuItem();
            this.menuDecimalMethod = new System.Windows.Forms.ToolStripMenuItem();
            this.menuInfo = new System.Windows.Forms.ToolStripMenuItem();
            this.menuGaldanor = new System.Windows.Forms.ToolStripMenuItem();
            this.menuForum = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator4 = new System.Windows.Forms.ToolStripSeparator();
            this.menuAbout = new System.Windows.Forms.ToolStripMenuItem();
            this.textBoxDeep = new System.Windows.Forms.ToolStripTextBox();
            this.toolStrip1 = new System.Windows.Forms.ToolStrip();
            this.buttonSaveImage = new System.Windows.Forms.ToolStripButton();
            this.buttonColors = new System.Windows.Forms.ToolStripButton();
            this.buttonZoomHome = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator5 = new System.Windows.Forms.ToolStripSeparator();
            this.buttonUndo = new System.Windows.Forms.ToolStripButton();
            this.buttonRedo = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator6 = new System.Windows.Forms.ToolStripSeparator();
            this.buttonLessDeep = new System.Windows.Forms.ToolStripButton();
            this.buttonMoreDeep = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator8 = new System.Windows.Forms.ToolStripSeparator();
            this.buttonZoomOut = new System.Windows.Forms.ToolStripButton();
            this.buttonZoomOut2 = new System.Windows.Forms.ToolStripButton();
            this.buttonZoomOut3 = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator7 = new System.Windows.Forms.ToolStripSeparator();
            this.buttonGaldanor = new System.Windows.Forms.ToolStripButton();
            this.buttonAbout = new System.Windows.Forms.ToolStripButton();
            this.panel1 = new System.Windows.Forms.Panel();
            this.openFileDialogFcode = new System.Windows.Forms.OpenFileDialog();
            this.menuLoadCode = new System.Windows.Forms.ToolStripMenuItem();
            this.menuStrip1.SuspendLayout();
            this.toolStrip1.SuspendLayout();
            this.SuspendLayout();
            // 
            // menuStrip1
            // 
            this.menuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.menuFractal,
            this.menuZoom,
            this.menuDeep,
            this.menuInfo,
            this.textBoxDeep});
            this.menuStrip1.Location = new System.Drawing.Point(0, 0);
            this.menuStrip1.Name = "menuStrip1";
            this.menuStrip1.Size = new System.Drawing.Size(604, 24);
            this.menuStrip1.TabIndex = 0;
            this.menuStrip1.Text = "menuStrip1";
            // 
            // menuFractal
            // 
            this.menuFractal.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.menuSaveImage,
            this.menuColors,
            this.menuCode,
            this.menuLoadCode,
            this.toolStripSeparator1,
            this.menuExit});
            this.menuFractal.Name = "menuFractal";
            this.menuFractal.Size = new System.Drawing.Size(54, 20);
            this.menuFractal.Text = "&Fraktal";
            // 
            // menuSaveImage
            // 
            this.menuSaveImage.Name = "menuSaveImage";
            this.menuSaveImage.ShortcutKeyDisplayString = "Strg+S";
            this.menuSaveImage.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.S | System.Windows.Forms.Keys.Control)));
            this.menuSaveImage.Size = new System.Drawing.Size(259, 22);
            this.menuSaveImage.Text = "Bild speichern...";
            this.menuSaveImage.Click += new System.EventHandler(this.menuSaveImage_Click);
            // 
            // menuColors
            // 
            this.menuColors.Name = "menuColors";
            this.menuColors.ShortcutKeyDisplayString = "Strg+F";
            this.menuColors.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.F | System.Windows.Forms.Keys.Control)));
            this.menuColors.Size = new System.Drawing.Size(259, 22);
            this.menuColors.Text = "Farben einstellen...";
            this.menuColors.Click += new System.EventHandler(this.menuColors_Click);
            // 
            // menuCode
            // 
            this.menuCode.Name = "menuCode";
            this.menuCode.ShortcutKeyDisplayString = "Strg+C";
            this.menuCode.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.C | System.Windows.Forms.Keys.Control)));
            this.menuCode.Size = new System.Drawing.Size(259, 22);
            this.menuCode.Text = "Code anzeigen/eingeben...";
            this.menuCode.Click += new System.EventHandler(this.menuCode_Click);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new System.Drawing.Size(256, 6);
            // 
            // menuExit
            // 
            this.menuExit.Name = "menuExit";
            this.menuExit.Size = new System.Drawing.Size(259, 22);
            this.menuExit.Text = "&Beenden";
            this.menuExit.Click += new System.EventHandler(this.menuExit_Click);
            // 
            // menuZoom
            // 
            this.menuZoom.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.menuUndo,
            this.menuRedo,
            this.toolStripSeparator2,
            this.menuZoomStart,
            this.toolStripSeparator3,
            this.menuZoomOut,
            this.menuZoomOut2,
            this.menuZoomOut3});
            this.menuZoom.Name = "menuZoom";
            this.menuZoom.Size = new System.Drawing.Size(51, 20);
            this.menuZoom.Text = "&Zoom";
            this.menuZoom.DropDownOpening += new System.EventHandler(this.menuZoom_DropDownOpening);
            // 
            // menuUndo
            // 
            this.menuUndo.Name = "menuUndo";
            this.menuUndo.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Z | System.Windows.Forms.Keys.Control)));
            this.menuUndo.Size = new System.Drawing.Size(286, 22);
            this.menuUndo.Text = "Rückgängig";
            this.menuUndo.Click += new System.EventHandler(this.menuUndo_Click);
            // 
            // menuRedo
            // 
            this.menuRedo.Name = "menuRedo";
            this.menuRedo.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Y | System.Windows.Forms.Keys.Control)));
            this.menuRedo.Size = new System.Drawing.Size(286, 22);
            this.menuRedo.Text = "Wiederherstellen";
            this.menuRedo.Click += new System.EventHandler(this.menuRedo_Click);
            // 
            // toolStripSeparator2
            // 
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            this.toolStripSeparator2.Size = new System.Drawing.Size(283, 6);
            // 
            // menuZoomStart
            // 
            this.menuZoomStart.Name = "menuZoomStart";
            this.menuZoomStart.ShortcutKeyDisplayString = "Pos 1";
            this.menuZoomStart.Size = new System.Drawing.Size(286, 22);
            this.menuZoomStart.Text = "&Startposition";
            this.menuZoomStart.Click += new System.EventHandler(this.menuZoomStart_Click);
            // 
            // toolStripSeparator3
            // 
            this.toolStripSeparator3.Name = "toolStripSeparator3";
            this.toolStripSeparator3.Size = new System.Drawing.Size(283, 6);
            // 
            // menuZoomOut
            // 
            this.menuZoomOut.Name = "menuZoomOut";
            this.menuZoomOut.ShortcutKeyDisplayString = "Minus";
            this.menuZoomOut.Size = new System.Drawing.Size(286, 22);
            this.menuZoomOut.Text = "&Herauszoomen (2x)";
            this.menuZoomOut.Click += new System.EventHandler(this.menuZoomOut_Click);
            // 
            // menuZoomOut2
            // 
            this.menuZoomOut2.Name = "menuZoomOut2";
            this.menuZoomOut2.ShortcutKeyDisplayString = "Alt+Minus";
            this.menuZoomOut2.Size = new System.Drawing.Size(286, 22);
            this.menuZoomOut2.Text = "&Weit herauszoomen (5x)";
            this.menuZoomOut2.Click += new System.EventHandler(this.menuZoomOut2_Click);
            // 
            // menuZoomOut3
            // 
            this.menuZoomOut3.Name = "menuZoomOut3";
            this.menuZoomOut3.ShortcutKeyDisplayString = "Strg+Minus";
            this.menuZoomOut3.Size = new System.Drawing.Size(286, 22);
            this.menuZoomOut3.Text = "W&eiter herauszoomen (10x)";
            this.menuZoomOut3.Click += new System.EventHandler(this.menuZoomOut3_Click);
            // 
            // menuDeep
            // 
            this.menuDeep.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.menuDeep50,
            this.menuDeep100,
            this.menuDeep200,
            this.menuDeep500,
            this.menuDeep1000,
            this.menuDeep2000,
            this.menuDeep5000,
            this.menuDeep10000,
            this.menuDeep20000,
            this.menuDeep50000,
            this.menuDeep100000,
            this.toolStripSeparator9,
            this.menuDoubleMethod,
            this.menuDecimalMethod});
            this.menuDeep.Name = "menuDeep";
            this.menuDeep.Size = new System.Drawing.Size(91, 20);
            this.menuDeep.Text = "Iterationstiefe";
            this.menuDeep.DropDownOpening += new System.EventHandler(this.menuDeep_DropDownOpening);
            // 
            // menuDeep50
            // 
            this.menuDeep50.Name = "menuDeep50";
            this.menuDeep50.Size = new System.Drawing.Size(110, 22);
            this.menuDeep50.Text = "50";
            this.menuDeep50.Click += new System.EventHandler(this.menuDeep50_Click);
            // 
            // menuDeep100
            // 
            this.menuDeep100.Name = "menuDeep100";
            this.menuDeep100.Size = new System.Drawing.Size(110, 22);
            this.menuDeep100.Text = "100";
            this.menuDeep100.Click += new System.EventHandler(this.menuDeep100_Click);
            // 
            // menuDeep200
            // 
            this.menuDeep200.Name = "menuDeep200";
            this.menuDeep200.Size = new System.Drawing.Size(110, 22);
            this.menuDeep200.Text = "200";
            this.menuDeep200.Click += new System.EventHandler(this.menuDeep200_Click);
            // 
            // menuDeep500
            // 
            this.menuDeep500.Name = "menuDeep500";
            this.menuDeep500.Size = new System.Drawing.Size(110, 22);
            this.menuDeep500.Text = "500";
            this.menuDeep500.Click += new System.EventHandler(this.menuDeep500_Click);
            // 
            // menuDeep1000
            // 
            this.menuDeep1000.Name = "menuDeep1000";
            this.menuDeep1000.Size = new System.Drawing.Size(110, 22);
            this.menuDeep1000.Text = "1000";
            this.menuDeep1000.Click += new System.EventHandler(this.menuDeep1000_Click);
            // 
            // menuDeep2000
            // 
            this.menuDeep2000.Name = "menuDeep2000";
            this.menuDeep2000.Size = new System.Drawing.Size(110, 22);
            this.menuDeep2000.Text = "2000";
            this.menuDeep2000.Click += new System.EventHandler(this.menuDeep2000_Click);
            // 
            // menuDeep5000
            // 
            this.menuDeep5000.Name = "menuDeep5000";
            this.menuDeep5000.Size = new System.Drawing.Size(110, 22);
            this.menuDeep5000.Text = "5000";
            this.menuDeep5000.Click += new System.EventHandler(this.menuDeep5000_Click);
            // 
            // menuDeep10000
            // 
            this.menuDeep10000.Name = "menuDeep10000";
            this.menuDeep10000.Size = new System.Drawing.Size(110, 22);
            this.menuDeep10000.Text = "10000";
            this.menuDeep10000.Click += new System.EventHandler(this.menuDeep10000_Click);
            // 
            // menuDeep20000
            // 
            this.menuDeep20000.Name = "menuDeep20000";
            this.menuDeep20000.Size = new System.Drawing.Size(110, 22);
            this.menuDeep20000.Text = "20000";
            this.menuDeep20000.Click += new System.EventHandler(this.menuDeep20000_Click);
            // 
            // menuDeep50000
            // 
            this.menuDeep50000.Name = "menuDeep50000";
            this.menuDeep50000.Size = new System.Drawing.Size(110, 22);
            this.menuDeep50000.Text = "50000";
            this.menuDeep50000.Click += new System.EventHandler(this.menuDeep50000_Click);
            // 
            // menuDeep100000
            // 
            this.menuDeep100000.Name = "menuDeep100000";
            this.menuDeep100000.Size = new System.Drawing.Size(110, 22);
            this.menuDeep100000.Text = "100000";
            this.menuDeep100000.Click += new System.EventHandler(this.menuDeep100000_Click);
            // 
            // toolStripSeparator9
            // 
            this.toolStripSeparator9.Name = "toolStripSeparator9";
            this.toolStripSeparator9.Size = new System.Drawing.Size(107, 6);
            // 
            // menuDoubleMethod
            // 
            this.menuDoubleMethod.Name = "menuDoubleMethod";
            this.menuDoubleMethod.Size = new System.Drawing.Size(110, 22);
            this.menuDoubleMethod.Text = "Mit &Double rechnen";
            this.menuDoubleMethod.Click += new System.EventHandler(this.menuDoubleMethod_Click);
            // 
            // menuDecimalMethod
            // 
            this.menuDecimalMethod.Name = "menuDecimalMethod";
            this.menuDecimalMethod.Size = new System.Drawing.Size(110, 22);
            this.menuDecimalMethod.Text = "Mit D&ecimal rechnen";
            this.menuDecimalMethod.Click += new System.EventHandler(this.menuDecimalMethod_Click);
            // 
            // menuInfo
            // 
            this.menuInfo.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.menuGaldanor,
            this.menuForum,
            this.toolStripSeparator4,
            this.menuAbout});
            this.menuInfo.Name = "menuInfo";
            this.menuInfo.Size = new System.Drawing.Size(40, 20);
            this.menuInfo.Text = "&Info";
            // 
            // menuGaldanor
            // 
            this.menuGaldanor.Name = "menuGaldanor";
            this.menuGaldanor.Size = new System.Drawing.Size(227, 22);
            this.menuGaldanor.Text = "Website (www.GaldaNor.example)";
            this.menuGaldanor.Click += new System.EventHandler(this.menuGaldanor_Click);
            // 
            // menuForum
            // 
            this.menuForum.Name = "menuForum";
            this.menuForum.Size = new System.Drawing.Size(227, 22);
            this.menuForum.Text = "Forum (forum.GaldaNor.example)";
            this.menuForum.Click += new System.EventHandler(this.menuForum_Click);
            // 
            // toolStripSeparator4
            // 
            this.toolStripSeparator4.Name = "toolStripSeparator4";
            this.toolStripSeparator4.Size = new System.Drawing.Size(224, 6);
            // 
            // menuAbout
            // 
            this.menuAbout.Name = "menuAbout";
            this.menuAbout.ShortcutKeys = System.Windows.Forms.Keys.F1;
            this.menuAbout.Size = new System.Drawing.Size(227, 22);
            this.menuAbout.Text = "Ü&ber...";
            this.menuAbout.Click += new System.EventHandler(this.menuAbout_Click);
            // 
            // textBoxDeep
            // 
            this.textBoxDeep.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            this.textBoxDeep.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.textBoxDeep.Name = "textBoxDeep";
            this.textBoxDeep.ReadOnly = true;
            this.textBoxDeep.Size = new System.Drawing.Size(120, 20);
            this.textBoxDeep.TextBoxTextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // toolStrip1
            // 
            this.toolStrip1.BackColor = System.Drawing.SystemColors.Control;
            this.toolStrip1.BackgroundImage = global::Galdanor.Appleman.Properties.Resources.Background;
            this.toolStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.buttonSaveImage,
            this.buttonColors,
            this.buttonZoomHome,
            this.toolStripSeparator5,
            this.buttonUndo,
            this.buttonRedo,
            this.toolStripSeparator6,
            this.buttonLessDeep,
            this.buttonMoreDeep,
            this.toolStripSeparator8,
            this.buttonZoomOut,
            this.buttonZoomOut2,
            this.buttonZoomOut3,
            this.toolStripSeparator7,
            this.buttonGaldanor,
            this.buttonAbout});
            this.toolStrip1.Location = new System.Drawing.Point(0, 24);
            this.toolStrip1.Name = "toolStrip1";
            this.toolStrip1.Size = new System.Drawing.Size(604, 55);
            this.toolStrip1.TabIndex = 1;
            this.toolStrip1.Text = "toolStrip1";
            // 
            // buttonSaveImage
            // 
            this.buttonSaveImage.AutoSize = false;
            this.buttonSaveImage.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.buttonSaveImage.Image = global::Galdanor.Appleman.Properties.Resources.buttonSave;
            this.buttonSaveImage.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.buttonSaveImage.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.buttonSaveImage.Name = "buttonSaveImage";
            this.buttonSaveImage.Size = new System.Drawing.Size(52, 52);
            this.buttonSaveImage.Text = "Bild speichern";
            this.buttonSaveImage.Click += new System.EventHandler(this.buttonSaveImage_Click);
            // 
            // buttonColors
            // 
            this.buttonColors.AutoSize = false;
            this.buttonColors.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.buttonColors.Image = global::Galdanor.Appleman.Properties.Resources.buttonColors;
            this.buttonColors.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.buttonColors.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.buttonColors.Name = "buttonColors";
            this.buttonColors.Size = new System.Drawing.Size(52, 52);
            this.buttonColors.Text = "Farben einstellen";
            this.buttonColors.Click += new System.EventHandler(this.buttonColors_Click);
            // 
            // buttonZoomHome
            // 
            this.buttonZoomHome.AutoSize = false;
            this.buttonZoomHome.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.buttonZoomHome.Image = global::Galdanor.Appleman.Properties.Resources.buttonZoomHome;
            this.buttonZoomHome.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.buttonZoomHome.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.buttonZoomHome.Name = "buttonZoomHome";
            this.buttonZoomHome.Size = new System.Drawing.Size(52, 52);
            this.buttonZoomHome.Text = "Startposition";
            this.buttonZoomHome.Click += new System.EventHandler(this.buttonZoomHome_Click);
            // 
            // toolStripSeparator5
            // 
            this.toolStripSeparator5.Name = "toolStripSeparator5";
            this.toolStripSeparator5.Size = new System.Drawing.Size(6, 55);
            // 
            // buttonUndo
            // 
            this.buttonUndo.AutoSize = false;
            this.buttonUndo.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.buttonUndo.Image = global::Galdanor.Appleman.Properties.Resources.buttonUndo;
            this.buttonUndo.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.buttonUndo.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.buttonUndo.Name = "buttonUndo";
            this.buttonUndo.Size = new System.Drawing.Size(52, 52);
            this.buttonUndo.Text = "toolStripButton1";
            this.buttonUndo.Click += new System.EventHandler(this.buttonUndo_Click);
            // 
            // buttonRedo
            // 
            this.buttonRedo.AutoSize = false;
            this.buttonRedo.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.buttonRedo.Image = global::Galdanor.Appleman.Properties.Resources.buttonRedo;
            this.buttonRedo.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.buttonRedo.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.buttonRedo.Name = "buttonRedo";
            this.buttonRedo.Size = new System.Drawing.Size(52, 52);
            this.buttonRedo.Text = "toolStripButton2";
            this.buttonRedo.Click += new System.EventHandler(this.buttonRedo_Click);
            // 
            // toolStripSeparator6
            // 
            this.toolStripSeparator6.Name = "toolStripSeparator6";
            this.toolStripSeparator6.Size = new System.Drawing.Size(6, 55);
            // 
            // buttonLessDeep
            // 
            this.buttonLessDeep.AutoSize = false;
            this.buttonLessDeep.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.buttonLessDeep.Image = global::Galdanor.Appleman.Properties.Resources.buttonLessDeep;
            this.buttonLessDeep.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.buttonLessDeep.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.buttonLessDeep.Name = "buttonLessDeep";
            this.buttonLessDeep.Size = new System.Drawing.Size(52, 52);
            this.buttonLessDeep.Text = "Iterationstiefe verringern";
            this.buttonLessDeep.Click += new System.EventHandler(this.buttonLessDeep_Click);
            // 
            // buttonMoreDeep
            // 
            this.buttonMoreDeep.AutoSize = false;
            this.buttonMoreDeep.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.buttonMoreDeep.Image = global::Galdanor.Appleman.Properties.Resources.buttonMoreDeep;
            this.buttonMoreDeep.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.buttonMoreDeep.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.buttonMoreDeep.Name = "buttonMoreDeep";
            this.buttonMoreDeep.Size = new System.Drawing.Size(52, 52);
            this.buttonMoreDeep.Text = "Iterationstiefe erhöhen";
            this.buttonMoreDeep.Click += new System.EventHandler(this.buttonMoreDeep_Click);
            // 
            // toolStripSeparator8
            // 
            this.toolStripSeparator8.Name = "toolStripSeparator8";
            this.toolStripSeparator8.Size = new System.Drawing.Size(6, 55);
            // 
            // buttonZoomOut
            // 
            this.buttonZoomOut.AutoSize = false;
            this.buttonZoomOut.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.buttonZoomOut.Image = global::Galdanor.Appleman.Properties.Resources.buttonZoomOut;
            this.buttonZoomOut.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.buttonZoomOut.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.buttonZoomOut.Name = "buttonZoomOut";
            this.buttonZoomOut.Size = new System.Drawing.Size(52, 52);
            this.buttonZoomOut.Text = "Herauszoomen (2x)";
            this.buttonZoomOut.Click += new System.EventHandler(this.buttonZoomOut_Click);
            // 
            // buttonZoomOut2
            // 
            this.buttonZoomOut2.AutoSize = false;
            this.buttonZoomOut2.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.buttonZoomOut2.Image = global::Galdanor.Appleman.Properties.Resources.buttonZoomOut2;
            this.buttonZoomOut2.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.buttonZoomOut2.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.buttonZoomOut2.Name = "buttonZoomOut2";
            this.buttonZoomOut2.Size = new System.Drawing.Size(52, 52);
            this.buttonZoomOut2.Text = "Herauszoomen (5x)";
            this.buttonZoomOut2.Click += new System.EventHandler(this.buttonZoomOut2_Click);
            // 
            // buttonZoomOut3
            // 
            this.buttonZoomOut3.AutoSize = false;
            this.buttonZoomOut3.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.buttonZoomOut3.Image = global::Galdanor.Appleman.Properties.Resources.buttonZoomOut3;
            this.buttonZoomOut3.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.buttonZoomOut3.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.buttonZoomOut3.Name = "buttonZoomOut3";
            this.buttonZoomOut3.Size = new System.Drawing.Size(52, 52);
            this.buttonZoomOut3.Text = "Herauszoomen (10x)";
            this.buttonZoomOut3.Click += new System.EventHandler(this.buttonZoomOut3_Click);
            // 
            // toolStripSeparator7
            // 
            this.toolStripSeparator7.Name = "toolStripSeparator7";
            this.toolStripSeparator7.Size = new System.Drawing.Size(6, 55);
            // 
            // buttonGaldanor
            // 
            this.buttonGaldanor.AutoSize = false;
            this.buttonGaldanor.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.buttonGaldanor.Image = global::Galdanor.Appleman.Properties.Resources.buttonGaldanor;
            this.buttonGaldanor.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.buttonGaldanor.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.buttonGaldanor.Name = "buttonGaldanor";
            this.buttonGaldanor.Size = new System.Drawing.Size(52, 52);
            this.buttonGaldanor.Text = "GaldaNor Website besuchen";
            this.buttonGaldanor.Click += new System.EventHandler(this.buttonGaldanor_Click);
            // 
            // buttonAbout
            // 
            this.buttonAbout.AutoSize = false;
            this.buttonAbout.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.buttonAbout.Image = global::Galdanor.Appleman.Properties.Resources.buttonInfo;
            this.buttonAbout.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.buttonAbout.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.buttonAbout.Name = "buttonAbout";
            this.buttonAbout.Size = new System.Drawing.Size(52, 52);
            this.buttonAbout.Text = "Über Apfelmännchen";
            this.buttonAbout.Click += new System.EventHandler(this.buttonAbout_Click);
            // 
            // panel1
            // 
            this.panel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel1.Location = new System.Drawing.Point(0, 79);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(604, 525);
            this.panel1.TabIndex = 3;
            // 
            // openFileDialogFcode
            // 
            this.openFileDialogFcode.DefaultExt = "fcode";
            this.openFileDialogFcode.FileName = "Fraktal.fcode";
            this.openFileDialogFcode.Filter = "Code-Dateien (*.fcode)|*.fcode|Alle Dateien|*";
            this.openFileDialogFcode.Title = "Fractal-Code-Datei auswählen";
            // 
            // menuLoadCode
            // 
            this.menuLoadCode.Name = "menuLoadCode";
            this.menuLoadCode.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.O | System.Windows.Forms.Keys.Control)));
            this.menuLoadCode.Size = new System.Drawing.Size(259, 22);
            this.menuLoadCode.Text = "Code-Datei laden...";
            this.menuLoadCode.Click += new System.EventHandler(this.menuLoadCode_Click);
            // 
            // Form1
            // 
            this.AllowDrop = true;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(604, 604);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.toolStrip1);
            this.Controls.Add(this.menuStrip1);
            this.MainMenuStrip = this.menuStrip1;
            this.Name = "Form1";
            this.Text = "Apfelmännchen - www.GaldaNor.example";
            this.menuStrip1.ResumeLayout(false);
            this.menuStrip1.PerformLayout();
            this.toolStrip1.ResumeLayout(false);
            this.toolStrip1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.MenuStrip menuStrip1;
        private System.Windows.Forms.ToolStripMenuItem menuFractal;
        private System.Windows.Forms.ToolStripMenuItem menuExit;
        private System.Windows.Forms.ToolStripMenuItem menuSaveImage;
        private System.Windows.Forms.ToolStripMenuItem menuColors;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        private System.Windows.Forms.ToolStripMenuItem menuZoom;
        private System.Windows.Forms.ToolStripMenuItem menuZoomStart;
        private System.Windows.Forms.ToolStripMenuItem menuZoomOut;
        private System.Windows.Forms.ToolStripMenuItem menuZoomOut2;
        private System.Windows.Forms.ToolStripMenuItem menuZoomOut3;
        private System.Windows.Forms.ToolStripMenuItem menuDeep;
        private System.Windows.Forms.ToolStripMenuItem menuDeep50;
        private System.Windows.Forms.ToolStripMenuItem menuDeep100;
        private System.Windows.Forms.ToolStripMenuItem menuDeep200;
        private System.Windows.Forms.ToolStripMenuItem menuDeep500;
        private System.Windows.Forms.ToolStripMenuItem menuDeep1000;
        private System.Windows.Forms.ToolStripMenuItem menuDeep2000;
        private System.Windows.Forms.ToolStripMenuItem menuDeep5000;
        private System.Windows.Forms.ToolStripMenuItem menuDeep10000;
        private System.Windows.Forms.ToolStripMenuItem menuCode;
        private System.Windows.Forms.ToolStripMenuItem menuInfo;
        private System.Windows.Forms.ToolStripMenuItem menuGaldanor;
        private System.Windows.Forms.ToolStripMenuItem menuAbout;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator3;
        private System.Windows.Forms.ToolStripMenuItem menuForum;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator4;
        private System.Windows.Forms.ToolStripMenuItem menuUndo;
        private System.Windows.Forms.ToolStripMenuItem menuRedo;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator2;
        private System.Windows.Forms.ToolStripMenuItem menuDeep20000;
        private System.Windows.Forms.ToolStripMenuItem menuDeep50000;
        private System.Windows.Forms.ToolStripMenuItem menuDeep100000;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator9;
        private System.Windows.Forms.ToolStripMenuItem menuDoubleMethod;
        private System.Windows.Forms.ToolStripMenuItem menuDecimalMethod;
        private System.Windows.Forms.ToolStrip toolStrip1;
        private System.Windows.Forms.ToolStripButton buttonSaveImage;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator5;
        private System.Windows.Forms.ToolStripButton buttonUndo;
        private System.Windows.Forms.ToolStripButton buttonRedo;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator6;
        private System.Windows.Forms.ToolStripButton buttonZoomHome;
        private System.Windows.Forms.ToolStripButton buttonZoomOut;
        private System.Windows.Forms.ToolStripButton buttonZoomOut2;
        private System.Windows.Forms.ToolStripButton buttonZoomOut3;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator7;
        private System.Windows.Forms.ToolStripButton buttonGaldanor;
        private System.Windows.Forms.ToolStripButton buttonAbout;
        private System.Windows.Forms.ToolStripButton buttonColors;
        private System.Windows.Forms.ToolStripButton buttonLessDeep;
        private System.Windows.Forms.ToolStripButton buttonMoreDeep;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator8;
        private System.Windows.Forms.ToolStripTextBox textBoxDeep;
        private System.Windows.Forms.ToolStripMenuItem menuLoadCode;
        private System.Windows.Forms.OpenFileDialog openFileDialogFcode;
    }
}
