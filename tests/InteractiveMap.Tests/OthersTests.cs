/*
 * Checks how the Others of a map are read, searched and opened, using the World fixture that
 * TestBase writes. The reader links each Other to the markers it names. The panel search draws its
 * hits on the map. Double clicks in the panel tree or in an Other's info dialog hand a marker to
 * the marker editor. Each test calls Start for a fresh form, then reaches private controls and
 * handlers by reflection, so the names passed as strings must match the real field and method
 * names.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace InteractiveMap.Tests
{
    /// <summary>Reading the Others, their panel, their search on the map and their info dialog.</summary>
    public class OthersTests : TestBase
    {
        [Fact]
        public void Reader_LinksOthersToTheMarkersTheyNameAndReadsNothingWithoutAFile()
        {
            MapControl map = Start();

            // Find sword names both Town and Bob, so it appears in both their lists. Find shield
            // names only Odd, so neither list holds it.
            Assert.Equal(new[] { "Find sword" }, Marker("Town").Others.Select(o => o.Caption));
            Assert.Equal(new[] { "Find sword" }, Marker("Bob").Others.Select(o => o.Caption));
            // Old tale names no marker, so it can only be reached through the map's OthersInfo.
            Other tale = Field<OthersInfo>(map, "m_OthersInfo").Others.Single(o => o.Caption == "Old tale");
            Assert.Equal("Lore", tale.Type.Name);
            Assert.Equal(0.8, tale.Y);
            Assert.Empty(tale.Markers);
            // Cave has no file under Others, so reading it gives an empty list and no exception.
            Assert.Empty(new OthersReader("Cave", new List<MarkerControl>()).OthersInfo.Others);
        }

        [Fact]
        public void PanelSearch_DrawsAllHitsAtOnceAndSelectsASingleHit()
        {
            MapControl map = Start();
            var panel = Field<OthersListControl>(map, "othersListControl1");
            TextBox text = Field<TextBox>(panel, "txtSearch");

            // Setting Text runs the search at once. "Find" matches the captions of the two Quests.
            text.Text = "Find";

            Other[] lit = Field<Other[]>(map, "m_VisibleOthers");
            Assert.Equal(new[] { "Find sword", "Find shield" }, lit.Select(o => o.Caption));
            // A non-empty Location checks that each hit was placed on the map view and not only
            // listed.
            Assert.All(lit, o => Assert.NotEqual(System.Drawing.Point.Empty, o.Location));
            // With two hits, none is made current.
            Assert.Null(Field<Other>(map, "m_CurrentOther"));
            Assert.Equal(2, Field<TreeView>(panel, "treeOthers").Nodes[0].Nodes.Count);

            // "Find sw" leaves a single hit, which becomes current and selected.
            text.Text = "Find sw";

            Other sword = Field<Other>(map, "m_CurrentOther");
            Assert.Equal("Find sword", sword.Caption);
            Assert.True(sword.Selected);
        }

        [Fact]
        public void PanelDoubleClick_OnAMarkerSelectsIt()
        {
            MapControl map = Start();
            TreeView tree = Field<TreeView>(Field<OthersListControl>(map, "othersListControl1"), "treeOthers");
            // The tree nests type, then Other, then the markers the Other names.
            TreeNode sword = tree.Nodes.Cast<TreeNode>().Single(n => n.Text == "Quest").Nodes.Cast<TreeNode>().Single(n => n.Text == "Find sword");

            tree.SelectedNode = sword.Nodes.Cast<TreeNode>().Single(n => n.Text == "Bob");
            // The sender passed is null, so the handler has to work from the tree's selected node.
            Call(Field<OthersListControl>(map, "othersListControl1"), "treeOthers_DoubleClick", null, EventArgs.Empty);

            Assert.Same(Marker("Bob"), Field<MarkerEditControl>(map, "markerEditControl1").MarkerControl);
        }

        [Fact]
        public void MapDoubleClick_OnAnOtherShowsItsInfoWhoseMarkerCanBeSelected()
        {
            MapControl map = Start();
            // Searching first gives the map an Other for the later double click to open.
            Field<TextBox>(Field<OthersListControl>(map, "othersListControl1"), "txtSearch").Text = "sword";
            string shownName = null;
            // This is armed before the double click because the dialog is modal and the call would
            // not return until the dialog closes.
            WhenDialog(form =>
            {
                OtherControl info = ((OtherForm)form).otherControl1;
                shownName = Field<TextBox>(info, "txtName").Text;
                TreeView markers = Field<TreeView>(info, "treeMarkers");
                // The first child under the group node "Город" is expected to be Town, as the last
                // assertion checks.
                markers.SelectedNode = markers.Nodes.Cast<TreeNode>().Single(n => n.Text == "Город").Nodes[0];
                Call(info, "treeMarkers_DoubleClick", null, EventArgs.Empty);
                form.Close();
            });

            // This call blocks inside the modal dialog until the timer callback closes it.
            Call(map, "pictBrowser_DoubleClick", null, EventArgs.Empty);

            Assert.Equal("Find sword", shownName);
            Assert.Same(Marker("Town"), Field<MarkerEditControl>(map, "markerEditControl1").MarkerControl);
        }
    }
}
