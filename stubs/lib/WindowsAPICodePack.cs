// Stand-in for the outside library Microsoft.WindowsAPICodePack, which no package registry serves: the program only
// shows its progress on the Windows taskbar, which does not exist here, so the platform is reported unsupported.
using System;

namespace Microsoft.WindowsAPICodePack.Taskbar
{
    public class TaskbarManager
    {
        static readonly TaskbarManager instance = new TaskbarManager();
        public static bool IsPlatformSupported { get { return false; } }
        public static TaskbarManager Instance { get { return instance; } }
        public void SetProgressValue(int currentValue, int maximumValue, IntPtr windowHandle) { }
    }
}
namespace Microsoft.WindowsAPICodePack.Taskbar.JumpListSupport { class NamespaceMarker { } }
namespace Microsoft.WindowsAPICodePack.Dialogs { class NamespaceMarker { } }
namespace Microsoft.WindowsAPICodePack.Shell { class NamespaceMarker { } }
