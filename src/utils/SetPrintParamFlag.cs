/*
 * Bit flags that each use a distinct bit, so they combine with OR, e.g. WRITE_PROFILE_M |
 * WRITE_SPEED_M gives 0x5.
 */
namespace RalriFen.view.utils
{
    public enum SetPrintParamFlag
    {
        SET_PRINT_PARAM_FLAG_WRITE_PROFILE_M	= 0x00000001,
        SET_PRINT_PARAM_FLAG_WRITE_PROFILE_S	= 0x00000002,
        SET_PRINT_PARAM_FLAG_WRITE_SPEED_M		= 0x00000004,
        SET_PRINT_PARAM_FLAG_WRITE_SPEED_S		= 0x00000008
    }
}
