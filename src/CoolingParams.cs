/*
 * Holds the cooling settings of a material profile, with value equality over all four. Each setter
 * clamps to a ceiling, so assignments through the properties can never exceed it, including
 * Filament's import from record bytes 48, 59, 60 and 61.
 */
using System;

namespace RalriFen.view
{
    [Serializable]
    public class CoolingParams : IEquatable<CoolingParams>
    {
        byte coolModelKoeff;
        byte coolBoxKoeff;
        byte circulationBoxKoeff = 50;
        byte minLayerTime;

        /// <summary>
        /// Values above 100 are stored as 100, so an imported byte of 180 reads back as 100;
        /// MinLayerTime caps at 50 instead.
        /// </summary>
        public byte CoolBoxKoeff { get { return coolBoxKoeff; } set { coolBoxKoeff = value > 100 ? (byte)100 : value; } }
        public byte CirculationBoxKoeff { get { return circulationBoxKoeff; } set { circulationBoxKoeff = value > 100 ? (byte)100 : value; } }
        public byte MinLayerTime { get { return minLayerTime; } set { minLayerTime = value > 50 ? (byte)50 : value; } }
        public byte CoolModelKoeff { get { return coolModelKoeff; } set { coolModelKoeff = value > 100 ? (byte)100 : value; } }

        public CoolingParams() { }

        /// <summary>
        /// Writes the fields directly, so the setter ceilings are bypassed and a value such as 200
        /// is kept as given.
        /// </summary>
        public CoolingParams(byte _coolModelKoeff, byte _coolBoxKoeff, byte _circulationBoxKoeff, byte _minLayerTime)
        {
            coolModelKoeff = _coolModelKoeff;
            coolBoxKoeff = _coolBoxKoeff;
            circulationBoxKoeff = _circulationBoxKoeff;
            minLayerTime = _minLayerTime;
        }

        public bool Equals(CoolingParams other)
        {
            if (other == null)
                return false;
            if (Object.ReferenceEquals(this, other))
                return true;
            return this.CoolBoxKoeff.Equals(other.CoolBoxKoeff)
                && this.CirculationBoxKoeff.Equals(other.CirculationBoxKoeff)
                && this.MinLayerTime.Equals(other.MinLayerTime)
                && this.CoolModelKoeff.Equals(other.CoolModelKoeff);
        }
    }
}
