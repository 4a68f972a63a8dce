/*
 * Shows a scaled-down copy of a large image in a docked picture box and frames the part of it that
 * a larger view currently shows. Setting Bigmap or resizing the picture box runs ReDraw, which
 * stretches the image into a fresh base bitmap and drops the working copy. DrawRectangle then
 * paints that base into the working copy and draws the frame over it. Clicks and left-button drags
 * raise DoBigMapAutoScrollTo with the picture box size and mouse point, so a listener can scroll
 * the large view to match.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using Common;

namespace InteractiveMap
{
	public class LittleMapControl : UserControl
	{
		private Image m_LittleMap;

		private PictureBox pictureBox1;

		private Image m_Bigmap;

		/// <summary>
		/// Invoked with an object array holding the picture box Size and the mouse Point as the
		/// sender, so handlers must cast it.
		/// </summary>
		public EventHandler DoBigMapAutoScrollTo;

		private Image m_OriginalLittleMap;

		private IContainer components = null;

		public Image Bigmap {
			set {
				m_Bigmap = value;
				ReDraw();
			}
		}

		public LittleMapControl()
		{
			InitializeComponent();
			LanguageManager_CurrentLanguageChanged(this, EventArgs.Empty);
			LanguageManager.CurrentLanguageChanged += new EventHandler(LanguageManager_CurrentLanguageChanged);
		}

		private void LanguageManager_CurrentLanguageChanged(object sender, EventArgs e)
		{
		}

		public void DrawRectangle(Size panelSize, Size pictSize, Point locationD)
		{
			// There is nothing to draw on until ReDraw has built a base bitmap.
			if (m_OriginalLittleMap == null)
				return;
			if (m_LittleMap == null) {
				m_LittleMap = (Image)m_OriginalLittleMap.Clone();
			} else {
				// Painting the base back over the working copy erases the previous frame without
				// allocating a new bitmap.
				using (Graphics graphics = Graphics.FromImage(m_LittleMap)) graphics.DrawImage(m_OriginalLittleMap, 0, 0);
			}
			Graphics g = Graphics.FromImage(m_LittleMap);
			// Scales by picture box size over full picture size, with integer truncation. For
			// example, a 150-pixel box, a 300-pixel panel and a 1500-pixel picture give a 30-pixel
			// frame, and an X offset of -600 gives 600*150/1500-1 = 59.
			Size size = new Size(pictureBox1.Width * panelSize.Width / pictSize.Width, pictureBox1.Height * panelSize.Height / pictSize.Height);
			Point point = new Point(Math.Max(Math.Abs(locationD.X) * pictureBox1.Width / pictSize.Width - 1, 0), Math.Max(Math.Abs(locationD.Y) * pictureBox1.Height / pictSize.Height - 1, 0));
			Rectangle rect = new Rectangle(point, size);
			Rectangle rect2 = new Rectangle(point.X, point.Y, size.Width - 1, size.Height - 1);
			g.DrawRectangle(Pens.Black, rect);
			g.DrawRectangle(Pens.White, rect2);
			g.Dispose();
			pictureBox1.Image = m_LittleMap;
		}

		private void LittleMapControl_MouseClick(object sender, MouseEventArgs e)
		{
			object[] obj = new object[2] {
				pictureBox1.Size,
				e.Location
			};
			if (DoBigMapAutoScrollTo != null) {
				DoBigMapAutoScrollTo(obj, EventArgs.Empty);
			}
		}

		private void pictureBox1_SizeChanged(object sender, EventArgs e)
		{
			ReDraw();
		}

		private void ReDraw()
		{
			// Skips a zero size, because a Bitmap needs positive dimensions.
			if (pictureBox1.Width > 0 && pictureBox1.Height > 0) {
				// Rebuilt at the current size. Clearing m_LittleMap makes the next DrawRectangle
				// clone the new size. The bitmaps of the old size are disposed.
				if (m_OriginalLittleMap != null) m_OriginalLittleMap.Dispose();
				m_OriginalLittleMap = new Bitmap(pictureBox1.Width, pictureBox1.Height);
				Graphics graphics = Graphics.FromImage(m_OriginalLittleMap);
				if (m_Bigmap != null) {
					graphics.DrawImage(m_Bigmap, new Rectangle(0, 0, pictureBox1.Width, pictureBox1.Height));
					pictureBox1.Image = m_OriginalLittleMap;
					if (m_LittleMap != null) m_LittleMap.Dispose();
					m_LittleMap = null;
				}
				graphics.Dispose();
			}
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null) {
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			pictureBox1 = new PictureBox();
			((ISupportInitialize)pictureBox1).BeginInit();
			this.SuspendLayout();
			pictureBox1.Dock = DockStyle.Fill;
			pictureBox1.Location = new Point(0, 0);
			pictureBox1.Name = "pictureBox1";
			pictureBox1.Size = new Size(150, 150);
			pictureBox1.TabIndex = 0;
			pictureBox1.TabStop = false;
			pictureBox1.MouseMove += new MouseEventHandler(pictureBox1_MouseMove);
			pictureBox1.MouseClick += new MouseEventHandler(LittleMapControl_MouseClick);
			pictureBox1.SizeChanged += new EventHandler(pictureBox1_SizeChanged);
			this.Controls.Add(pictureBox1);
			this.Name = "LittleMapControl";
			this.MouseClick += new MouseEventHandler(LittleMapControl_MouseClick);
			((ISupportInitialize)pictureBox1).EndInit();
			this.ResumeLayout(false);
		}

		private void pictureBox1_MouseMove(object sender, MouseEventArgs e)
		{
			if (e.Button == MouseButtons.Left) {
				object[] obj = new object[2] {
					pictureBox1.Size,
					e.Location
				};
				if (DoBigMapAutoScrollTo != null) {
					DoBigMapAutoScrollTo(obj, EventArgs.Empty);
				}
			}
		}
	}
}
