// TEMPORARY placeholder (slice area): replace each type with its real file, then delete this file.
namespace RalriFen.view { public class STLSliceClass_X_PRO {} }
