using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Imaging;

namespace RalriFen.view.utils
{
    internal class TransparentPanel : Panel
    {
        
        public bool DoubleBuffer
        {
            get
            {
                return DoubleBuffered;
            }
            set
            {
                DoubleBuffered = value;
            }
        }

        protected override void OnPaintBackground(PaintEventArgs e)
        {
            base.OnPaintBackground(e);
            Graphics g = e.Graphics;

            // With no parent, only the base background is drawn.
            if (Parent != null)
            {
                // Get our index in the container
                int index = Parent.Controls.GetChildIndex(this);

                // Draw any the control that lies beneath us
                for (int i = Parent.Controls.Count - 1; i > index; i--)
                {
                    // Higher child indexes sit lower in the z-order, so only siblings behind this
                    // panel are drawn, starting from the back-most.
                    Control c = Parent.Controls[i];

                    // Check to see that the control is visible and that it intersects with our bounds
                    if (c.Bounds.IntersectsWith(Bounds) && c.Visible)
                    {
                        // Load the bitmap
                        Bitmap bmp = new Bitmap(c.Width, c.Height, g);
                        c.DrawToBitmap(bmp, c.ClientRectangle);
                        // Moves the origin to the sibling's position relative to this panel.
                        // Example: sibling at (10,20) and panel at (30,50) gives an offset of
                        // (-20,-30).
                        g.TranslateTransform(c.Left - Left, c.Top - Top);
                        g.DrawImageUnscaled(bmp, Point.Empty);
                        // Reverses the shift above so the next sibling starts from the panel's own
                        // origin.
                        g.TranslateTransform(Left - c.Left, Top - c.Top);

                        // Dispose of the resources
                        bmp.Dispose();
                    }
                }

                // Need to draw background image differently. It must scroll with parent
                if (BackgroundImage != null)
                {
                    // Centres the image in the panel. Example: a 100x60 panel with a 40x20 image
                    // starts at (30,20). A larger image gives negative coordinates and is clipped.
                    Point start = new Point((Width - BackgroundImage.Width) / 2, (Height - BackgroundImage.Height) / 2);
                    g.DrawImageUnscaled(BackgroundImage, start);
                }
            }
        }
    }
}
