/*
 * Holds the temperature and timing settings of a material profile, with value equality over all
 * seven. Filament reads them through the setters from single bytes 49, 51 and 52 and from two-byte
 * values at offsets 64, 66, 72 and 74, and writes them back to the same offsets.
 */
using System;

namespace RalriFen.view
{
    [Serializable]
    public class TemperatureParams : IEquatable<TemperatureParams>
    {
        ushort extrTemp = 200;
        byte bedTemp;
        byte boxTemp;
        byte radiatorMaxTemp = 50;
        ushort extractTemp = 100;
        ushort coolTemp = 100;
        ushort coolTime;

        /// <summary>
        /// The three ushort temperatures cap at 400, so 450 reads back as 400; CoolTime and BoxTemp
        /// accept any value of their type.
        /// </summary>
        public ushort CoolTemp { get { return coolTemp; } set { coolTemp = value > 400 ? (ushort)400 : value; } }
        public ushort CoolTime { get { return coolTime; } set { coolTime = value; } }
        public ushort ExtrTemp { get { return extrTemp; } set { extrTemp = value > 400 ? (ushort)400 : value; } }
        /// <summary>
        /// BedTemp caps at 140 and RadiatorMaxTemp at 200, both below the byte limit of 255.
        /// </summary>
        public byte BedTemp { get { return bedTemp; } set { bedTemp = value > 140 ? (byte)140 : value; } }
        public byte BoxTemp { get { return boxTemp; } set { boxTemp = value; } }
        public byte RadiatorMaxTemp { get { return radiatorMaxTemp; } set { radiatorMaxTemp = value > 200 ? (byte)200 : value; } }
        public ushort ExtractTemp { get { return extractTemp; } set { extractTemp = value > 400 ? (ushort)400 : value; } }

        public TemperatureParams() { }

        /// <summary>
        /// Assigns the fields directly, so values above the setter ceilings are kept.
        /// </summary>
        public TemperatureParams(ushort _extrTemp, byte _bedTemp, byte _boxTemp, byte _radiatorMaxTemp, ushort _extractTemp, ushort _coolTemp, ushort _coolTime)
        {
            extrTemp = _extrTemp;
            bedTemp = _bedTemp;
            boxTemp = _boxTemp;
            radiatorMaxTemp = _radiatorMaxTemp;
            extractTemp = _extractTemp;
            coolTemp = _coolTemp;
            coolTime = _coolTime;
        }

        public bool Equals(TemperatureParams other)
        {
            if (other == null)
                return false;
            if (Object.ReferenceEquals(this, other))
                return true;

            return this.CoolTemp.Equals(other.CoolTemp)
                && this.CoolTime.Equals(other.CoolTime)
                && this.ExtrTemp.Equals(other.ExtrTemp)
                && this.BedTemp.Equals(other.BedTemp)
                && this.BoxTemp.Equals(other.BoxTemp)
                && this.RadiatorMaxTemp.Equals(other.RadiatorMaxTemp)
                && this.ExtractTemp.Equals(other.ExtractTemp);
        }
    }
}
