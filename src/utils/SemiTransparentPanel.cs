/*
 * A panel that paints a black layer at alpha 50 over its client area and sets an extended window
 * style bit when its window is created.
 */
using System.Windows.Forms;
using System.Drawing;

namespace RalriFen.view.utils
{
    class SemiTransparentPanel : Panel
    {
        public SemiTransparentPanel()
            : base()
        {

        }

        protected override CreateParams CreateParams
        {
            get
            {
                CreateParams parentParams = base.CreateParams;
                // The bit is ORed into the parameters returned on each read, so it applies
                // whenever the handle is created.
                parentParams.ExStyle |= 0x20;
                return parentParams;
            }
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            // base.OnPaint is not called, so handlers attached to this panel's Paint event do not
            // run.
            e.Graphics.FillRectangle(new SolidBrush(Color.FromArgb(50, 0, 0, 0)), this.ClientRectangle);
        }
    }
}
