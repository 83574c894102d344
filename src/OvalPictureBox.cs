using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace RalriFen.view
{
    /// <summary>
    /// PictureBox clipped to the ellipse inscribed in its bounds (the round model thumbnail).
    /// </summary>
    public class OvalPictureBox : PictureBox
    {
        public OvalPictureBox()
        {
            UpdateRegion();
        }

        private GraphicsPath EllipsePath()
        {
            GraphicsPath path = new GraphicsPath();
            path.AddEllipse(0, 0, Width, Height);
            return path;
        }

        private void UpdateRegion()
        {
            using (GraphicsPath path = EllipsePath())
            {
                Region = new Region(path);
            }
        }

        protected override void OnResize(EventArgs e)
        {
            base.OnResize(e);
            UpdateRegion();
        }

        protected override void OnPaint(PaintEventArgs pe)
        {
            // The region clips the window; the clip here keeps the corners clean where the
            // window system ignores regions.
            using (GraphicsPath path = EllipsePath())
            {
                pe.Graphics.SetClip(path, CombineMode.Intersect);
                base.OnPaint(pe);
            }
        }
    }
}
