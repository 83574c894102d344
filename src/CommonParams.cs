/*
 * Holds four general print settings of a material profile as byte and ushort values, with value
 * equality over all four. Filament owns one instance, fills it from record bytes 63 and 68 to 71
 * on import and writes the same fields back to those offsets on export.
 */
using System;

namespace RalriFen.view
{
    [Serializable]
    public class CommonParams : IEquatable<CommonParams>
    {
        byte firstLayerHeight = 100;
        ushort price;
        byte flowrate = 100;
        byte zHop;              //рывок по Z на быстрых перемещениях

        public byte FirstLayerHeight { get { return firstLayerHeight; } set { firstLayerHeight = value; } }
        public ushort Price { get { return price; } set { price = value; } }
        public byte Flowrate { get { return flowrate; } set { flowrate = value; } }
        public byte ZHop { get { return zHop; } set { zHop = value; } }

        public CommonParams() { }
        /// <summary>
        /// No setter in this class clamps, so the constructor and the properties store any value of
        /// the field's type as given.
        /// </summary>
        public CommonParams(byte _firstLayerHeight, ushort _price, byte _flowrate, byte _zHop)
        {
            firstLayerHeight = _firstLayerHeight;
            price = _price;
            flowrate = _flowrate;
            zHop = _zHop;
        }
        public bool Equals(CommonParams other)
        {
            if (other == null)
                return false;
            if (Object.ReferenceEquals(this, other))
                return true;
            return this.FirstLayerHeight.Equals(other.FirstLayerHeight)
                && this.Price.Equals(other.Price)
                && this.Flowrate.Equals(other.Flowrate)
                && this.ZHop.Equals(other.ZHop);
        }
    }
}
