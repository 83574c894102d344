using System.Windows.Forms;

namespace RalriFen.view.utils
{
    /// <summary>
    /// NumericUpDown of the program's dialogs (rotation angles).
    /// </summary>
    public class MyNumericUpDown : NumericUpDown
    {
    }
}
