/*
 * Draws a button with an icon near the top and text at the bottom over a tiled resource image, all
 * painted on top of a copy of its parent's pixels. The icon and text color depend on Enabled, the
 * public Clicked field and a hover flag set by the mouse overrides. A disabled, unclicked button
 * shows the normal icon lightened through a shared color matrix, with gray text.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Imaging;
using System.Drawing.Drawing2D;

namespace RalriFen.view.utils
{
    public class CustomButton : Button
    {
        /// <summary>
        /// Set while the mouse is over the button; when enabled, this or Clicked selects the
        /// selected icon.
        /// </summary>
        protected bool Selected;
        /// <summary>
        /// Set from outside; when true, the selected icon and ForeColor text are kept even while
        /// disabled. Changing it does not trigger a repaint.
        /// </summary>
        public bool Clicked;

        private Image _selectedImage;
        private Image _normalImage;

        /// <summary>
        /// Adds 0.2 to red, green and blue, lightening the icon of a disabled, unclicked button.
        /// </summary>
        private static ImageAttributes attributes;

        static CustomButton()
        {
            float[][] matrixItems ={new float[] {1, 0, 0, 0, 0},
                                    new float[] {0, 1, 0, 0, 0},
                                    new float[] {0, 0, 1, 0, 0},
                                    new float[] {0, 0, 0, 1, 0},
                                    new float[] {0.2f, 0.2f, 0.2f, 0, 1}};

            ColorMatrix ImageColorMatrix = new ColorMatrix(matrixItems);

            attributes = new ImageAttributes();
            attributes.SetColorMatrix(ImageColorMatrix);
        }

        /// <summary>
        /// These settings affect only the base drawing; OnPaint positions the icon and text itself.
        /// </summary>
        public CustomButton()
        {
            this.TextAlign = ContentAlignment.BottomCenter;
            this.ImageAlign = ContentAlignment.TopCenter;
            this.TextImageRelation = TextImageRelation.Overlay;
        }

        /// <summary>
        /// Always passes false, so the button never takes the default-button appearance, whatever
        /// the form requests.
        /// </summary>
        public override void NotifyDefault(bool value)
        {
            base.NotifyDefault(false);
        }

        public Image SelectedImage
        {
            get { return _selectedImage; }
            set { _selectedImage = value; }
        }

        public Image NormalImage
        {
            get { return _normalImage; }
            set { _normalImage = value; }
        }

        /// <summary>
        /// Unlike CommonButton's version, it does not clear first, and OnPaint passes it the paint
        /// clip rectangle rather than the client rectangle.
        /// </summary>
        protected void PaintTransparentBackground(Graphics graphics, Rectangle clipRect)
        {
            if (this.Parent != null)
            {
                clipRect.Offset(this.Location);

                GraphicsState state = graphics.Save();
                graphics.TranslateTransform(-this.Location.X, -this.Location.Y);
                graphics.SmoothingMode = SmoothingMode.HighSpeed;

                PaintEventArgs e = new PaintEventArgs(graphics, clipRect);
                try
                {
                    this.InvokePaintBackground(this.Parent, e);
                    this.InvokePaint(this.Parent, e);
                }
                finally
                {
                    graphics.Restore(state);
                    clipRect.Offset(-this.Location.X, -this.Location.Y);
                }
            }
        }

        protected override void OnPaint(PaintEventArgs pevent)
        {
            base.OnPaint(pevent);

            PaintTransparentBackground(pevent.Graphics, pevent.ClipRectangle);

            // Tiles the resource image from the client origin over the whole client area, covering
            // the parent's pixels wherever the image is opaque.
            using (TextureBrush TextureForeBrush = new TextureBrush(Properties.Resources.button))
            {
                TextureForeBrush.TranslateTransform(this.ClientRectangle.X, this.ClientRectangle.Y);
                pevent.Graphics.FillRectangle(TextureForeBrush, this.ClientRectangle);
            }

            Color TextColor;
            Image icon = null;
            // Disabled and clicked gives the selected icon with ForeColor text. Disabled and not
            // clicked gives the normal icon with gray 105,105,105 text. Enabled gives the selected
            // icon when hovered or clicked, otherwise the normal one. A missing image leaves icon
            // null, and no icon is drawn.
            if (!this.Enabled)
            {
                if (Clicked)
                {
                    TextColor = this.ForeColor;

                    if (_selectedImage != null)
                    {
                        icon = _selectedImage;
                    }
                }
                else
                {
                    TextColor = System.Drawing.Color.FromArgb(105, 105, 105);

                    if (_normalImage != null)
                    {
                        icon = _normalImage;
                    }
                }
            }
            else
            {
                TextColor = this.ForeColor;

                if (Selected || Clicked)
                {
                    if (_selectedImage != null)
                    {
                        icon = _selectedImage;
                    }
                }
                else
                {
                    if (_normalImage != null)
                    {
                        icon = _normalImage;
                    }
                }
            }


            if (icon != null)
            {
                Rectangle r;
                r = new Rectangle();
                // Horizontally centered using integer halves: Width 80 and a 32-px icon give x 24.
                // Vertically, it sits Padding.Top below the top.
                r.X = this.ClientRectangle.X + (this.Width / 2 - icon.Width / 2);
                r.Y = this.ClientRectangle.Y + this.Padding.Top;
                r.Width = icon.Width;
                r.Height = icon.Height;

                // Same condition as the gray text color, so the lightened icon always pairs with
                // gray text.
                if (!this.Enabled && !Clicked)
                {
                    Rectangle r1 = new Rectangle(0, 0, icon.Width, icon.Height);
                    using (TextureBrush TextureForeBrush = new TextureBrush(icon, r1, attributes))
                    {
                        TextureForeBrush.TranslateTransform(r.X, r.Y);
                        pevent.Graphics.FillRectangle(TextureForeBrush, r);
                    }
                }
                else
                {
                    using (TextureBrush TextureForeBrush = new TextureBrush(icon))
                    {
                        TextureForeBrush.TranslateTransform(r.X, r.Y);
                        pevent.Graphics.FillRectangle(TextureForeBrush, r);
                    }
                }
            }

            using (SolidBrush fontBrush = new SolidBrush(TextColor))
            {
                System.Drawing.StringFormat format = new System.Drawing.StringFormat();
                format.Alignment = System.Drawing.StringAlignment.Center;
                // Far places the text at the bottom, and shrinking the height by Padding.Bottom
                // lifts it: a height of 60 with bottom padding 5 ends the text at 55.
                format.LineAlignment = System.Drawing.StringAlignment.Far;

                Rectangle r = this.ClientRectangle;
                r.Height -= this.Padding.Bottom;

                pevent.Graphics.DrawString(Text, Font, fontBrush, r, format);
            }
        }

        /// <summary>
        /// Only sets the hover flag and calls no Invalidate, so the icon changes at the next
        /// repaint.
        /// </summary>
        protected override void OnMouseEnter(EventArgs e)
        {
            base.OnMouseEnter(e);
            Selected = true;
        }

        protected override void OnMouseLeave(EventArgs e)
        {
            base.OnMouseLeave(e);
            Selected = false;
        }
    }
}
