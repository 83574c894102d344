// TEMPORARY placeholder (gcode area): replace each type with its real file, then delete this file.
namespace RalriFen.model { public class GCode {} public class GCodeShort {} public class GCodeVisual {} public class GCodeAnalyzer {} }
namespace RalriFen.view { public class EditorVisualUC : System.Windows.Forms.UserControl {} public class EditorTaskUC : System.Windows.Forms.UserControl {} }
