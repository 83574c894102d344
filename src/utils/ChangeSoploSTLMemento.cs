/*
 * Undoes or redoes an extruder change on one row of the STL tree by flipping the row to the other
 * of its two extruder states. It keeps the model's extruder_map and the row's icons in step. A
 * top-level row (level 0) sets the whole object and every child volume. A child row (level 1) sets
 * one volume and then recomputes the parent's shown state from all volumes. Each Restore returns a
 * new memento carrying the row's new value, so applying that memento flips the row back.
 */
using GenericUndoRedo;
using RalriFen.model;
using LidorSystems.IntegralUI.Lists;
using LidorSystems.IntegralUI.Lists.Collections;

namespace RalriFen.view.utils
{
    class ChangeSoploSTLMemento : STLMemento
    {
        /// <summary>
        /// 0 addresses a top-level node by nodeIndex; 1 addresses child nodeIndex of top-level node
        /// nodeParentIndex. Only these two levels are handled.
        /// </summary>
        private int nodeLevel;
        private int nodeParentIndex;
        private int nodeIndex;
        private int subItemIndex;
        /// <summary>
        /// The value the row's subitem held. 0 or 3 leads to extruder 2, and 1 or 2 leads to
        /// extruder 1.
        /// </summary>
        private int subItemValue;

        public ChangeSoploSTLMemento(int nodeLevel, int nodeParentIndex, int nodeIndex, int subItemIndex, int subItemValue)
        {
            this.nodeLevel = nodeLevel;
            this.nodeParentIndex = nodeParentIndex;
            this.nodeIndex = nodeIndex;
            this.subItemIndex = subItemIndex;
            this.subItemValue = subItemValue;
        }

