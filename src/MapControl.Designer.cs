using System.ComponentModel;
using System.Windows.Forms;

namespace InteractiveMap
{
    /// <summary>
    /// Контрол отображения карты
    /// </summary>
    partial class MapControl
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MapControl));
            this.toolTip1 = new ToolTip(this.components);
            this.contextMenuStrip1 = new ContextMenuStrip(this.components);
            this.toolStripMenuItem1 = new ToolStripMenuItem();
            this.trackBar1 = new TrackBar();
            this.cntxmnObjectTypes = new ContextMenuStrip(this.components);
            this.выбратьВсеToolStripMenuItem = new ToolStripMenuItem();
            this.снятьВыборСоВсехToolStripMenuItem = new ToolStripMenuItem();
            this.инвертироватьВыборToolStripMenuItem = new ToolStripMenuItem();
            this.toolStrip2 = new ToolStrip();
            this.tbMarker = new ToolStripButton();
            this.tsbTitles = new ToolStripButton();
            this.tbLittleMap = new ToolStripButton();
            this.toolStripSeparator1 = new ToolStripSeparator();
            this.tbSaveToFile = new ToolStripButton();
            this.toolStrip1 = new ToolStrip();
            this.tsddbActiveFilter = new ToolStripDropDownButton();
            this.toolStripSeparator2 = new ToolStripSeparator();
            this.lblPercent = new System.Windows.Forms.Label();
            this.saveFileDialog1 = new System.Windows.Forms.SaveFileDialog();
            this.dtpLittleMap = new SLComponentsLibrary.DockTextPanelControl();
            this.littleMapControl1 = new LittleMapControl();
            this.dtpEditMarker = new SLComponentsLibrary.DockTextPanelControl();
            this.markerEditControl1 = new MarkerEditControl();
            this.dockTextPanel1 = new SLComponentsLibrary.DockTextPanelControl();
            this.searchControl1 = new SearchMarkerControl();
            this.dockTextPanelControl1 = new SLComponentsLibrary.DockTextPanelControl();
            this.markerPhotosControl1 = new MarkerPhotosControl();
            this.dockTextPanelControl2 = new SLComponentsLibrary.DockTextPanelControl();
            this.othersListControl1 = new OthersListControl();
            this.pictBrowser = new SLComponentsLibrary.PictureBrowserControl();
            this.dockPanel1 = new SLComponentsLibrary.DockPanelControl();
            this.contextMenuStrip1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.trackBar1)).BeginInit();
            this.cntxmnObjectTypes.SuspendLayout();
            this.toolStrip2.SuspendLayout();
            this.toolStrip1.SuspendLayout();
            this.dtpLittleMap.MainPanel.SuspendLayout();
            this.dtpLittleMap.SuspendLayout();
            this.dtpEditMarker.MainPanel.SuspendLayout();
            this.dtpEditMarker.SuspendLayout();
            this.dockTextPanel1.MainPanel.SuspendLayout();
            this.dockTextPanel1.SuspendLayout();
            this.dockTextPanelControl1.MainPanel.SuspendLayout();
            this.dockTextPanelControl1.SuspendLayout();
            this.dockTextPanelControl2.MainPanel.SuspendLayout();
            this.dockTextPanelControl2.SuspendLayout();
            this.dockPanel1.MainPanel.SuspendLayout();
            this.dockPanel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // toolTip1
            // 
            this.toolTip1.AutoPopDelay = 1000;
            this.toolTip1.InitialDelay = 500;
            this.toolTip1.IsBalloon = true;
            this.toolTip1.ReshowDelay = 100;
            this.toolTip1.ShowAlways = true;
            // 
            // contextMenuStrip1
            // 
            this.contextMenuStrip1.Items.AddRange(new ToolStripItem[] {
            this.toolStripMenuItem1});
            this.contextMenuStrip1.Name = "contextMenuStrip1";
            this.contextMenuStrip1.Size = new System.Drawing.Size(169, 26);
            this.contextMenuStrip1.Opening += new CancelEventHandler(this.contextMenuStrip1_Opening);
            // 
            // toolStripMenuItem1
            // 
            this.toolStripMenuItem1.Name = "toolStripMenuItem1";
            this.toolStripMenuItem1.Size = new System.Drawing.Size(168, 22);
            this.toolStripMenuItem1.Text = "Добавить метку";
            this.toolStripMenuItem1.Click += new System.EventHandler(this.toolStripMenuItem1_Click);
            // 
            // trackBar1
            // 
            this.trackBar1.AutoSize = false;
            this.trackBar1.Dock = DockStyle.Bottom;
            this.trackBar1.LargeChange = 10;
            this.trackBar1.Location = new System.Drawing.Point(24, 514);
            this.trackBar1.Margin = new System.Windows.Forms.Padding(0);
            this.trackBar1.Maximum = 300;
            this.trackBar1.Minimum = 10;
            this.trackBar1.Name = "trackBar1";
            this.trackBar1.Size = new System.Drawing.Size(499, 40);
            this.trackBar1.SmallChange = 10;
            this.trackBar1.TabIndex = 10;
            this.trackBar1.TickFrequency = 10;
            this.trackBar1.Value = 100;
            this.trackBar1.ValueChanged += new System.EventHandler(this.trackBar1_ValueChanged);
            // 
            // cntxmnObjectTypes
            // 
            this.cntxmnObjectTypes.Items.AddRange(new ToolStripItem[] {
            this.выбратьВсеToolStripMenuItem,
            this.снятьВыборСоВсехToolStripMenuItem,
            this.инвертироватьВыборToolStripMenuItem});
            this.cntxmnObjectTypes.Name = "cntxmnObjectTypes";
            this.cntxmnObjectTypes.Size = new System.Drawing.Size(200, 70);
            // 
            // выбратьВсеToolStripMenuItem
            // 
            this.выбратьВсеToolStripMenuItem.Name = "выбратьВсеToolStripMenuItem";
            this.выбратьВсеToolStripMenuItem.Size = new System.Drawing.Size(199, 22);
            this.выбратьВсеToolStripMenuItem.Text = "Выбрать все";
            this.выбратьВсеToolStripMenuItem.Click += new System.EventHandler(this.выбратьВсеToolStripMenuItem_Click);
            // 
            // снятьВыборСоВсехToolStripMenuItem
            // 
            this.снятьВыборСоВсехToolStripMenuItem.Name = "снятьВыборСоВсехToolStripMenuItem";
            this.снятьВыборСоВсехToolStripMenuItem.Size = new System.Drawing.Size(199, 22);
            this.снятьВыборСоВсехToolStripMenuItem.Text = "Снять выбор со всех";
            this.снятьВыборСоВсехToolStripMenuItem.Click += new System.EventHandler(this.снятьВыборСоВсехToolStripMenuItem_Click);
            // 
            // инвертироватьВыборToolStripMenuItem
            // 
            this.инвертироватьВыборToolStripMenuItem.Name = "инвертироватьВыборToolStripMenuItem";
            this.инвертироватьВыборToolStripMenuItem.Size = new System.Drawing.Size(199, 22);
            this.инвертироватьВыборToolStripMenuItem.Text = "Инвертировать выбор";
            this.инвертироватьВыборToolStripMenuItem.Click += new System.EventHandler(this.инвертироватьВыборToolStripMenuItem_Click);
            // 
            // toolStrip2
            // 
            this.toolStrip2.Dock = DockStyle.Left;
            this.toolStrip2.Items.AddRange(new ToolStripItem[] {
            this.tbMarker,
            this.tsbTitles,
            this.tbLittleMap,
            this.toolStripSeparator1,
            this.tbSaveToFile});
            this.toolStrip2.Location = new System.Drawing.Point(0, 25);
            this.toolStrip2.Name = "toolStrip2";
            this.toolStrip2.Size = new System.Drawing.Size(24, 529);
            this.toolStrip2.TabIndex = 15;
            this.toolStrip2.Text = "toolStrip2";
            // 
            // tbMarker
            // 
            this.tbMarker.CheckOnClick = true;
            this.tbMarker.DisplayStyle = ToolStripItemDisplayStyle.Image;
            this.tbMarker.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tbMarker.Name = "tbMarker";
            this.tbMarker.Size = new System.Drawing.Size(21, 4);
            this.tbMarker.Text = "Информация маркера";
            this.tbMarker.Visible = false;
            // 
            // tsbTitles
            // 
            this.tsbTitles.Checked = true;
            this.tsbTitles.CheckOnClick = true;
            this.tsbTitles.CheckState = System.Windows.Forms.CheckState.Checked;
            this.tsbTitles.DisplayStyle = ToolStripItemDisplayStyle.Image;
            this.tsbTitles.Image = ((System.Drawing.Image)(resources.GetObject("tsbTitles.Image")));
            this.tsbTitles.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbTitles.Name = "tsbTitles";
            this.tsbTitles.Size = new System.Drawing.Size(21, 20);
            this.tsbTitles.Text = "toolStripButton1";
            this.tsbTitles.ToolTipText = "Названия мест на карте";
            this.tsbTitles.CheckedChanged += new System.EventHandler(this.tsbTitles_CheckedChanged);
            this.tsbTitles.Click += new System.EventHandler(this.tsbTitles_Click);
            // 
            // tbLittleMap
            // 
            this.tbLittleMap.CheckOnClick = true;
            this.tbLittleMap.DisplayStyle = ToolStripItemDisplayStyle.Image;
            this.tbLittleMap.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tbLittleMap.Name = "tbLittleMap";
            this.tbLittleMap.Size = new System.Drawing.Size(21, 4);
            this.tbLittleMap.Text = "toolStripButton2";
            this.tbLittleMap.ToolTipText = "Мини-карта";
            this.tbLittleMap.Visible = false;
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new System.Drawing.Size(21, 6);
            // 
            // tbSaveToFile
            // 
            this.tbSaveToFile.DisplayStyle = ToolStripItemDisplayStyle.Image;
            this.tbSaveToFile.Image = ((System.Drawing.Image)(resources.GetObject("tbSaveToFile.Image")));
            this.tbSaveToFile.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tbSaveToFile.Name = "tbSaveToFile";
            this.tbSaveToFile.Size = new System.Drawing.Size(21, 20);
            this.tbSaveToFile.Text = "Сохранить карту";
            this.tbSaveToFile.Click += new System.EventHandler(this.tbSaveToFile_Click);
            // 
            // lblPercent
            // 
            this.lblPercent.Anchor = ((AnchorStyles)((AnchorStyles.Bottom | AnchorStyles.Left)
                        | AnchorStyles.Right));
            this.lblPercent.Location = new System.Drawing.Point(24, 541);
            this.lblPercent.Name = "lblPercent";
            this.lblPercent.Size = new System.Drawing.Size(508, 13);
            this.lblPercent.TabIndex = 16;
            this.lblPercent.Text = "100%";
            this.lblPercent.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // toolStrip1
            // 
            this.toolStrip1.ContextMenuStrip = this.cntxmnObjectTypes;
            this.toolStrip1.Items.AddRange(new ToolStripItem[] {
            this.tsddbActiveFilter,
            this.toolStripSeparator2});
            this.toolStrip1.Location = new System.Drawing.Point(0, 0);
            this.toolStrip1.Name = "toolStrip1";
            this.toolStrip1.Size = new System.Drawing.Size(775, 25);
            this.toolStrip1.TabIndex = 19;
            this.toolStrip1.Text = "toolStrip1";
            // 
            // tsddbActiveFilter
            // 
            this.tsddbActiveFilter.DisplayStyle = ToolStripItemDisplayStyle.Text;
            this.tsddbActiveFilter.Image = ((System.Drawing.Image)(resources.GetObject("tsddbActiveFilter.Image")));
            this.tsddbActiveFilter.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsddbActiveFilter.Name = "tsddbActiveFilter";
            this.tsddbActiveFilter.Size = new System.Drawing.Size(120, 22);
            this.tsddbActiveFilter.Text = "Фильтр активности";
            // 
            // toolStripSeparator2
            // 
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            this.toolStripSeparator2.Size = new System.Drawing.Size(6, 25);
            // 
            // pictBrowser
            // 
            this.pictBrowser.AutoScroll = true;
            this.pictBrowser.BackColor = System.Drawing.SystemColors.Window;
            this.pictBrowser.BorderStyle = BorderStyle.FixedSingle;
            this.pictBrowser.ContextMenuStrip = this.contextMenuStrip1;
            this.pictBrowser.Dock = DockStyle.Fill;
            this.pictBrowser.HScrollValue = 0;
            this.pictBrowser.Location = new System.Drawing.Point(24, 25);
            this.pictBrowser.Name = "pictBrowser";
            this.pictBrowser.OriginalImage = null;
            this.pictBrowser.ScrollPosition = new System.Drawing.Point(0, 100);
            this.pictBrowser.Size = new System.Drawing.Size(499, 489);
            this.pictBrowser.TabIndex = 18;
            this.pictBrowser.VisibleImage = null;
            this.pictBrowser.VScrollValue = 100;
            this.pictBrowser.ZoomPercent = 100;
            this.pictBrowser.DoubleClick += new System.EventHandler(this.pictBrowser_DoubleClick);
            this.pictBrowser.MouseMove += new MouseEventHandler(this.pictBrowser_MouseMove);
            this.pictBrowser.MouseClick += new MouseEventHandler(this.pictBrowser_MouseClick);
            this.pictBrowser.MouseDown += new MouseEventHandler(this.pictBrowser_MouseDown);
            this.pictBrowser.KeyDown += new KeyEventHandler(this.pictBrowser_KeyDown);
            // 
            // dockPanel1
            //
            this.dockPanel1.Dock = DockStyle.Right;
            this.dockPanel1.Location = new System.Drawing.Point(523, 25);
            // 
            // dockTextPanelControl2
            // 
            this.dockTextPanelControl2.Cursor = Cursors.Default;
            this.dockTextPanelControl2.Dock = DockStyle.Top;
            this.dockTextPanelControl2.Expanded = false;
            this.dockTextPanelControl2.Location = new System.Drawing.Point(0, 551);
            this.dockTextPanelControl2.MainPanel.BorderStyle = BorderStyle.FixedSingle;
            this.dockTextPanelControl2.MainPanel.Controls.Add(this.othersListControl1);
            this.dockTextPanelControl2.MainPanel.Dock = DockStyle.Fill;
            this.dockTextPanelControl2.MainPanel.Location = new System.Drawing.Point(0, 23);
            this.dockTextPanelControl2.MainPanel.Name = "DockTextPanelControl";
            this.dockTextPanelControl2.MainPanel.Size = new System.Drawing.Size(227, 0);
            this.dockTextPanelControl2.MainPanel.TabIndex = 1;
            this.dockTextPanelControl2.Name = "dockTextPanelControl2";
            this.dockTextPanelControl2.OriginalSize = new System.Drawing.Size(227, 249);
            this.dockTextPanelControl2.Padding = new Padding(0, 0, 0, 2);
            this.dockTextPanelControl2.Size = new System.Drawing.Size(227, 25);
            this.dockTextPanelControl2.TabIndex = 8;
            this.dockTextPanelControl2.Text = "dockTextPanelControl2";
            this.dockTextPanelControl2.TextCaption = "Фильтр-поиск по меткам";
            this.othersListControl1.Dock = DockStyle.Fill;
            this.othersListControl1.Location = new System.Drawing.Point(0, 0);
            this.othersListControl1.Name = "othersListControl1";
            this.othersListControl1.Size = new System.Drawing.Size(225, 0);
            this.othersListControl1.TabIndex = 0;
            // 
            // dockTextPanel1
            //
            this.dockTextPanel1.Cursor = Cursors.Default;
            this.dockTextPanel1.Dock = DockStyle.Top;
            this.dockTextPanel1.Expanded = false;
            this.dockTextPanel1.Location = new System.Drawing.Point(0, 526);
            this.dockTextPanel1.MainPanel.BorderStyle = BorderStyle.FixedSingle;
            this.dockTextPanel1.MainPanel.Controls.Add(this.searchControl1);
            this.dockTextPanel1.MainPanel.Dock = DockStyle.Fill;
            this.dockTextPanel1.MainPanel.Location = new System.Drawing.Point(0, 23);
            this.dockTextPanel1.MainPanel.Name = "DockTextPanelControl";
            this.dockTextPanel1.MainPanel.Size = new System.Drawing.Size(227, 0);
            this.dockTextPanel1.MainPanel.TabIndex = 1;
            this.dockTextPanel1.Name = "dockTextPanel1";
            this.dockTextPanel1.OriginalSize = new System.Drawing.Size(195, 361);
            this.dockTextPanel1.Padding = new Padding(0, 0, 0, 2);
            this.dockTextPanel1.Size = new System.Drawing.Size(227, 25);
            this.dockTextPanel1.TabIndex = 6;
            this.dockTextPanel1.Text = "dockTextPanel1";
            this.dockTextPanel1.TextCaption = "Фильтр-поиск по маркерам";
            this.searchControl1.Dock = DockStyle.Fill;
            this.searchControl1.Location = new System.Drawing.Point(0, 0);
            this.searchControl1.MarkerManager = null;
            this.searchControl1.Name = "searchControl1";
            this.searchControl1.Size = new System.Drawing.Size(225, 0);
            this.searchControl1.TabIndex = 0;
            // 
            // dockTextPanelControl1
            //
            this.dockTextPanelControl1.Cursor = Cursors.Default;
            this.dockTextPanelControl1.Dock = DockStyle.Top;
            this.dockTextPanelControl1.Expanded = false;
            this.dockTextPanelControl1.Location = new System.Drawing.Point(0, 501);
            this.dockTextPanelControl1.MainPanel.BorderStyle = BorderStyle.FixedSingle;
            this.dockTextPanelControl1.MainPanel.Controls.Add(this.markerPhotosControl1);
            this.dockTextPanelControl1.MainPanel.Dock = DockStyle.Fill;
            this.dockTextPanelControl1.MainPanel.Location = new System.Drawing.Point(0, 23);
            this.dockTextPanelControl1.MainPanel.Name = "DockTextPanelControl";
            this.dockTextPanelControl1.MainPanel.Size = new System.Drawing.Size(227, 0);
            this.dockTextPanelControl1.MainPanel.TabIndex = 1;
            this.dockTextPanelControl1.Name = "dockTextPanelControl1";
            this.dockTextPanelControl1.OriginalSize = new System.Drawing.Size(227, 226);
            this.dockTextPanelControl1.Padding = new Padding(0, 0, 0, 2);
            this.dockTextPanelControl1.Size = new System.Drawing.Size(227, 25);
            this.dockTextPanelControl1.TabIndex = 7;
            this.dockTextPanelControl1.Text = "dockTextPanelControl1";
            this.dockTextPanelControl1.TextCaption = "Фотографии";
            this.markerPhotosControl1.Dock = DockStyle.Fill;
            this.markerPhotosControl1.Location = new System.Drawing.Point(0, 0);
            this.markerPhotosControl1.MarkerControl = null;
            this.markerPhotosControl1.Name = "markerPhotosControl1";
            this.markerPhotosControl1.Size = new System.Drawing.Size(225, 0);
            this.markerPhotosControl1.TabIndex = 0;
            // 
            // dtpEditMarker
            //
            this.dtpEditMarker.Cursor = Cursors.Default;
            this.dtpEditMarker.Dock = DockStyle.Top;
            this.dtpEditMarker.Location = new System.Drawing.Point(0, 173);
            this.dtpEditMarker.MainPanel.BorderStyle = BorderStyle.FixedSingle;
            this.dtpEditMarker.MainPanel.Controls.Add(this.markerEditControl1);
            this.dtpEditMarker.MainPanel.Dock = DockStyle.Fill;
            this.dtpEditMarker.MainPanel.Location = new System.Drawing.Point(0, 23);
            this.dtpEditMarker.MainPanel.Name = "DockTextPanelControl";
            this.dtpEditMarker.MainPanel.Size = new System.Drawing.Size(227, 303);
            this.dtpEditMarker.MainPanel.TabIndex = 1;
            this.dtpEditMarker.Name = "dtpEditMarker";
            this.dtpEditMarker.OriginalSize = new System.Drawing.Size(227, 328);
            this.dtpEditMarker.Padding = new Padding(0, 0, 0, 2);
            this.dtpEditMarker.Size = new System.Drawing.Size(227, 328);
            this.dtpEditMarker.TabIndex = 5;
            this.dtpEditMarker.TextCaption = "Маркер";
            this.markerEditControl1.Dock = DockStyle.Fill;
            this.markerEditControl1.Enabled = false;
            this.markerEditControl1.Location = new System.Drawing.Point(0, 0);
            this.markerEditControl1.MapControl = null;
            this.markerEditControl1.MarkerControl = null;
            this.markerEditControl1.MinimumSize = new System.Drawing.Size(191, 200);
            this.markerEditControl1.Name = "markerEditControl1";
            this.markerEditControl1.Size = new System.Drawing.Size(225, 301);
            this.markerEditControl1.TabIndex = 0;
            // 
            // dtpLittleMap
            //
            this.dtpLittleMap.Cursor = Cursors.Default;
            this.dtpLittleMap.Dock = DockStyle.Top;
            this.dtpLittleMap.Location = new System.Drawing.Point(0, 0);
            this.dtpLittleMap.MainPanel.Anchor = ((AnchorStyles)(((AnchorStyles.Top | AnchorStyles.Bottom)
                        | AnchorStyles.Left)
                        | AnchorStyles.Right));
            this.dtpLittleMap.MainPanel.BorderStyle = BorderStyle.FixedSingle;
            this.dtpLittleMap.MainPanel.Controls.Add(this.littleMapControl1);
            this.dtpLittleMap.MainPanel.Location = new System.Drawing.Point(0, 23);
            this.dtpLittleMap.MainPanel.Name = "DockTextPanelControl";
            this.dtpLittleMap.MainPanel.Size = new System.Drawing.Size(227, 148);
            this.dtpLittleMap.MainPanel.TabIndex = 1;
            this.dtpLittleMap.Name = "dtpLittleMap";
            this.dtpLittleMap.OriginalSize = new System.Drawing.Size(227, 173);
            this.dtpLittleMap.Padding = new Padding(0, 0, 0, 2);
            this.dtpLittleMap.Size = new System.Drawing.Size(227, 173);
            this.dtpLittleMap.TabIndex = 4;
            this.dtpLittleMap.TextCaption = "Мини-карта";
            this.littleMapControl1.Dock = DockStyle.Fill;
            this.littleMapControl1.Location = new System.Drawing.Point(0, 0);
            this.littleMapControl1.Name = "littleMapControl1";
            this.littleMapControl1.Size = new System.Drawing.Size(225, 146);
            this.littleMapControl1.TabIndex = 4;
            // 
            // dockPanel1.MainPanel
            // 
            this.dockPanel1.MainPanel.AutoScroll = true;
            this.dockPanel1.MainPanel.Controls.Add(this.dockTextPanelControl2);
            this.dockPanel1.MainPanel.Controls.Add(this.dockTextPanel1);
            this.dockPanel1.MainPanel.Controls.Add(this.dockTextPanelControl1);
            this.dockPanel1.MainPanel.Controls.Add(this.dtpEditMarker);
            this.dockPanel1.MainPanel.Controls.Add(this.dtpLittleMap);
            this.dockPanel1.MainPanel.Dock = DockStyle.Fill;
            this.dockPanel1.MainPanel.Location = new System.Drawing.Point(9, 0);
            this.dockPanel1.MainPanel.Name = "DockPanel";
            this.dockPanel1.MainPanel.Size = new System.Drawing.Size(243, 529);
            this.dockPanel1.MainPanel.TabIndex = 1;

            this.dockPanel1.MinimumSize = new System.Drawing.Size(220, 200);
            this.dockPanel1.Name = "dockPanel1";
            this.dockPanel1.Size = new System.Drawing.Size(252, 529);
            this.dockPanel1.TabIndex = 17;
            // 
            // MapControl
            // 
            this.Controls.Add(this.pictBrowser);
            this.Controls.Add(this.lblPercent);
            this.Controls.Add(this.trackBar1);
            this.Controls.Add(this.dockPanel1);
            this.Controls.Add(this.toolStrip2);
            this.Controls.Add(this.toolStrip1);
            this.Name = "MapControl";
            this.Size = new System.Drawing.Size(775, 554);
            this.contextMenuStrip1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.trackBar1)).EndInit();
            this.cntxmnObjectTypes.ResumeLayout(false);
            this.toolStrip2.ResumeLayout(false);
            this.toolStrip2.PerformLayout();
            this.toolStrip1.ResumeLayout(false);
            this.toolStrip1.PerformLayout();
            this.dtpLittleMap.MainPanel.ResumeLayout(false);
            this.dtpLittleMap.ResumeLayout(false);
            this.dtpEditMarker.MainPanel.ResumeLayout(false);
            this.dtpEditMarker.ResumeLayout(false);
            this.dockTextPanel1.MainPanel.ResumeLayout(false);
            this.dockTextPanel1.ResumeLayout(false);
            this.dockTextPanelControl1.MainPanel.ResumeLayout(false);
            this.dockTextPanelControl1.ResumeLayout(false);
            this.dockTextPanelControl2.MainPanel.ResumeLayout(false);
            this.dockTextPanelControl2.ResumeLayout(false);
            this.dockPanel1.MainPanel.ResumeLayout(false);
            this.dockPanel1.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private ContextMenuStrip cntxmnObjectTypes;
        private ContextMenuStrip contextMenuStrip1;
        private SLComponentsLibrary.DockPanelControl dockPanel1;
        private SLComponentsLibrary.DockTextPanelControl dockTextPanel1;
        private SLComponentsLibrary.DockTextPanelControl dtpEditMarker;
        private SLComponentsLibrary.DockTextPanelControl dtpLittleMap;
        private ImageList imglstIcons;
        private LittleMapControl littleMapControl1;
        public SLComponentsLibrary.PictureBrowserControl pictBrowser;
        private ToolStrip toolStrip2;
        private ToolStripMenuItem toolStripMenuItem1;
        private ToolStripSeparator toolStripSeparator1;
        private ToolTip toolTip1;
        private TrackBar trackBar1;
        private ToolStripButton tsbTitles;
        private ToolStripMenuItem выбратьВсеToolStripMenuItem;
        private ToolStripMenuItem инвертироватьВыборToolStripMenuItem;
        private ToolStripMenuItem снятьВыборСоВсехToolStripMenuItem;
        private MarkerEditControl markerEditControl1;
        private System.Windows.Forms.SaveFileDialog saveFileDialog1;
        private SearchMarkerControl searchControl1;
        private ToolStripButton tbLittleMap;
        private ToolStripButton tbMarker;
        private ToolStripButton tbSaveToFile;
        private System.Windows.Forms.Label lblPercent;
        private SLComponentsLibrary.DockTextPanelControl dockTextPanelControl1;
        private MarkerPhotosControl markerPhotosControl1;
        private ToolStrip toolStrip1;
        private ToolStripSeparator toolStripSeparator2;
        private SLComponentsLibrary.DockTextPanelControl dockTextPanelControl2;
        private OthersListControl othersListControl1;
        private ToolStripDropDownButton tsddbActiveFilter;
    }
}
