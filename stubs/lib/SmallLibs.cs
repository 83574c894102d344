// Small third-party surfaces used by the checkout (inferred).
using System;
namespace GenericUndoRedo
{
    public interface IMemento<T> { IMemento<T> Restore(T target); }
    public class UndoRedoHistory<T>
    {
        public UndoRedoHistory(T subject) { }
        public bool CanUndo { get { return false; } }
        public bool CanRedo { get { return false; } }
        public void Do(IMemento<T> m) { }
        public void Undo() { }
        public void Redo() { }
        public void BeginCompoundDo() { }
        public void EndCompoundDo() { }
        public void Clear() { }
        public event EventHandler HistoryChanged;
    }
}
namespace Microsoft.WindowsAPICodePack.Taskbar
{
    public class TaskbarManager
    {
        public static bool IsPlatformSupported { get { return false; } }
        public static TaskbarManager Instance { get { return null; } }
        public void SetProgressValue(int current, int maximum, IntPtr windowHandle) { }
    }
}
namespace Microsoft.WindowsAPICodePack.Taskbar.JumpListSupport { class __Empty { } }
namespace Microsoft.WindowsAPICodePack.Dialogs { class __Empty { } }
namespace Microsoft.WindowsAPICodePack.Shell { class __Empty { } }
