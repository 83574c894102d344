/*
 * Selects whether a progress bar shows a percentage or custom text.
 */
namespace RalriFen.view.utils
{
    public enum ProgressBarDisplayText
    {
        Percentage,
        CustomText
    }
}
