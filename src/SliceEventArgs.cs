/*
 * Event data that bundles the slicing settings picked in the view, with two-slot arrays for values
 * kept per nozzle.
 */
using System;
using System.Windows.Forms;
using RalriFen.model;
using RalriFen.view.utils;


namespace RalriFen.view
{   
    //Events
    public class SliceEventArgs : EventArgs
    {
        public PrinterType     PrinterType { get; set; }
        /// <summary>
        /// Both arrays are public fields with exactly two slots. They start filled with zeros and
        /// nulls until a sender fills them.
        /// </summary>
        public int[]           SoplosType = new int[2];
        public Filament[]      FilamentsType = new Filament[2];
        public int             Speed { get; set; }
        public int             LayerHeight { get; set; }
        public int             SupportSoplo { get; set; }
        public int             SupportType { get; set; }
        public bool            OptimumSupport { get; set; }
        public bool            Sheathe { get; set; }
        public int             InfillValue { get; set; }
        public int             Raft { get; set; } 
    }
}
