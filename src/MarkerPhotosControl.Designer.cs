namespace InteractiveMap
	{
	partial class MarkerPhotosControl
		{
		private System.ComponentModel.IContainer components = null;

		protected override void Dispose(bool disposing)
			{
			if (disposing && (components != null))
				{
				components.Dispose();
				}
			base.Dispose(disposing);
			}

		private void InitializeComponent()
			{
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MarkerPhotosControl));
			this.pictureBox1 = new System.Windows.Forms.PictureBox();
			this.toolStrip1 = new System.Windows.Forms.ToolStrip();
			this.tsbPrevPhoto = new System.Windows.Forms.ToolStripButton();
			this.tsbNextPhoto = new System.Windows.Forms.ToolStripButton();
			this.tsbDelPhoto = new System.Windows.Forms.ToolStripButton();
			this.tsbAddPhoto = new System.Windows.Forms.ToolStripButton();
			this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
			this.tslInfo = new System.Windows.Forms.ToolStripLabel();
			this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
			this.lblNoImage = new System.Windows.Forms.Label();
			((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
			this.toolStrip1.SuspendLayout();
			this.SuspendLayout();
			//
			// pictureBox1
			//
			this.pictureBox1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.pictureBox1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.pictureBox1.Location = new System.Drawing.Point(0, 0);
			this.pictureBox1.Name = "pictureBox1";
			this.pictureBox1.Size = new System.Drawing.Size(219, 168);
			this.pictureBox1.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
			this.pictureBox1.TabIndex = 1;
			this.pictureBox1.TabStop = false;
			this.toolTip1.SetToolTip(this.pictureBox1, "1");
			this.pictureBox1.DoubleClick += new System.EventHandler(this.pictureBox1_DoubleClick);
			//
			// toolStrip1
			//
			this.toolStrip1.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.toolStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
				this.tsbPrevPhoto,
				this.tsbNextPhoto,
				this.tsbDelPhoto,
				this.tsbAddPhoto,
				this.toolStripSeparator1,
				this.tslInfo});
			this.toolStrip1.Location = new System.Drawing.Point(0, 168);
			this.toolStrip1.Name = "toolStrip1";
			this.toolStrip1.Size = new System.Drawing.Size(219, 25);
			this.toolStrip1.TabIndex = 2;
			this.toolStrip1.Text = "toolStrip1";
			//
			// tsbPrevPhoto
			//
			this.tsbPrevPhoto.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.tsbPrevPhoto.Enabled = false;
			this.tsbPrevPhoto.Image = ((System.Drawing.Image)(resources.GetObject("tsbPrevPhoto.Image")));
			this.tsbPrevPhoto.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.tsbPrevPhoto.Name = "tsbPrevPhoto";
			this.tsbPrevPhoto.Size = new System.Drawing.Size(23, 22);
			this.tsbPrevPhoto.Text = "Предыдущее изображение";
			this.tsbPrevPhoto.Click += new System.EventHandler(this.tsbPrevPhoto_Click);
			//
			// tsbNextPhoto
			//
			this.tsbNextPhoto.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.tsbNextPhoto.Enabled = false;
			this.tsbNextPhoto.Image = ((System.Drawing.Image)(resources.GetObject("tsbNextPhoto.Image")));
			this.tsbNextPhoto.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.tsbNextPhoto.Name = "tsbNextPhoto";
			this.tsbNextPhoto.Size = new System.Drawing.Size(23, 22);
			this.tsbNextPhoto.Text = "Следющее изображение";
			this.tsbNextPhoto.Click += new System.EventHandler(this.tsbNextPhoto_Click);
			//
			// tsbDelPhoto
			//
			this.tsbDelPhoto.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
			this.tsbDelPhoto.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.tsbDelPhoto.Enabled = false;
			this.tsbDelPhoto.Image = ((System.Drawing.Image)(resources.GetObject("tsbDelPhoto.Image")));
			this.tsbDelPhoto.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.tsbDelPhoto.Name = "tsbDelPhoto";
			this.tsbDelPhoto.Size = new System.Drawing.Size(23, 22);
			this.tsbDelPhoto.Text = "Удалить изображение";
			this.tsbDelPhoto.Click += new System.EventHandler(this.tsbDelPhoto_Click);
			//
			// tsbAddPhoto
			//
			this.tsbAddPhoto.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
			this.tsbAddPhoto.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.tsbAddPhoto.Enabled = false;
			this.tsbAddPhoto.Image = ((System.Drawing.Image)(resources.GetObject("tsbAddPhoto.Image")));
			this.tsbAddPhoto.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.tsbAddPhoto.Name = "tsbAddPhoto";
			this.tsbAddPhoto.Size = new System.Drawing.Size(23, 22);
			this.tsbAddPhoto.Text = "Добавить изображение";
			this.tsbAddPhoto.Click += new System.EventHandler(this.tsbAddPhoto_Click);
			//
			// toolStripSeparator1
			//
			this.toolStripSeparator1.Name = "toolStripSeparator1";
			this.toolStripSeparator1.Size = new System.Drawing.Size(6, 25);
			//
			// tslInfo
			//
			this.tslInfo.Name = "tslInfo";
			this.tslInfo.Size = new System.Drawing.Size(23, 22);
			this.tslInfo.Text = "0/0";
			//
			// lblNoImage
			//
			this.lblNoImage.Dock = System.Windows.Forms.DockStyle.Fill;
			this.lblNoImage.Location = new System.Drawing.Point(0, 0);
			this.lblNoImage.Name = "lblNoImage";
			this.lblNoImage.Size = new System.Drawing.Size(219, 168);
			this.lblNoImage.TabIndex = 3;
			this.lblNoImage.Text = "Нет изображения";
			this.lblNoImage.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			//
			// MarkerPhotosControl
			//
			this.Controls.Add(this.lblNoImage);
			this.Controls.Add(this.pictureBox1);
			this.Controls.Add(this.toolStrip1);
			this.Name = "MarkerPhotosControl";
			this.Size = new System.Drawing.Size(219, 193);
			((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
			this.toolStrip1.ResumeLayout(false);
			this.toolStrip1.PerformLayout();
			this.ResumeLayout(false);
			this.PerformLayout();
			}

		private System.Windows.Forms.PictureBox pictureBox1;
		private System.Windows.Forms.ToolStrip toolStrip1;
		private System.Windows.Forms.ToolStripButton tsbPrevPhoto;
		private System.Windows.Forms.ToolStripButton tsbNextPhoto;
		private System.Windows.Forms.ToolStripButton tsbDelPhoto;
		private System.Windows.Forms.ToolStripButton tsbAddPhoto;
		private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
		private System.Windows.Forms.ToolStripLabel tslInfo;
		private System.Windows.Forms.ToolTip toolTip1;
		private System.Windows.Forms.Label lblNoImage;
		}
	}
