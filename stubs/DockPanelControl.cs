// Stand-in for the outside library SLComponentsLibrary: a docked side panel whose content goes
// into MainPanel, as MapControl.Designer.cs uses it.
using System.Windows.Forms;

namespace SLComponentsLibrary
{
    public class DockPanelControl : UserControl
    {
        private readonly Panel m_MainPanel = new Panel();

        public DockPanelControl()
        {
            m_MainPanel.Dock = DockStyle.Fill;
            Controls.Add(m_MainPanel);
        }

        public Panel MainPanel
        {
            get { return m_MainPanel; }
        }
    }
}
