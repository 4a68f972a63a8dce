/*
 * Shows one Other item read-only: its caption, description, type name, X and Y, plus a tree of its
 * linked markers grouped under their marker types. OthersInfo and MarkerTypesManager must be set
 * before Other, because assigning Other calls FillData, which reads the type list from OthersInfo
 * and icon indexes from the manager. Double-clicking a marker leaf raises FocusedMarkerChanged
 * with that marker.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace InteractiveMap
{
	public class OtherControl : UserControl
	{
		private IContainer components = null;

		private Other m_Other;

		private OthersInfo m_OthersInfo;

		private MarkerTypesManager m_MarkerTypesManager;

		private Label lblName;

		private TextBox txtName;

		private Label lblType;

		private ComboBox cmbbxType;

		private Label lblDescription;

		private TextBox txtDescription;

		private Label lblMarkers;

		private TreeView treeMarkers;

		private Label label5;

		private NumericUpDown nudY;

		private Label label4;

		private NumericUpDown nudX;

		private TextBox txtType;

		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public MarkerTypesManager MarkerTypesManager {
			get {
				return m_MarkerTypesManager;
			}
			set {
				m_MarkerTypesManager = value;
				// The tree takes its icons from the manager, so the image indexes set in
				// FillMarkers refer to this list. A null manager throws here.
				treeMarkers.ImageList = m_MarkerTypesManager.MarkerIcons;
			}
		}

		public OthersInfo OthersInfo {
			get {
				return m_OthersInfo;
			}
			set {
				m_OthersInfo = value;
			}
		}

		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public Other Other {
			get {
				return m_Other;
			}
			set {
				m_Other = value;
				// A null Other throws here, because FillData dereferences it.
				FillData();
			}
		}

		public event EventHandler<MarkerEventArgs> FocusedMarkerChanged;

		public OtherControl()
		{
			InitializeComponent();
		}

		private void FillData()
		{
			FillTypes();
			txtName.Text = m_Other.Caption;
			txtDescription.Text = m_Other.Description;
			txtType.Text = m_Other.Type.Name;
			// Selects the matching type name in the hidden combo box, or clears the selection when
			// IndexOf returns -1.
			cmbbxType.SelectedIndex = cmbbxType.Items.IndexOf(m_Other.Type.Name);
			FillMarkers();
			// Assigning Value throws ArgumentOutOfRangeException when X or Y lies outside the
			// control's Minimum to Maximum range, which InitializeComponent leaves at the
			// defaults.
			nudX.Value = (decimal)m_Other.X;
			nudY.Value = (decimal)m_Other.Y;
		}

		private void FillTypes()
		{
			cmbbxType.Items.Clear();
			foreach (OtherType otherType in m_OthersInfo.OtherTypes) {
				cmbbxType.Items.Add(otherType.Name);
			}
			// Setting Sorted after the items are added sorts the existing items.
			cmbbxType.Sorted = true;
		}

		private void FillMarkers()
		{
			treeMarkers.Nodes.Clear();
			MarkerControl[] markers = m_Other.Markers;
			foreach (MarkerControl markerControl in markers) {
				// Markers of the same type share one top-level node, matched by caption while
				// ignoring case.
				TreeNode typeNode = FindOrCreateMarkerType(markerControl.ObjectType);
				TreeNode markerNode = typeNode.Nodes.Add(markerControl.Caption);
				markerNode.ImageIndex = m_MarkerTypesManager.GetMarkerTypeIndex(markerControl.ObjectType);
				markerNode.SelectedImageIndex = markerNode.ImageIndex;
				markerNode.Tag = markerControl;
			}
			// Sorts the type nodes and the markers under each of them alphabetically by text.
			treeMarkers.Sort();
		}

		private TreeNode FindOrCreateMarkerType(MarkerType markerType)
		{
			foreach (TreeNode item in treeMarkers.Nodes) {
				if (String.Compare(item.Text, markerType.Caption, true) == 0)
					return item;
			}
			TreeNode node = treeMarkers.Nodes.Add(markerType.Caption);
			node.ImageIndex = m_MarkerTypesManager.GetMarkerTypeIndex(markerType);
			node.SelectedImageIndex = node.ImageIndex;
			node.Tag = markerType;
			return node;
		}

		private void treeMarkers_DoubleClick(object sender, EventArgs e)
		{
			// Type nodes carry a MarkerType tag, so only marker leaves raise the event.
			if (treeMarkers.SelectedNode != null && treeMarkers.SelectedNode.Tag is MarkerControl && FocusedMarkerChanged != null) {
				FocusedMarkerChanged(this, new MarkerEventArgs(treeMarkers.SelectedNode.Tag as MarkerControl));
			}
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null) {
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			lblName = new Label();
			txtName = new TextBox();
			lblType = new Label();
			cmbbxType = new ComboBox();
			lblDescription = new Label();
			txtDescription = new TextBox();
			lblMarkers = new Label();
			treeMarkers = new TreeView();
			label5 = new Label();
			nudY = new NumericUpDown();
			label4 = new Label();
			nudX = new NumericUpDown();
			txtType = new TextBox();
			((ISupportInitialize)nudY).BeginInit();
			((ISupportInitialize)nudX).BeginInit();
			this.SuspendLayout();
			lblName.AutoSize = true;
			lblName.Location = new Point(13, 9);
			lblName.Name = "lblName";
			lblName.Size = new Size(60, 13);
			lblName.TabIndex = 0;
			lblName.Text = "Название:";
			txtName.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
			txtName.BorderStyle = BorderStyle.FixedSingle;
			txtName.Location = new Point(16, 25);
			txtName.Name = "txtName";
			txtName.ReadOnly = true;
			txtName.Size = new Size(345, 20);
			txtName.TabIndex = 1;
			lblType.AutoSize = true;
			lblType.Location = new Point(13, 52);
			lblType.Name = "lblType";
			lblType.Size = new Size(29, 13);
			lblType.TabIndex = 2;
			lblType.Text = "Тип:";
			cmbbxType.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
			cmbbxType.DropDownStyle = ComboBoxStyle.DropDownList;
			cmbbxType.FormattingEnabled = true;
			cmbbxType.Location = new Point(16, 68);
			cmbbxType.Name = "cmbbxType";
			cmbbxType.Size = new Size(345, 21);
			cmbbxType.TabIndex = 3;
			cmbbxType.Visible = false;
			lblDescription.AutoSize = true;
			lblDescription.Location = new Point(13, 95);
			lblDescription.Name = "lblDescription";
			lblDescription.Size = new Size(60, 13);
			lblDescription.TabIndex = 4;
			lblDescription.Text = "Описание:";
			txtDescription.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
			txtDescription.BorderStyle = BorderStyle.FixedSingle;
			txtDescription.Location = new Point(16, 111);
			txtDescription.Multiline = true;
			txtDescription.Name = "txtDescription";
			txtDescription.ReadOnly = true;
			txtDescription.Size = new Size(345, 123);
			txtDescription.TabIndex = 5;
			lblMarkers.AutoSize = true;
			lblMarkers.Location = new Point(13, 240);
			lblMarkers.Name = "lblMarkers";
			lblMarkers.Size = new Size(116, 13);
			lblMarkers.TabIndex = 7;
			lblMarkers.Text = "Связанные маркеры:";
			treeMarkers.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
			treeMarkers.BorderStyle = BorderStyle.FixedSingle;
			treeMarkers.Location = new Point(16, 256);
			treeMarkers.Name = "treeMarkers";
			treeMarkers.Size = new Size(345, 97);
			treeMarkers.TabIndex = 11;
			treeMarkers.DoubleClick += new EventHandler(treeMarkers_DoubleClick);
			label5.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
			label5.AutoSize = true;
			label5.Location = new Point(18, 382);
			label5.Name = "label5";
			label5.Size = new Size(17, 13);
			label5.TabIndex = 15;
			label5.Text = "Y:";
			nudY.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
			nudY.DecimalPlaces = 13;
			nudY.Increment = new decimal(new int[] { 1, 0, 0, 196608 });
			nudY.Location = new Point(41, 380);
			nudY.Name = "nudY";
			nudY.ReadOnly = true;
			nudY.Size = new Size(111, 20);
			nudY.TabIndex = 13;
			label4.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
			label4.AutoSize = true;
			label4.Location = new Point(18, 361);
			label4.Name = "label4";
			label4.Size = new Size(17, 13);
			label4.TabIndex = 14;
			label4.Text = "X:";
			nudX.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
			nudX.DecimalPlaces = 13;
			nudX.Increment = new decimal(new int[] { 1, 0, 0, 196608 });
			nudX.Location = new Point(41, 359);
			nudX.Name = "nudX";
			nudX.ReadOnly = true;
			nudX.Size = new Size(111, 20);
			nudX.TabIndex = 12;
			nudX.Value = new decimal(new int[] { 1222, 0, 0, 262144 });
			txtType.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
			txtType.BorderStyle = BorderStyle.FixedSingle;
			txtType.Location = new Point(16, 68);
			txtType.Name = "txtType";
			txtType.ReadOnly = true;
			txtType.Size = new Size(345, 20);
			txtType.TabIndex = 16;
			this.AutoScaleDimensions = new SizeF(6f, 13f);
			this.AutoScaleMode = AutoScaleMode.Font;
			this.Controls.Add(txtType);
			this.Controls.Add(label5);
			this.Controls.Add(nudY);
			this.Controls.Add(label4);
			this.Controls.Add(nudX);
			this.Controls.Add(treeMarkers);
			this.Controls.Add(lblMarkers);
			this.Controls.Add(txtDescription);
			this.Controls.Add(lblDescription);
			this.Controls.Add(cmbbxType);
			this.Controls.Add(lblType);
			this.Controls.Add(txtName);
			this.Controls.Add(lblName);
			this.Name = "OtherControl";
			this.Size = new Size(379, 415);
			((ISupportInitialize)nudY).EndInit();
			((ISupportInitialize)nudX).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();
		}
	}
}
