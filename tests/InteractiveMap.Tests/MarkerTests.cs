/*
 * Tests markers on the World map: selecting by click, the context menu, adding a user marker,
 * editing, deleting with the Delete key, reading and saving data, and the marker search. Changes
 * are checked on the live MarkerControls and then again through ReadBack. ReadBack reads a map's
 * data file afresh with the marker types and the activity types the running program uses. Some
 * tests answer a dialog in advance through Answer, and others call handlers by name with
 * hand-built event arguments.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace InteractiveMap.Tests
{
    /// <summary>Selecting, adding, editing, deleting, reading and searching markers.</summary>
    public class MarkerTests : TestBase
    {
        /// <summary>
        /// Reads a map's data file at 400x300, the size of the test map image, so the saved
        /// fractions are read against the same size the program used.
        /// </summary>
        private ObjectsReader ReadBack(string mapName)
        {
            var types = new MarkerTypesManager();
            types.LoadMarkerTypes();
            // The activity types are the program's own, as Options keeps them.
            var activeTypes = Full == null ? new MarkerActiveTypesManager() : Field<Options>(Full, "m_Options").MarkerActiveTypesManager;
            return new ObjectsReader(mapName, new Size(400, 300), types, activeTypes);
        }

        [Fact]
        public void Click_SelectsTheMarkerAndFillsEditorAndPhotos()
        {
            MapControl map = Start();

            ClickOn(Marker("Bob"));

            var editor = Field<MarkerEditControl>(map, "markerEditControl1");
            Assert.Same(Marker("Bob"), editor.MarkerControl);
            Assert.True(editor.Enabled);
            Assert.Equal("Bob", Field<TextBox>(editor, "txtName").Text);
            // Bob's activity has the caption Непосещенный and the name Unvisited.
            Assert.Equal("Непосещенный", ((MarkerActiveType)Field<ComboBox>(editor, "cmbbxActiveType").SelectedItem).Caption);
            Assert.Same(Marker("Bob"), Field<MarkerPhotosControl>(map, "markerPhotosControl1").MarkerControl);
        }

        [Fact]
        public void ContextMenu_ListsMarkersUnderThePoint()
        {
            MapControl map = Start();
            // The press is passed to the mouse-down handler first, as a real right click would be.
            // The menu must then list the markers at that point, which is only Town.
            map.LastMouseEventArgs = At(Marker("Town"), MouseButtons.Right);
            Call(map, "pictBrowser_MouseDown", null, map.LastMouseEventArgs);

            Call(map, "contextMenuStrip1_Opening", null, new CancelEventArgs());

            var menu = Field<ContextMenuStrip>(map, "contextMenuStrip1");
            Assert.Equal(new[] { "Add marker", "Markers (1)", "Скрыть все типы кроме выбранного" },
                         menu.Items.Cast<ToolStripItem>().Select(i => i.Text));
            Assert.Equal("Town", ((ToolStripMenuItem)menu.Items[1]).DropDownItems[0].Text);
        }

        [Fact]
        public void AddMarker_PutsAUserMarkerAtThePointAndSelectsIt()
        {
            MapControl map = Start();
            // (100,150) on the 400x300 map gives the expected fractions 100/400 = 0.25 and 150/300
            // = 0.5, compared to three decimal places.
            map.LastMouseEventArgs = new MouseEventArgs(MouseButtons.Right, 1, 100, 150, 0);

            Call(map, "toolStripMenuItem1_Click", null, EventArgs.Empty);

            MarkerControl added = map.Objects.Last();
            Assert.Equal(MarkerTypesManager.USER_MARKER_NAME, added.ObjectType.Name);
            Assert.Equal(0.25, added.XPercent, 3);
            Assert.Equal(0.5, added.YPercent, 3);
            Assert.True(added.MarkerVisible);
            Assert.Same(added, Field<MarkerEditControl>(map, "markerEditControl1").MarkerControl);
            Assert.Null(Record.Exception(() => Call(map, "McDoubleClick", added, EventArgs.Empty)));
        }

        [Fact]
        public void Editor_AppliesEveryFieldToTheMarkerAndTheDataFile()
        {
            MapControl map = Start();
            MarkerControl bob = Marker("Bob");
            ClickOn(bob);
            var editor = Field<MarkerEditControl>(map, "markerEditControl1");
            ComboBox types = Field<ComboBox>(editor, "cmbbxType");
            ComboBox activities = Field<ComboBox>(editor, "cmbbxActiveType");

            // Every field is changed before a single Apply, so that one click must carry them all.
            // Y is left alone, so it keeps Bob's 0.5.
            Field<TextBox>(editor, "txtName").Text = "Robert";
            types.SelectedItem = types.Items.Cast<MarkerType>().First(t => t.Name == "DUNGEON");
            activities.SelectedItem = activities.Items.Cast<MarkerActiveType>().First(t => t.Name == "Visited");
            Field<TextBox>(editor, "txtDescription").Text = "moved";
            Field<TextBox>(editor, "txtMapGate").Text = "Cave";
            Field<NumericUpDown>(editor, "nudX").Value = 0.1m;
            Field<Button>(editor, "btnApply").PerformClick();

            Assert.Equal("DUNGEON", bob.ObjectType.Name);
            // The marker is read back by its new caption. Single also fails if the file holds
            // Robert more than once.
            MarkerControl saved = ReadBack("World").MarkerControls.Single(mc => mc.Caption == "Robert");
            Assert.Equal("DUNGEON", saved.ObjectType.Name);
            Assert.Equal("Visited", saved.ActiveType.Name);
            Assert.Equal("moved", saved.Description);
            Assert.Equal("Cave", saved.MapGate);
            Assert.Equal(0.1, saved.XPercent);
            Assert.Equal(0.5, saved.YPercent);
        }

        [Theory]
        [InlineData(DialogResult.Yes, new[] { "Town", "Odd" })]
        [InlineData(DialogResult.No, new[] { "Town", "Odd", "Bob" })]
        public void DeleteKey_RemovesTheMarkerAfterYes(DialogResult answer, string[] left)
        {
            MapControl map = Start();
            ClickOn(Marker("Bob"));
            Answer(answer);

            Call(map, "pictBrowser_KeyDown", null, new KeyEventArgs(Keys.Delete));

            Assert.Equal(left, map.Objects.Select(mc => mc.Caption));
            // Only a confirmed delete is also checked in the data file.
            if (answer == DialogResult.Yes)
                Assert.Equal(left, ReadBack("World").MarkerControls.Select(mc => mc.Caption));
        }

        [Fact]
        public void Reader_KeepsUnknownTypeNamesAndReadsOldActivityCodes()
        {
            MapControl map = Start();
            // Odd's type name is not among the known types, so it shows as the unknown type. The
            // type="WEIRD" check below shows that saving still writes an unknown name back.
            Assert.Equal(MarkerTypesManager.UNKNOWN_MARKER_NAME, Marker("Odd").ObjectType.Name);
            // The activity names read from the file must be the same before and after SaveObjects.
            Assert.Equal(new[] { "Visited", "Unvisited", "Active" }, map.Objects.Select(mc => mc.ActiveType.Name));

            map.SaveObjects();

            string saved = File.ReadAllText(AppPath("Data", "World.xml"));
            Assert.Contains("type=\"WEIRD\"", saved);
            Assert.Equal(new[] { "Visited", "Unvisited", "Active" }, ReadBack("World").MarkerControls.Select(mc => mc.ActiveType.Name));
        }

        [Fact]
        public void Reader_WithoutDataFile_HasNoMarkers()
        {
            // A map with no data file gives an empty list, not an exception.
            Assert.Empty(ReadBack("Nowhere").MarkerControls);
        }

        [Fact]
        public void MarkerSearch_FiltersByCaptionDescriptionAndOthers()
        {
            MapControl map = Start();
            var search = Field<SearchMarkerControl>(map, "searchControl1");
            TextBox text = Field<TextBox>(search, "txtSearch");
            TreeView tree = Field<TreeView>(search, "treeObjects");
            Func<string[]> listed = () => tree.Nodes.Cast<TreeNode>().SelectMany(n => n.Nodes.Cast<TreeNode>()).Select(n => n.Text).OrderBy(t => t).ToArray();

            // bo matches Bob's caption and sword matches both Bob and Town. big matches nothing
            // until descriptions are searched, and then it matches Town.
            text.Text = "bo";
            Assert.Equal(new[] { "Bob" }, listed());
            text.Text = "sword";
            Assert.Equal(new[] { "Bob", "Town" }, listed());
            text.Text = "big";
            Assert.Empty(listed());
            Field<CheckBox>(search, "chkSearchInDesc").Checked = true;
            Assert.Equal(new[] { "Town" }, listed());

            // The tree nests group, then marker, then a further level. Town's other Find sword
            // sits two levels below Town's node.
            TreeNode town = tree.Nodes[0].Nodes[0];
            Assert.Equal("Find sword", town.Nodes[0].Nodes[0].Text);
            tree.SelectedNode = town;
            // Double-clicking a marker node selects that marker in the editor.
            Call(search, "treeObjects_DoubleClick", null, EventArgs.Empty);
            Assert.Same(Marker("Town"), Field<MarkerEditControl>(map, "markerEditControl1").MarkerControl);
        }
    }
}
