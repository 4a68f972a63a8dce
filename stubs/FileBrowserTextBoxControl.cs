// Stand-in for the outside library SLComponentsLibrary: a text box for a file path with a browse
// button that opens a file dialog with Filter.
using System;
using System.Windows.Forms;

namespace SLComponentsLibrary
{
    public class FileBrowserTextBoxControl : UserControl
    {
        private readonly TextBox m_TextBox = new TextBox();
        private readonly Button m_Browse = new Button();

        public FileBrowserTextBoxControl()
        {
            m_Browse.Text = "...";
            m_Browse.Width = 30;
            m_Browse.Dock = DockStyle.Right;
            m_Browse.Click += Browse_Click;
            m_TextBox.Dock = DockStyle.Fill;
            Controls.Add(m_TextBox);
            Controls.Add(m_Browse);
            Height = m_TextBox.Height;
        }

        /// <summary>Filter of the file dialog, in OpenFileDialog's form.</summary>
        public string Filter { get; set; }

        public string FilePath
        {
            get { return m_TextBox.Text; }
        }

        private void Browse_Click(object sender, EventArgs e)
        {
            using (var dialog = new OpenFileDialog())
            {
                dialog.Filter = Filter;
                dialog.FileName = m_TextBox.Text;
                if (dialog.ShowDialog(this) == DialogResult.OK) m_TextBox.Text = dialog.FileName;
            }
        }
    }
}
