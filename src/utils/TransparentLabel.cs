using System.Drawing;
using System.Windows.Forms;

namespace RalriFen.view.utils
{
    internal class TransparentLabel : Label
    {
        // Image which allows to change it and dynamically update it when changes
        // so that label is always behind component which should be drawn on the image
        private Image _transparentImage;
        /// <summary>
        /// Setting a new image calls Invalidate, so the label repaints with it on the next paint
        /// pass.
        /// </summary>
        public Image TransparentImage
        {
            get
            {
                return _transparentImage;
            }
            set
            {
                _transparentImage = value;
                Invalidate();
            }
        }

        /// <summary>
        /// Without an image, the back colour is filled over whatever the base call drew.
        /// </summary>
        protected override void OnPaintBackground(PaintEventArgs pevent)
        {
            // Remember to call the base class, unless you are inheriting directly from
            // Control, you should always call the base implementation for drawing the 
            // parent's themed and/or styled background
            base.OnPaintBackground(pevent);

            // Update the background of the Image if we have one 
            if (TransparentImage != null)
            {
                Graphics gfx = pevent.Graphics;

                // We need to move the label context to the parent's origin
                gfx.TranslateTransform(-Left, -Top);
                // After the translation, Point.Empty lands on the parent's origin. The image is
                // assumed to cover the parent at its own pixel size, since it is drawn unscaled.
                gfx.DrawImageUnscaled(TransparentImage, Point.Empty);
                // Undoes the shift above, so the text painted later in OnPaint is drawn at the
                // label's own origin.
                gfx.TranslateTransform(Left, Top);
            }
            else
                using (SolidBrush backBrush = new SolidBrush(BackColor))
                    pevent.Graphics.FillRectangle(backBrush, ClientRectangle);
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            // Now all we need to do is paint
            base.OnPaint(e);
        }
    }
}
