/*
 * Draws a button from images instead of the standard look, in one of two modes. In three-slice
 * mode, used when LeftImage, BackgroundImage and RightImage are all set, it draws a left cap, a
 * tiled middle and a right cap. Otherwise, when only the background image is set, it paints that
 * image at its own size over a copy of the parent's pixels. Hovering lightens the images through a
 * shared color matrix, and pressing draws an outline or a click image. In three-slice mode,
 * setting Active shows a pulsing frame driven by one static timer shared by every instance. The
 * mouse overrides only set flags, and OnPaint reads those flags on the next repaint.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.Windows.Forms;

namespace RalriFen.view.utils
{
    public class CommonButton : Button
    {
        /// <summary>
        /// Shared by every instance. Its matrix adds 0.1 to red, green and blue (about 25 of 255),
        /// so images drawn through it appear lighter; it is used only when hovered.
        /// </summary>
        static ImageAttributes attributes = new ImageAttributes();
        /// <summary>
        /// Set on mouse enter and cleared on leave; neither change calls Invalidate, so the flag
        /// takes effect at the next repaint.
        /// </summary>
        bool Hovered = false;
        /// <summary>
        /// True between mouse down and mouse up; selects the gray outline or the click image.
        /// </summary>
        bool Pressed = false;
        /// <summary>
        /// Backing field for Active; the pulse is drawn and advanced only when Enabled is also
        /// true.
        /// </summary>
        bool _active;
        /// <summary>
        /// Three RGB triples, one per row, picked through indexArray to color the active frame.
        /// </summary>
        static int[,] frameArray = {{251,178,12},{251,169,22},{247,163,11}};
        /// <summary>
        /// Order in which frameArray rows are shown: 0, 1, 2, 1, then back to 0, so the color rises
        /// and falls instead of jumping from the last row to the first.
        /// </summary>
        static int[] indexArray = {0,1,2,1};
        /// <summary>
        /// Position in indexArray, from 0 to 3; advanced only by timer ticks while active and
        /// enabled.
        /// </summary>
        int _index;
        /// <summary>
        /// One Windows Forms timer for all buttons, started once in the static constructor; each
        /// active button subscribes its own handler. At 200 ms per tick, a full 4-step cycle takes
        /// 800 ms.
        /// </summary>
        static Timer frameTimer = new Timer();
        static CommonButton()
        {
            // Identity matrix whose last row is the translation added to each channel: red, green
            // and blue are raised and alpha is left unchanged.
            float[][] matrixItems ={new float[] {1, 0, 0, 0, 0},
                                    new float[] {0, 1, 0, 0, 0},
                                    new float[] {0, 0, 1, 0, 0},
                                    new float[] {0, 0, 0, 1, 0},
                                    new float[] {0.1f, 0.1f, 0.1f, 0, 1}};

            ColorMatrix ImageColorMatrix = new ColorMatrix(matrixItems);

            attributes.SetColorMatrix(ImageColorMatrix);

            frameTimer.Interval = 200;
            frameTimer.Start();
        }
        /// <summary>
        /// Runs on the UI thread because it is a Windows Forms timer, so Invalidate can be called
        /// directly. A disabled button that is still active stays subscribed but does not advance.
        /// </summary>
        void frameTimer_Tick(object sender,EventArgs e)
        {
            if(_active && this.Enabled)
            {
                // GetUpperBound(0) is 3 for the 4-entry array, so after index 3 it resets to 0 and
                // selects frameArray row 0 again.
                if(_index == indexArray.GetUpperBound(0))
                {
                    _index = 0;
                }
                else
                {
                    _index++;
                }

                Invalidate();
            }
        }
        /// <summary>
        /// Subscribes to or unsubscribes from the shared timer only when the value changes, so
        /// repeated true assignments never add the handler twice. While subscribed, the static
        /// timer holds a reference to this button through the delegate.
        /// </summary>
        public bool Active
        {
            get{return _active;}
            set
            {
                if(value != _active)
                {
                    _active = value;

                    if(_active)
                    {
                        frameTimer.Tick += new EventHandler(frameTimer_Tick);
                    }
                    else
                    {
                        // A new delegate removes the earlier one because delegates to the same
                        // method on the same instance compare equal.
                        frameTimer.Tick -= new EventHandler(frameTimer_Tick);
                    }
                }
            }
        }
        /// <summary>
        /// Cap images for three-slice mode; OnPaint uses that mode only when both caps and
        /// BackgroundImage are set.
        /// </summary>
        Image _leftImage;
        Image _rightImage;
        /// <summary>
        /// Drawn centered while pressed, and only in single-image mode; without it, pressing shows
        /// the gray outline.
        /// </summary>
        Image _clickImage;
        /// <summary>
        /// Matches Height to the background image if one is already present; the BackgroundImage
        /// setter does the same on later assignments.
        /// </summary>
        public CommonButton()
        {
            if (this.BackgroundImage != null)
            {
                this.Height = this.BackgroundImage.Height;
            }
        }
        public Image ClickImage
        {
            get { return _clickImage; }
            set { _clickImage = value; }
        }
        public Image LeftImage
        {
            get { return _leftImage; }
            set { _leftImage = value; }
        }
        public Image RightImage
        {
            get { return _rightImage; }
            set { _rightImage = value; }
        }
        /// <summary>
        /// Hides the base property, so the Height sync runs only when the image is set through a
        /// CommonButton-typed reference; assigning through a Control or Button reference skips it.
        /// </summary>
        public new Image BackgroundImage
        {
            get { return base.BackgroundImage; }
            set
            {
                base.BackgroundImage = value;
                if (base.BackgroundImage != null)
                {
                    this.Height = base.BackgroundImage.Height;
                }
            }
        }
        /// <summary>
        /// Imitates transparency by clearing, then having the parent paint its background and
        /// content into this graphics, shifted by -Location so the parent's pixels behind the
        /// button line up with the button's origin. The clip rectangle is moved into parent
        /// coordinates for the parent's paint arguments. Save and Restore undo the translation and
        /// smoothing mode even if the parent's painting throws.
        /// </summary>
        protected void PaintTransparentBackground(Graphics graphics, Rectangle clipRect)
        {
            graphics.Clear(Color.Transparent);
            if (this.Parent != null)
            {
                clipRect.Offset(this.Location);
                PaintEventArgs e = new PaintEventArgs(graphics, clipRect);
                GraphicsState state = graphics.Save();
                graphics.SmoothingMode = SmoothingMode.HighSpeed;
                try
                {
                    graphics.TranslateTransform(-this.Location.X, -this.Location.Y);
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
        /// <summary>
        /// base.OnPaint draws the standard button first, and the custom layers are painted over it
        /// in the order frame, images, outline, text, so later layers cover earlier ones. With
        /// BackgroundImage unset, only the standard drawing appears.
        /// </summary>
        protected override void OnPaint(PaintEventArgs pevent)
        {
            base.OnPaint(pevent);

            if (_leftImage != null && BackgroundImage != null && _rightImage != null)
            {
                // Middle strip between the caps, tiled with the background image: a width of 100
                // with a 10-px left cap and a 12-px right cap gives x 10 and width 78. Its height
                // is the background image's height, not the control's.
                RectangleF NewBgRect = new RectangleF(this.ClientRectangle.Left + _leftImage.Width, this.ClientRectangle.Top,
                    this.ClientRectangle.Width - _leftImage.Width - _rightImage.Width, this.BackgroundImage.Height);

                RectangleF LeftRect = new RectangleF(this.ClientRectangle.Left,this.ClientRectangle.Top,
                    _leftImage.Width, _leftImage.Height);

                // The right cap is anchored at the control's right edge using Width minus the
                // cap's width.
                RectangleF RightRect = new RectangleF(this.Width - _rightImage.Width,this.ClientRectangle.Top,
                    _rightImage.Width, _rightImage.Height);

                // Fills the whole client area with the current pulse color; the inset pieces drawn
                // below leave it visible as a border.
                if(_active && this.Enabled)
                {
                    using(SolidBrush frameBrush = new SolidBrush(Color.FromArgb(frameArray[indexArray[_index],0],
                        frameArray[indexArray[_index],1],frameArray[indexArray[_index],2])))
                    {
                        pevent.Graphics.FillRectangle(frameBrush, this.ClientRectangle);
                    }
                }

                if(Hovered)
                {
                    Rectangle r = new Rectangle(0, 0,_leftImage.Width,_leftImage.Height);

                    // The source rectangle covers the whole image so the lightening applies to all
                    // of it. The brush is translated so the texture starts at the piece's corner
                    // instead of the control's origin.
                    using(TextureBrush enhancedTextureForeBrush = new TextureBrush(_leftImage, r, attributes))
                    {
                        enhancedTextureForeBrush.TranslateTransform(LeftRect.X, LeftRect.Y);

                        pevent.Graphics.FillRectangle(enhancedTextureForeBrush, LeftRect);
                    }

                    r = new Rectangle(0, 0,_rightImage.Width,_rightImage.Height);

                    using(TextureBrush enhancedTextureForeBrush = new TextureBrush(_rightImage, r, attributes))
                    {
                        enhancedTextureForeBrush.TranslateTransform(RightRect.X, RightRect.Y);

                        pevent.Graphics.FillRectangle(enhancedTextureForeBrush, RightRect);
                    }

                    r = new Rectangle(0, 0, this.BackgroundImage.Width, this.BackgroundImage.Height);

                    using(TextureBrush enhancedTextureForeBrush = new TextureBrush(this.BackgroundImage, r, attributes))
                    {
                        // Tile repeats the background across the middle strip when the strip is
                        // wider than the image.
                        enhancedTextureForeBrush.WrapMode = System.Drawing.Drawing2D.WrapMode.Tile;

                        enhancedTextureForeBrush.TranslateTransform(NewBgRect.X, NewBgRect.Y);

                        pevent.Graphics.FillRectangle(enhancedTextureForeBrush, NewBgRect);
                    }
                }
                else
                {
                    using(TextureBrush TextureForeBrush = new TextureBrush(_leftImage))
                    {
                        if(_active && this.Enabled)
                        {
                            // Inflate(-1.5, -3) narrows the cap by 3 and shortens it by 6 around
                            // its center, then the offset moves it right by 1.5. A 10x30 cap at
                            // 0,0 becomes 7x24 at 3,3, exposing a 3-px frame on the left, top and
                            // bottom.
                            LeftRect.Inflate(-1.5f,-3 );
                            LeftRect.Offset(1.5f,0);
                        }

                        TextureForeBrush.TranslateTransform(LeftRect.X, LeftRect.Y);

                        pevent.Graphics.FillRectangle(TextureForeBrush, LeftRect);
                    }

                    using(TextureBrush TextureForeBrush = new TextureBrush(_rightImage))
                    {
                        if(_active && this.Enabled)
                        {
                            RightRect.Inflate(-1.5f,-3 );
                            // The offset cancels the 1.5-px shift from inflating, so the right cap
                            // keeps its x and loses 3 px from its right side instead.
                            RightRect.Offset(-1.5f,0);
                        }

                        TextureForeBrush.TranslateTransform(RightRect.X, RightRect.Y);

                        pevent.Graphics.FillRectangle(TextureForeBrush, RightRect);
                    }

                    using(TextureBrush textureForeBrush = new TextureBrush(this.BackgroundImage))
                    {
                        if(_active && this.Enabled)
                        {
                            // Shrinks only vertically, 3 px at the top and bottom; the caps supply
                            // the side borders.
                            NewBgRect.Inflate(0,-3);
                        }

                        // Translating after the inset aligns the texture with the shrunk
                        // rectangle, so the image's right and bottom edges are cropped rather than
                        // scaled.
                        textureForeBrush.TranslateTransform(NewBgRect.X, NewBgRect.Y);

                        pevent.Graphics.FillRectangle(textureForeBrush, NewBgRect);
                    }
                }

                if (Pressed)
                {
                    using (Pen GrayPen = new Pen(Color.DarkGray))
                    {
                        Rectangle r = this.ClientRectangle;
                        // DrawRectangle with a 1-px pen covers one pixel past Width and Height, so
                        // both are reduced to keep the outline inside the control.
                        r.Width -= 1;
                        r.Height -= 1;
                        pevent.Graphics.DrawRectangle(GrayPen, r);
                    }
                }

                using (SolidBrush fontBrush = new SolidBrush(this.ForeColor))
                {
                    System.Drawing.StringFormat format = new System.Drawing.StringFormat();
                    format.Alignment = System.Drawing.StringAlignment.Center;
                    format.LineAlignment = System.Drawing.StringAlignment.Center;
                    pevent.Graphics.DrawString(this.Text, this.Font, fontBrush, this.ClientRectangle, format);
                }
            }
            else if(BackgroundImage != null)
            {
                // Single-image mode: the parent's pixels go down first. BackColor and the image
                // are then drawn at the image's own size from the origin, not stretched to the
                // control.
                PaintTransparentBackground(pevent.Graphics, this.ClientRectangle);

                Rectangle r = new Rectangle(0, 0, this.BackgroundImage.Width, this.BackgroundImage.Height);

                // A transparent BackColor skips the fill, so the parent shows through transparent
                // parts of the image.
                if (this.BackColor != Color.Transparent)
                {
                    using(SolidBrush sb = new SolidBrush(this.BackColor))
                    {
                        pevent.Graphics.FillRectangle(sb, r);
                    }
                }

                if(Hovered)
                {
                    using (TextureBrush enhancedTextureForeBrush = new TextureBrush(this.BackgroundImage, r, attributes))
                    {
                        pevent.Graphics.FillRectangle(enhancedTextureForeBrush, r);
                    }
                }
                else
                {
                    using(TextureBrush textureForeBrush = new TextureBrush(this.BackgroundImage))
                    {
                        pevent.Graphics.FillRectangle(textureForeBrush, r);
                    }
                }

                if (Pressed)
                {
                    if (_clickImage == null)
                    {
                        using (Pen GrayPen = new Pen(Color.DarkGray))
                        {
                            Rectangle t = this.ClientRectangle;
                            t.Width -= 1;
                            t.Height -= 1;
                            pevent.Graphics.DrawRectangle(GrayPen, t);
                        }
                    }
                    else
                    {
                        // Repaints the parent over everything drawn so far, so while pressed only
                        // the parent's pixels, the click image and the text show.
                        PaintTransparentBackground(pevent.Graphics, this.ClientRectangle);

                        using(TextureBrush textureForeBrush = new TextureBrush(this._clickImage))
                        {
                            // Centered with integer division: an 80x40 client and a 32x32 image
                            // give 24,4. An image larger than the client gets negative offsets and
                            // is clipped.
                            r = new Rectangle((this.ClientRectangle.Width - this._clickImage.Width) / 2,
                                   (this.ClientRectangle.Height - this._clickImage.Height) / 2,
                                   this._clickImage.Width, this._clickImage.Height);

                            textureForeBrush.TranslateTransform((this.ClientRectangle.Width - this._clickImage.Width) / 2,
                                   (this.ClientRectangle.Height - this._clickImage.Height) / 2);

                            pevent.Graphics.FillRectangle(textureForeBrush, r);
                        }
                    }
                }

                using (SolidBrush fontBrush = new SolidBrush(this.ForeColor))
                {
                    System.Drawing.StringFormat format = new System.Drawing.StringFormat();
                    format.Alignment = System.Drawing.StringAlignment.Center;
                    format.LineAlignment = System.Drawing.StringAlignment.Center;

                    pevent.Graphics.DrawString(this.Text, this.Font, fontBrush,this.ClientRectangle, format);
                }
            }
        }
    
        /// <summary>
        /// Hovering turns the pulse off until Active is set again; leaving the button does not
        /// restore it.
        /// </summary>
        protected override void OnMouseEnter(EventArgs e)
        {
            Active = false;

            base.OnMouseEnter(e);
            Hovered = true;
        }

        protected override void OnMouseLeave(EventArgs e)
        {
            base.OnMouseLeave(e);
            Hovered = false;
        }

        protected override void OnMouseDown(MouseEventArgs mevent)
        {
            Pressed = true;
            base.OnMouseDown(mevent);
        }

        protected override void OnMouseUp(MouseEventArgs mevent)
        {
            Pressed = false;

            base.OnMouseUp(mevent);
        }
    }
}
