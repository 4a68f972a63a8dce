/*
 * Represents one map marker: its text, type, activity colour, photo links and a position stored as
 * fractions of the map image, plus the on-screen rectangle derived from them. ToMapControl binds
 * the marker to a MapControl and takes its icon and size from the marker type. After that,
 * DrawObjectControl turns the fractions into MarkerLocation for the current view and draws the
 * icon, frames and caption. IsPointInThis hit-tests against that last drawn position. Selection is
 * a flag that only adds a frame, and type changes and confirmed deletions are reported through the
 * handler fields.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Text;
using System.Windows.Forms;

namespace InteractiveMap
{
    /// <summary>
    ///   Класс контрола объекта маркера.
    /// </summary>
    public class MarkerControl
    {
        // Событие при смене типа объекта.
        public EventHandler ObjectTypeChanged;

        // Событие при удалении объекта.
        public EventHandler ObjectDelete;

        // Событие при смене координат объекта.
        public EventHandler ObjectLocationChanged;

        // Событие при двойном клике.
        public EventHandler EventDoubleClick;

        #region PUBLIC_MEMBERS

        // Содержит заголовок объекта.
        public string Caption = "";

        // Содержит описание объекта.
        public string Description = "";

        // Содержит имя шлюза, в которой должен перейти персонаж чтобы попасть к данному объекту.
        public string MapGate;

        // Показывать ли заголовок.
        public bool ShowCaption;

        #endregion PUBLIC_MEMBERS

        // Содержит иконку объекта.
        private Image m_Icon;

        // Содержит видимость объекта.
        private bool m_bMarkerVisible;

        // Шрифт для заголовка.
        private Font m_CaptionFont;

        private MarkerType m_ObjectType;

        // Метка выбора объекта.
        private bool m_selected = false;

        // Содержит контрол-карты который является родительским для объекта.
        private MapControl ParentMapControl;

        //Координаты в процентах
        private double m_XPercent;
        private double m_YPercent;

        #region PUBLIC_FIELDS

        // Координаты маркера.
        public Point Location
        {
            get { return m_Location; }
            set { m_Location = value; }
        }

        private Point m_Location;

        // Координаты и размер маркера при выводе.
        public Point MarkerLocation;

        // Содержит видимость объекта.
        public bool MarkerVisible
        {
            get { return m_bMarkerVisible; }
            set { m_bMarkerVisible = value; }
        }

        #endregion PUBLIC_FIELDS

        #region PUBLIC_PROPERTIES

        // Иконка выводимая на карте.
        public Image Icon
        {
            get { return m_Icon; }
            set { m_Icon = value; }
        }

        public MarkerType ObjectType
        {
            get { return m_ObjectType; }
            set
            {
                // Returning on an equal value means ObjectTypeChanged is raised only for a real
                // change; assigning the same type again raises nothing.
                if (m_ObjectType == value) return;
                m_ObjectType = value;
                if (ObjectTypeChanged != null) ObjectTypeChanged(this, EventArgs.Empty);
            }
        }

        public MarkerActiveType ActiveType
        {
            get { return m_ActiveType; }
            set { m_ActiveType = value; }
        }

        /// <summary>
        /// Each new marker starts with the shared default activity type from
        /// MarkerActiveTypesManager.
        /// </summary>
        private MarkerActiveType m_ActiveType= MarkerActiveTypesManager.DefaultMarkerActiveType;

        public double XPercent
        {
            get { return m_XPercent; }
            set
            {
                m_XPercent = value;
            }
        }

        public double YPercent
        {
            get { return m_YPercent; }
            set
            {
                m_YPercent = value;
            }
        }

        public List<string> PhotoLinks
        {
            get { return m_PhotoLinks; }
            set { m_PhotoLinks = value; }
        }
        private List<string> m_PhotoLinks = new List<string>();
        #endregion PUBLIC_PROPERTIES

        /// <summary>
        ///   Создает контрол объекта маркера.
        /// </summary>
        public MarkerControl()
        {
            // New markers show their caption and start hidden; the caption font is created once
            // per marker and reused by every draw.
            ShowCaption = true;
            MarkerVisible = false;
            m_CaptionFont = new Font("Arial", 8, FontStyle.Bold);
        }

        public Size Size
        {
            get
            {
                return m_Size;
            }
            set
            {
                m_Size = value;
            }
        }
        private Size m_Size;

        private List<Other> m_Others = new List<Other>();
        public List<Other> Others
        {
            get
            {
                return m_Others;
            }
            set
            {
                m_Others = value;
            }
        }
        /// <summary>
        /// Splits a '#'-joined string and appends the parts, dropping empty pieces, so
        /// "a.jpg#b.jpg#" adds two links; existing links are kept, so reading the same string twice
        /// lists each link twice.
        /// </summary>
        public void SetPhotoLinks(string photoLinks)
        {
            m_PhotoLinks.AddRange(photoLinks.Split(new []{"#"},StringSplitOptions.RemoveEmptyEntries));
        }

        /// <summary>
        /// Writes every link followed by '#', including the last, e.g. ["a.jpg","b.jpg"] gives
        /// "a.jpg#b.jpg#"; SetPhotoLinks reads this back because it discards the empty piece after
        /// the trailing '#'. An empty list gives "".
        /// </summary>
        public string GetPhotoLinks()
        {
            var stringBuilder = new StringBuilder();
            foreach (string link in m_PhotoLinks)
            {
                stringBuilder.Append(link + "#");
            }
            return stringBuilder.ToString();
        }

        #region PUBLIC_METHODS

        public override string ToString()
        {
            return ObjectType.Caption;
        }

        /// <summary>
        /// Fixes the drawn size to the width and height of the current ObjectType; Size stays empty
        /// until this runs, and the ObjectType setter itself does not update Size later.
        /// </summary>
        public void ToMapControl(MapControl ParentControl, Image MarkerIcon)
        {
            ParentMapControl = ParentControl;

            Icon = MarkerIcon;
            Size = new Size(ObjectType.Width, ObjectType.Height);
            CreateCaption();
        }

        #endregion PUBLIC_METHODS

        #region PRIVATE_METHODS

        private void CreateCaption()
        {
            
        }

        private void DrawCaption(Graphics gr)
        {
            if (!ShowCaption) return;

            // Measuring the caption plus one extra wide letter makes the layout rectangle one
            // glyph wider than the text, giving slack for the shifted outline copies drawn into
            // it.
            var textSize =
                gr.MeasureString(Caption + "Ж", m_CaptionFont).
                    ToSize();
            // The caption box starts at the marker's right edge and top, e.g. a marker at (200,40)
            // sized 16x16 puts the caption at (216,40).
            var rect = new Rectangle(MarkerLocation.X + Size.Width,
                                     MarkerLocation.Y, textSize.Width,
                                     textSize.Height);

            // The black copies must be drawn before the coloured text so the text sits on top of
            // its outline.
            DrawCaptionBackGround(gr, rect, textSize);

            // Caption colour follows the active type, falling back to white when that type's
            // colour is Color.Empty.
            using (var brush = new SolidBrush(ActiveType.Color != Color.Empty ? ActiveType.Color : Color.White))
                gr.DrawString(Caption, m_CaptionFont, brush, rect);
        }

        private void DrawCaptionBackGround(Graphics gr,
                                           Rectangle layoutRectangle,
                                           Size size)
        {
            // Draws the caption in black at all nine offsets from -1 to +1 pixel on each axis,
            // forming a one-pixel dark outline; Rectangle is a struct passed by value, so shifting
            // it here leaves the caller's rectangle untouched.
            int startX = layoutRectangle.X;
            int startY = layoutRectangle.Y;
            for (int i = -1; i < 2; i++)
            {
                for (int j = -1; j < 2; j++)
                {
                    layoutRectangle.X = startX + i;
                    layoutRectangle.Y = startY + j;
                    gr.DrawString(Caption, m_CaptionFont,
                                  Brushes.Black,
                                  layoutRectangle);
                }
            }
        }

        // Рисует конрол маркера.
        public void DrawObjectControl(Graphics gr, Size ParentImageSize,
                                      Rectangle VisibleArea,
                                      int ZoomPercent, bool fullPicture)
        {
            
            // The stored fractions are scaled by ParentImageSize and shifted by the view origin:
            // 0.25 of a 2000-pixel-wide image with VisibleArea.X 300 gives 500 - 300 = 200. The
            // cast truncates toward zero.
            MarkerLocation.X = (int)(XPercent * ParentImageSize.Width - VisibleArea.X);
            MarkerLocation.Y = (int)(YPercent * ParentImageSize.Height - VisibleArea.Y);

            // Unless fullPicture is set, markers lying wholly left of or above the view, or
            // starting past its width or height, are not drawn; MarkerLocation is still updated
            // first, so hit testing uses the new position even then.
            if (!fullPicture)
            {
                if (MarkerLocation.X + Size.Width < 0 || MarkerLocation.Y + Size.Height < 0) return;
                if (MarkerLocation.X > VisibleArea.Width || MarkerLocation.Y > VisibleArea.Height) return;
            }

            var Pos = new Rectangle(MarkerLocation, Size);

            gr.DrawImage(Icon, Pos);

            // The active-type frame goes over the icon; Color.Empty has zero alpha, so such a type
            // leaves no visible line.
            using (var pen = new Pen(ActiveType.Color, 2)) gr.DrawRectangle(pen, Pos);

            // The yellow frame uses the same rectangle and is drawn afterwards, so it covers the
            // active-type frame while selected.
            if (m_selected) using (var pen = new Pen(Color.Yellow, 2)) gr.DrawRectangle(pen, Pos);

            DrawCaption(gr);
        }

        public string GetToolTip()
        {
            return string.Format(
                "Имя: {0} " + Environment.NewLine + "Тип: {1} " +
                Environment.NewLine + "Описание: {2} ",
                Caption,
                ObjectType.Caption, Description);
        }

        /// <summary>
        /// Treats the point as the top-left of a Size-sized box and returns false only when that
        /// box lies wholly outside the rectangle on some side; touching edges count as overlap.
        /// </summary>
        private bool IsPointInRectangle(Point point, Rectangle rectangle)
        {
            if (rectangle.Left > point.X + Size.Width) return false;
            if (rectangle.Top > point.Y + Size.Height) return false;
            if (rectangle.Bottom < point.Y) return false;
            if (rectangle.Right < point.X) return false;
            return true;
        }

        // Проверка, имеется ли точка в этом маркере.
        public bool IsPointInThis(Point pt)
        {
            // Copies the last drawn position into Location, so Location holds screen coordinates
            // after any hit test.
            Location = MarkerLocation;

            // Bounds are inclusive, so the hit area is Size.Width+1 by Size.Height+1 pixels: a
            // marker at (100,50) sized 16x16 accepts (116,66) but rejects (117,50).
            if (pt.X < MarkerLocation.X)
            {
                return false;
            }
            if (pt.Y < MarkerLocation.Y)
            {
                return false;
            }
            if (pt.X > MarkerLocation.X + Size.Width)
            {
                return false;
            }
            if (pt.Y > MarkerLocation.Y + Size.Height)
            {
                return false;
            }
            return true;
        }

        // Помечает маркер выделенным.
        public void SelectThis()
        {
            m_selected = true;
        }

        // Снимает выделение маркера.
        public void UnSelectThis()
        {
            m_selected = false;
        }

        // Удалить объект.
        public void Delete()
        {
            // ObjectDelete is raised only after the user answers Yes; on No nothing happens, and
            // the method itself removes nothing.
            if (MessageBox.Show(string.Format("Удалить метку '{0}'?", Caption),
                                 "Подтвердите действие", MessageBoxButtons.YesNo) == DialogResult.Yes)
            if (ObjectDelete != null)
            {
                ObjectDelete(this, EventArgs.Empty);
            }
        }

        #endregion PRIVATE_METHODS
    }
}
