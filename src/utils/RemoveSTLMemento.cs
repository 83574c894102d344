/*
 * Redoes a removal in reverse by putting a stored node back into the STL tree at its old index and
 * appending its model to the model list. It then restores a single selection and refreshes the
 * composer and the view. It returns an InsertSTLMemento for that index, which removes the node
 * again.
 */
using GenericUndoRedo;
using LidorSystems.IntegralUI.Lists;
using LidorSystems.IntegralUI.Lists.Collections;
using RalriFen.model;
using RalriFen.view.utils;

namespace RalriFen.view.utils
{
    class RemoveSTLMemento : STLMemento
    {
        private TreeListViewNode removed;
        private int index;

        public RemoveSTLMemento(int index, TreeListViewNode removed)
        {
            this.index = index;
            this.removed = removed;
        }

        public override IMemento<STLTreeListView> Restore(STLTreeListView target)
        {
            IMemento<STLTreeListView> inverse = new InsertSTLMemento(index);

            target.Composer.treeSTLObjects.SuspendUpdate();
            target.Composer.treeSTLObjects.Nodes.Insert(index, removed);
            target.Composer.treeSTLObjects.ResumeUpdate();

            STL model = (STL)removed.Tag;
            // The model goes to the end of the model list, so its order there need not match the
            // tree order.
            target.Composer.cont.models.AddLast(model);

            // Indices are read after the insert, so they already count the restored node.
            int selected = -1;
            foreach (TreeListViewNode node in target.Composer.treeSTLObjects.Nodes)
            {
                if (node.Selected)
                    selected = node.Index;
                node.Selected = false;
            }

            // If the model was not selected and no node was selected before, nothing is selected.
            if(model.Selected)
                removed.Selected = true;
            else if (selected >= 0)
                target.Composer.treeSTLObjects.Nodes[selected].Selected = true;

            target.Composer.updateSTLState(model);

            target.Control.UpdateChanges();
            target.Control.PrepareScreenShotView();

            return inverse;
        }
    }
}
