using System;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace RalriFen.view.utils
{
    /// <summary>
    /// Round image button: the control is clipped to the ellipse inside its bounds, so only the
    /// round image reacts and is drawn.
    /// </summary>
    public class RoundButton : Button
    {
        public RoundButton()
        {
            UpdateRegion();
        }

        private void UpdateRegion()
        {
            using (GraphicsPath path = new GraphicsPath())
            {
                path.AddEllipse(0, 0, Width, Height);
                Region = new System.Drawing.Region(path);
            }
        }

        protected override void OnResize(EventArgs e)
        {
            base.OnResize(e);
            UpdateRegion();
        }
    }
}
