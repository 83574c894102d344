using System.Windows.Forms;

namespace RalriFen.view
{
    /// <summary>
    /// ListView without flicker: all painting goes through a back buffer.
    /// </summary>
    public class ListViewNF : ListView
    {
        public ListViewNF()
        {
            SetStyle(ControlStyles.OptimizedDoubleBuffer | ControlStyles.AllPaintingInWmPaint, true);
        }
    }
}
