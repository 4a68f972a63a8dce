/*
 * Holds application settings kept in Options.xml beside the executable: the active map and map
 * list, per-map settings (marker types, zoom, view location, title visibility and window states),
 * global window states and the colours of marker activity types. Load builds defaults from the
 * Data folder when the file is absent, or parses each section into these fields, reporting
 * failures in message boxes instead of throwing. Save rebuilds the whole file from the in-memory
 * fields in the element layout Load reads. GetOptions, GetMapFormsOptions and GetFormOptions copy
 * window placement between forms and FormState records matched by form name.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using System.Xml;

namespace InteractiveMap
{
    public class Options
    {
        /// <summary>
        /// ActiveMap names the current map; Maps lists all known map names.
        /// </summary>
        public class AppOptions
        {
            public string ActiveMap;
            public string[] Maps;
        }
        /// <summary>
        /// Snapshot of one form's window placement, matched back to forms by FormName ignoring
        /// case.
        /// </summary>
        public class FormState
        {
            public string FormName;
            public FormWindowState WindowState;
            public Point Location;
            public Size Size;
            public bool Visible;
        }
        /// <summary>
        /// Per-map settings; formStates here are the map's own window states, kept apart from the
        /// global list.
        /// </summary>
        public class MapOptions
        {
            public List<FormState> formStates;
            public Point Location;
            public string MapName;
            public List<MarkerType> MarkerTypes;
            public bool ShowTitles;
            public int ZoomPercent;
        }
        public class MarkerOptions
        {
            public MarkerActiveTypesManager MarkerActiveTypesManager;
        }
        public AppOptions appOptions;
        public List<FormState> formStates;
        public List<MapOptions> Maps;
        public MarkerOptions markerOptions;

        /// <summary>
        /// Resolves type names from each map's Types list while loading; supplied by the caller in
        /// the constructor.
        /// </summary>
        private MarkerTypesManager m_MarkerTypesManager;

        private MarkerActiveTypesManager m_MarkerActiveTypesManager = new MarkerActiveTypesManager();

        public Options(MarkerTypesManager markerTypesManager)
        {
            m_MarkerTypesManager = markerTypesManager;
        }

        public MarkerActiveTypesManager MarkerActiveTypesManager
        {
            get { return m_MarkerActiveTypesManager; }
            set { m_MarkerActiveTypesManager = value; }
        }

        /// <summary>
        /// Runs only when Options.xml is missing: the first file name, without extension, that
        /// GetFiles returns for the Data folder becomes both the active map and the only listed
        /// map, with zoom 100, origin location, titles shown and no marker types. With an empty
        /// folder, Maps stays empty and ActiveMap and the map list stay null. A missing Data folder
        /// throws, which Load's catch turns into a message.
        /// </summary>
        private void DefaultOptions()
        {
            appOptions = new AppOptions();
            string[] files = Directory.GetFiles(Path.Combine(Application.StartupPath, @"Data\"));
            Maps = new List<MapOptions>();
            if (files.Length > 0)
            {
                string MapName = Path.GetFileNameWithoutExtension(files[0]);

                appOptions.ActiveMap = MapName;
                appOptions.Maps = new string[] { MapName };

                var newMap = new MapOptions
                                 {
                                     Location = new Point(0, 0),
                                     MapName = MapName,
                                     ZoomPercent = 100,
                                     ShowTitles = true,
                                     MarkerTypes = new List<MarkerType>()
                                 }; 

                Maps.Add(newMap);
            }
            markerOptions = new MarkerOptions();
        }

        /// <summary>
        ///     Gets color from ColorString. If there is no such then return Color.Empty.
        /// </summary>
        /// <param name="ColorString">
        ///     html color string "#D0C1B1", or like "White" 
        public static Color GetColorFromString(string ColorString)
        {
            // Known names come first, so "White" returns the named colour. Anything else gets a
            // leading '#' if missing and is parsed as HTML, so "D0C1B1" becomes "#D0C1B1". An
            // unparsable value, an empty string (ProcString[0] throws) or null all end in
            // Color.Empty.
            try
            {
                string ProcString = ColorString.Trim();
                Color ReturnColor = Color.FromName(ProcString);
                if (!ReturnColor.IsKnownColor)
                {
                    if (ProcString[0] != '#') ProcString = ProcString.Insert(0, "#");
                    try
                    {
                        ReturnColor = ColorTranslator.FromHtml(ProcString);
                    }
                    catch
                    {
                        return Color.Empty;
                    }
                }
                return ReturnColor;
            } catch {
                return Color.Empty;
            }
        }

        /// <summary>
        /// Captures size, location, window state and visibility of a form, keyed by its Name.
        /// </summary>
        public static FormState GetFormOptions(Form form)
        {
            var formState = new FormState();

            formState.FormName = form.Name;
            formState.Size = form.Size;
            formState.Location = form.Location;
            formState.WindowState = form.WindowState;
            formState.Visible = form.Visible;

            return formState;
        }

        /// <summary>
        /// Applies the saved state of the same-named form from every map named MapName, both
        /// compared ignoring case; a matching map with no form states ends the whole search, and
        /// within a map only the first matching state is used. With no match the form keeps its
        /// placement.
        /// </summary>
        public void GetMapFormsOptions(Form form, string MapName)
        {
            foreach (MapOptions map in Maps)
            {
                if (map.MapName.ToLower() != MapName.ToLower()) continue;
                if (map.formStates == null) break;
                foreach (FormState state in map.formStates)
                {
                    if (state.FormName.ToLower() == form.Name.ToLower())
                    {
                        form.Size = state.Size;
                        form.Location = state.Location;
                        form.WindowState = state.WindowState;
                        form.Visible = state.Visible;
                        break;
                    }
                }
            }
        }

        /// <summary>
        /// Same lookup against the global formStates; nothing happens while that list is null.
        /// </summary>
        public void GetOptions(Form form)
        {
            if (formStates != null)
            {
                foreach (FormState state in formStates)
                {
                    if (state.FormName.ToLower() == form.Name.ToLower())
                    {
                        form.Size = state.Size;
                        form.Location = state.Location;
                        form.WindowState = state.WindowState;
                        form.Visible = state.Visible;
                        break;
                    }
                }
            }
        }

        public void Load()
        {
            try
            {
                // A missing file is not an error: defaults are built and nothing is read.
                if (!File.Exists(OptionsFilePath()))
                {
                    DefaultOptions();
                }
                else
                {
                    var loader = new XmlDocument();
                    // With no resolver, the loader does not fetch external resources the file
                    // refers to.
                    loader.XmlResolver = null;
                    loader.Load(OptionsFilePath());
                    XmlNode root = loader.DocumentElement;
                    if (root != null)
                    {
                        // A missing AppOptions section leaves appOptions as it was; the map list
                        // is read back from the '#'-joined form Save writes.
                        XmlNode appOpt = root.SelectSingleNode("AppOptions");
                        if (appOpt != null)
                        {
                            appOptions = new AppOptions();
                            XmlNode appOptMap = appOpt.SelectSingleNode("ActiveMap");
                            if (appOptMap != null)
                            {
                                appOptions.ActiveMap = appOptMap.InnerText;
                            }

                            XmlNode appOptMaps = appOpt.SelectSingleNode("Maps");
                            if (appOptMaps != null)
                            {
                                appOptions.Maps = appOptMaps.InnerText.Split(new[] {"#"},
                                                                             StringSplitOptions.
                                                                                 RemoveEmptyEntries);
                            }
                        }

                        // Each section loader catches its own errors, so a broken Maps section
                        // does not stop activity types and form states from loading.
                        LoadMaps(root);
                        LoadMarkerActiveTypes(root);
                        formStates = LoadForms(root);
                    }
                }
            }
            catch
            {
                // Errors outside the section loaders, such as malformed XML, are reported and
                // leave the fields as far as they had been set.
                MessageBox.Show("Ошибка загрузки настроек.");
            }
        }

        /// <summary>
        /// Reads the Forms child of the given node, which is either the root or a Map element.
        /// Location and Size are "x,y" and "w,h" integer pairs, WindowState is the integer of the
        /// FormWindowState value and Visible is "True" or "False", as SaveForms writes them. A
        /// missing Forms node gives an empty list; a form without a name attribute or with a
        /// malformed value ends the loop, shows a message and returns the forms parsed before it.
        /// </summary>
        private List<FormState> LoadForms(XmlNode optionsXml)
        {
            var result = new List<FormState>();
            try
            {
                XmlNode formsNode = optionsXml.SelectSingleNode("Forms");

                if (formsNode == null) return result;

                XmlNodeList formNodes = formsNode.SelectNodes("Form");

                if (formNodes == null) return result;
                foreach (XmlNode formNode in formNodes)
                {
                    var formState = new FormState();
                    formState.FormName = formNode.Attributes["name"].Value;

                    XmlNode formLocation = formNode.SelectSingleNode("Location");
                    if (formLocation != null)
                    {
                        string[] location = formLocation.InnerText.Split(new[] {","},
                                                                         StringSplitOptions.RemoveEmptyEntries);
                        formState.Location = new Point(int.Parse(location[0]), int.Parse(location[1]));
                    }

                    XmlNode formSize = formNode.SelectSingleNode("Size");
                    if (formSize != null)
                    {
                        string[] size = formSize.InnerText.Split(new[] {","}, StringSplitOptions.RemoveEmptyEntries);
                        formState.Size = new Size(int.Parse(size[0]), int.Parse(size[1]));
                    }

                    XmlNode formWindowState = formNode.SelectSingleNode("WindowState");
                    if (formWindowState != null)
                    {
                        formState.WindowState = (FormWindowState) int.Parse(formWindowState.InnerText);
                    }

                    XmlNode formVisible = formNode.SelectSingleNode("Visible");
                    if (formVisible != null)
                    {
                        formState.Visible = bool.Parse(formVisible.InnerText);
                    }

                    result.Add(formState);
                }
            }
            catch
            {
                MessageBox.Show("Ошибка загрузки настроек форм.");
            }
            return result;
        }

        public void LoadMaps(XmlNode optionsXml)
        {
            try
            {
                // Maps is replaced by a fresh list even when the file has no Maps section.
                Maps = new List<MapOptions>();
                XmlNode mapsNode = optionsXml.SelectSingleNode("Maps");
                if (mapsNode != null)
                {
                    XmlNodeList mapsNodeList = mapsNode.SelectNodes("Map");

                    foreach (XmlNode mapNode in mapsNodeList)
                    {
                        // Errors inside one map are swallowed, so that map is dropped silently
                        // while the others still load.
                        try
                        {
                            var map = new MapOptions();
                            map.MapName = mapNode.Attributes["name"].Value;
                            map.MarkerTypes = new List<MarkerType>();
                            XmlNode mapTypes = mapNode.SelectSingleNode("Types");
                            if (mapTypes != null)
                            {
                                string[] markerTypes = mapTypes.InnerText.Split(new[] {","},
                                                                                StringSplitOptions.RemoveEmptyEntries);
                                // Names for which GetMarkerType returns null are left out, so the
                                // map keeps only the types that resolve.
                                foreach (string markerType in markerTypes)
                                {
                                    MarkerType markType = m_MarkerTypesManager.GetMarkerType(markerType);
                                    if (markType != null) map.MarkerTypes.Add(markType);
                                }
                            }

                            // Missing ZoomPercent, Location or ShowTitles elements leave 0, an
                            // empty point and false.
                            XmlNode mapZoom = mapNode.SelectSingleNode("ZoomPercent");
                            if (mapZoom != null)
                            {
                                map.ZoomPercent = int.Parse(mapZoom.InnerText);
                            }

                            XmlNode mapLocation = mapNode.SelectSingleNode("Location");
                            if (mapLocation != null)
                            {
                                string[] location = mapLocation.InnerText.Split(new[] {","},
                                                                                StringSplitOptions.RemoveEmptyEntries);
                                map.Location = new Point(int.Parse(location[0]), int.Parse(location[1]));
                            }

                            XmlNode showTitles = mapNode.SelectSingleNode("ShowTitles");
                            if (showTitles != null)
                            {
                                map.ShowTitles = bool.Parse(showTitles.InnerText);
                            }

                            // Each map's window states come from its own Forms child, read the
                            // same way as the global ones.
                            map.formStates = LoadForms(mapNode);

                            Maps.Add(map);
                        }
                        catch
                        {
                        }
                    }
                }
            }
            catch
            {
                MessageBox.Show("Ошибка загрузки настроек карт.");
            }
        }

        public void LoadMarkerActiveTypes(XmlNode optionsXml)
        {
            try
            {
                // The manager field is replaced, so types from an earlier load are dropped. Each
                // ActiveTypeColor needs name, caption and color attributes; an entry missing any
                // of them is skipped. Names are trimmed, and a colour that fails to parse is
                // stored as Color.Empty.
                m_MarkerActiveTypesManager = new MarkerActiveTypesManager();
                markerOptions = new MarkerOptions();
                XmlNode markerActiveTypesNode = optionsXml.SelectSingleNode("ActiveTypeColors");
                if (markerActiveTypesNode != null)
                {
                    XmlNodeList markerActiveTypesNodeList = markerActiveTypesNode.SelectNodes("ActiveTypeColor");


                    foreach (XmlNode markerActiveTypeNode in markerActiveTypesNodeList)
                    {
                        var activeType = new MarkerActiveType();
                        if (markerActiveTypeNode.Attributes["name"] == null) continue;
                        activeType.Name = markerActiveTypeNode.Attributes["name"].Value.Trim();

                        if (markerActiveTypeNode.Attributes["caption"] == null) continue;
                        activeType.Caption = markerActiveTypeNode.Attributes["caption"].Value;

                        if (markerActiveTypeNode.Attributes["color"] == null) continue;
                        activeType.Color = GetColorFromString(markerActiveTypeNode.Attributes["color"].Value);

                        m_MarkerActiveTypesManager.MarkerActiveTypes.Add(activeType);
                    }
                }
            }
            catch
            {
                MessageBox.Show("Ошибка загрузки настроек маркеров.");
            }
        }

        public static string OptionsFilePath()
        {
            return Path.Combine(Application.StartupPath, @"Options.xml");
        }

        public void Save()
        {
            try
            {
                var xmlDocument = new XmlDocument();
                // The declaration fixes the encoding, which XmlDocument.Save uses when writing the
                // file.
                xmlDocument.LoadXml(@"<?xml version=""1.0"" encoding=""windows-1251"" ?><Options></Options>");
                XmlNode OptionsXml = xmlDocument.SelectSingleNode("Options");

                XmlNode AppOptionsXml = xmlDocument.CreateElement("AppOptions");
                OptionsXml.AppendChild(AppOptionsXml);

                XmlNode ActiveMapXml = xmlDocument.CreateElement("ActiveMap");
                ActiveMapXml.InnerText = appOptions.ActiveMap;
                AppOptionsXml.AppendChild(ActiveMapXml);

                XmlNode MapsXml = xmlDocument.CreateElement("Maps");
                // Every map name is followed by '#', e.g. "World#City#", which Load splits back
                // while dropping the empty tail.
                string strMaps = "";
                foreach (string map in appOptions.Maps)
                {
                    strMaps += map + "#";
                }
                MapsXml.InnerText = strMaps;
                AppOptionsXml.AppendChild(MapsXml);

                // Sections are appended as maps, activity types, then global forms; Load finds
                // them by element name, so this order does not matter for reading.
                SaveMaps(OptionsXml, xmlDocument);
                SaveMarkerActiveTypes(OptionsXml, xmlDocument);

                SaveForms(formStates, OptionsXml, xmlDocument);

                xmlDocument.Save(OptionsFilePath());
            }
            catch (Exception ex)
            {
                MessageBox.Show("Ошибка сохранения настроек: " + ex.Message);
            }
        }

        /// <summary>
        /// Writes one Form element per state in the layout LoadForms expects: Location "x,y", Size
        /// "w,h", WindowState as its integer and Visible as "True"/"False" from bool.ToString.
        /// </summary>
        public void SaveForms(List<FormState> states, XmlNode OptionsXml, XmlDocument xmlDocument)
        {
            XmlNode FormsXml = xmlDocument.CreateElement("Forms");
            OptionsXml.AppendChild(FormsXml);
            foreach (FormState state in states)
            {
                XmlNode FormXml = xmlDocument.CreateElement("Form");
                ((XmlElement) FormXml).SetAttribute("name", state.FormName);
                FormsXml.AppendChild(FormXml);

                XmlNode FormXmlLocation = xmlDocument.CreateElement("Location");
                FormXmlLocation.InnerText = state.Location.X + "," + state.Location.Y;
                FormXml.AppendChild(FormXmlLocation);

                XmlNode FormXmlSize = xmlDocument.CreateElement("Size");
                FormXmlSize.InnerText = state.Size.Width + "," + state.Size.Height;
                FormXml.AppendChild(FormXmlSize);

                XmlNode FormXmlWindowState = xmlDocument.CreateElement("WindowState");
                FormXmlWindowState.InnerText = ((int) state.WindowState).ToString();
                FormXml.AppendChild(FormXmlWindowState);

                XmlNode FormXmlVisible = xmlDocument.CreateElement("Visible");
                FormXmlVisible.InnerText = state.Visible.ToString();
                FormXml.AppendChild(FormXmlVisible);
            }
        }

        public void SaveMaps(XmlNode OptionsXml, XmlDocument xmlDocument)
        {
            XmlNode MapsXml = xmlDocument.CreateElement("Maps");
            OptionsXml.AppendChild(MapsXml);
            foreach (MapOptions map in Maps)
            {
                XmlNode MapXml = xmlDocument.CreateElement("Map");
                ((XmlElement) MapXml).SetAttribute("name", map.MapName);

                // Types are written as a comma list with a trailing comma, e.g. "City,Shop,",
                // which LoadMaps splits without empty entries.
                XmlNode TypesXml = xmlDocument.CreateElement("Types");

                string typesStr = "";
                foreach (MarkerType type in map.MarkerTypes)
                {
                    typesStr += type.Name + ",";
                }
                TypesXml.InnerText = typesStr;
                MapXml.AppendChild(TypesXml);

                XmlNode ZoomPercentXml = xmlDocument.CreateElement("ZoomPercent");
                ZoomPercentXml.InnerText = map.ZoomPercent.ToString();
                MapXml.AppendChild(ZoomPercentXml);

                XmlNode LocationXml = xmlDocument.CreateElement("Location");
                LocationXml.InnerText = map.Location.X + "," + map.Location.Y;
                MapXml.AppendChild(LocationXml);

                XmlNode ShowTitlesXml = xmlDocument.CreateElement("ShowTitles");
                ShowTitlesXml.InnerText = map.ShowTitles.ToString();
                MapXml.AppendChild(ShowTitlesXml);

                // The map's window states are nested under its Map element, in the same shape as
                // the global Forms section.
                SaveForms(map.formStates, MapXml, xmlDocument);

                MapsXml.AppendChild(MapXml);
            }
        }
        public void SaveMarkerActiveTypes(XmlNode OptionsXml, XmlDocument xmlDocument)
        {
            XmlNode ActiveTypeColorsXml = xmlDocument.CreateElement("ActiveTypeColors");

            OptionsXml.AppendChild(ActiveTypeColorsXml);

            foreach (MarkerActiveType type in m_MarkerActiveTypesManager.MarkerActiveTypes)
            {
                // The default activity type, matched ignoring case, is never written; only the
                // other types are stored.
                if (String.Compare(type.Name, MarkerActiveTypesManager.DEFAULT_ACTIVETYPE_NAME, true) == 0) continue;
                var ActiveTypeColorXml = xmlDocument.CreateElement("ActiveTypeColor");
                ActiveTypeColorXml.SetAttribute("name", type.Name);
                ActiveTypeColorXml.SetAttribute("caption", type.Caption);
                ActiveTypeColorXml.SetAttribute("color", GetColorHtmlString(type.Color));


                ActiveTypeColorsXml.AppendChild(ActiveTypeColorXml);
            }
        }

        /// <summary>
        /// ColorTranslator.ToHtml writes known colours by name, so a named colour is first rebuilt
        /// from its ARGB value to get "#RRGGBB" hex; alpha is not part of the result.
        /// </summary>
        private string GetColorHtmlString(Color color)
        {
            if (color.IsNamedColor) color = Color.FromArgb(color.ToArgb());
            return ColorTranslator.ToHtml(color);
        }
    }
}
