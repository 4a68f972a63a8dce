/*
 * Starts the application by running a 1024 by 700 window whose whole client area is one docked
 * FullControl.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace InteractiveMap
{
    internal static class Program
    {
        [STAThread]
        private static void Main()
        {
            Application.EnableVisualStyles();
            // Options.xml stores this window under the name MainForm, and the settings test looks
            // it up by that name.
            var mainForm = new Form { Name = "MainForm", Text = "Интерактивная карта", Size = new Size(1024, 700) };
            mainForm.Controls.Add(new FullControl { Dock = DockStyle.Fill });
            Application.Run(mainForm);
        }
    }
}
