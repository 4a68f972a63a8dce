/*
 * Drives the whole program from startup. Most tests start it on the World map, whose 400 by 300
 * image holds the markers Town, Bob and Odd. They work the UI by clicking tool strip and menu
 * items, or by calling handlers and reading fields by name. The assertions check controls, marker
 * visibility and the files the program writes, Options.xml and the Data files. Several tests
 * delete a file first to reach the missing-file paths. The Cave map, with its single marker Exit,
 * is the target of map gates and of Open map.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using System.Xml;
using Xunit;

namespace InteractiveMap.Tests
{
    /// <summary>Start, view, filters, snapshot, map gates, settings, About and Open map.</summary>
    public class AppTests : TestBase
    {
        [Fact]
        public void Start_ShowsActiveMapWithMarkersTypeButtonsAndActivityFilter()
        {
            MapControl map = Start();

            Assert.Equal("World", map.ObjectName);
            Assert.Equal(new[] { "Town", "Bob", "Odd" }, map.Objects.Select(mc => mc.Caption));
            Assert.All(map.Objects, mc => Assert.True(mc.MarkerVisible));
            // Three types of markers.xml and the two built-in ones.
            Assert.Equal(5, Field<ToolStrip>(map, "toolStrip1").Items.OfType<ToolStripButton>().Count());
            // Both sides are sorted, so the order of the dropdown items does not matter. These are
            // the captions of the three activity types.
            Assert.Equal(new[] { "Посещенный", "Активный", "Непосещенный" }.OrderBy(c => c),
                         Field<ToolStripDropDownButton>(map, "tsddbActiveFilter").DropDownItems.Cast<ToolStripItem>().Select(i => i.Text).OrderBy(c => c));
        }

        [Fact]
        public void Start_WithoutOptions_OpensTheMapOfData()
        {
            // Options.xml and Cave's image and data are all removed. The program must then fall
            // back to World with no type checked, so every marker starts hidden.
            File.Delete(AppPath("Options.xml"));
            File.Delete(AppPath("Data", "Cave.png"));
            File.Delete(AppPath("Data", "Cave.xml"));

            MapControl map = Start();

            Assert.Equal("World", map.ObjectName);
            Assert.Empty(map.CheckedTypes);
            Assert.All(map.Objects, mc => Assert.False(mc.MarkerVisible));
        }

        [Fact]
        public void MarkerTypes_WithoutMarkersXml_ThrowsItsException()
        {
            File.Delete(AppPath("Icons", "markers.xml"));

            // A missing markers.xml must surface as this exception type rather than as a plain
            // file error.
            Assert.Throws<NotFoundMarkersSettingsException>(() => new MarkerTypesManager().LoadMarkerTypes());
        }

        [Fact]
        public void Zoom_ScalesTheViewAndShowsThePercent()
        {
            MapControl map = Start();

            map.ZoomPercent = 200;

            // At 200% the 400x300 image becomes 800x600, because CurrentImageSize multiplies each
            // side by the zoom and divides by 100.
            Assert.Equal(new Size(800, 600), map.pictBrowser.CurrentImageSize);
            Assert.Equal("200%", Field<Label>(map, "lblPercent").Text);
            Assert.Equal(0.25, Marker("Town").XPercent);
            // Town sits at 0.25 of the width: 100 original pixels, or 200 zoomed ones. Subtracting
            // the doubled srcRect.X, the part scrolled off, gives its place in the view.
            Assert.Equal(200 - map.pictBrowser.srcRect.X * 2, At(Marker("Town")).X - 2);
        }

        [Fact]
        public void LittleMap_ClickMovesTheView()
        {
            MapControl map = Start();
            map.ZoomPercent = 300;
            var littleMap = Field<LittleMapControl>(map, "littleMapControl1");

            // A click at (50,40) on a 100x75 little map is half the width and 40/75 of the height,
            // which is original pixel (200,160). At 300% that becomes (600,480). Centring then
            // subtracts half the view, the same arithmetic ScrollToPoint uses.
            littleMap.DoBigMapAutoScrollTo(new object[] { new Size(100, 75), new Point(50, 40) }, EventArgs.Empty);

            Size view = map.pictBrowser.SizeWithOutScrolls;
            Assert.Equal(new Point(600 - view.Width / 2, 480 - view.Height / 2), map.pictBrowser.ScrollPosition);
        }

        [Fact]
        public void TypeMenu_ClearsChecksAndInvertsAllTypes()
        {
            MapControl map = Start();

            // Clearing unchecks every type and inverting then checks all of them. A second clear
            // followed by select all must check all five again.
            Field<ToolStripMenuItem>(map, "снятьВыборСоВсехToolStripMenuItem").PerformClick();
            Assert.All(map.Objects, mc => Assert.False(mc.MarkerVisible));
            Field<ToolStripMenuItem>(map, "инвертироватьВыборToolStripMenuItem").PerformClick();
            Assert.All(map.Objects, mc => Assert.True(mc.MarkerVisible));
            Field<ToolStripMenuItem>(map, "снятьВыборСоВсехToolStripMenuItem").PerformClick();
            Field<ToolStripMenuItem>(map, "выбратьВсеToolStripMenuItem").PerformClick();
            Assert.Equal(5, map.CheckedTypes.Count);
        }

        [Fact]
        public void TypeButton_HidesItsMarkers()
        {
            MapControl map = Start();
            ToolStripButton cityButton = Field<ToolStrip>(map, "toolStrip1").Items.OfType<ToolStripButton>()
                                                                             .First(b => b.ToolTipText == "Город");

            // The button with the tooltip Город belongs to Town's type. Bob's type stays checked.
            cityButton.PerformClick();

            Assert.False(Marker("Town").MarkerVisible);
            Assert.True(Marker("Bob").MarkerVisible);
        }

        [Fact]
        public void ActivityFilter_HidesMarkersOfThatActivity()
        {
            MapControl map = Start();
            ToolStripItem visited = Field<ToolStripDropDownButton>(map, "tsddbActiveFilter").DropDownItems
                .Cast<ToolStripItem>().First(i => i.Text == "Посещенный");

            // Town's activity is Visited, as the reader test shows, so only Town disappears.
            visited.PerformClick();

            Assert.False(Marker("Town").MarkerVisible);
            Assert.True(Marker("Bob").MarkerVisible);
        }

        [Fact]
        public void HideAllTypesButSelected_LeavesOnlyTheCurrentMarkersType()
        {
            MapControl map = Start();
            ClickOn(Marker("Bob"));

            // With Bob selected, only Bob stays visible, so neither Town nor Odd shares Bob's
            // type.
            Call(map, "TsmiHideAllBySelectedClick", null, EventArgs.Empty);

            Assert.Equal(new[] { "Bob" }, map.Objects.Where(mc => mc.MarkerVisible).Select(mc => mc.Caption));
        }

        [Fact]
        public void TitlesButton_HidesAndShowsCaptions()
        {
            MapControl map = Start();

            Field<ToolStripButton>(map, "tsbTitles").PerformClick();

            Assert.False(map.IsShowTitles);
            Assert.All(map.Objects, mc => Assert.False(mc.ShowCaption));
        }

        [Fact]
        public void Snapshot_WritesTheWholeMapWithItsMarkers()
        {
            MapControl map = Start();
            string path = AppPath("Data", "snapshot.png");
            // Before saving, the view is zoomed and scrolled, a marker is selected and the others
            // search is filled. The checks below show that none of this changes the size of the
            // written image or leaves the markers moved on screen.
            map.ZoomPercent = 200;
            ClickOn(Marker("Bob"));
            Field<TextBox>(Field<OthersListControl>(map, "othersListControl1"), "txtSearch").Text = "tale";
            map.pictBrowser.ScrollPosition = new Point(100, 100);
            Point shown = Marker("Town").MarkerLocation;

            Call(map, "SaveToImage", path);

            Assert.Equal(shown, Marker("Town").MarkerLocation);
            using (var image = new Bitmap(path))
            {
                // The snapshot has the original 400x300 size, not the 800x600 of the zoomed view.
                Assert.Equal(new Size(400, 300), image.Size);
                Assert.NotEqual(Color.SteelBlue.ToArgb(), image.GetPixel(108, 83).ToArgb());
                Assert.NotEqual(Color.SteelBlue.ToArgb(), image.GetPixel(48, 248).ToArgb());
                Assert.Equal(Color.SteelBlue.ToArgb(), image.GetPixel(10, 290).ToArgb());
            }
        }

        [Fact]
        public void MapGate_DoubleClickOpensThatMapAndSavesTheLeftOne()
        {
            MapControl map = Start();
            MarkerControl town = Marker("Town");
            ClickOn(town);
            // The description is set on the control only, without Apply. Finding it in World.xml
            // shows that leaving a map writes its markers to the data file.
            town.Description = "kept";

            // With Town selected, the double-click follows Town's gate to Cave. DoEvents lets any
            // messages the handler queued run before the checks.
            Call(map, "pictBrowser_DoubleClick", null, EventArgs.Empty);
            Application.DoEvents();

            Assert.Equal("Cave", Map.ObjectName);
            Assert.Contains("<description>kept</description>", File.ReadAllText(AppPath("Data", "World.xml")));
        }

        [Fact]
        public void MapGate_ToAMapWithoutDataIsNotFollowed()
        {
            MapControl map = Start();
            ClickOn(Marker("Bob"));

            Call(map, "pictBrowser_DoubleClick", null, EventArgs.Empty);
            Application.DoEvents();

            // Getting the same instance back means the double-click did not replace the map.
            Assert.Same(map, Map);
        }

        [Fact]
        public void Settings_AreSavedOnCloseAndRestoredPerMap()
        {
            MapControl map = Start();
            // World gets 150%, no titles and only Town's type CITY. Cave then gets 300% and is
            // scrolled to (200,150), and closing the form writes Options.xml.
            map.ZoomPercent = 150;
            map.IsShowTitles = false;
            map.CheckedTypes = new List<MarkerType> { Marker("Town").ObjectType };
            Call(Full, "ShowMap", "Cave");
            Map.ZoomPercent = 300;
            Map.pictBrowser.ScrollPosition = new Point(200, 150);
            MainForm.Close();

            var options = new XmlDocument();
            options.Load(AppPath("Options.xml"));
            Assert.Equal("Cave", options.SelectSingleNode("/Options/AppOptions/ActiveMap").InnerText);
            Assert.NotNull(options.SelectSingleNode("/Options/Forms/Form[@name='MainForm']"));
            Assert.NotNull(options.SelectSingleNode("/Options/ActiveTypeColors/ActiveTypeColor[@name='Visited']"));

            // A fresh start opens the last active map, Cave, with its own zoom and scroll.
            // Switching back to World restores World's settings, which shows that settings are
            // kept per map.
            Assert.Equal(300, Start().ZoomPercent);
            Assert.Equal(new Point(200, 150), Map.pictBrowser.ScrollPosition);
            Call(Full, "ShowMap", "World");
            Assert.Equal(150, Map.ZoomPercent);
            Assert.False(Map.IsShowTitles);
            Assert.Equal(new[] { "CITY" }, Map.CheckedTypes.Select(t => t.Name));
        }

        [Fact]
        public void OpenMap_ShowsTheChosenMapOrSaysItIsMissing()
        {
            Start();
            bool told = false;
            // The handler records that a dialog appeared and closes it with OK.
            WhenDialog(form => { told = true; form.DialogResult = DialogResult.OK; });

            // A map with no files brings up that dialog and leaves World open.
            Call(Full, "ShowMap", "Nowhere");
            Assert.True(told);
            Assert.Equal("World", Map.ObjectName);
            Call(Full, "ShowMap", "Cave");
            Assert.Equal("Cave", Map.ObjectName);
            Assert.Equal(new[] { "Exit" }, Map.Objects.Select(mc => mc.Caption));
        }

        [Fact]
        public void About_ShowsAboutTxtOrFileNotFound()
        {
            using (var about = new AboutForm())
            {
                about.Show();
                Assert.Equal(File.ReadAllText(AppPath("About.txt")), Field<TextBox>(about, "txtAbout").Text);
            }
            File.Delete(AppPath("About.txt"));
            using (var about = new AboutForm())
            {
                about.Show();
                // The LanguageManager stub never fills its texts, so Lng.FileNotFound gives its
                // fallback, File not found. The expected text adds an exclamation mark, a newline
                // and the path.
                Assert.Equal("File not found!" + Environment.NewLine + AppPath("About.txt"), Field<TextBox>(about, "txtAbout").Text);
            }
        }
    }
}
