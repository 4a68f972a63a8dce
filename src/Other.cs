/*
 * A star-shaped point of interest on the map with a caption and description, placed by X and Y as
 * fractions of the map image and holding an array of MarkerControl objects. Draw converts the
 * fractions into a Location for the current view and, unless it lies outside and fullPicture is
 * false, draws the gold star resource, an outlined caption and, when Selected, a yellow frame.
 * IsPointInThis then tests clicks against that Location and Size, which defaults to 16x16.
 */
using System;
using System.Drawing;
using InteractiveMap.Properties;

namespace InteractiveMap {
    public class Other{

        private string m_Caption="";
        private string m_Description="";
        private OtherType m_Type;
        private MarkerControl[] m_Markers = new MarkerControl[0];
        private double m_x=0;
        private double m_y=0;
        private Point m_Location = Point.Empty;
        private Size m_Size = new Size(16,16);
        private bool m_Selected = false;
        private Font m_CaptionFont = new Font("Arial", 8, FontStyle.Bold);

        public bool Selected
        {
            get { return m_Selected;}
            set {m_Selected = value;}
        }
        
        public double X {
           get { return m_x; }
           set { m_x = value; }
        }
        public double Y
        {
            get { return m_y; }
            set { m_y = value; }
        }
        public string Caption
        {
            get { return m_Caption; }
            set { m_Caption = value; }
        }
        public OtherType Type
        {
            get { return m_Type; }
            set { m_Type= value; }
        }
        public string Description
        {
            get { return m_Description; }
            set { m_Description = value; }
        }
        public MarkerControl[] Markers
        {
            get {  return m_Markers;}
            set { m_Markers = value; }
        }
        public Point Location
        {
            get { return m_Location; }
            set { m_Location = value; }
        }
        public Size Size
        {
            get { return m_Size; }
            set { m_Size = value; }
        }
        public string ToolTip
        {
            // Three lines: the fixed label "Метка", then the caption, then the description.
            get { return string.Format("{0}{1}{2}{1}{3}", "Метка", Environment.NewLine, Caption, Description); }
        }

        public void Draw(Graphics gr, Size parentImageSize, Rectangle visibleArea, bool fullPicture)
        {
            // X 0.5 on an image 1000 pixels wide with visibleArea.X 100 gives Location.X 500 - 100
            // = 400; the cast truncates toward zero.
            m_Location.X = (int) (m_x*parentImageSize.Width  - visibleArea.X);
            m_Location.Y = (int) (m_y*parentImageSize.Height - visibleArea.Y);
            

            // When fullPicture is false, a star lying wholly left of or above the view, or
            // starting past its width or height, is not drawn, though Location has already moved.
            if (!fullPicture)
            {
                if (m_Location.X + Size.Width < 0 || m_Location.Y + Size.Height < 0) return;
                if (m_Location.X > visibleArea.Width || m_Location.Y > visibleArea.Height) return;
            }

            var destRect = new Rectangle(m_Location, m_Size);

            // The icon is always the gold star resource, scaled to Size.
            gr.DrawImage(Resources.Star_gold16, destRect);

            DrawCaption(gr);

            // The selection frame is drawn after the caption, so it sits above the caption's edge
            // where they meet.
            if (m_Selected) using (var pen = new Pen(Color.Yellow, 2)) gr.DrawRectangle(pen, destRect);
        }
        		// Рисует фон под подписью
		private void DrawCaptionBackGround(Graphics gr,
			Rectangle layoutRectangle,Size size) {		
			// Draws the caption in black at the nine one-pixel offsets around the position,
			// outlining the white text drawn afterwards; the rectangle is a copy, so the caller's
			// stays unchanged.
			int startX = layoutRectangle.X;			
			int startY = layoutRectangle.Y;			
			for (int i = -1; i < 2; i++) {
				for (int j = -1; j < 2; j++) {
					layoutRectangle.X = startX + i;					
					layoutRectangle.Y = startY + j;
					gr.DrawString(Caption, m_CaptionFont,
								Brushes.Black, layoutRectangle);
				}
			}
		}
        private void DrawCaption(Graphics gr)
        {
			// The caption box sits right of the icon, one extra wide letter wider than the caption
			// text.
			var textSize = 
				gr.MeasureString(Caption + "Ж", m_CaptionFont).
					ToSize();
			var rect = new Rectangle(Location.X + Size.Width,
				Location.Y, textSize.Width, textSize.Height);			
				
			DrawCaptionBackGround(gr, rect,textSize);					
			// Caption text is always white here, with no activity colour.
			using (var brush = new SolidBrush(Color.White)) gr.DrawString(Caption, m_CaptionFont, brush, rect);		
			
		}
        /// <summary>
        /// Bounds are inclusive on all sides and use Location from the latest Draw; before any draw
        /// or assignment Location is (0,0).
        /// </summary>
        public bool IsPointInThis(Point pt)
        {
            if (pt.X < Location.X)
            {
                return false;
            }
            if (pt.Y < Location.Y)
            {
                return false;
            }
            if (pt.X > Location.X + Size.Width)
            {
                return false;
            }
            if (pt.Y > Location.Y + Size.Height)
            {
                return false;
            }
            return true;
        }
    }
}
