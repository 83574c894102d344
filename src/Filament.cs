/*
 * Models a complete material profile made of four parameter groups plus a name, an ID and a
 * version, and converts it to and from one text line. ExportFilament packs the fields into a fixed
 * byte layout, adds an additive checksum over the first 100 bytes and hex-encodes the result after
 * a prefix. ImportFilament reverses this and assigns fields only when the checksum matches. Import
 * writes into the existing parameter objects, so they must be non-null before it is called. The
 * Name setter and the parameter setters clamp incoming values, so a round trip can change
 * out-of-range data.
 */
using System;
using System.IO;
using System.Linq;
using System.Text;
using RalriFen.model;

namespace RalriFen.view
{
    /// <summary>
    /// A full material profile. It round-trips through a 108-byte record written as a hex line
    /// after the 17-character prefix ";renveraFilament1" (or 2). 17 + 216 hex chars = 233.
    /// </summary>
    [Serializable]
    public class Filament : IEquatable<Filament>
    {
        /// <summary>
        /// An exported line without its line break has this length only when index is a single
        /// digit; index 10 gives an 18-character prefix.
        /// </summary>
        public const int ProfileLength = 233;

        /// <summary>
        /// These are flag bits at the top of ID; a new profile starts with USER_MASK set and
        /// SOLUBLE_MASK clear.
        /// </summary>
        public const uint USER_MASK = 0x80000000;
        public const uint SOLUBLE_MASK = 0x40000000;

        public CommonParams CommonParams;
        public CoolingParams CoolingParams;
        public TemperatureParams TemperatureParams;
        public MechanicParams MechanicParams;

        public bool IsSoluble { get { return (id & SOLUBLE_MASK) == SOLUBLE_MASK; } }
        public string Name
        {
            get { return name; }
            set
            {
                // Strips the NUL padding that the fixed 40-byte name field leaves after short
                // names on import, then cuts to 40 characters; code page 1251 is single-byte, so
                // 40 characters fit the 40-byte field on export.
                var str = value.Trim('\0');
                if (str.Length > 40)
                    name = str.Substring(0, 40);
                else
                    name = str;
            }
        }
        public bool IsUser { get { return (id & USER_MASK) == USER_MASK; } }
        public uint ID { get { return id; } set { id = value; } }
        public byte ProfileVersion { get { return profileVersion; } set { profileVersion = value; } }

        string name = Trans.T("S_PROFILE_NEW");
        uint id = USER_MASK;
        byte profileVersion = 1;

        public Filament()
        {
            this.CommonParams = new CommonParams();
            this.CoolingParams = new CoolingParams();
            this.TemperatureParams = new TemperatureParams();
            this.MechanicParams = new MechanicParams();
        }

        /// <summary>
        /// Assigns name directly, so the Name setter's trimming and length cut are skipped, and it
        /// keeps the given parameter objects by reference.
        /// </summary>
        public Filament(string _name, uint _id, byte _profileV, CommonParams cp, CoolingParams CoolP, TemperatureParams tp, MechanicParams mp)
        {
            name = _name;
            id = _id;
            profileVersion = _profileV;
            this.CommonParams = cp;
            this.CoolingParams = CoolP;
            this.TemperatureParams = tp;
            this.MechanicParams = mp;
        }

        public bool Equals(Filament other)
        {
            if (other == null)
                return false;
            if (Object.ReferenceEquals(this, other))
                return true;
            return this.CommonParams.Equals(other.CommonParams)
                && this.CoolingParams.Equals(other.CoolingParams)
                && this.TemperatureParams.Equals(other.TemperatureParams)
                && this.MechanicParams.Equals(other.MechanicParams)
                && this.Name.Equals(other.Name)
                && this.ID.Equals(other.ID)
                && this.ProfileVersion.Equals(other.ProfileVersion);
        }

        public bool ImportFilament(string filamentString)
        {
            bool imported = false;
            // Drops the 17-character line prefix (";renveraFilament" and the index digit) before the
            // hex payload. Any leftover text must be valid hex of even length, or the parse throws.
            filamentString = filamentString.Remove(0, 17);
            // Non-hex text throws here, before any field has changed.
            var buf = StringToByteArray(filamentString);
            uint computedCrc = 0;
            uint storedCrc;

            // Reading bytes 0 to 103 needs at least 208 hex characters after the prefix, or
            // indexing throws; any extra bytes are ignored.
            for (int i = 0; i < 100; i++)
                computedCrc += buf[i];
            storedCrc = BitConverter.ToUInt32(buf, 100);
            // On a mismatch the method returns false and leaves every field unchanged.
            if (computedCrc == storedCrc)
            {
                Name = Encoding.GetEncoding(1251).GetString(buf, 0, 40);
                // Bytes 44 to 47, which export writes as zero, are not read back.
                ID = BitConverter.ToUInt32(buf, 40);

                // These assignments go through the clamping setters, so a stored bed temperature
                // byte of 150, for example, yields BedTemp 140.
                this.CoolingParams.CoolModelKoeff = buf[48];
                this.TemperatureParams.RadiatorMaxTemp = buf[49];
                this.MechanicParams.ExtractSpeed = buf[50];
                
                this.TemperatureParams.BedTemp = buf[51];
                this.TemperatureParams.BoxTemp = buf[52];
                this.MechanicParams.PurgeLength = buf[53];
                
                this.MechanicParams.PurgeSpeed = buf[54];
                this.MechanicParams.RetractLength = buf[55];
                this.MechanicParams.RetractSpeed = buf[56];
                
                this.MechanicParams.UnretractLength = buf[57];
                this.MechanicParams.UnretractSpeed = buf[58];
                this.CoolingParams.MinLayerTime = buf[59];
                
                this.CoolingParams.CoolBoxKoeff = buf[60];
                this.CoolingParams.CirculationBoxKoeff = buf[61];
                ProfileVersion = buf[62];
                
                this.CommonParams.FirstLayerHeight = buf[63];
                // Two-byte fields are read in BitConverter's platform byte order, the same order
                // export used to write them.
                this.TemperatureParams.ExtrTemp = BitConverter.ToUInt16(buf, 64);
                this.TemperatureParams.ExtractTemp = BitConverter.ToUInt16(buf, 66);
                
                this.CommonParams.Price = BitConverter.ToUInt16(buf, 68);
                this.CommonParams.Flowrate = buf[70];
                this.CommonParams.ZHop = buf[71];
                
                this.TemperatureParams.CoolTemp = BitConverter.ToUInt16(buf, 72);
                this.TemperatureParams.CoolTime = BitConverter.ToUInt16(buf, 74);
                imported = true;
            }
            return imported;
        }

