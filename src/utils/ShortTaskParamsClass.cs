/*
 * Holds a compact set of task settings (layer, perimeter and infill values, support flags, time,
 * size, creation time, printer type and an icon) together with a Guid, marked serializable, and
 * can produce an independent copy of itself through Clone.
 */
using System;
using System.Drawing;

namespace RalriFen.view.utils
{
    [Serializable]
    public class ShortTaskParamsClass : BaseTaskParams, ICloneable
    {
        
        public int ActiveSoplo { get; set; }

        public float LayerHeight { get; set; }

        public float PerimWidth { get; set; }

        public float InfillWidth { get; set; }

        public int InfillPercent { get; set; }

        public float PerimCount { get; set; }

        public bool Support { get; set; }

        public bool Soluble { get; set; }

        public int Time { get; set; }

        public Image Icon { get; set; }

        public bool IsProUser { get; set; }

        public long TaskSize { get; set; }
        public DateTime TaskCreationTime { get; set; }

        public PrinterType PrinterType { get; set; } = PrinterType.None;

        /// <summary>
        /// Starts as a two-element array; Clone copies whatever array is present, whatever its
        /// length.
        /// </summary>
        public int[] SoplosType = new int[2];

        public object Clone()
        {
            // Copies every property one by one; Icon and SoplosType are cloned rather than shared,
            // so changing the copy's image or array leaves the original as it was, and a null Icon
            // stays null through the ?. operator.
            return new ShortTaskParamsClass()
            {
                Guid = Guid,
                Time = Time,
                LayerHeight = LayerHeight,
                PerimWidth = PerimWidth,
                InfillWidth = InfillWidth,
                InfillPercent = InfillPercent,
                PerimCount = PerimCount,
                Support = Support,
                Soluble = Soluble,
                ActiveSoplo = ActiveSoplo,
                PrinterType = PrinterType,
                IsProUser = IsProUser,
                TaskSize = TaskSize,
                TaskCreationTime = TaskCreationTime,
                Icon = (Image) Icon?.Clone(),
                SoplosType = (int[]) SoplosType.Clone()
            };
        }
    }
}
