using System.Drawing;
using System.Windows.Forms;

namespace RalriFen.view.utils
{
    /// <summary>
    /// NumericUpDown of the program's panels and dialogs (rotation, copies, scale). The designer
    /// gives it a transparent back colour, which its edit box cannot take: such a colour leaves
    /// the box its window colour.
    /// </summary>
    public class MyNumericUpDown : NumericUpDown
    {
        public override Color BackColor
        {
            get { return base.BackColor; }
            set { base.BackColor = value.A == 255 ? value : SystemColors.Window; }
        }
    }
}
