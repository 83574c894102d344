using System;
using System.Globalization;

namespace RalriFen.model
{
    /// <summary>
    /// One G-code command, parsed from a text line: the letter words (G1, X10.5, E0.3, ...) before
    /// any ';' comment. The static format is the invariant number format used for every number
    /// written to or read from G-code.
    /// </summary>
    public class GCode
    {
        public static NumberFormatInfo format = CultureInfo.InvariantCulture.NumberFormat;

        /// <summary> The line as read </summary>
        public string orig;
        private double?[] words = new double?[26];

        public GCode(string line)
        {
            orig = line;
            int end = line.IndexOf(';');
            if (end < 0) end = line.Length;
            int i = 0;
            while (i < end)
            {
                char c = char.ToUpperInvariant(line[i++]);
                if (c < 'A' || c > 'Z') continue;
                int start = i;
                while (i < end && (char.IsDigit(line[i]) || line[i] == '.' || line[i] == '-' || line[i] == '+')) i++;
                double v;
                if (double.TryParse(line.Substring(start, i - start), NumberStyles.Float, format, out v))
                    words[c - 'A'] = v;
            }
        }

        /// <summary> True when the line holds at least one command word </summary>
        public bool hasCode { get { foreach (double? w in words) if (w.HasValue) return true; return false; } }

        public bool has(char letter) { return words[letter - 'A'].HasValue; }
        public double get(char letter) { return words[letter - 'A'] ?? 0; }

        public bool hasG { get { return has('G'); } }
        public bool hasM { get { return has('M'); } }
        public bool hasT { get { return has('T'); } }
        public bool hasX { get { return has('X'); } }
        public bool hasY { get { return has('Y'); } }
        public bool hasZ { get { return has('Z'); } }
        public bool hasE { get { return has('E'); } }
        public bool hasF { get { return has('F'); } }
        public bool hasS { get { return has('S'); } }
        public int G { get { return (int)get('G'); } }
        public int M { get { return (int)get('M'); } }
        public int T { get { return (int)get('T'); } }
        public float X { get { return (float)get('X'); } }
        public float Y { get { return (float)get('Y'); } }
        public float Z { get { return (float)get('Z'); } }
        public float E { get { return (float)get('E'); } }
        public float F { get { return (float)get('F'); } }
        public float S { get { return (float)get('S'); } }

        public override string ToString()
        {
            return orig;
        }
    }
}
