/*
 * Shows a searchable tree of visible map markers grouped under their marker types, with each
 * marker's Others nested under per-type child nodes. Assigning MarkerControls, editing the search
 * box, pressing Enter or toggling the description checkbox all rebuild the tree through
 * UpdateData. UpdateData first recreates the sorted type nodes and their position map, then
 * filters and attaches markers, then drops types left empty. MarkerManager has to be set before
 * any rebuild, since both steps read its types and icons. Double-clicks and context-menu items
 * hand the selected marker or Other to the host through DoChangeMarkerControl, DoShowOtherInfo and
 * DoLightOthers.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;

namespace InteractiveMap
{
    public partial class SearchMarkerControl : UserControl
    {
        #region Fields

        /// <summary>
        /// This is a public delegate field rather than an event, and it is invoked with the chosen
        /// MarkerControl as the sender, not this control.
        /// </summary>
        public EventHandler DoChangeMarkerControl;

        private List<MarkerControl> m_MarkerControls;
        /// <summary>
        /// Maps each marker type to the position of its top-level node after sorting. FillObjects
        /// uses it to find a marker's parent node, so it must match the order of treeObjects.Nodes.
        /// </summary>
        private Dictionary<MarkerType, int> m_ObjTypesInd;
        private MarkerTypesManager m_MarkerManager;

        #region Events

        public event EventHandler<OthersEventArgs> DoLightOthers;
        public event EventHandler<OtherEventArgs> DoShowOtherInfo;

        #endregion

        #endregion

        #region Constructor

        public SearchMarkerControl()
        {
            InitializeComponent();
        }

        #endregion

        #region Properties

        /// <summary>
        /// Write-only; the image indices that FillObjects and FillObjTypes put on the nodes point
        /// into this list.
        /// </summary>
        public ImageList IconsList
        {
            set { treeObjects.ImageList = value; }
        }

        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public List<MarkerControl> MarkerControls
        {
            get { return m_MarkerControls; }
            // Assigning the list, even the same one again, rebuilds the whole tree at once.
            set
            {
                m_MarkerControls = value;
                UpdateData();
            }
        }

        public MarkerTypesManager MarkerManager
        {
            get { return m_MarkerManager; }
            set{m_MarkerManager = value;}
        }

        #endregion

        #region Methods

        #region Private

        /// <summary>
        /// Walks backwards so that RemoveAt does not shift nodes that have not been checked yet.
        /// </summary>
        void ClearEmptyObjTypeNodes()
        {
            for (int i = treeObjects.Nodes.Count - 1; i > -1; i--)
            {
                if (treeObjects.Nodes[i].Nodes.Count <= 0)
                {
                    m_ObjTypesInd.Remove((MarkerType)treeObjects.Nodes[i].Tag);
                    treeObjects.Nodes.RemoveAt(i);
                }
            }
        }

        /// <summary>
        /// Keeps the type nodes and removes only their marker children.
        /// </summary>
        void ClearObjects()
        {
            foreach (TreeNode typeNode in treeObjects.Nodes)
            { 
                typeNode.Nodes.Clear();
            }
        }

        /// <summary>
        /// Depends on the type nodes and m_ObjTypesInd that FillObjTypes has just built, which is
        /// why UpdateData calls FillObjTypes first.
        /// </summary>
        void FillObjects()
        {
            ClearObjects();

            if (m_MarkerControls != null)
            {
                TreeNode markerNode, typeNode;
                foreach (MarkerControl mc in m_MarkerControls)
                {
                    // Hidden markers are left out whatever the search text.
                    if (!mc.MarkerVisible)
                        continue;
                    // Case-insensitive substring match, so empty search text lists every visible
                    // marker. A null caption only matches through the description when that is
                    // enabled, or through one of the marker's Others.
                    if ((mc.Caption ?? string.Empty).ToLower().Contains(txtSearch.Text.ToLower()) || (chkSearchInDesc.Checked && mc.Description.ToLower().Contains(txtSearch.Text.ToLower())) || IsOthersInFilter(mc))
                    {
                        markerNode = new TreeNode();
                        // A marker with a null caption is shown with a fixed fallback caption.
                        markerNode.Text = mc.Caption == null ? "Без названия" : mc.Caption;
                        // A tooltip is set only when a description is present.
                        if (mc.Description != string.Empty)
                            markerNode.ToolTipText = String.Format("{0}{1}Описание: {2}", markerNode.Text, Environment.NewLine, mc.Description) ;
                        markerNode.Tag = mc;
                        markerNode.ImageIndex = m_MarkerManager.GetMarkerTypeIndex(mc.ObjectType);
                        markerNode.SelectedImageIndex = markerNode.ImageIndex;
                        // Finds the parent type node by its stored position. A marker whose type
                        // is not among m_MarkerManager.m_MarkerTypes has no key here, and the
                        // lookup throws KeyNotFoundException.
                        typeNode = treeObjects.Nodes[m_ObjTypesInd[mc.ObjectType]];
                        typeNode.Nodes.Add(markerNode);
                        // Every Other of a matching marker is listed, not only those that matched
                        // the search.
                        FillMarkerOthers(mc, markerNode);
                    }
                }

                // Types with no matching markers are removed. For example, search text that
                // matches nothing leaves the tree empty.
                ClearEmptyObjTypeNodes();
            }

            //Sort it in user friendly way
            treeObjects.Sort();

        }

        /// <summary>
        /// This method needed because of filter items display(announce the whole marker even the filtered description is exist in other)
        /// </summary>
        /// <param name="control"></param>
        /// <returns></returns>
        bool IsOthersInFilter(MarkerControl control)
        {
            // Returns true at the first Other whose caption contains the search text, ignoring
            // case, or whose description does when description search is on.
            foreach (Other other in control.Others)
            {
                if (other.Caption.ToLower().Contains(txtSearch.Text.ToLower()) ||
                    (chkSearchInDesc.Checked && other.Description.ToLower().Contains(txtSearch.Text.ToLower())))
                    return true;        
            }
            return false;
        }

        void FillMarkerOthers(MarkerControl control, TreeNode markerNode)
        {
            TreeNode othTypeNode, othNode;

            //this method need have in mind that others can have own types - new types can be created
            foreach (Other oth in control.Others)
            {
                // Others are grouped under one child node per OtherType beneath the marker.
                othTypeNode = FindOrCreateOtherTypeNode(oth.Type, markerNode);
                othNode = othTypeNode.Nodes.Add(oth.Caption);
                othNode.ToolTipText = oth.ToolTip;
                // Other nodes and Other-type nodes all use the last image in MarkerIcons.
                othNode.SelectedImageIndex = m_MarkerManager.MarkerIcons.Images.Count - 1;
                othNode.ImageIndex = othNode.SelectedImageIndex;
                othNode.Tag = oth;
            }
        }

        TreeNode FindOrCreateOtherTypeNode(OtherType otherType, TreeNode markerNode)
        {
            foreach (TreeNode node in markerNode.Nodes)
            {
                // Names are compared ignoring case. Two OtherType objects with the same name
                // therefore share one node, which keeps the Tag of whichever came first.
                if (string.Compare(node.Text, otherType.Name, true) == 0)
                    return node;
            }
            TreeNode ndType = markerNode.Nodes.Add(otherType.Name);
            ndType.Tag = otherType;
            ndType.ToolTipText = "Тип метки";
            ndType.SelectedImageIndex = m_MarkerManager.MarkerIcons.Images.Count - 1;
            ndType.ImageIndex = ndType.SelectedImageIndex;
            return ndType;
        }        

        void FillObjTypes()
        {
            treeObjects.Nodes.Clear();
            TreeNode newNode;

            // Adds a node for every type, including types with no markers; ClearEmptyObjTypeNodes
            // prunes the empty ones afterwards.
            foreach (MarkerType type in m_MarkerManager.m_MarkerTypes)
            {
                    newNode = new TreeNode(type.Caption);
                    newNode.Tag = type;
                    newNode.ImageIndex = m_MarkerManager.GetMarkerTypeIndex(type);
                    newNode.SelectedImageIndex = newNode.ImageIndex;
                    treeObjects.Nodes.Add(newNode);
            }
            // Sorting comes before indexing so that the stored positions match the final node
            // order.
            treeObjects.Sort();

            m_ObjTypesInd = new Dictionary<MarkerType, int>();

            // For example, types that sort as A, B, C are stored as 0, 1, 2.
            int j = 0;
            foreach (TreeNode typeNode in treeObjects.Nodes)
            {
                m_ObjTypesInd.Add((MarkerType)typeNode.Tag, j++);
            }
        }

        #endregion

        /// <summary>
        /// FillObjects needs the fresh type nodes and index map, so the two calls must stay in this
        /// order.
        /// </summary>
        public void UpdateData()
        {
            FillObjTypes();
            FillObjects();
        }

        #region Events handling

        private void treeObjects_AfterCheck(object sender, TreeViewEventArgs e)
        {

        }

        private void treeObjects_BeforeCheck(object sender, TreeViewCancelEventArgs e)
        {

        }

        /// <summary>
        /// Markers and Others raise different events. Type nodes are ignored.
        /// </summary>
        private void treeObjects_DoubleClick(object sender, EventArgs e)
        {
            if (treeObjects.SelectedNode == null)
                return;

            if (treeObjects.SelectedNode.Tag is MarkerControl)
            {
                if (DoChangeMarkerControl != null)
                    DoChangeMarkerControl((treeObjects.SelectedNode.Tag as MarkerControl), EventArgs.Empty);
            }
            else if (treeObjects.SelectedNode.Tag is Other)
            { 
                if (DoShowOtherInfo != null)
                    DoShowOtherInfo(this, new OtherEventArgs((Other)treeObjects.SelectedNode.Tag));
            }
        }

        private void chkSearchInDesc_CheckedChanged(object sender, EventArgs e)
        {
            UpdateData();
        }

        /// <summary>
        /// Enter repeats the rebuild that TextChanged has already done for the current text.
        /// </summary>
        private void txtSearch_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyData == Keys.Enter)
                UpdateData();
        }

        private void txtSearch_TextChanged(object sender, EventArgs e)
        {
            UpdateData();
        }

        /// <summary>
        /// Selects the node under the pointer for any mouse button, so a right-click sets
        /// SelectedNode before contextMenuStrip1_Opening reads it.
        /// </summary>
        private void treeObjects_MouseDown(object sender, MouseEventArgs e)
        {
            TreeNode nd = treeObjects.GetNodeAt(e.Location);
            if (nd != null)
                treeObjects.SelectedNode = nd;
        }

        /// <summary>
        /// The menu is rebuilt on each opening with a single item that matches the selected node's
        /// Tag. Opening is cancelled for type nodes.
        /// </summary>
        private void contextMenuStrip1_Opening(object sender, CancelEventArgs e)
        {
            contextMenuStrip1.Items.Clear();
            
            if (treeObjects.SelectedNode == null)
                return;

            if (treeObjects.SelectedNode.Tag is MarkerControl)
            {
                ToolStripMenuItem tsmi = new ToolStripMenuItem("Перейти на карте к положению маркера");
                tsmi.Click += tsmiMarker_Click;
                contextMenuStrip1.Items.Add(tsmi);     
            }
            else if (treeObjects.SelectedNode.Tag is Other)
            {
                ToolStripMenuItem tsmi = new ToolStripMenuItem("Показать на карте метку");
                tsmi.Click += tsmiOther_Click;
                contextMenuStrip1.Items.Add(tsmi);             
            }
            else
                e.Cancel = true;
        }

        /// <summary>
        /// Sends the single selected Other wrapped in a one-element array.
        /// </summary>
        private void tsmiOther_Click(object sender, EventArgs e)
        {
            if (DoLightOthers != null)
                DoLightOthers(this, new OthersEventArgs(new Other[] { treeObjects.SelectedNode.Tag as Other }));
        }

        /// <summary>
        /// Relies on SelectedNode still being the node the menu was built for.
        /// </summary>
        private void tsmiMarker_Click(object sender, EventArgs e)
        {
            if (DoChangeMarkerControl != null)
                DoChangeMarkerControl((treeObjects.SelectedNode.Tag as MarkerControl), EventArgs.Empty);
        
        }




        #endregion
        #endregion

    }
}
