/*
 * Exposes localized UI strings as static properties. Each read calls
 * Common.LanguageManager.GetValue with a fixed key and an English default text, and nothing is
 * cached, so every access repeats the lookup.
 */
namespace InteractiveMap
{
    public class Lng
    {
        /// <summary>
        /// Adding a string means adding another property with a new key and its default text.
        /// </summary>
        public static string AddMarker
        {
            get { return Common.LanguageManager.GetValue("AddMarker", "Add marker"); }
        }

        public static string MapFileNotFound
        {
            get { return Common.LanguageManager.GetValue("MapFileNotFound", "Map file is not found"); }
        }

        public static string Markers
        {
            get { return Common.LanguageManager.GetValue("Markers", "Markers"); }
        }

        public static string OpenMap
        {
            get { return Common.LanguageManager.GetValue("OpenMap", "Open map..."); }
        }

        public static string WrongMapFileFormat
        {
            get { return Common.LanguageManager.GetValue("WrongMapFileFormat", "Wrong map file format"); }
        }
    }
}
