/*
 * Holds one fixed description of a map marker kind (name, icon, caption and size), plus an XML
 * name that callers may assign later.
 */
namespace InteractiveMap
{
    /// <summary>
    /// Data class representing the types of markers that could be seen on map
    /// </summary>
    public class MarkerType
    {
        /// <summary>
        /// Parameters take height before width, so a call ending (..., 32, 24) gives Height 32 and
        /// Width 24.
        /// </summary>
        public MarkerType(string name, string iconName, string caption, int height, int width)
        {
            m_Name = name;
            m_IconName = iconName;
            m_Caption = caption;
            m_Width = width;
            m_Height = height;
        }

        /// <summary>
        /// Chains to the full constructor with a 16 by 16 size.
        /// </summary>
        public MarkerType(string name, string iconName, string caption) : this(name, iconName, caption, 16, 16)
        {
        }

        private string m_Caption = null;
        private string m_IconName = null;
        /// <summary>
        /// The initial 16 here and on m_Width is always overwritten, since both constructors end in
        /// the full one.
        /// </summary>
        private int m_Height = 16;
        private string m_Name;
        /// <summary>
        /// Stays null until the XmlName setter is used; it is the only value changeable after
        /// construction.
        /// </summary>
        private string m_XmlName = null;
        private int m_Width = 16;

        public string Caption
        {
            get
            {
                return m_Caption;
            }
        }

        public string IconName
        {
            get
            {
                return m_IconName;
            }
        }

        public string Name
        {
            get
            {
                return m_Name;
            }
        }

        public string XmlName
        {
            get
            {
                return m_XmlName;
            }
            set
            {
                m_XmlName = value;
            }
        }

        public int Height
        {
            get
            {
                return m_Height;
            }
        }

        public int Width
        {
            get
            {
                return m_Width;
            }
        }
    }
}
