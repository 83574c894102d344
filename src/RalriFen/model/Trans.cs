using Microsoft.Win32;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Reflection;
using System.Text;

namespace RalriFen.model
{
    /// <summary>
    /// One language: its name for the Config → Language menu and its key → text table.
    /// </summary>
    public class Translation
    {
        public string shortname;
        public string name;
        public Dictionary<string, string> texts = new Dictionary<string, string>();

        /// <summary>
        /// Reads "KEY=text" lines; empty lines and lines starting with '#' are skipped,
        /// "\n" in a text is a line break. LANG_NAME gives the menu name.
        /// </summary>
        public Translation(string shortname, TextReader reader)
        {
            this.shortname = shortname;
            string line;
            while ((line = reader.ReadLine()) != null)
            {
                int p = line.IndexOf('=');
                if (line.StartsWith("#") || p <= 0) continue;
                texts[line.Substring(0, p).Trim()] = line.Substring(p + 1).Replace("\\n", "\n");
            }
            if (!texts.TryGetValue("LANG_NAME", out name)) name = shortname;
        }

        public override string ToString()
        {
            return name;
        }
    }

    /// <summary>
    /// The program's texts. The languages are the lang/*.txt files built into the program,
    /// read once; the chosen one is kept in the registry and is the same for every Trans.
    /// </summary>
    public class Trans
    {
        private static List<Translation> all = null;
        private static Translation current = null;
        private static RegistryKey repetierKey;

        public List<Translation> translations { get { return all; } }
        public Translation active { get { return current; } }

        public Trans()
        {
            if (all == null)
            {
                all = new List<Translation>();
                Assembly a = typeof(Trans).Assembly;
                foreach (string res in a.GetManifestResourceNames())
                {
                    if (!res.StartsWith("RalriFen.lang.") || !res.EndsWith(".txt")) continue;
                    using (StreamReader r = new StreamReader(a.GetManifestResourceStream(res), Encoding.UTF8))
                        all.Add(new Translation(res.Substring(14, res.Length - 18), r));
                }
                repetierKey = Registry.CurrentUser.CreateSubKey("SOFTWARE\\Renvera 3D\\Designer X PRO");
            }
            // Без сохранённого выбора берётся язык системы, иначе английский.
            string lang = (string)repetierKey.GetValue("language", CultureInfo.CurrentUICulture.TwoLetterISOLanguageName);
            current = all.Find(t => t.shortname == lang) ?? all.Find(t => t.shortname == "en");
        }

        public void selectLanguage(Translation t)
        {
            current = t;
            repetierKey.SetValue("language", t.shortname);
        }

        /// <summary>
        /// The text of key in the active language; a key with no text shows the key itself.
        /// </summary>
        public static string T(string key)
        {
            if (all == null) new Trans();
            string text;
            if (key == null || current == null || !current.texts.TryGetValue(key, out text)) return key;
            return text;
        }

        /// <summary>
        /// The text of key with {0} replaced by arg.
        /// </summary>
        public static string T1(string key, string arg)
        {
            return String.Format(T(key), arg);
        }
    }
}
