/*
 * Names two switch positions, with left as 0 and right as 1.
 */
namespace RalriFen.view.utils
{
    public enum SwitchPos { spLeft = 0x0, spRight = 0x1 }
}
