using System.Drawing;
using System.Windows.Forms;

namespace RalriFen.view
{
    /// <summary>
    /// The dimming form laid over the main window below a floating dialog; the callers set its
    /// place, size, Opacity and background.
    /// </summary>
    public class STLSliceShadow : Form
    {
        public STLSliceShadow()
        {
            FormBorderStyle = FormBorderStyle.None;
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.Manual;
            BackColor = Color.Black;
            Text = "";
        }
    }
}
