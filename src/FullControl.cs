/*
 * The constructor's order matters: Options is built from the loaded marker types, and the first
 * map needs both. If the marker settings are missing, it stops with Options still null, and that
 * null later turns off the form hooks. Every map change here goes through ShowMap, whether from
 * the constructor, the menu or the map control's EventShowMap, and ShowMap keeps
 * appOptions.ActiveMap and the Maps list in step. m_Options is the shared state that KeepMap and
 * the closing handler write into before Save.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Windows.Forms;

namespace InteractiveMap
{
    /// <summary>
    /// Hosts the map in the main form: loads the marker types and Options, shows the active map,
    /// switches maps, and on the form's closing saves the markers and the settings.
    /// </summary>
    public class FullControl : UserControl
    {
        private readonly MarkerTypesManager m_MarkerTypesManager = new MarkerTypesManager();

        private Options m_Options;

        private MapControl m_MapControl;

        private MenuStrip menuStrip1;

        private ToolStripMenuItem tsmiOpenMap;

        private ToolStripMenuItem tsmiAbout;

        private OpenFileDialog openFileDialog1;

        public FullControl()
        {
            InitializeComponent();
            tsmiOpenMap.Text = Lng.OpenMap;
            tsmiAbout.Text = Common.Lng.About;
            try
            {
                m_MarkerTypesManager.LoadMarkerTypes();
            }
            catch (NotFoundMarkersSettingsException ex)
            {
                // Without marker types nothing can be shown, so opening maps is disabled and
                // m_Options stays null; OnParentChanged checks that null to skip hooking the form.
                MessageBox.Show(ex.Message);
                tsmiOpenMap.Enabled = false;
                return;
            }
            m_Options = new Options(m_MarkerTypesManager);
            m_Options.Load();
            ShowMap(m_Options.appOptions.ActiveMap);
        }

        /// <summary>Icon of a marker type that has no icon file.</summary>
        public static Image DefaultImage()
        {
            var image = new Bitmap(16, 16);
            using (Graphics g = Graphics.FromImage(image)) g.Clear(Color.White);
            return image;
        }

        /// <summary>Shows the named map in place of the current one, with its saved view.</summary>
        private void ShowMap(string mapName)
        {
            MapControl mapControl;
            try
            {
                // The new control is built before the old one is touched, so a missing map leaves
                // the current map shown and Options unchanged.
                mapControl = new MapControl(mapName, m_MarkerTypesManager.MarkerIcons, m_MarkerTypesManager,
                                            m_Options.MarkerActiveTypesManager);
            }
            catch (NotFoundMapException ex)
            {
                MessageBox.Show(ex.Message + ": " + mapName);
                return;
            }
            if (m_MapControl != null)
            {
                // KeepMap must run while the old control is still alive, since it reads that
                // control's markers and MapOptions.
                KeepMap();
                Controls.Remove(m_MapControl);
                m_MapControl.Dispose();
            }
            m_MapControl = mapControl;
            m_MapControl.Dock = DockStyle.Fill;
            m_MapControl.EventShowMap = MapControl_EventShowMap;
            Controls.Add(m_MapControl);
            m_MapControl.BringToFront();
            // Map names match case-insensitively, e.g. a saved view for Town applies to town; a
            // map with no saved entry keeps whatever view the new control starts with.
            Options.MapOptions mapOptions = m_Options.Maps.Find(map => string.Compare(map.MapName, mapName, true) == 0);
            if (mapOptions != null) m_MapControl.MapOptions = mapOptions;
            m_Options.appOptions.ActiveMap = mapName;
            // Maps may be null; the name is appended only once, so reopening a map does not
            // duplicate it.
            var maps = new List<string>(m_Options.appOptions.Maps ?? new string[0]);
            if (!maps.Contains(mapName)) maps.Add(mapName);
            m_Options.appOptions.Maps = maps.ToArray();
        }

        /// <summary>Saves the markers of the current map and keeps its view in Options.</summary>
        private void KeepMap()
        {
            m_MapControl.SaveObjects();
            Options.MapOptions mapOptions = m_MapControl.MapOptions;
            // Replaces the stored entry with the same name, compared case-insensitively, or adds
            // one, so Maps keeps one view per map name.
            int index = m_Options.Maps.FindIndex(map => string.Compare(map.MapName, mapOptions.MapName, true) == 0);
            if (index < 0) m_Options.Maps.Add(mapOptions);
            else m_Options.Maps[index] = mapOptions;
        }

        private void MapControl_EventShowMap(object sender, EventArgs e)
        {
            // The switch waits until the map control's own event is over, since it disposes it.
            BeginInvoke((MethodInvoker)delegate { ShowMap((string)sender); });
        }

        protected override void OnParentChanged(EventArgs e)
        {
            base.OnParentChanged(e);
            Form form = ParentForm;
            // With no form yet, or when the constructor stopped early, no handlers are attached.
            if (form == null || m_Options == null) return;
            form.Load += ParentForm_Load;
            form.FormClosing += ParentForm_FormClosing;
        }

        private void ParentForm_Load(object sender, EventArgs e)
        {
            m_Options.GetOptions((Form)sender);
        }

        private void ParentForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (m_MapControl != null) KeepMap();
            // Any older state with the same form name is removed first, so each form keeps one
            // saved state.
            Options.FormState formState = Options.GetFormOptions((Form)sender);
            if (m_Options.formStates == null) m_Options.formStates = new List<Options.FormState>();
            m_Options.formStates.RemoveAll(state => state.FormName == formState.FormName);
            m_Options.formStates.Add(formState);
            m_Options.Save();
        }

        private void tsmiOpenMap_Click(object sender, EventArgs e)
        {
            // Only the base name, e.g. town from town.png, reaches ShowMap; the chosen folder and
            // extension are dropped.
            openFileDialog1.InitialDirectory = Path.Combine(Application.StartupPath, "Data");
            if (openFileDialog1.ShowDialog() != DialogResult.OK) return;
            ShowMap(Path.GetFileNameWithoutExtension(openFileDialog1.FileName));
        }

        private void tsmiAbout_Click(object sender, EventArgs e)
        {
            using (var aboutForm = new AboutForm())
            {
                aboutForm.ShowDialog();
            }
        }

        private void InitializeComponent()
        {
            this.menuStrip1 = new MenuStrip();
            this.tsmiOpenMap = new ToolStripMenuItem();
            this.tsmiAbout = new ToolStripMenuItem();
            this.openFileDialog1 = new OpenFileDialog();
            this.menuStrip1.SuspendLayout();
            this.SuspendLayout();
            this.menuStrip1.Items.AddRange(new ToolStripItem[] {
            this.tsmiOpenMap,
            this.tsmiAbout});
            this.menuStrip1.Location = new Point(0, 0);
            this.menuStrip1.Name = "menuStrip1";
            this.menuStrip1.Size = new Size(775, 24);
            this.menuStrip1.TabIndex = 0;
            this.tsmiOpenMap.Name = "tsmiOpenMap";
            this.tsmiOpenMap.Click += new EventHandler(this.tsmiOpenMap_Click);
            this.tsmiAbout.Name = "tsmiAbout";
            this.tsmiAbout.Click += new EventHandler(this.tsmiAbout_Click);
            this.openFileDialog1.Filter = "Карта (jpg, png)|*.jpg;*.png";
            this.Controls.Add(this.menuStrip1);
            this.Name = "FullControl";
            this.Size = new Size(775, 578);
            this.menuStrip1.ResumeLayout(false);
            this.menuStrip1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
