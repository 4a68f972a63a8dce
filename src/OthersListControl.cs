/*
 * Every search change rebuilds the whole tree from OthersInfo and then reports the matching Others
 * through DoLightOthers, using the same IsInFilter test for both. Tree levels are type, then
 * Other, then that Other's markers. Double-clicking an Other asks the host to show it, and
 * double-clicking a marker asks the host to focus it. The control itself changes neither the map
 * nor the data.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace InteractiveMap
{
    /// <summary>
    /// Searches the Others of the map and lists them by type with their linked markers. The search
    /// lights its hits on the map. Set MarkerTypesManager before OthersInfo.
    /// </summary>
    public class OthersListControl : UserControl
    {
        private MarkerTypesManager m_MarkerTypesManager;

        private OthersInfo m_OthersInfo;

        private TextBox txtSearch;

        private CheckBox chkSearchInDesc;

        private TreeView treeOthers;

        public event EventHandler<MarkerEventArgs> FocusedMarkerChanged;

        public event EventHandler<OthersEventArgs> DoLightOthers;

        public event EventHandler<OtherEventArgs> DoShowOtherInfo;

        public OthersListControl()
        {
            InitializeComponent();
        }

        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public MarkerTypesManager MarkerTypesManager
        {
            get { return m_MarkerTypesManager; }
            set
            {
                m_MarkerTypesManager = value;
                // The tree shares the marker icon list, so node image indices point into
                // MarkerIcons; FillTree reads this manager, hence it must be set before
                // OthersInfo.
                treeOthers.ImageList = m_MarkerTypesManager.MarkerIcons;
            }
        }

        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public OthersInfo OthersInfo
        {
            get { return m_OthersInfo; }
            set
            {
                m_OthersInfo = value;
                FillTree();
            }
        }

        /// <summary>
        /// Case-insensitive substring test on the caption, and on the description too when the box
        /// is ticked; an empty search matches every Other.
        /// </summary>
        private bool IsInFilter(Other other)
        {
            string text = txtSearch.Text.ToLower();
            return other.Caption.ToLower().Contains(text) ||
                   (chkSearchInDesc.Checked && other.Description.ToLower().Contains(text));
        }

        private void FillTree()
        {
            // Cleared before the null check, so setting OthersInfo to null empties the tree.
            treeOthers.Nodes.Clear();
            if (m_OthersInfo == null) return;
            // Others and their types take the last icon, as in the marker search.
            int otherIcon = m_MarkerTypesManager.MarkerIcons.Images.Count - 1;
            // An Other is listed only under the OtherTypes entry equal to its Type, so an Other
            // whose type is missing from that list never appears.
            foreach (OtherType type in m_OthersInfo.OtherTypes)
            {
                var typeNode = new TreeNode(type.Name) { Tag = type, ImageIndex = otherIcon, SelectedImageIndex = otherIcon };
                foreach (Other other in m_OthersInfo.Others)
                {
                    if (other.Type != type || !IsInFilter(other)) continue;
                    TreeNode otherNode = typeNode.Nodes.Add(other.Caption);
                    otherNode.Tag = other;
                    otherNode.ToolTipText = other.ToolTip;
                    otherNode.ImageIndex = otherIcon;
                    otherNode.SelectedImageIndex = otherIcon;
                    // Linked markers are listed whatever the filter, each with the icon of its own
                    // marker type.
                    foreach (MarkerControl marker in other.Markers)
                    {
                        TreeNode markerNode = otherNode.Nodes.Add(marker.Caption);
                        markerNode.Tag = marker;
                        markerNode.ImageIndex = m_MarkerTypesManager.GetMarkerTypeIndex(marker.ObjectType);
                        markerNode.SelectedImageIndex = markerNode.ImageIndex;
                    }
                }
                if (typeNode.Nodes.Count > 0) treeOthers.Nodes.Add(typeNode);
            }
            // Sort orders every level alphabetically by node text, so types, Others and markers
            // appear by name rather than in data order.
            treeOthers.Sort();
        }

        private void Search()
        {
            FillTree();
            // The tree is always rebuilt, but lighting is skipped when there is no handler or no
            // data.
            if (m_OthersInfo == null || DoLightOthers == null) return;
            // An empty search lights nothing.
            var hits = new List<Other>();
            // An empty box still sends an empty array, so handlers receive no hits instead of
            // every Other, which IsInFilter alone would match.
            if (txtSearch.Text != "")
            {
                foreach (Other other in m_OthersInfo.Others)
                {
                    if (IsInFilter(other)) hits.Add(other);
                }
            }
            DoLightOthers(this, new OthersEventArgs(hits.ToArray()));
        }

        private void txtSearch_TextChanged(object sender, EventArgs e)
        {
            Search();
        }

        /// <summary>
        /// Ticking or unticking the description box reruns the search, since it widens or narrows
        /// IsInFilter.
        /// </summary>
        private void chkSearchInDesc_CheckedChanged(object sender, EventArgs e)
        {
            Search();
        }

        private void treeOthers_DoubleClick(object sender, EventArgs e)
        {
            TreeNode node = treeOthers.SelectedNode;
            if (node == null) return;
            // Type nodes carry an OtherType tag and do nothing on double-click; each event fires
            // only when it has a handler.
            if (node.Tag is Other && DoShowOtherInfo != null)
                DoShowOtherInfo(this, new OtherEventArgs((Other)node.Tag));
            else if (node.Tag is MarkerControl && FocusedMarkerChanged != null)
                FocusedMarkerChanged(this, new MarkerEventArgs((MarkerControl)node.Tag));
        }

        private void InitializeComponent()
        {
            txtSearch = new TextBox();
            chkSearchInDesc = new CheckBox();
            treeOthers = new TreeView();
            this.SuspendLayout();
            txtSearch.Dock = DockStyle.Top;
            txtSearch.Location = new Point(0, 0);
            txtSearch.Name = "txtSearch";
            txtSearch.Size = new Size(202, 20);
            txtSearch.TabIndex = 0;
            txtSearch.TextChanged += new EventHandler(txtSearch_TextChanged);
            chkSearchInDesc.AutoSize = true;
            chkSearchInDesc.Dock = DockStyle.Top;
            chkSearchInDesc.Location = new Point(0, 20);
            chkSearchInDesc.Name = "chkSearchInDesc";
            chkSearchInDesc.Size = new Size(202, 17);
            chkSearchInDesc.TabIndex = 1;
            chkSearchInDesc.Text = "Искать в описаниях";
            chkSearchInDesc.CheckedChanged += new EventHandler(chkSearchInDesc_CheckedChanged);
            treeOthers.Dock = DockStyle.Fill;
            treeOthers.Location = new Point(0, 37);
            treeOthers.Name = "treeOthers";
            treeOthers.ShowNodeToolTips = true;
            treeOthers.Size = new Size(202, 140);
            treeOthers.TabIndex = 2;
            treeOthers.DoubleClick += new EventHandler(treeOthers_DoubleClick);
            this.Controls.Add(treeOthers);
            this.Controls.Add(chkSearchInDesc);
            this.Controls.Add(txtSearch);
            this.Name = "OthersListControl";
            this.Size = new Size(202, 177);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
