/*
 * Enumerates load outcomes: ok, a slicer warning, out of memory, blocked file.
 */
namespace RalriFen.view.utils
{
    public enum LoadGCodeStatus
    {
        isSli3rWarning,
        isOutOfMemory,
        isOk,
        isFileBlocked
    }
}
