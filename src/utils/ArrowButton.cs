using System.Windows.Forms;

namespace RalriFen.view.utils
{
    /// <summary>
    /// NoActivation is 0, the value of an unset field.
    /// </summary>
    public enum ActivateType
    {
        NoActivation = 0,
        Registered,
        Activated
    }
    public delegate void ArrowValueChanged(ArrowButton sender, string value);
}