        public string ExportFilament(int index)
        {
            string buffer = string.Empty;
            byte[] b;
            // Offsets 76 to 99 are never written below, so they stay zero and still count in the
            // checksum.
            var buf = new byte[108];
            Array.Clear(buf, 0, 108);
            // Through the Name setter, Name holds at most 40 single-byte characters, so this copy
            // cannot reach the ID at offset 40.
            b = Encoding.GetEncoding(1251).GetBytes(Name);
            Array.Copy(b, 0, buf, 0, b.Length);
            b = BitConverter.GetBytes(ID);
            Array.Copy(b, 0, buf, 40, b.Length);
            // GetBytes of the int literal 0 gives four zero bytes, which fill offsets 44 to 47.
            b = BitConverter.GetBytes(0);
            Array.Copy(b, 0, buf, 44, b.Length);

            buf[48] = this.CoolingParams.CoolModelKoeff;
            buf[49] = this.TemperatureParams.RadiatorMaxTemp;
            buf[50] = this.MechanicParams.ExtractSpeed;
            buf[51] = this.TemperatureParams.BedTemp;
            buf[52] = this.TemperatureParams.BoxTemp;
            buf[53] = this.MechanicParams.PurgeLength;
            buf[54] = this.MechanicParams.PurgeSpeed;
            buf[55] = this.MechanicParams.RetractLength;

            buf[56] = this.MechanicParams.RetractSpeed;
            buf[57] = this.MechanicParams.UnretractLength;
            buf[58] = this.MechanicParams.UnretractSpeed;
            buf[59] = this.CoolingParams.MinLayerTime;

            buf[60] = this.CoolingParams.CoolBoxKoeff;
            buf[61] = this.CoolingParams.CirculationBoxKoeff;
            buf[62] = ProfileVersion;
            buf[63] = this.CommonParams.FirstLayerHeight;

            b = BitConverter.GetBytes(this.TemperatureParams.ExtrTemp);
            Array.Copy(b, 0, buf, 64, b.Length);
            b = BitConverter.GetBytes(this.TemperatureParams.ExtractTemp);
            Array.Copy(b, 0, buf, 66, b.Length);

            b = BitConverter.GetBytes(this.CommonParams.Price);
            Array.Copy(b, 0, buf, 68, b.Length);
            buf[70] = this.CommonParams.Flowrate;
            buf[71] = this.CommonParams.ZHop;

            b = BitConverter.GetBytes(this.TemperatureParams.CoolTemp);
            Array.Copy(b, 0, buf, 72, b.Length);
            b = BitConverter.GetBytes(this.TemperatureParams.CoolTime);
            Array.Copy(b, 0, buf, 74, b.Length);

            //crc
            uint crc = 0;
            // The checksum is a plain byte sum of at most 100 × 255 = 25500, so the uint never
            // wraps. For example, bytes 0x41 and 0x01 with all others zero sum to 0x42. It is
            // stored at offsets 100 to 103, and 104 to 107 stay zero.
            for (int i = 0; i < 100; i++)
                crc += buf[i];
            b = BitConverter.GetBytes(crc);
            Array.Copy(b, 0, buf, 100, b.Length);

            // Import strips 17 characters whatever the digit is, so any single-digit index reads
            // back.
            buffer += string.Format(";renveraFilament{0}", index);
            var str = ByteArrayToString(buf, 0, buf.Length);
            buffer += str;
            buffer += "\r\n";
            return buffer;
        }

        public void ExportFilament(FileStream fs)
        {
            // Always uses index 0, which gives the prefix ;renveraFilament0.
            var buffer = ExportFilament(0);
            AddText(fs, buffer);
        }

        static void AddText(FileStream fs, string value)
        {
            // GetBytes emits no byte-order mark, since the flag only affects the preamble; the
            // line is ASCII, so one byte is written per character.
            byte[] info = new UTF8Encoding(true).GetBytes(value);
            fs.Write(info, 0, info.Length);
        }

        public static string ByteArrayToString(byte[] ba)
        {
            // BitConverter.ToString gives uppercase pairs joined by dashes, such as 0A-41, and
            // removing the dashes gives 0A41.
            string hex = BitConverter.ToString(ba);
            return hex.Replace("-", "");
        }

        public static string ByteArrayToString(byte[] ba, int startIndex, int length)
        {
            string hex = BitConverter.ToString(ba, startIndex, length);
            return hex.Replace("-", "");
        }

        static byte[] StringToByteArray(string hex)
        {
            // Parses each two-character pair that starts at an even position, so 0A41 becomes
            // {0x0A, 0x41}; a string of length 2n yields n bytes.
            return Enumerable.Range(0, hex.Length)
                             .Where(x => x % 2 == 0)
                             .Select(x => Convert.ToByte(hex.Substring(x, 2), 16))
                             .ToArray();
        }
    }
}
