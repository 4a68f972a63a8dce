// Stand-in for the outside library SLComponentsLibrary: a caption bar over MainPanel; a click on
// the bar collapses the panel to the bar or expands it to OriginalSize.
using System;
using System.Drawing;
using System.Windows.Forms;

namespace SLComponentsLibrary
{
    public class DockTextPanelControl : UserControl
    {
        private readonly Label m_Caption = new Label();
        private readonly Panel m_MainPanel = new Panel();
        private bool m_Expanded = true;

        public DockTextPanelControl()
        {
            m_Caption.Dock = DockStyle.Top;
            m_Caption.Height = 23;
            m_Caption.TextAlign = ContentAlignment.MiddleLeft;
            m_Caption.BackColor = SystemColors.ActiveCaption;
            m_Caption.ForeColor = SystemColors.ActiveCaptionText;
            m_Caption.Click += Caption_Click;
            m_MainPanel.Dock = DockStyle.Fill;
            Controls.Add(m_MainPanel);
            Controls.Add(m_Caption);
            OriginalSize = Size;
        }

        public Panel MainPanel
        {
            get { return m_MainPanel; }
        }

        public string TextCaption
        {
            get { return m_Caption.Text; }
            set { m_Caption.Text = value; }
        }

        /// <summary>Size of the expanded panel.</summary>
        public Size OriginalSize { get; set; }

        public bool Expanded
        {
            get { return m_Expanded; }
            set
            {
                m_Expanded = value;
                m_MainPanel.Visible = value;
                Height = value ? OriginalSize.Height : m_Caption.Height + Padding.Vertical;
            }
        }

        private void Caption_Click(object sender, EventArgs e)
        {
            Expanded = !Expanded;
        }
    }
}
