using System.Drawing;
using System.Windows.Forms;

namespace RalriFen.view.utils
{
    /// <summary>
    /// Panel whose double buffering can be switched from the designer. With IsMyBackgroundDraw
    /// it also draws LeftBottomImage and RightBottomImage into its bottom corners.
    /// </summary>
    public class PanelWithDoubleBuffer : Panel
    {
        private bool _isMyBackgroundDraw;
        private Image _leftBottomImage;
        private Image _rightBottomImage;

        public bool DoubleBuffer
        {
            get { return DoubleBuffered; }
            set { DoubleBuffered = value; }
        }

        public bool IsMyBackgroundDraw
        {
            get { return _isMyBackgroundDraw; }
            set { _isMyBackgroundDraw = value; Invalidate(); }
        }

        public Image LeftBottomImage
        {
            get { return _leftBottomImage; }
            set { _leftBottomImage = value; Invalidate(); }
        }

        public Image RightBottomImage
        {
            get { return _rightBottomImage; }
            set { _rightBottomImage = value; Invalidate(); }
        }

        protected override void OnPaintBackground(PaintEventArgs e)
        {
            base.OnPaintBackground(e);

            if (_isMyBackgroundDraw)
            {
                if (_leftBottomImage != null)
                {
                    e.Graphics.DrawImage(_leftBottomImage, 0, ClientSize.Height - _leftBottomImage.Height,
                        _leftBottomImage.Width, _leftBottomImage.Height);
                }
                if (_rightBottomImage != null)
                {
                    e.Graphics.DrawImage(_rightBottomImage, ClientSize.Width - _rightBottomImage.Width,
                        ClientSize.Height - _rightBottomImage.Height, _rightBottomImage.Width, _rightBottomImage.Height);
                }
            }
        }
    }
}
