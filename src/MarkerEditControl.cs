/*
 * The host must set the three manager and map properties. MarkerTypesManager and
 * MarkerActiveTypesManager fill the two combo boxes, and Apply uses MapControl and
 * MarkerTypesManager when the type changes. Setting MarkerControl copies the marker into the
 * fields, and nothing reaches the marker until Apply. Apply always writes the text fields, writes
 * type and activity only when one is chosen, and writes the position only when it was edited.
 * Positions are shown as fractions rounded by Fraction, so the editor's values and the marker's
 * values compare equal.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace InteractiveMap
{
    /// <summary>
    /// Editor of the current marker: name, type, activity, description, map gate and position.
    /// "Применить" writes the fields into the marker, then raises ObjectChanged and
    /// ObjectChangedNeedRepaint.
    /// </summary>
    public class MarkerEditControl : UserControl
    {
        /// <summary>
        /// A public delegate field rather than an event, so owners assign it directly; it is raised
        /// after ObjectChanged on each Apply that has a marker.
        /// </summary>
        public EventHandler ObjectChangedNeedRepaint;

        private MapControl m_MapControl;

        private MarkerControl m_MarkerControl;

        private MarkerTypesManager m_MarkerTypesManager;

        private MarkerActiveTypesManager m_MarkerActiveTypesManager;

        private Label lblName;

        private TextBox txtName;

        private Label lblType;

        private ComboBox cmbbxType;

        private Label lblActiveType;

        private ComboBox cmbbxActiveType;

        private Label lblDescription;

        private TextBox txtDescription;

        private Label lblMapGate;

        private TextBox txtMapGate;

        private Label label4;

        private NumericUpDown nudX;

        private Label label5;

        private NumericUpDown nudY;

        private Button btnApply;

        public event EventHandler ObjectChanged;

        public MarkerEditControl()
        {
            InitializeComponent();
        }

        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public MapControl MapControl
        {
            get { return m_MapControl; }
            set { m_MapControl = value; }
        }

        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public MarkerTypesManager MarkerTypesManager
        {
            get { return m_MarkerTypesManager; }
            set
            {
                m_MarkerTypesManager = value;
                cmbbxType.Items.Clear();
                // Combo items are the MarkerType objects themselves, shown by Caption, so a
                // marker's ObjectType can be selected directly.
                foreach (MarkerType type in m_MarkerTypesManager.m_MarkerTypes) cmbbxType.Items.Add(type);
            }
        }

        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public MarkerActiveTypesManager MarkerActiveTypesManager
        {
            get { return m_MarkerActiveTypesManager; }
            set
            {
                m_MarkerActiveTypesManager = value;
                cmbbxActiveType.Items.Clear();
                foreach (MarkerActiveType type in m_MarkerActiveTypesManager.MarkerActiveTypes) cmbbxActiveType.Items.Add(type);
                // Re-selects the current marker's activity, since clearing Items dropped the
                // selection.
                if (m_MarkerControl != null) cmbbxActiveType.SelectedItem = m_MarkerControl.ActiveType;
            }
        }

        /// <summary>The marker shown; null clears and disables the editor.</summary>
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public MarkerControl MarkerControl
        {
            get { return m_MarkerControl; }
            set
            {
                m_MarkerControl = value;
                if (m_MarkerControl == null)
                {
                    ClearData();
                    return;
                }
                txtName.Text = m_MarkerControl.Caption;
                cmbbxType.SelectedItem = m_MarkerControl.ObjectType;
                cmbbxActiveType.SelectedItem = m_MarkerControl.ActiveType;
                txtDescription.Text = m_MarkerControl.Description;
                txtMapGate.Text = m_MarkerControl.MapGate;
                // Values outside 0..1 are clamped first, since NumericUpDown throws for a Value
                // above Maximum 1 or below its default Minimum 0.
                nudX.Value = Fraction(m_MarkerControl.XPercent);
                nudY.Value = Fraction(m_MarkerControl.YPercent);
                Enabled = true;
            }
        }

        public void ClearData()
        {
            txtName.Text = "";
            cmbbxType.SelectedIndex = -1;
            cmbbxActiveType.SelectedIndex = -1;
            txtDescription.Text = "";
            txtMapGate.Text = "";
            nudX.Value = 0;
            nudY.Value = 0;
            // Disabling blocks Apply until a marker is set again.
            Enabled = false;
        }

        private void btnApply_Click(object sender, EventArgs e)
        {
            MarkerControl mc = m_MarkerControl;
            if (mc == null) return;
            mc.Caption = txtName.Text;
            mc.Description = txtDescription.Text;
            mc.MapGate = txtMapGate.Text;
            // An empty activity box leaves the marker's activity as it was.
            if (cmbbxActiveType.SelectedItem != null) mc.ActiveType = (MarkerActiveType)cmbbxActiveType.SelectedItem;
            var type = (MarkerType)cmbbxType.SelectedItem;
            // Only a real type change swaps the marker's icon; ToMapControl gets the image at the
            // type's index in MarkerIcons.
            if (type != null && type != mc.ObjectType)
            {
                mc.ObjectType = type;
                mc.ToMapControl(m_MapControl, m_MarkerTypesManager.MarkerIcons.Images[m_MarkerTypesManager.GetMarkerTypeIndex(type)]);
            }
            // Only a position changed in the editor moves the marker.
            if (nudX.Value != Fraction(mc.XPercent) || nudY.Value != Fraction(mc.YPercent))
            {
                // Comparing against Fraction of the stored value means a marker at 1.2, shown as
                // 1, is not moved to 1 unless the user edits a coordinate.
                mc.XPercent = (double)nudX.Value;
                mc.YPercent = (double)nudY.Value;
                // ObjectLocationChanged is a delegate on the marker, invoked directly, with the
                // marker as sender.
                if (mc.ObjectLocationChanged != null) mc.ObjectLocationChanged(mc, EventArgs.Empty);
            }
            if (ObjectChanged != null) ObjectChanged(this, EventArgs.Empty);
            if (ObjectChangedNeedRepaint != null) ObjectChangedNeedRepaint(this, EventArgs.Empty);
        }

        /// <summary>A position as the editor shows it: a fraction of the image from 0 to 1.</summary>
        private static decimal Fraction(double value)
        {
            // Clamps, then rounds to the 13 places the up-downs show, e.g. 0.25 stays 0.25 and
            // -0.1 becomes 0; NaN passes through Max and Min, and its cast to decimal throws
            // OverflowException.
            return Math.Round((decimal)Math.Max(0, Math.Min(1, value)), 13);
        }

        private void InitializeComponent()
        {
            lblName = new Label();
            txtName = new TextBox();
            lblType = new Label();
            cmbbxType = new ComboBox();
            lblActiveType = new Label();
            cmbbxActiveType = new ComboBox();
            lblDescription = new Label();
            txtDescription = new TextBox();
            lblMapGate = new Label();
            txtMapGate = new TextBox();
            label4 = new Label();
            nudX = new NumericUpDown();
            label5 = new Label();
            nudY = new NumericUpDown();
            btnApply = new Button();
            ((ISupportInitialize)nudX).BeginInit();
            ((ISupportInitialize)nudY).BeginInit();
            this.SuspendLayout();
            lblName.AutoSize = true;
            lblName.Location = new Point(3, 3);
            lblName.Name = "lblName";
            lblName.Text = "Название:";
            txtName.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            txtName.Location = new Point(6, 19);
            txtName.Name = "txtName";
            txtName.Size = new Size(213, 20);
            txtName.TabIndex = 0;
            lblType.AutoSize = true;
            lblType.Location = new Point(3, 43);
            lblType.Name = "lblType";
            lblType.Text = "Тип:";
            cmbbxType.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            cmbbxType.DisplayMember = "Caption";
            cmbbxType.DropDownStyle = ComboBoxStyle.DropDownList;
            cmbbxType.Location = new Point(6, 59);
            cmbbxType.Name = "cmbbxType";
            cmbbxType.Size = new Size(213, 21);
            cmbbxType.TabIndex = 1;
            lblActiveType.AutoSize = true;
            lblActiveType.Location = new Point(3, 83);
            lblActiveType.Name = "lblActiveType";
            lblActiveType.Text = "Активность:";
            cmbbxActiveType.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            cmbbxActiveType.DisplayMember = "Caption";
            cmbbxActiveType.DropDownStyle = ComboBoxStyle.DropDownList;
            cmbbxActiveType.Location = new Point(6, 99);
            cmbbxActiveType.Name = "cmbbxActiveType";
            cmbbxActiveType.Size = new Size(213, 21);
            cmbbxActiveType.TabIndex = 2;
            lblDescription.AutoSize = true;
            lblDescription.Location = new Point(3, 123);
            lblDescription.Name = "lblDescription";
            lblDescription.Text = "Описание:";
            txtDescription.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            txtDescription.Location = new Point(6, 139);
            txtDescription.Multiline = true;
            txtDescription.Name = "txtDescription";
            txtDescription.ScrollBars = ScrollBars.Vertical;
            txtDescription.Size = new Size(213, 60);
            txtDescription.TabIndex = 3;
            lblMapGate.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            lblMapGate.AutoSize = true;
            lblMapGate.Location = new Point(3, 203);
            lblMapGate.Name = "lblMapGate";
            lblMapGate.Text = "Переход на карту:";
            txtMapGate.Anchor = AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            txtMapGate.Location = new Point(6, 219);
            txtMapGate.Name = "txtMapGate";
            txtMapGate.Size = new Size(213, 20);
            txtMapGate.TabIndex = 4;
            label4.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            label4.AutoSize = true;
            label4.Location = new Point(3, 247);
            label4.Name = "label4";
            label4.Text = "X:";
            nudX.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            nudX.DecimalPlaces = 13;
            nudX.Increment = new decimal(new int[] { 1, 0, 0, 196608 });
            nudX.Location = new Point(22, 245);
            nudX.Maximum = 1;
            nudX.Name = "nudX";
            nudX.Size = new Size(90, 20);
            nudX.TabIndex = 5;
            label5.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            label5.AutoSize = true;
            label5.Location = new Point(115, 247);
            label5.Name = "label5";
            label5.Text = "Y:";
            nudY.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            nudY.DecimalPlaces = 13;
            nudY.Increment = new decimal(new int[] { 1, 0, 0, 196608 });
            nudY.Location = new Point(134, 245);
            nudY.Maximum = 1;
            nudY.Name = "nudY";
            nudY.Size = new Size(85, 20);
            nudY.TabIndex = 6;
            btnApply.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            btnApply.Location = new Point(129, 272);
            btnApply.Name = "btnApply";
            btnApply.Size = new Size(90, 23);
            btnApply.TabIndex = 7;
            btnApply.Text = "Применить";
            btnApply.Click += new EventHandler(btnApply_Click);
            this.Controls.Add(btnApply);
            this.Controls.Add(nudY);
            this.Controls.Add(label5);
            this.Controls.Add(nudX);
            this.Controls.Add(label4);
            this.Controls.Add(txtMapGate);
            this.Controls.Add(lblMapGate);
            this.Controls.Add(txtDescription);
            this.Controls.Add(lblDescription);
            this.Controls.Add(cmbbxActiveType);
            this.Controls.Add(lblActiveType);
            this.Controls.Add(cmbbxType);
            this.Controls.Add(lblType);
            this.Controls.Add(txtName);
            this.Controls.Add(lblName);
            this.Name = "MarkerEditControl";
            this.Size = new Size(225, 301);
            ((ISupportInitialize)nudX).EndInit();
            ((ISupportInitialize)nudY).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
