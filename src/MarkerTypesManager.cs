/*
 * Loads marker type definitions from an XML file under the application's Icons folder and builds a
 * matching 16x16 icon list. LoadMarkerTypes must run first: it reads each marker entry, then adds
 * the user and unknown reserved types if the file lacked them, then fills the icon list. The
 * lookup methods work on that shared list, so both the list and MarkerIcons are null until loading
 * has run.
 */
using System.Collections.Generic;
using System.Xml;
using System.IO;
using System.Windows.Forms;
using System.Drawing;



namespace InteractiveMap
{
    public class MarkerTypesManager
    {
        public const string USER_MARKER_NAME = "USER_MARKER_NAME";
        public const string UNKNOWN_MARKER_NAME = "UNKNOWN_MARKER_NAME";

        /// <summary>
        /// Rebuilt on each access from the executable's startup folder, so the settings file is not
        /// found through the current working directory.
        /// </summary>
        private string FilePath
        {
            get 
            {
                return Path.Combine(Application.StartupPath, @"Icons\markers.xml");
            }
        }
        public List<MarkerType> m_MarkerTypes;
        private ImageList m_MarkerIcons;
        public ImageList MarkerIcons
        {
            get { return m_MarkerIcons; } 
        }
        /// <summary>
        /// Replaces any earlier list with a new one on every call, then reads the file, adds
        /// defaults and loads icons in that order.
        /// </summary>
        public void LoadMarkerTypes()
        {
            m_MarkerTypes = new List<MarkerType>();
            XmlDocument doc = new XmlDocument();
            if (!File.Exists(FilePath))
                throw new NotFoundMarkersSettingsException("Не найден файл настройки маркеров!"); //выбросить исключения отсутс. файла

            doc.Load(FilePath);
            XmlNode root = doc.DocumentElement;
            if (root != null)
            {
                // Only direct child elements named marker are read; a missing attribute leaves an
                // empty string.
                XmlNodeList nodes = root.SelectNodes("marker");
                for (int i = 0; i < nodes.Count; i++)
                {
                    string name = string.Empty;
                    if (nodes[i].Attributes.GetNamedItem("name") != null)
                        name = nodes[i].Attributes["name"].Value;
                    string caption = string.Empty;
                    if (nodes[i].Attributes.GetNamedItem("caption") != null)
                        caption = nodes[i].Attributes["caption"].Value;
                    string iconName = string.Empty;
                    if (nodes[i].Attributes.GetNamedItem("iconname") != null)
                        iconName = nodes[i].Attributes["iconname"].Value;
                    // Size defaults to 16x16; a width or height that is not an integer makes
                    // int.Parse throw and aborts the whole load.
                    int height = 16;
                    int width = 16;
                    if (nodes[i].Attributes.GetNamedItem("width") != null)
                        width = int.Parse(nodes[i].Attributes["width"].Value);
                    if (nodes[i].Attributes.GetNamedItem("height") != null)
                        height = int.Parse(nodes[i].Attributes["height"].Value);
                    m_MarkerTypes.Add(new MarkerType(name, iconName, caption, height, width));

                    
                }

            }
            // Defaults are appended after the file's types. With three types in the file, the user
            // type gets index 3 and the unknown type gets index 4.
            LoadDefaults();
            LoadIcons();
        }
        private void LoadIcons()
        {
            m_MarkerIcons = new ImageList();
            m_MarkerIcons.ColorDepth = ColorDepth.Depth32Bit;
            m_MarkerIcons.ImageSize = new Size(16, 16);
            m_MarkerIcons.TransparentColor = Color.Transparent;
            string path = Path.Combine(Application.StartupPath, "Icons");
            bool isIconsFolderExist = Directory.Exists(path);

            foreach (MarkerType type in m_MarkerTypes)
            {
                // Reserved types get no file icon here; their images come from the resources
                // appended after the loop.
                if (string.Compare(type.Name, UNKNOWN_MARKER_NAME,true) == 0)
                    continue;
                if (string.Compare(type.Name, USER_MARKER_NAME,true) == 0)
                    continue;
                Image img; 
                // Falls back to the default image when the folder, icon name or file is missing,
                // so every other type still adds exactly one image.
                if (isIconsFolderExist == false)
                {
                    img = FullControl.DefaultImage();
                }
                    
                else
                {
                    string iconName = type.IconName; 
                    if (iconName =="")
                        img = FullControl.DefaultImage();
                    else
                    {
                        if (File.Exists(Path.Combine(path, iconName)))
                            img = Image.FromFile(Path.Combine(path, iconName));
                        else img = FullControl.DefaultImage();
                    }
                }

                m_MarkerIcons.Images.Add(img);

            }
            // With the reserved types appended last, image 3 (usermark) and image 4 (unknown)
            // match their type indexes in the three-type example, and a star image follows at
            // index 5.
            m_MarkerIcons.Images.Add(InteractiveMap.Properties.Resources.usermark);
            m_MarkerIcons.Images.Add(InteractiveMap.Properties.Resources.unknown);
            m_MarkerIcons.Images.Add(InteractiveMap.Properties.Resources.Star_gold16);
            
        }
        private void LoadDefaults()
        {

            // The name check ignores case, so a file entry with a name in different case stops the
            // default from being added.
            if (GetMarkerType(USER_MARKER_NAME) == null)
            {
                m_MarkerTypes.Add(new MarkerType(USER_MARKER_NAME, "usermark.bmp", "Пользовательская метка"));
            }
            if (GetMarkerType(UNKNOWN_MARKER_NAME) == null)
            {
                m_MarkerTypes.Add(new MarkerType(UNKNOWN_MARKER_NAME, "unknown.bmp", "Неизвестный тип маркера"));
            }
        }
        public int GetMarkerTypeIndex(MarkerType markerType)
        {
            return m_MarkerTypes.IndexOf(markerType);
        }
        /// <summary>
        /// Возвращает индекс соответствующего объекта MarkerType по имени
        /// </summary>
        public int GetMarkerTypeIndex(string markerTypeName)
        {
            // Compares names without regard to case and returns the first match, or -1 if none
            // matches.
            for (int i = 0; i < m_MarkerTypes.Count; i++)
            {
                MarkerType markerType = m_MarkerTypes[i];
                if (string.Compare(markerTypeName, markerType.Name, true) == 0)
                    return i;
            }
            return -1;
        }
        /// <summary>
        /// Возвращает соответствующий объект MarkerType по имени
        /// </summary>
        public MarkerType GetMarkerType(string markerTypeName)
        {
            for (int i = 0; i < m_MarkerTypes.Count; i++)
            {
                MarkerType markerType = m_MarkerTypes[i];
                if (string.Compare(markerTypeName, markerType.Name, true) == 0)
                    return markerType;
            }
            return null;
        }
        /// <summary>
        /// Возвращает соответствующий объект MarkerType по индексу
        /// </summary>
        public MarkerType GetMarkerType(int markerTypeIndex)
        {
            // An index outside the list makes the list indexer throw rather than return null.
            return m_MarkerTypes[markerTypeIndex];
        }
    }
}
