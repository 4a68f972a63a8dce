/*
 * Shows a read-only About dialog. The title comes from Common.Lng.About and is refreshed on every
 * language change. On Load, the body is filled from About.txt in the application's startup folder,
 * read with the system default encoding.
 */
using System;
using System.Text;
using System.Windows.Forms;
using System.IO;

namespace InteractiveMap
{
    public partial class AboutForm : Form
    {
        public AboutForm()
        {
            InitializeComponent();

            // Apply the current language once so the title is correct before any change event,
            // then follow later switches until the form is disposed.
            LanguageManager_CurrentLanguageChanged(this, EventArgs.Empty);
            Common.LanguageManager.CurrentLanguageChanged += new EventHandler(LanguageManager_CurrentLanguageChanged);
            Disposed += delegate { Common.LanguageManager.CurrentLanguageChanged -= LanguageManager_CurrentLanguageChanged; };
        }

        void LanguageManager_CurrentLanguageChanged(object sender, EventArgs e)
        {
            this.Text = Common.Lng.About; 
        }

        private void About_Load(object sender, EventArgs e)
        {
            string path = Path.Combine(Application.StartupPath, "About.txt");
            // A missing file raises no error; the text box shows the localized not-found message
            // and the full path that was tried.
            if (!File.Exists(path))
            { 
                txtAbout.Text = Common.Lng.FileNotFound + "!" + Environment.NewLine + path; 
            }
            else
                txtAbout.Text = File.ReadAllText(path, Encoding.Default);
        }

    }
}
