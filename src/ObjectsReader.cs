using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using System.Xml;

namespace InteractiveMap
{
    /// <summary>
    /// Reads the markers of a map from its data file, the reverse of ObjectsWriter; all work
    /// happens in the constructor. A map without a data file has no markers.
    /// </summary>
    public class ObjectsReader
    {
        private readonly List<MarkerControl> m_MarkerControls = new List<MarkerControl>();

        public ObjectsReader(string mapName, Size imageSize, MarkerTypesManager markerTypesManager,
                             MarkerActiveTypesManager markerActiveTypesManager)
        {
            string path = DataPath(mapName);
            if (!File.Exists(path)) return;
            var document = new XmlDocument();
            document.Load(path);
            foreach (XmlNode node in document.DocumentElement.SelectNodes("marker"))
            {
                var mc = new MarkerControl();
                // Coordinates are read in the current culture's number format, as they are written.
                mc.XPercent = double.Parse(node.Attributes["x"].Value);
                mc.YPercent = double.Parse(node.Attributes["y"].Value);
                string typeName = node.Attributes["type"].Value;
                MarkerType type = markerTypesManager.GetMarkerType(typeName);
                if (type == null)
                {
                    // The writer puts this name back, so an unknown type survives a round trip.
                    type = markerTypesManager.GetMarkerType(MarkerTypesManager.UNKNOWN_MARKER_NAME);
                    type.XmlName = typeName;
                }
                mc.ObjectType = type;
                mc.Caption = ChildText(node, "name");
                mc.Description = ChildText(node, "description");
                mc.MapGate = ChildText(node, "mapgate");
                mc.SetPhotoLinks(ChildText(node, "photolinks"));
                mc.ActiveType = markerActiveTypesManager.GetActiveTypeByName(ChildText(node, "activestate"), true);
                mc.Location = new Point((int)(imageSize.Width * mc.XPercent), (int)(imageSize.Height * mc.YPercent));
                m_MarkerControls.Add(mc);
            }
        }

        public List<MarkerControl> MarkerControls
        {
            get { return m_MarkerControls; }
        }

        public static string DataPath(string mapName)
        {
            return DataFile(mapName + ".xml");
        }

        public static string ImagePathJPG(string mapName)
        {
            return DataFile(mapName + ".jpg");
        }

        public static string ImagePathPNG(string mapName)
        {
            return DataFile(mapName + ".png");
        }

        private static string DataFile(string fileName)
        {
            return Path.Combine(Path.Combine(Application.StartupPath, "Data"), fileName);
        }

        /// <summary>Text of the named child element, empty where there is none.</summary>
        internal static string ChildText(XmlNode node, string name)
        {
            XmlNode child = node.SelectSingleNode(name);
            return child == null ? "" : child.InnerText;
        }
    }
}
