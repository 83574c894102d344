/*
 * Enumerates printer models with explicit integer codes, with None set to -1.
 */
namespace RalriFen.view.utils
{
    public enum PrinterType { DesignerXPro = 0, DesignerPRO250 = 1, Designer = 2, DesignerX = 3, DesignerXL = 4, 
                              DesignerXLPro = 5, DesignerClassic = 6, None = -1 }
}
