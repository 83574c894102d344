using System.Windows.Forms;
using RalriFen.view.utils;
using RalriFen.model;
using System.Drawing.Imaging;

namespace RalriFen.view
{
    /// <summary>
    /// The handler receives the switched button itself instead of a sender and EventArgs pair.
    /// </summary>
    public delegate void SwitchEventHandler(SwitchButton button);

    /// <summary>
    /// Two-state button named by SwitchEventHandler: a check box that looks like a button and
    /// stays pressed while switched on.
    /// </summary>
    public class SwitchButton : CheckBox
    {
        public SwitchButton()
        {
            Appearance = Appearance.Button;
        }
    }
}
