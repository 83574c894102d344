/*
 * Declares an activation-level enum, a value-change delegate, and a button that paints a filled
 * right-pointing triangle over its normal look, grey when disabled.
 */
using System.Windows.Forms;

namespace RalriFen.view.utils
{
    public enum ActivateType
    {
        NoActivation = 0,
        Registered,
        Activated
    }
    public delegate void ArrowValueChanged(ArrowButton sender, string value);

    /// <summary>
    /// Button named by ArrowValueChanged; it draws an arrow pointing right in place of a text.
    /// </summary>
    public class ArrowButton : Button
    {
        protected override void OnPaint(PaintEventArgs pevent)
        {
            base.OnPaint(pevent);
            // The triangle is h wide and 2h tall, h being a third of the height; e.g. 30×30 gives
            // h 10 and points (10,5), (20,15), (10,25). Integer division truncates.
            int h = ClientSize.Height / 3, x = ClientSize.Width / 2 - h / 2, y = ClientSize.Height / 2;
            using (System.Drawing.SolidBrush brush = new System.Drawing.SolidBrush(Enabled ? ForeColor : System.Drawing.SystemColors.GrayText))
            {
                pevent.Graphics.FillPolygon(brush, new System.Drawing.Point[] {
                    new System.Drawing.Point(x, y - h), new System.Drawing.Point(x + h, y), new System.Drawing.Point(x, y + h) });
            }
        }
    }
}
