using Microsoft.Win32;
using System;
using System.Collections.Generic;

namespace RalriFen.model
{
    /// <summary>
    /// Lists the program keeps in the registry (HKCU\SOFTWARE\Renvera 3D\Designer X PRO\&lt;id&gt;).
    /// </summary>
    public class RegMemory
    {
        /// <summary>
        /// A recent file: its path and the task name it was loaded under (null for plain files).
        /// </summary>
        public class HistoryFile
        {
            public string file;
            public string name;

            public HistoryFile(string file, string name)
            {
                this.file = file;
                this.name = name;
            }

            /// <summary>
            /// Menu text: the task name, or the path when there is none.
            /// </summary>
            public override string ToString()
            {
                return String.IsNullOrEmpty(name) ? file : name;
            }
        }

        /// <summary>
        /// The recent files, newest first, at most max of them.
        /// </summary>
        public class FilesHistory
        {
            public List<HistoryFile> list = new List<HistoryFile>();
            private int max;
            // Stays open, as the program's other keys do: under Mono closing a key also
            // invalidates every other open handle to it.
            private RegistryKey key;

            public FilesHistory(string id, int max)
            {
                this.max = max;
                key = Registry.CurrentUser.CreateSubKey("SOFTWARE\\Renvera 3D\\Designer X PRO\\" + id);
                for (int i = 0; i < max; i++)
                {
                    string file = (string)key.GetValue("file" + i);
                    if (file == null) break;
                    string name = (string)key.GetValue("name" + i, "");
                    list.Add(new HistoryFile(file, name == "" ? null : name));
                }
            }

            /// <summary>
            /// Puts the file first (moving it up if it is already listed) and writes the list.
            /// </summary>
            public void Save(string file, string name)
            {
                list.RemoveAll(h => h.file == file);
                list.Insert(0, new HistoryFile(file, name));
                if (list.Count > max) list.RemoveRange(max, list.Count - max);
                for (int i = 0; i < list.Count; i++)
                {
                    key.SetValue("file" + i, list[i].file);
                    key.SetValue("name" + i, list[i].name ?? "");
                }
            }
        }
    }
}
