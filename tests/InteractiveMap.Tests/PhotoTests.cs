/*
 * Checks a marker's photos: adding them through the add dialog and stepping back through them. It
 * also checks saving their links to the map's XML, deleting them after a confirmation, and showing
 * the error image for a link whose file is gone. AddPhoto writes a small bitmap under Others and
 * arms WhenDialog to fill the dialog's path box and accept it. It then invokes the add handler,
 * which shows that dialog modally. Photos and Info read through Map, so they follow the form built
 * by the latest Start.
 */
using System;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace InteractiveMap.Tests
{
    /// <summary>Adding, stepping through and deleting the photos of a marker.</summary>
    public class PhotoTests : TestBase
    {
        private MarkerPhotosControl Photos
        {
            get { return Field<MarkerPhotosControl>(Map, "markerPhotosControl1"); }
        }

        private string Info
        {
            get { return Field<ToolStripLabel>(Photos, "tslInfo").Text; }
        }

        /// <summary>
        /// copyFails arms a second answer for the message box shown when the copy fails. The first
        /// timer has stopped by then, so Answer starts a new one.
        /// </summary>
        private void AddPhoto(string name, bool copyFails = false)
        {
            string source = AppPath("Others", name);
            // The Bitmap is disposed right after saving, so the file is not held open when the
            // program copies it.
            using (var image = new Bitmap(20, 10)) image.Save(source);
            WhenDialog(form =>
            {
                ((AddMarkerPhotoForm)form).fileBrowserTextBoxControl1.Controls.OfType<TextBox>().Single().Text = source;
                // Setting DialogResult on the modal form closes it with OK.
                form.DialogResult = DialogResult.OK;
                if (copyFails) Answer(DialogResult.OK);
            });
            Call(Photos, "tsbAddPhoto_Click", null, EventArgs.Empty);
        }

        [Fact]
        public void Photos_AreCopiedSteppedThroughSavedAndDeleted()
        {
            MapControl map = Start();
            MarkerControl town = Marker("Town");
            // A marker has to be selected before its photos can be added. The copies land in a
            // folder named after its type, CITY for Town.
            ClickOn(town);
            PictureBox picture = Field<PictureBox>(Photos, "pictureBox1");

            AddPhoto("one.png");
            Assert.Equal("1/1", Info);
            Assert.True(File.Exists(AppPath("Images", "CITY", "one.png")));
            // A loaded photo is shown, not the error image.
            Assert.NotSame(picture.ErrorImage, picture.Image);
            Image first = picture.Image;
            AddPhoto("two.png");
            Assert.Equal("2/2", Info);
            // The photo no longer shown is disposed, so its file is not kept locked.
            Assert.Throws<ArgumentException>(() => first.Width);
            // A photo whose copy fails, here for a file of that name already there, gets no link.
            AddPhoto("one.png", true);
            Assert.Equal("2/2", Info);
            // Stepping back from the second of two photos gives 1/2.
            Call(Photos, "tsbPrevPhoto_Click", null, EventArgs.Empty);
            Assert.Equal("1/2", Info);

            map.SaveObjects();
            // The saved XML holds the link path under the program folder.
            Assert.Contains(Path.Combine("Images", "CITY", "two.png"), File.ReadAllText(AppPath("Data", "World.xml")));
            // Starting again reads the saved file back, and the links must return in the same
            // order.
            Assert.Equal(town.PhotoLinks, Start().Objects.Single(mc => mc.Caption == "Town").PhotoLinks);

            // The fresh form has new MarkerControls, so Town is looked up and clicked again.
            ClickOn(Marker("Town"));
            // Answering No removes the link but keeps its file, as one.png shows. The Yes below
            // removes two.png's file as well.
            Answer(DialogResult.No);
            Call(Photos, "tsbDelPhoto_Click", null, EventArgs.Empty);
            Assert.Equal("1/1", Info);
            Assert.True(File.Exists(AppPath("Images", "CITY", "one.png")));
            Answer(DialogResult.Yes);
            Call(Photos, "tsbDelPhoto_Click", null, EventArgs.Empty);
            Assert.Equal("0/0", Info);
            Assert.False(File.Exists(AppPath("Images", "CITY", "two.png")));
        }

        [Fact]
        public void Photo_WithAMissingFileShowsTheErrorImage()
        {
            Start();
            // This link has no file behind it.
            Marker("Bob").PhotoLinks.Add(Path.Combine("Images", "NPC", "gone.png"));

            ClickOn(Marker("Bob"));

            PictureBox picture = Field<PictureBox>(Photos, "pictureBox1");
            Assert.Same(picture.ErrorImage, picture.Image);
            Assert.Equal("1/1", Info);
        }
    }
}
