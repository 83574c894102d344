/*
 * Swaps two sets of top-level tree nodes. The nodes in addedList leave the tree and the model
 * list, and the nodes in removedList return at their recorded indexes together with their models.
 * The inverse memento is the same class with the two sets exchanged, so each Restore reverses the
 * previous one. Tree updates stay suspended for the whole swap.
 */
using GenericUndoRedo;
using LidorSystems.IntegralUI.Lists;
using LidorSystems.IntegralUI.Lists.Collections;
using RalriFen.model;
using RalriFen.view.utils;
using System;
using System.Collections.Generic;

namespace RalriFen.view.utils
{
    class SplitSTLMemento : STLMemento
    {
        /// <summary>
        /// Each list runs parallel to its node collection: entry i is the tree position for node i.
        /// </summary>
        private List<int> addedIndexesList;
        private List<int> removedIndexesList;

        private TreeListViewNodeCollection addedList;
        private TreeListViewNodeCollection removedList;

        public SplitSTLMemento(TreeListViewNodeCollection removedList, List<int> removedIndexesList, TreeListViewNodeCollection addedList, List<int> addedIndexesList)
        {
            this.removedList = removedList;
            this.removedIndexesList = removedIndexesList;

            this.addedList = addedList;
            this.addedIndexesList = addedIndexesList;
        }

        public override IMemento<STLTreeListView> Restore(STLTreeListView target)
        {
            IMemento<STLTreeListView> inverse = new SplitSTLMemento(addedList, addedIndexesList, removedList, removedIndexesList);

            target.Composer.treeSTLObjects.SuspendUpdate();

            foreach (TreeListViewNode node in addedList)
            {
                STL model = (STL) node.Tag;
                target.Composer.cont.models.Remove(model);
                target.Composer.treeSTLObjects.Nodes.Remove(node);
            }

            int i = 0;
            foreach (TreeListViewNode node in removedList)
            {
                // Indexes are used in list order, so each one already counts the nodes reinserted
                // before it. Ascending indexes, for example 2 then 5, put the nodes back at
                // exactly those positions.
                target.Composer.treeSTLObjects.Nodes.Insert(removedIndexesList[i++], node);
                STL model = (STL)node.Tag;
                target.Composer.cont.models.AddLast(model);
                target.Composer.updateSTLState(model);
            }

            target.Composer.treeSTLObjects.ResumeUpdate();

            int selected = -1;
            foreach (TreeListViewNode node in target.Composer.treeSTLObjects.Nodes)
            {
                if (node.Selected)
                    selected = node.Index;
                node.Selected = false;
            }

            if (selected == -1)
            {
                // With no node selected, every model flagged Selected sets SelectedNode in turn,
                // so the last such model in the list wins.
                foreach (ThreeDModel model in target.Composer.cont.models)
                    if (model.Selected) target.Composer.treeSTLObjects.SelectedNode = (model as STL).node;
            }
            else
                target.Composer.treeSTLObjects.Nodes[selected].Selected = true;

            target.Control.UpdateChanges();
            target.Control.PrepareScreenShotView();

            return inverse;
        }
    }
}
