/*
 * Gives each test a fresh copy of the program's files in the startup folder and ways to drive its
 * private parts. The constructor clears the owned names, then writes two 400 x 300 maps with their
 * markers, World's Others, an options file, and the shipped icons and About text. Dispose disposes
 * the form and clears the same names again. Start builds a main form around FullControl. The
 * helpers reach private fields and handlers by reflection and answer modal windows from a timer.
 * Parallel runs are turned off because every test uses these same fixed paths.
 */
using System;
using System.Drawing;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using InteractiveMap;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace InteractiveMap.Tests
{
    /// <summary>
    /// Lays out the files beside the program for each test and starts it as Program does. Under
    /// the test host, Application.StartupPath is the host's folder: the test owns only the files
    /// and folders it names there, and removes them when it ends.
    /// </summary>
    public abstract class TestBase : IDisposable
    {
        /// <summary>
        /// Clean deletes only these names under the startup folder, each as a folder or a file.
        /// </summary>
        private static readonly string[] Owned = { "Data", "Others", "Images", "Icons", "Options.xml", "About.txt" };

        /// <summary>
        /// Three markers of three types. WEIRD is not in the options' type list, activestate covers
        /// 0, 1 and 2, and Town's mapgate leads to Cave.
        /// </summary>
        protected const string WorldMarkers = @"<markers>
<marker x=""0.25"" y=""0.25"" type=""CITY""><name>Town</name><description>Big town</description><mapgate>Cave</mapgate><photolinks/><activestate>1</activestate></marker>
<marker x=""0.5"" y=""0.5"" type=""NPC""><name>Bob</name><description>a man</description><mapgate/><photolinks/><activestate>0</activestate></marker>
<marker x=""0.75"" y=""0.75"" type=""WEIRD""><name>Odd</name><description/><mapgate/><photolinks/><activestate>2</activestate></marker>
</markers>";

        /// <summary>
        /// Null until Start. Start and Dispose both dispose the previous form.
        /// </summary>
        protected Form MainForm;

        protected FullControl Full;

        protected TestBase()
        {
            // Cleaning first removes anything left by a test that stopped before Dispose.
            Clean();
            // The icons and About text come from the test's own output folder, which can differ
            // from StartupPath.
            string shipped = AppDomain.CurrentDomain.BaseDirectory;
            Directory.CreateDirectory(AppPath("Icons"));
            Directory.CreateDirectory(AppPath("Data"));
            Directory.CreateDirectory(AppPath("Others"));
            // File.Copy throws if the target exists, which Clean has ruled out.
            File.Copy(Path.Combine(shipped, "Icons", "markers.xml"), AppPath("Icons", "markers.xml"));
            File.Copy(Path.Combine(shipped, "About.txt"), AppPath("About.txt"));
            WriteMap("World");
            WriteFile("Data/World.xml", WorldMarkers);
            WriteMap("Cave");
            WriteFile("Data/Cave.xml", @"<markers><marker x=""0.5"" y=""0.5"" type=""DUNGEON""><name>Exit</name><mapgate>World</mapgate><activestate>0</activestate></marker></markers>");
            // Old tale names no marker, and Find shield names only Odd.
            WriteFile("Others/World.xml", @"<others><type name=""Quest""/><type name=""Lore""/>
<other type=""Quest"" x=""0.3"" y=""0.2""><name>Find sword</name><description>in the town</description><marker>Town</marker><marker>Bob</marker></other>
<other type=""Quest"" x=""0.6"" y=""0.4""><name>Find shield</name><description>near odd</description><marker>Odd</marker></other>
<other type=""Lore"" x=""0.1"" y=""0.8""><name>Old tale</name><description>sword of kings</description></other>
</others>");
            // World opens first, and both maps are listed, each followed by '#'.
            WriteFile("Options.xml", @"<?xml version=""1.0"" encoding=""utf-8""?><Options>
<AppOptions><ActiveMap>World</ActiveMap><Maps>World#Cave#</Maps></AppOptions>
<Maps><Map name=""World""><Types>CITY,NPC,DUNGEON,USER_MARKER_NAME,UNKNOWN_MARKER_NAME,</Types><ZoomPercent>100</ZoomPercent><Location>0,0</Location><ShowTitles>True</ShowTitles></Map></Maps>
</Options>");
        }

        public void Dispose()
        {
            if (MainForm != null) MainForm.Dispose();
            Clean();
        }

        protected static string AppPath(params string[] parts)
        {
            // Each part is combined in turn, so nested names can be passed as separate parts.
            string path = Application.StartupPath;
            foreach (string part in parts) path = Path.Combine(path, part);
            return path;
        }

        protected static void WriteFile(string relativePath, string text)
        {
            // Paths are written with '/' and split, so Path.Combine applies the platform
            // separator.
            File.WriteAllText(AppPath(relativePath.Split('/')), text);
        }

        /// <summary>A 400 x 300 map image of one colour.</summary>
        protected static void WriteMap(string name)
        {
            using (var image = new Bitmap(400, 300))
            {
                // The map's pixels don't matter to these tests, so one colour is enough.
                using (Graphics g = Graphics.FromImage(image)) g.Clear(Color.SteelBlue);
                image.Save(AppPath("Data", name + ".png"));
            }
        }

        private static void Clean()
        {
            foreach (string name in Owned)
            {
                string path = AppPath(name);
                // A name may be a folder or a file, so both are tried.
                if (Directory.Exists(path)) Directory.Delete(path, true);
                if (File.Exists(path)) File.Delete(path);
            }
        }

        /// <summary>Starts the program's main form as Program.Main builds it.</summary>
        protected MapControl Start()
        {
            // A second Start, which PhotoTests uses to reload saved data, disposes the first form
            // so only one stays open.
            if (MainForm != null) MainForm.Dispose();
            MainForm = new Form { Name = "MainForm", Size = new Size(1000, 700) };
            Full = new FullControl { Dock = DockStyle.Fill };
            MainForm.Controls.Add(Full);
            // Showing the form and pumping messages lets the Load and layout events run before the
            // test inspects the controls.
            MainForm.Show();
            Application.DoEvents();
            return Map;
        }

        protected MapControl Map
        {
            // Read on each access, so it follows the form built by the latest Start.
            get { return Field<MapControl>(Full, "m_MapControl"); }
        }

        protected MarkerControl Marker(string caption)
        {
            // List.Find returns null for an unknown caption instead of throwing.
            return Map.Objects.Find(mc => mc.Caption == caption);
        }

        protected static T Field<T>(object owner, string name)
        {
            // GetField returns null for a wrong name, and GetValue on that null throws
            // NullReferenceException, so a renamed field fails the test.
            return (T)owner.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).GetValue(owner);
        }

        protected static object Call(object owner, string name, params object[] args)
        {
            // Reflection's Invoke wraps any exception thrown inside the handler in a
            // TargetInvocationException.
            return owner.GetType().GetMethod(name, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).Invoke(owner, args);
        }

        /// <summary>A left click of the map view at the middle of a drawn marker.</summary>
        protected MouseEventArgs At(MarkerControl marker, MouseButtons button = MouseButtons.Left)
        {
            // The map is redrawn before MarkerLocation is read. The point is then set 2 pixels
            // right of and below that location.
            Map.ReDrawMap();
            return new MouseEventArgs(button, 1, marker.MarkerLocation.X + 2, marker.MarkerLocation.Y + 2, 0);
        }

        protected void ClickOn(MarkerControl marker)
        {
            MouseEventArgs e = At(marker);
            // MouseDown comes before MouseClick, in the same order as a real click.
            Call(Map, "pictBrowser_MouseDown", null, e);
            Call(Map, "pictBrowser_MouseClick", null, e);
        }

        /// <summary>Acts on the next modal window (a dialog or a message box) once it is shown.</summary>
        protected static void WhenDialog(Action<Form> act)
        {
            // A Windows Forms Timer ticks on the UI message loop, which a modal dialog keeps
            // pumping. So the tick can reach a dialog opened later by a blocking call.
            var timer = new Timer { Interval = 50 };
            timer.Tick += delegate
            {
                foreach (Form form in Application.OpenForms)
                {
                    // Only visible modal forms count, so the main form is skipped.
                    if (!form.Modal || !form.Visible) continue;
                    // Stopping before act means the timer handles one window. A window that act
                    // itself leads to, as in AddPhoto with copyFails, needs a new timer.
                    timer.Stop();
                    act(form);
                    return;
                }
            };
            timer.Start();
        }

        protected static void Answer(DialogResult result)
        {
            // Setting DialogResult closes the modal window with that answer.
            WhenDialog(form => form.DialogResult = result);
        }
    }
}
