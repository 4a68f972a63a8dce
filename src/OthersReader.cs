/*
 * Loads the extra points of interest, the Others, of one map from an XML file in the program
 * folder and ties each one to markers by caption. The constructor does all the work. It first
 * registers the type elements. It then builds each other element, resolving its type through
 * GetOtherType, which creates any type it has not yet seen. Each link is kept both ways: in the
 * Other's Markers array and in each matched marker's Others list. A map without its file gives
 * empty lists, not null.
 */
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Windows.Forms;
using System.Xml;

namespace InteractiveMap
{
    /// <summary>
    /// Reads the Others of a map from Others\&lt;map&gt;.xml and links each to the markers it names by
    /// caption; all work happens in the constructor. A map without the file has no Others.
    /// </summary>
    public class OthersReader
    {
        /// <summary>
        /// This is created before the constructor body runs, so the early return for a missing file
        /// still leaves OthersInfo holding two empty lists.
        /// </summary>
        private readonly OthersInfo m_OthersInfo = new OthersInfo(new List<OtherType>(), new List<Other>());

        public OthersReader(string mapName, List<MarkerControl> markers)
        {
            // The folder comes from the executable's directory, not the working directory. For
            // example, the map World reads World.xml in the Others folder beside the program.
            string path = Path.Combine(Path.Combine(Application.StartupPath, "Others"), mapName + ".xml");
            if (!File.Exists(path)) return;
            var document = new XmlDocument();
            document.Load(path);
            // Declared types are added in file order before any other element is read, so
            // OtherTypes keeps that order. A name declared twice still gives only one type.
            foreach (XmlNode node in document.DocumentElement.SelectNodes("type"))
            {
                GetOtherType(node.Attributes["name"].Value);
            }
            foreach (XmlNode node in document.DocumentElement.SelectNodes("other"))
            {
                var other = new Other();
                // A type name that no type element declares is created here and appended after the
                // declared ones.
                other.Type = GetOtherType(node.Attributes["type"].Value);
                // Positions are fractions of the map image, written with a point.
                other.X = double.Parse(node.Attributes["x"].Value, CultureInfo.InvariantCulture);
                other.Y = double.Parse(node.Attributes["y"].Value, CultureInfo.InvariantCulture);
                other.Caption = ObjectsReader.ChildText(node, "name");
                other.Description = ObjectsReader.ChildText(node, "description");
                var linked = new List<MarkerControl>();
                // Every marker whose caption equals the text exactly, case included, is linked.
                // Two markers that share a caption are both linked, and a caption with no match
                // links nothing. A caption listed twice links the same marker twice.
                foreach (XmlNode markerNode in node.SelectNodes("marker"))
                {
                    foreach (MarkerControl marker in markers)
                    {
                        if (marker.Caption != markerNode.InnerText) continue;
                        linked.Add(marker);
                        marker.Others.Add(other);
                    }
                }
                other.Markers = linked.ToArray();
                m_OthersInfo.Others.Add(other);
            }
        }

        public OthersInfo OthersInfo
        {
            get { return m_OthersInfo; }
        }

        /// <summary>
        /// This is a linear lookup by exact name. A miss creates the type and appends it, so each
        /// distinct name maps to a single OtherType instance.
        /// </summary>
        private OtherType GetOtherType(string name)
        {
            foreach (OtherType type in m_OthersInfo.OtherTypes)
            {
                if (type.Name == name) return type;
            }
            var newType = new OtherType { Name = name };
            m_OthersInfo.OtherTypes.Add(newType);
            return newType;
        }
    }
}
