/*
 * Holds a caption, a name and a color as plain settable properties. The text starts empty and the
 * color starts as Color.Empty.
 */
using System.Drawing;

namespace InteractiveMap
{
    public class MarkerActiveType
    {
        private string m_Caption = "";
        private string m_Name = "";
        private Color m_Color = Color.Empty;

        public string Caption {
            get { return m_Caption; }
            set { m_Caption = value; }
        }

        public string Name {
            get { return m_Name; }
            set { m_Name = value; }
        }

        public Color Color {
            get { return m_Color; }
            set { m_Color = value; }
        }
    }
}
