/*
 * Serializes a list of markers into a <markers> XML document and saves it to the path
 * ObjectsReader.DataPath gives for the supplied name, all within the constructor. Each marker
 * becomes a <marker> element with x, y and type attributes and child elements for name,
 * description, map gate, the '#'-joined photo links and the activity type name.
 */
using System.Collections.Generic;
using System.Xml;

namespace InteractiveMap
{
    public class ObjectsWriter
    {
        public ObjectsWriter(string MarkerControlName, List<MarkerControl> MarkerControls)
        {
            var document = new XmlDocument();
            document.LoadXml("<markers></markers>");

            XmlNode root = document.DocumentElement;

            foreach (MarkerControl Mark in MarkerControls)
            {
                XmlElement xmlMarker = document.CreateElement("marker");

                root.AppendChild(xmlMarker);

                // The coordinates are the stored fractions, formatted by double.ToString with the
                // current culture.
                xmlMarker.SetAttribute("x", Mark.XPercent.ToString());
                xmlMarker.SetAttribute("y", Mark.YPercent.ToString());

                // When the type name matches the unknown-type name ignoring case and XmlName is
                // non-empty, XmlName is written; otherwise the type's Name.
                if (string.Compare(Mark.ObjectType.Name,
                                   MarkerTypesManager.UNKNOWN_MARKER_NAME,
                                   true) == 0 && Mark.ObjectType.XmlName != string.Empty)
                    xmlMarker.SetAttribute("type", Mark.ObjectType.XmlName);
                else xmlMarker.SetAttribute("type", Mark.ObjectType.Name);


                XmlNode xmlMarkerName = document.CreateElement("name");
                xmlMarkerName.InnerText = Mark.Caption;
                xmlMarker.AppendChild(xmlMarkerName);

                XmlNode xmlMarkerDescription = document.CreateElement("description");
                xmlMarkerDescription.InnerText = Mark.Description;
                xmlMarker.AppendChild(xmlMarkerDescription);

                XmlNode xmlMapgate = document.CreateElement("mapgate");
                xmlMapgate.InnerText = Mark.MapGate;
                xmlMarker.AppendChild(xmlMapgate);

                XmlNode xmlPhotolinks = document.CreateElement("photolinks");
                xmlPhotolinks.InnerText = Mark.GetPhotoLinks();
                xmlMarker.AppendChild(xmlPhotolinks);

                XmlNode xmlActiveType = document.CreateElement("activestate");
                xmlActiveType.InnerText = Mark.ActiveType.Name;
                xmlMarker.AppendChild(xmlActiveType);
            }

            // An existing file at that path is overwritten.
            document.Save(ObjectsReader.DataPath(MarkerControlName));
        }
    }
}
