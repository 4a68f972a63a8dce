// Stand-in for the outside library SLComponentsLibrary: the map view. It paints OriginalImage at
// ZoomPercent with its own scroll bars. VisibleImage gives the clean view of srcRect, rebuilt after
// every scroll, zoom, resize or new image and then announced by ImageRePainted; an image set into
// VisibleImage is what gets painted. The view keeps one size per zoom (the zoomed image, at most
// the screen), so a buffer made from it stays valid until the zoom changes.
using System;
using System.Drawing;
using System.Windows.Forms;

namespace SLComponentsLibrary
{
    public class PictureBrowserControl : UserControl
    {
        private readonly HScrollBar m_HScroll = new HScrollBar();
        private readonly VScrollBar m_VScroll = new VScrollBar();
        private Image m_OriginalImage;
        private Bitmap m_CleanImage;
        private Image m_ShownImage;
        private int m_ZoomPercent = 100;
        private Rectangle m_SrcRect;
        private bool m_Updating;

        /// <summary>Raised when the view moves: a scroll by the user, a resize or ScrollToPoint.</summary>
        public EventHandler ScrollChanged;

        public event EventHandler ImageRePainted;

        public event EventHandler ZoomPercentChanged;

        public PictureBrowserControl()
        {
            SetStyle(ControlStyles.Selectable | ControlStyles.UserPaint | ControlStyles.AllPaintingInWmPaint |
                     ControlStyles.OptimizedDoubleBuffer, true);
            m_HScroll.Visible = false;
            m_VScroll.Visible = false;
            m_HScroll.ValueChanged += ScrollBar_ValueChanged;
            m_VScroll.ValueChanged += ScrollBar_ValueChanged;
            Controls.Add(m_HScroll);
            Controls.Add(m_VScroll);
        }

        public Image OriginalImage
        {
            get { return m_OriginalImage; }
            set
            {
                m_OriginalImage = value;
                LayoutScrollBars();
                Rebuild();
            }
        }

        public int ZoomPercent
        {
            get { return m_ZoomPercent; }
            set
            {
                if (value == m_ZoomPercent) return;
                Point position = ScrollPosition;
                int oldZoom = m_ZoomPercent;
                m_ZoomPercent = value;
                LayoutScrollBars();
                // The same point of the image stays at the top left.
                SetScroll(new Point(position.X * value / oldZoom, position.Y * value / oldZoom));
                if (ZoomPercentChanged != null) ZoomPercentChanged(this, EventArgs.Empty);
                Rebuild();
            }
        }

        public Size OriginalImageSize
        {
            get { return m_OriginalImage == null ? Size.Empty : m_OriginalImage.Size; }
        }

        /// <summary>Size of the image at the current zoom.</summary>
        public Size CurrentImageSize
        {
            get
            {
                Size size = OriginalImageSize;
                return new Size(size.Width * m_ZoomPercent / 100, size.Height * m_ZoomPercent / 100);
            }
        }

        /// <summary>Client area less the shown scroll bars.</summary>
        public Size SizeWithOutScrolls
        {
            get
            {
                return new Size(ClientSize.Width - (m_VScroll.Visible ? m_VScroll.Width : 0),
                                ClientSize.Height - (m_HScroll.Visible ? m_HScroll.Height : 0));
            }
        }

        /// <summary>Top left of the view in zoomed pixels.</summary>
        public Point ScrollPosition
        {
            get { return new Point(m_HScroll.Value, m_VScroll.Value); }
            set
            {
                SetScroll(value);
                Rebuild();
            }
        }

        public int HScrollValue
        {
            get { return m_HScroll.Value; }
            set { ScrollPosition = new Point(value, m_VScroll.Value); }
        }

        public int VScrollValue
        {
            get { return m_VScroll.Value; }
            set { ScrollPosition = new Point(m_HScroll.Value, value); }
        }

        /// <summary>Part of the original image in the view, in original pixels.</summary>
        public Rectangle srcRect
        {
            get { return m_SrcRect; }
        }

        public Image VisibleImage
        {
            get { return m_CleanImage; }
            set
            {
                m_ShownImage = value;
                Invalidate();
            }
        }

        /// <summary>Centres the view on a point of the original image.</summary>
        public void ScrollToPoint(Point point)
        {
            Size view = SizeWithOutScrolls;
            SetScroll(new Point(point.X * m_ZoomPercent / 100 - view.Width / 2,
                                point.Y * m_ZoomPercent / 100 - view.Height / 2));
            Rebuild();
            RaiseScrollChanged();
        }

