/*
 * Dialog hosting one docked OtherControl; otherControl1 is public, so code opening the dialog can
 * reach the control it shows.
 */
using System.Windows.Forms;

namespace InteractiveMap
{
    /// <summary>
    /// Read-only dialog with the details of one Other.
    /// </summary>
    public class OtherForm : Form
    {
        public OtherControl otherControl1;

        public OtherForm()
        {
            InitializeComponent();
        }

        private void InitializeComponent()
        {
            this.otherControl1 = new OtherControl();
            this.SuspendLayout();
            this.otherControl1.Dock = DockStyle.Fill;
            this.otherControl1.Location = new System.Drawing.Point(0, 0);
            this.otherControl1.Name = "otherControl1";
            this.otherControl1.Size = new System.Drawing.Size(379, 415);
            this.otherControl1.TabIndex = 0;
            this.ClientSize = new System.Drawing.Size(379, 415);
            this.Controls.Add(this.otherControl1);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "OtherForm";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "Метка";
            this.ResumeLayout(false);
        }
    }
}
