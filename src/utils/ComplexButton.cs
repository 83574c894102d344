/*
 * Declares enums for progress display style and button state, and delegates whose signatures match
 * the WinForms DrawItem, MeasureItem and drop-down event handlers.
 */
using System;
using System.Windows.Forms;
namespace RalriFen.view.utils
{
    public enum AnimatedProgressStyle
    {
        Progress = 0,
        Animated,
        None
    }
    public enum ComplexButtonState
    {
        cbsSimpleButton = 0,
        cbsMouseActionButton,
        cbsFlatButton,
        cbsDeactivatedButton
    };
    public delegate void BNDrawItemEventHandler(object sender, DrawItemEventArgs e);
    public delegate void BNMeasureItemEventHandler(object sender, MeasureItemEventArgs e);
    public delegate void BNDroppedDownEventHandler(object sender, EventArgs e);
}
