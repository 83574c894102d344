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
}
