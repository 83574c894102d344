using System.Text;

namespace RalriFen.model
{
    /// <summary>
    /// A stored G-code line: its text as bytes (GCodeCompressed.enc) and the layer it belongs to.
    /// </summary>
    public class GCodeShort
    {
        public byte[] text;
        public int layer;

        public GCodeShort(byte[] text)
        {
            this.text = text;
        }
    }

    /// <summary>
    /// Encoding of the stored lines (GCodeShort.text) and of the lines sent to a printer.
    /// </summary>
    public static class GCodeCompressed
    {
        public static Encoding enc = new UTF8Encoding(false);
    }
}
