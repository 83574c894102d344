/*
 * Undoes the addition of a model by removing the last top-level node of the STL tree and its
 * model, then refreshing the composer and the view. It returns a RemoveSTLMemento holding that
 * node, so redo can put it back.
 */
using GenericUndoRedo;
using RalriFen.model;
using RalriFen.view.utils;

namespace RalriFen.view.utils
{
    class AddSTLMemento : STLMemento
    {
        public AddSTLMemento()
        {
        }

        public override IMemento<STLTreeListView> Restore(STLTreeListView target)
        {
            // The added model is taken to be the last node; on an empty tree this index is -1 and
            // the lookup is out of range.
            int last = target.Composer.treeSTLObjects.Nodes.Count - 1;
            // The inverse is built before the removal, while the node and its position still
            // exist.
            IMemento<STLTreeListView> inverse = new RemoveSTLMemento(last, target.Composer.treeSTLObjects.Nodes[last]);
            
            STL model = (STL)target.Composer.treeSTLObjects.Nodes[last].Tag;
            target.Composer.cont.models.Remove(model);

            target.Composer.autosizeFailed = false;
            target.Composer.treeSTLObjects.SuspendUpdate();
            target.Composer.treeSTLObjects.Nodes.RemoveAt(target.Composer.treeSTLObjects.Nodes.Count - 1);
            target.Composer.treeSTLObjects.ResumeUpdate();
            if (target.Composer.treeSTLObjects.Nodes.Count > 0)
            {
                target.Composer.treeSTLObjects.Nodes[0].Selected = true;
            }
            target.Composer.updateEnabled();
            target.Composer.UpdateSTLDimensions();

            target.Control.UpdateChanges();
            target.Control.PrepareScreenShotView();

            return inverse;
        }
    }
}
