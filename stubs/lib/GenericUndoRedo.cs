// Stand-in for the outside library GenericUndoRedo, which no package registry serves: a memento interface and an
// undo/redo history over it, with only the members the program calls.
using System;
using System.Collections.Generic;

namespace GenericUndoRedo
{
    /// <summary>A saved state: Restore puts it back on the target and returns the memento that undoes that.</summary>
    public interface IMemento<T>
    {
        IMemento<T> Restore(T target);
    }

    /// <summary>Several mementos taken as one step; they are restored last first.</summary>
    class CompoundMemento<T> : IMemento<T>
    {
        readonly List<IMemento<T>> mementos = new List<IMemento<T>>();
        public void Add(IMemento<T> m) { mementos.Add(m); }
        public int Count { get { return mementos.Count; } }

        public IMemento<T> Restore(T target)
        {
            CompoundMemento<T> inverse = new CompoundMemento<T>();
            for (int i = mementos.Count - 1; i >= 0; i--)
                inverse.Add(mementos[i].Restore(target));
            return inverse;
        }
    }

    public class UndoRedoHistory<T>
    {
        readonly T subject;
        readonly Stack<IMemento<T>> undo = new Stack<IMemento<T>>(), redo = new Stack<IMemento<T>>();
        CompoundMemento<T> compound;
        int compoundDepth;

        public UndoRedoHistory(T subject) { this.subject = subject; }

        public event EventHandler HistoryChanged;
        public bool CanUndo { get { return undo.Count > 0; } }
        public bool CanRedo { get { return redo.Count > 0; } }

        /// <summary>Records the memento of a change the caller has just made.</summary>
        public void Do(IMemento<T> m)
        {
            if (compound != null) { compound.Add(m); return; }
            undo.Push(m);
            redo.Clear();
            OnChanged();
        }

        public void BeginCompoundDo()
        {
            if (compoundDepth++ == 0) compound = new CompoundMemento<T>();
        }

        public void EndCompoundDo()
        {
            if (compoundDepth == 0 || --compoundDepth > 0) return;
            CompoundMemento<T> c = compound;
            compound = null;
            if (c.Count > 0) Do(c);
        }

        public void Undo()
        {
            if (!CanUndo) return;
            redo.Push(undo.Pop().Restore(subject));
            OnChanged();
        }

        public void Redo()
        {
            if (!CanRedo) return;
            undo.Push(redo.Pop().Restore(subject));
            OnChanged();
        }

        void OnChanged() { HistoryChanged?.Invoke(this, EventArgs.Empty); }
    }
}