        protected override void OnResize(EventArgs e)
        {
            base.OnResize(e);
            LayoutScrollBars();
            Rebuild();
            RaiseScrollChanged();
        }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            Focus();
            base.OnMouseDown(e);
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            Image image = m_ShownImage ?? m_CleanImage;
            e.Graphics.SetClip(new Rectangle(Point.Empty, SizeWithOutScrolls));
            if (image != null) e.Graphics.DrawImageUnscaled(image, 0, 0);
        }

        private void ScrollBar_ValueChanged(object sender, EventArgs e)
        {
            if (m_Updating) return;
            Rebuild();
            RaiseScrollChanged();
        }

        private void RaiseScrollChanged()
        {
            if (m_OriginalImage != null && ScrollChanged != null) ScrollChanged(this, EventArgs.Empty);
        }

        private void SetScroll(Point position)
        {
            m_Updating = true;
            m_HScroll.Value = Clamp(position.X, m_HScroll);
            m_VScroll.Value = Clamp(position.Y, m_VScroll);
            m_Updating = false;
        }

        private int Clamp(int value, ScrollBar bar)
        {
            if (m_OriginalImage == null) return 0;
            return Math.Max(0, Math.Min(value, bar.Maximum - bar.LargeChange + 1));
        }

        private void LayoutScrollBars()
        {
            Size image = CurrentImageSize;
            Size client = ClientSize;
            bool h = image.Width > client.Width;
            bool v = image.Height > client.Height;
            if (h && !v) v = image.Height > client.Height - m_HScroll.Height;
            if (v && !h) h = image.Width > client.Width - m_VScroll.Width;
            Point position = ScrollPosition;
            m_Updating = true;
            m_HScroll.Visible = h;
            m_VScroll.Visible = v;
            Size view = SizeWithOutScrolls;
            m_HScroll.SetBounds(0, client.Height - m_HScroll.Height, Math.Max(view.Width, 0), m_HScroll.Height);
            m_VScroll.SetBounds(client.Width - m_VScroll.Width, 0, m_VScroll.Width, Math.Max(view.Height, 0));
            m_HScroll.Maximum = Math.Max(image.Width - 1, 0);
            m_HScroll.LargeChange = Math.Max(view.Width, 1);
            m_HScroll.SmallChange = 20;
            m_VScroll.Maximum = Math.Max(image.Height - 1, 0);
            m_VScroll.LargeChange = Math.Max(view.Height, 1);
            m_VScroll.SmallChange = 20;
            m_Updating = false;
            SetScroll(position);
        }

        private void Rebuild()
        {
            if (m_OriginalImage == null)
            {
                Invalidate();
                return;
            }
            Size screen = SystemInformation.VirtualScreen.Size;
            Size image = CurrentImageSize;
            var size = new Size(Math.Max(Math.Min(image.Width, screen.Width), 1),
                                Math.Max(Math.Min(image.Height, screen.Height), 1));
            Point position = ScrollPosition;
            m_SrcRect = new Rectangle(position.X * 100 / m_ZoomPercent, position.Y * 100 / m_ZoomPercent,
                                      size.Width * 100 / m_ZoomPercent, size.Height * 100 / m_ZoomPercent);
            if (m_CleanImage == null || m_CleanImage.Size != size)
            {
                if (m_CleanImage != null) m_CleanImage.Dispose();
                m_CleanImage = new Bitmap(size.Width, size.Height);
            }
            float scale = m_ZoomPercent / 100f;
            RectangleF source = RectangleF.Intersect(
                new RectangleF(m_SrcRect.X, m_SrcRect.Y, size.Width / scale, size.Height / scale),
                new RectangleF(PointF.Empty, OriginalImageSize));
            using (Graphics g = Graphics.FromImage(m_CleanImage))
            {
                g.Clear(BackColor);
                var dest = new RectangleF((source.X - m_SrcRect.X) * scale, (source.Y - m_SrcRect.Y) * scale,
                                          source.Width * scale, source.Height * scale);
                g.DrawImage(m_OriginalImage, dest, source, GraphicsUnit.Pixel);
            }
            m_ShownImage = m_CleanImage;
            Invalidate();
            if (ImageRePainted != null) ImageRePainted(this, EventArgs.Empty);
        }
    }
}
