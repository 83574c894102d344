/*
 * Undoes the insertion of a model at a given top-level position by removing that node and its
 * model and refreshing the composer and the view. It returns a RemoveSTLMemento that reinserts the
 * same node at the same index on redo.
 */
using GenericUndoRedo;
using LidorSystems.IntegralUI.Lists;
using RalriFen.model;
using RalriFen.view.utils;

namespace RalriFen.view.utils
{
    class InsertSTLMemento : STLMemento
    {
        private int index;

        public InsertSTLMemento(int index)
        {
            this.index = index;
        }

        public override IMemento<STLTreeListView> Restore(STLTreeListView target)
        {
            TreeListViewNode node = target.Composer.treeSTLObjects.Nodes[index];
            // The inverse is created before the removal, so it keeps the node object and its
            // position.
            IMemento<STLTreeListView> inverse = new RemoveSTLMemento(index, node);

            STL model = (STL)target.Composer.treeSTLObjects.Nodes[index].Tag;
            target.Composer.cont.models.Remove(model);

            target.Composer.autosizeFailed = false;
            target.Composer.treeSTLObjects.SuspendUpdate();
            target.Composer.treeSTLObjects.Nodes.RemoveAt(index);
            target.Composer.treeSTLObjects.ResumeUpdate();
            if (target.Composer.treeSTLObjects.Nodes.Count > 0)
            {
                // Selection moves to the first remaining node whether or not the removed node was
                // selected.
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
