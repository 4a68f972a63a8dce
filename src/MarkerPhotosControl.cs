/*
 * Shows the photos linked to a marker one at a time, with toolbar buttons to step through, add or
 * remove them. Setting MarkerControl resets the view and shows the first link. ShowPhoto updates
 * the picture, counter, tooltip and button states from CurrentPhotoIndex. Links are paths relative
 * to the application's startup folder. Adding copies the chosen file into a folder under Images
 * named after the marker's object type; deleting removes the link and can also delete the file.
 */
using System;
using System.IO;
using System.Windows.Forms;
using System.Drawing;

namespace InteractiveMap
	{
	public partial class MarkerPhotosControl : UserControl
		{
		MarkerControl m_MarkerControl = null;
		public MarkerPhotosControl()
			{
			InitializeComponent();
			}
		public MarkerControl MarkerControl
			{
			get { return m_MarkerControl; }
			set
				{
				// Reassigning the same marker returns early, so the shown photo and index are
				// kept.
				if (value == m_MarkerControl) return;
				m_MarkerControl = value;
				Image shownImage = pictureBox1.Image;
				pictureBox1.Image = null;
				// ErrorImage belongs to the picture box, so only images loaded from files are
				// disposed.
				if (shownImage != null && shownImage != pictureBox1.ErrorImage) shownImage.Dispose();
				lblNoImage.Visible = true;
				tsbPrevPhoto.Enabled = false;
				tsbNextPhoto.Enabled = false;
				tsbAddPhoto.Enabled = false;
				tsbDelPhoto.Enabled = false;
				tslInfo.Text = "0/0";
				toolTip1.SetToolTip(pictureBox1, "");
				// With no marker every button stays disabled; with a marker but no links only
				// adding is possible.
				if (m_MarkerControl == null) return;
				tsbAddPhoto.Enabled = true;
				if (m_MarkerControl.PhotoLinks.Count == 0) return;
				ShowPhoto(0);
				}
			}

		/// <summary>
		/// Zero-based index into PhotoLinks; it becomes -1 when the last remaining link is deleted.
		/// </summary>
		int CurrentPhotoIndex = 0;
		void ShowPhoto(int photoIndex)
			{
			try
				{
				toolTip1.SetToolTip(pictureBox1, "");
				lblNoImage.Visible = true;
				tslInfo.Text = "0/0";
				CurrentPhotoIndex = photoIndex;
				// Next is enabled only when a later link exists: with 3 links, index 1 enables it
				// and index 2 does not.
				tsbNextPhoto.Enabled = photoIndex < m_MarkerControl.PhotoLinks.Count - 1 && photoIndex != -1;
				tsbPrevPhoto.Enabled = (photoIndex > 0);
				tsbDelPhoto.Enabled = photoIndex != -1;
				// Index -1 or past the end leaves the "no image" label and the 0/0 counter set
				// above.
				if (photoIndex == -1) return;
				if (photoIndex > m_MarkerControl.PhotoLinks.Count - 1) return;
				lblNoImage.Visible = false;
				tslInfo.Text = (CurrentPhotoIndex + 1).ToString() + "/" + m_MarkerControl.PhotoLinks.Count.ToString();
				toolTip1.SetToolTip(pictureBox1, m_MarkerControl.PhotoLinks[photoIndex]);
				string path = Path.Combine(Application.StartupPath, m_MarkerControl.PhotoLinks[photoIndex]);
				// The replaced image is disposed, so no file stays locked by a photo no longer shown.
				Image shownImage = pictureBox1.Image;
				pictureBox1.Image = null;
				if (shownImage != null && shownImage != pictureBox1.ErrorImage) shownImage.Dispose();
				if (!File.Exists(path))
					{
					// A missing file still updates the counter and tooltip with the link, but the
					// picture box shows its error image.
					pictureBox1.Image = pictureBox1.ErrorImage;
					return;
					}
				pictureBox1.Image = Image.FromFile(path);
				}
			catch (Exception ex)
				{
				MessageBox.Show("Ошибка отображения фотографии маркера: " + ex.Message);
				}
			}

		private void tsbPrevPhoto_Click(object sender, EventArgs e)
			{
			ShowPhoto(CurrentPhotoIndex - 1);
			}

		private void tsbNextPhoto_Click(object sender, EventArgs e)
			{
			ShowPhoto(CurrentPhotoIndex + 1);
			}

		private void tsbDelPhoto_Click(object sender, EventArgs e)
			{
			DialogResult res = MessageBox.Show("Удалить и файл?", "Удаление ссылки на изображение", MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question);
			// No removes only the link, Yes also deletes the file, and Cancel leaves everything
			// unchanged.
			if (res == DialogResult.Cancel) return;
			// The image is released before File.Delete because an image from Image.FromFile keeps
			// its file open.
			Image shownImage = pictureBox1.Image;
			pictureBox1.Image = null;
			if (shownImage != null && shownImage != pictureBox1.ErrorImage) shownImage.Dispose();
			if (res == DialogResult.Yes)
				{
				try
					{
					File.Delete(Path.Combine(Application.StartupPath, m_MarkerControl.PhotoLinks[CurrentPhotoIndex]));
					}
				catch (Exception ex)
					{
					MessageBox.Show("Не удалось удалить файл!" + Environment.NewLine + ex.Message);
					}
				}
			m_MarkerControl.PhotoLinks.RemoveAt(CurrentPhotoIndex);
			// If a link now sits at the same index it is shown; otherwise the index steps back, so
			// deleting the only link gives -1.
			if (m_MarkerControl.PhotoLinks.Count > CurrentPhotoIndex)
				ShowPhoto(CurrentPhotoIndex);
			else
				{
				CurrentPhotoIndex--;
				}
			ShowPhoto(CurrentPhotoIndex);
			}

		AddMarkerPhotoForm m_AddMarkerPhotoForm = null;

		private void tsbAddPhoto_Click(object sender, EventArgs e)
			{
			// The dialog is created once and reused for later additions.
			if (m_AddMarkerPhotoForm == null)
				{
				m_AddMarkerPhotoForm = new AddMarkerPhotoForm();
				m_AddMarkerPhotoForm.fileBrowserTextBoxControl1.Filter = "Файл изображений(gif, jpg, jpeg, bmp, wmf, png, ico)|*.gif;*.jpg;*.jpeg;*.bmp;*.wmf;*.png;*.ico";
				}
			if (m_AddMarkerPhotoForm.ShowDialog() != DialogResult.OK) return;
			string dirPath = Path.Combine("Images", m_MarkerControl.ObjectType.Name);
			try
				{

				string destDir = Path.Combine(Application.StartupPath, dirPath);
				if (!Directory.Exists(destDir)) Directory.CreateDirectory(destDir);
				// File.Copy without overwrite throws if that file name already exists in the
				// folder; the error is shown and no link is added.
				File.Copy(m_AddMarkerPhotoForm.SelectedFilePath, Path.Combine(destDir, Path.GetFileName(m_AddMarkerPhotoForm.SelectedFilePath)));
				}
			catch (Exception ex)
				{
				MessageBox.Show("Ошибка копирования файла" + Environment.NewLine + ex.Message);
				return;
				}
			// The link is stored relative to the startup folder: photo.jpg for an object type
			// named Tree gives Images\Tree\photo.jpg.
			string refPath = Path.Combine(dirPath, Path.GetFileName(m_AddMarkerPhotoForm.SelectedFilePath));

			m_MarkerControl.PhotoLinks.Add(refPath);
			ShowPhoto(m_MarkerControl.PhotoLinks.Count - 1);
			}

		private void pictureBox1_DoubleClick(object sender, EventArgs e)
			{
			if (m_MarkerControl == null) return;
			if (m_MarkerControl.PhotoLinks.Count == 0) return;
			string path = Path.Combine(Application.StartupPath, m_MarkerControl.PhotoLinks[CurrentPhotoIndex]);
			if (!File.Exists(path)) return;
			// Opens the file with the program the shell associates with its type.
			System.Diagnostics.Process.Start(path);
			}


		}
	}
