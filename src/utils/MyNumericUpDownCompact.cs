using System.Windows.Forms;

namespace RalriFen.view.utils
{
    /// <summary>
    /// Small NumericUpDown for editors inside list rows. With CanChangeValueByMouseWheel false the
    /// wheel leaves the value alone, so scrolling over the list cannot change a count by accident.
    /// </summary>
    public class MyNumericUpDownCompact : NumericUpDown
    {
        private bool _canChangeValueByMouseWheel = true;

        public MyNumericUpDownCompact()
        {
            // Under Mono a key's KeyUp is raised only by the inner edit box, so it is passed on;
            // on Windows the box hands it to this control itself and raises no KeyUp of its own.
            foreach (Control control in Controls)
            {
                if (control is TextBox)
                {
                    control.KeyUp += (s, e) => OnKeyUp(e);
                }
            }
        }

        public bool CanChangeValueByMouseWheel
        {
            get { return _canChangeValueByMouseWheel; }
            set { _canChangeValueByMouseWheel = value; }
        }

        protected override void OnMouseWheel(MouseEventArgs e)
        {
            if (_canChangeValueByMouseWheel)
            {
                base.OnMouseWheel(e);
            }
        }
    }
}
