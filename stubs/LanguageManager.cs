// Stand-in for the outside library Common: the language manager and its shared texts, with only
// the members that InteractiveMap calls.
using System;
using System.Collections.Generic;

namespace Common
{
    /// <summary>
    /// Gives the text of a key in the current language, or the caller's fallback where the
    /// current language has none.
    /// </summary>
    public static class LanguageManager
    {
        private static readonly Dictionary<string, string> m_Texts = new Dictionary<string, string>();

        public static event EventHandler CurrentLanguageChanged;

        public static string GetValue(string key, string fallback)
        {
            string text;
            return m_Texts.TryGetValue(key, out text) ? text : fallback;
        }
    }

    public static class Lng
    {
        public static string About
        {
            get { return LanguageManager.GetValue("About", "About"); }
        }

        public static string FileNotFound
        {
            get { return LanguageManager.GetValue("FileNotFound", "File not found"); }
        }
    }
}
