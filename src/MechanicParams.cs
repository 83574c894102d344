/*
 * Holds the extrusion movement settings of a material profile, namely speeds and lengths for
 * extract, purge, retract and unretract, with value equality over all seven. Filament reads them
 * from record bytes 50 and 53 to 58 through the setters and writes them back to the same bytes on
 * export.
 */
using System;

namespace RalriFen.view
{
    [Serializable]
    public class MechanicParams : IEquatable<MechanicParams>
    {
        byte extractSpeed = 2;
        byte purgeSpeed = 2;
        byte retractSpeed = 20;
        byte unretractSpeed = 20;
        byte purgeLength = 2;
        byte retractLength = 2;
        byte unretractLength = 2;

        /// <summary>
        /// ExtractSpeed is the only setter here without a ceiling, so any byte value up to 255 is
        /// kept.
        /// </summary>
        public byte ExtractSpeed { get { return extractSpeed; } set { extractSpeed = value; } }
        /// <summary>
        /// The speeds and the purge length cap at 100, while the retract and unretract lengths cap
        /// at 50, so storing 80 through RetractLength reads back as 50.
        /// </summary>
        public byte PurgeSpeed { get { return purgeSpeed; } set { purgeSpeed = value > 100 ? (byte)100 : value; } }
        public byte RetractSpeed { get { return retractSpeed; } set { retractSpeed = value > 100 ? (byte)100 : value; } }
        public byte UnretractSpeed { get { return unretractSpeed; } set { unretractSpeed = value > 100 ? (byte)100 : value; } }
        public byte PurgeLength { get { return purgeLength; } set { purgeLength = value > 100 ? (byte)100 : value; } }
        public byte RetractLength { get { return retractLength; } set { retractLength = value > 50 ? (byte)50 : value; } }
        public byte UnretractLength { get { return unretractLength; } set { unretractLength = value > 50 ? (byte)50 : value; } }

        public MechanicParams() { }

        /// <summary>
        /// Assigns the fields directly, bypassing every setter clamp above.
        /// </summary>
        public MechanicParams(byte _extractSpeed, byte _purgeSpeed, byte _retractSpeed, byte _unretractSpeed, byte _purgeLength, byte _retractLength, byte _unretractLength)
        {
            extractSpeed = _extractSpeed;
            purgeSpeed = _purgeSpeed;
            retractSpeed = _retractSpeed;
            unretractSpeed = _unretractSpeed;
            purgeLength = _purgeLength;
            retractLength = _retractLength;
            unretractLength = _unretractLength;
        }

        public bool Equals(MechanicParams other)
        {
            if (other == null)
                return false;
            if (Object.ReferenceEquals(this, other))
                return true;

            return this.ExtractSpeed.Equals(other.ExtractSpeed)
                && this.PurgeSpeed.Equals(other.PurgeSpeed)
                && this.RetractSpeed.Equals(other.RetractSpeed)
                && this.UnretractSpeed.Equals(other.UnretractSpeed)
                && this.PurgeLength.Equals(other.PurgeLength)
                && this.RetractLength.Equals(other.RetractLength)
                && this.UnretractLength.Equals(other.UnretractLength);
        }
    }
}
