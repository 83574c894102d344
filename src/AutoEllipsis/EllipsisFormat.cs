using System;
using System.Windows.Forms;
using System.IO;

namespace AutoEllipsis {
  // Enum that controls how the making of the path and ellipsis is done
  [Flags]
  public enum EllipsisFormat {
    None    = 0x0000,
    End     = 0x0001,
    Start   = 0x0002,
    /// <summary>
    /// Middle is the End and Start bits together, so a test for End or Start also matches Middle.
    /// </summary>
    Middle  = 0x0003,   // End | Start
    Path    = 0x0004,
    Word    = 0x0008,
  }
}