        /// <summary>
        /// Every branch rewrites Value and Content together, because Content is markup showing the
        /// image whose index equals Value.
        /// </summary>
        public override IMemento<STLTreeListView> Restore(STLTreeListView target)
        {
            STL stl;
            TreeListViewNode node = null;

            switch(nodeLevel)
            {
                case 0:
                    node = target.Composer.treeSTLObjects.Nodes[nodeIndex];
                    stl = (STL)node.Tag;

                    //Depende el valor del memento ponemos todos los volumenes al mismo extrusor
                    switch (subItemValue)
                    {
                        // Subitem 1 holds 0 or 1 and subitem 2 holds 3 or 2, so the pair (1, 2)
                        // means extruder 2 and (0, 3) means extruder 1. Example: a stored 0 from
                        // subitem 1 switches the row to (1, 2) and sets key 0 of extruder_map to
                        // 2.
                        case 0:
                        case 3:                            
                            node.SubItems[1].Value = 1;
                            node.SubItems[2].Value = 2;
                            stl.extruder_map[0] = 2;
                            node.SubItems[1].Content = "<div><table><tr height=\"48\" valign=\"center\"><td><img index=\"1\"></img></td></tr></table></div>";
                            node.SubItems[2].Content = "<div><table><tr height=\"48\" valign=\"center\"><td><img index=\"2\"></img></td></tr></table></div>";
                            break;
                        case 1:
                        case 2:                            
                            node.SubItems[1].Value = 0;
                            node.SubItems[2].Value = 3;
                            stl.extruder_map[0] = 1;
                            node.SubItems[1].Content = "<div><table><tr height=\"48\" valign=\"center\"><td><img index=\"0\"></img></td></tr></table></div>";
                            node.SubItems[2].Content = "<div><table><tr height=\"48\" valign=\"center\"><td><img index=\"3\"></img></td></tr></table></div>";
                            break;
                    }

                    // extruder_map keys a volume by its child index plus one, with key 0 standing
                    // for the whole object. Each child copies the parent's extruder, values and
                    // icon markup.
                    foreach (TreeListViewNode subnode in node.Nodes)
                    {
                        stl.extruder_map[subnode.Index + 1] = stl.extruder_map[0];
                        subnode.SubItems[1].Value = node.SubItems[1].Value;
                        subnode.SubItems[2].Value = node.SubItems[2].Value;
                        subnode.SubItems[1].Content = node.SubItems[1].Content;
                        subnode.SubItems[2].Content = node.SubItems[2].Content;
                    }

                    // The view is regenerated and refreshed only after the map is final, so it
                    // shows the new assignment.
                    stl.ForceViewRegeneration();
                    target.Control.UpdateChanges();
                    target.Control.PrepareScreenShotView();
                    break;
                case 1:
                    node = target.Composer.treeSTLObjects.Nodes[nodeParentIndex].Nodes[nodeIndex];
                    stl = (STL)node.Tag;
                    
                    switch (subItemValue)
                    {
                        case 0:
                        case 3:
                            node.SubItems[1].Value = 1;
                            node.SubItems[2].Value = 2;
                            // Only this volume's key, child index plus one, changes here; key 0 is
                            // recomputed below.
                            stl.extruder_map[node.Index + 1] = 2;
                            node.SubItems[1].Content = "<div><table><tr height=\"48\" valign=\"center\"><td><img index=\"1\"></img></td></tr></table></div>";
                            node.SubItems[2].Content = "<div><table><tr height=\"48\" valign=\"center\"><td><img index=\"2\"></img></td></tr></table></div>";
                            break;
                        case 1:
                        case 2:
                            node.SubItems[1].Value = 0;
                            node.SubItems[2].Value = 3;
                            stl.extruder_map[node.Index + 1] = 1;
                            node.SubItems[1].Content = "<div><table><tr height=\"48\" valign=\"center\"><td><img index=\"0\"></img></td></tr></table></div>";
                            node.SubItems[2].Content = "<div><table><tr height=\"48\" valign=\"center\"><td><img index=\"3\"></img></td></tr></table></div>";
                            break;
                    }

                    bool diff = false;
                    // Compares every volume key from 1 up to Count - 1 with key 1. With keys 0..n
                    // this covers all n volumes.
                    for (int i = 1; i < stl.extruder_map.Values.Count; i++)
                    {
                        if (stl.extruder_map[1] != stl.extruder_map[i])
                        {
                            diff = true;
                            break;
                        }
                    }

                    if (diff)
                    {
                        // With mixed volumes, key 0 becomes 3 and the parent shows values 0 and 2,
                        // a pair that no single extruder uses.
                        stl.extruder_map[0] = 3;
                        node.Parent.SubItems[1].Value = 0;
                        node.Parent.SubItems[1].Content = "<div><table><tr height=\"48\" valign=\"center\"><td><img index=\"0\"></img></td></tr></table></div>";
                        node.Parent.SubItems[2].Value = 2;
                        node.Parent.SubItems[2].Content = "<div><table><tr height=\"48\" valign=\"center\"><td><img index=\"2\"></img></td></tr></table></div>";
                    }
                    else
                    {
                        // All volumes agree, so the parent takes their common extruder and the
                        // matching icon pair; for example, extruder 1 gives (0, 3).
                        stl.extruder_map[0] = stl.extruder_map[node.Index + 1];
                        switch (stl.extruder_map[0])
                        {
                            case 1:
                                node.Parent.SubItems[1].Value = 0;
                                node.Parent.SubItems[1].Content = "<div><table><tr height=\"48\" valign=\"center\"><td><img index=\"0\"></img></td></tr></table></div>";
                                node.Parent.SubItems[2].Value = 3;
                                node.Parent.SubItems[2].Content = "<div><table><tr height=\"48\" valign=\"center\"><td><img index=\"3\"></img></td></tr></table></div>";
                                break;
                            case 2:
                                node.Parent.SubItems[1].Value = 1;
                                node.Parent.SubItems[1].Content = "<div><table><tr height=\"48\" valign=\"center\"><td><img index=\"1\"></img></td></tr></table></div>";
                                node.Parent.SubItems[2].Value = 2;
                                node.Parent.SubItems[2].Content = "<div><table><tr height=\"48\" valign=\"center\"><td><img index=\"2\"></img></td></tr></table></div>";
                                break;
                        }
                    }

                    stl.selected_volume = 0;
                    stl.ForceViewRegeneration();
                    target.Control.UpdateChanges();
                    target.Control.PrepareScreenShotView();
                    break;
            }

            // The returned memento stores the value now in the same subitem, so its Restore flips
            // back. For example, subitem 2 going from 3 to 2 yields a memento holding 2, which
            // restores 3 and extruder 1.
            return new ChangeSoploSTLMemento(nodeLevel, nodeParentIndex, nodeIndex, subItemIndex, (int)node.SubItems[subItemIndex].Value);
        }
    }
}
