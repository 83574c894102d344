/*
 * Carries a set of slicing settings as EventArgs data: settable properties plus three fixed-size
 * arrays, all of which hold default values until they are assigned.
 */
using System;
using RalriFen.view.utils;

namespace RalriFen.view
{
    public class ProSliceEventArgs : EventArgs
    {
        public PrinterType PrinterType { get; set; }
        public float LayerHeight { get; set; }
        public float FirstLayerHeight { get; set; }
        public int SparseInfill { get; set; }
        public int Infill { get; set; }
        public float PerimWidth { get; set; }
        public float InfillWidth { get; set; }
        public float SeamDepth { get; set; }
        public float SeamGap { get; set; }
        public int SeamJitter { get; set; }
        public int SeamAlignment { get; set; }
        public bool SeamHide { get; set; }
        public bool Support { get; set; }
        public bool Soluble { get; set; }
        public bool Optimum { get; set; }
        public bool Sheathe { get; set; }
        public bool CustomSupport { get; set; }
        public bool Raft { get; set; }
        public int SupportSoplo { get; set; }
        public int SupportDensity { get; set; }
        public int SupportAngle { get; set; }
        public float ZGap { get; set; }
        public float MainXYGap { get; set; }
        public float ZBand { get; set; }
        public float SupportInflate { get; set; }
        public int InterfaceLinesAngle { get; set; }
        public float InterfaceLinesWidth { get; set; }
        public float InterfaceLinesGap { get; set; }
        public float XYGap { get; set; }
        public int AdhesionType { get; set; }
        public float BrimGap { get; set; }
        public float BrimDia { get; set; }
        public float SkinWidth { get; set; }
        public float PerimetersCount { get; set; }
        /// <summary>
        /// SoplosType, FilamentsType and Speeds are public fields, not properties. Each is
        /// allocated at construction with a fixed length (2, 2 and 4), so callers set elements by
        /// index, and the length changes only if the whole array is replaced.
        /// </summary>
        public int[] SoplosType = new int[2];
        /// <summary>
        /// Elements start as the default value of Filament until set, so a reader can't assume that
        /// both slots are filled.
        /// </summary>
        public Filament[] FilamentsType = new Filament[2];
        public int[] Speeds = new int[4];
        public int InfillPattern { get; set; }
    }
}
