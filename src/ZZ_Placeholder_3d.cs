// TEMPORARY placeholder (3d area): replace each type with its real file, then delete this file.
namespace RalriFen.model { public class ThreeDModel { public virtual OpenTK.Vector3 getCenter() { return default(OpenTK.Vector3); } public virtual void Paint() {} } public class STLTriangle {} public class STLInfo {} }
namespace RalriFen.view { public class ThreeDControl : System.Windows.Forms.UserControl {} }
