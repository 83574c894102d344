using System.Windows.Forms;

namespace RalriFen.model
{
    /// <summary>
    /// Tooltips for composite controls: the tip must sit on every child too, because the
    /// children cover their parent and the ToolTip only reacts to the control under the mouse.
    /// </summary>
    public static class Tooltip2
    {
        public static void SetToolTipAll(ToolTip tip, Control root, string text)
        {
            tip.SetToolTip(root, text);
            foreach (Control child in root.Controls)
            {
                SetToolTipAll(tip, child, text);
            }
        }
    }
}
