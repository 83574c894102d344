using System;
using System.Collections.Generic;

namespace RalriFen.model
{
    /// <summary>
    /// One EEPROM value as the firmware lists it: "EPR:&lt;type&gt; &lt;pos&gt; &lt;value&gt; &lt;description&gt;"
    /// (type 0 = byte, 1 = int16, 2 = int32, 3 = float).
    /// </summary>
    public class EEPROMParameter
    {
        public int type;
        public int position;
        public string Value;
        public string description;

        public EEPROMParameter(string line)
        {
            // "EPR:3 141 2.000 Z home offset [mm]"
            string[] parts = line.Substring(4).Trim().Split(new char[] { ' ' }, 4, StringSplitOptions.RemoveEmptyEntries);
            type = int.Parse(parts[0]);
            position = int.Parse(parts[1]);
            Value = parts[2];
            description = parts.Length > 3 ? parts[3] : String.Empty;
        }
    }

    /// <summary>
    /// EEPROM values of the connected printer. Update() asks the firmware for its listing (M205);
    /// each "EPR:" reply line becomes a parameter and raises eventAdded.
    /// </summary>
    public class EEPROMStorage
    {
        public SortedList<int, EEPROMParameter> list = new SortedList<int, EEPROMParameter>();
        public event OnEEPROMAdded eventAdded;
        private PrinterConnection con;

        public EEPROMStorage(PrinterConnection c)
        {
            con = c;
        }

        public void Clear()
        {
            list.Clear();
        }

        public void Update()
        {
            con.injectManualCommand("M205", true);
        }

        /// <summary>Called by the connection on the UI thread for each "EPR:" line.</summary>
        public void Add(string line)
        {
            EEPROMParameter p;
            try
            {
                p = new EEPROMParameter(line);
            }
            catch
            {
                return;
            }
            list[p.position] = p;
            if (eventAdded != null)
                eventAdded(p);
        }
    }

    /// <summary>
    /// Marlin keeps its settings behind M503/M500, not in an EPR: listing; only the OnEEPROMMarlinAdded
    /// delegate refers to this type.
    /// </summary>
    public class EEPROMMarlinStorage
    {
    }
}
