/*
 * Mirrors every queue edit onto two trees, the editor panel's treeTaskQueue and the network
 * window's treeNetTaskQueue. Nodes are addressed by index, so both trees must keep the same shape
 * for each mode to hit matching nodes. GetQueueList passes the request to Main.GetQueueListBasic,
 * and SendQueueNode suspends both trees, applies one change chosen by mode to each, then resumes
 * them.
 */
using LidorSystems.IntegralUI;
using LidorSystems.IntegralUI.Lists;
using RalriFen.view;
using RalriFen.view.utils;
using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;

namespace RalriFen
{
    /// <summary>
    /// Класс является оберткой для манипуляций над очередями печати, расположенными 
    /// в панели <editor> главного окна RalriFen_4 и в окне сетевого принтера
    /// Работа в этой обертке производится только через операции над очередью
    /// в панеле <editor> главного окна RalriFen_4. 
    /// </summary>
    public class QueueNodeChanger : IQueueNodeChanger
    {
        /// <summary>
        /// Формирует очередь печати в виде строкового листа 
        /// для передачи в сетевой компьютер
        /// </summary>
        public List<string> GetQueueList()
        {
            return Main.GetQueueListBasic();
        }
        
        /// <summary>
        /// Выполняет манипуляции над очередью печати, постоянно поддерживая
        /// исходную очередь печати rm (панели <editor> главного окна RalriFen_4) 
        /// и очередь комьютера толстого клиента rs (окна сетевого принтера).
        /// Традиционный метод! Не singleton.
        /// При вызове построенного по этому методу экземпляра класса удаленная очередь одновременно модифицируется!
        /// <editor> rm.treeTaskQueue is a TreeListView <editor> rs.treeNetTaskQueue is a TreeListView
        /// </summary>
        public void SendQueueNode(QueueNodeChangerMode mode, object taskInfo = null, int oldIndex = 0, int newIndex = 0, int parentIndex = 0, int level = 0)
        {
            TreeListViewNode rs, rm;
            // Both trees stop repainting during the change and resume at the end, so a mode is
            // applied to both before either redraws.
            Main.main.editor.treeTaskQueue.SuspendUpdate();
            Main.main.netControl.ncPolygonTasks.treeNetTaskQueue.SuspendUpdate();
            switch (mode)
            {
                case QueueNodeChangerMode.qncmDeleteNode:
                    {
                        // Level 0 addresses a top-level node at oldIndex; any other level
                        // addresses child oldIndex of top-level node parentIndex, so level 1,
                        // parentIndex 2, oldIndex 0 is the first child of the third node.
                        rs = (level == 0) ? Main.main.netControl.ncPolygonTasks.treeNetTaskQueue.Nodes[oldIndex] :
                                            Main.main.netControl.ncPolygonTasks.treeNetTaskQueue.Nodes[parentIndex].Nodes[oldIndex];
                        rm = (level == 0) ? Main.main.editor.treeTaskQueue.Nodes[oldIndex] :
                                            Main.main.editor.treeTaskQueue.Nodes[parentIndex].Nodes[oldIndex];
                        // Each node is removed by index from its parent's collection, at the same
                        // position used to find it.
                        rs.Parent.Nodes.RemoveAt(oldIndex);
                        rm.Parent.Nodes.RemoveAt(oldIndex);
                    }
                    break;
                case QueueNodeChangerMode.qncmNewNode:
                    {
                        // taskInfo must be a file path string; one FileInfo feeds both trees so
                        // they receive the same entry.
                        FileInfo fi = new FileInfo((string)taskInfo);
                        Main.InsertFileNameToTreeListView(Main.main.editor.treeTaskQueue, fi, "");
                        Main.InsertFileNameToTreeListView(Main.main.netControl.ncPolygonTasks.treeNetTaskQueue, fi, "");
                    }
                    break;
                case QueueNodeChangerMode.qncmRearrangeNode:
                    {
                        rm = (level == 0) ? Main.main.editor.treeTaskQueue.Nodes[oldIndex] :
                                            Main.main.editor.treeTaskQueue.Nodes[parentIndex].Nodes[oldIndex];
                        rs = (level == 0) ? Main.main.netControl.ncPolygonTasks.treeNetTaskQueue.Nodes[oldIndex] :
                                            Main.main.netControl.ncPolygonTasks.treeNetTaskQueue.Nodes[parentIndex].Nodes[oldIndex];
                        // Parents are captured before Remove so each node can be reinserted into
                        // its own collection.
                        var rm_parentRef = rm.Parent;
                        var rs_parentRef = rs.Parent;
                        rm.Remove();
                        rs.Remove();
                        // newIndex is a position counted after removal: moving the first of A, B,
                        // C to 2 yields B, C, A.
                        rm_parentRef.Nodes.Insert(newIndex, rm);
                        rs_parentRef.Nodes.Insert(newIndex, rs);
                    }
                    break;
                case QueueNodeChangerMode.qncmRenameNode:
                    {
                        rm = (level == 0) ? Main.main.editor.treeTaskQueue.Nodes[oldIndex] :
                                            Main.main.editor.treeTaskQueue.Nodes[parentIndex].Nodes[oldIndex];
                        var rm_subRef = rm.SubItems[0];
                        FileQueueNodeParams par = rm.Tag as FileQueueNodeParams;
                        // taskInfo is the new name; each tree's node params and the text and tag
                        // of its first sub item all receive it, so the shown caption matches the
                        // stored TaskName.
                        par.TaskName = (string)taskInfo;
                        rm_subRef.Text = par.TaskName;
                        rm_subRef.Tag = par.TaskName;
                        rs = (level == 0) ? Main.main.netControl.ncPolygonTasks.treeNetTaskQueue.Nodes[oldIndex] :
                                            Main.main.netControl.ncPolygonTasks.treeNetTaskQueue.Nodes[parentIndex].Nodes[oldIndex];
                        var rs_subRef = rs.SubItems[0];
                        FileQueueNodeParams rpar = rs.Tag as FileQueueNodeParams;
                        rpar.TaskName = (string)taskInfo;
                        rs_subRef.Text = rpar.TaskName;
                        rs_subRef.Tag = rpar.TaskName;
                    }
                    break;
                case QueueNodeChangerMode.qncmChangeCopiesNode:
                    {
                        // Copies are edited only on child nodes, so level is ignored and the node
                        // is always child oldIndex of parentIndex; SubItems[1] holds the spinner
                        // added by CommonUtil.AddEditor.
                        rm = Main.main.editor.treeTaskQueue.Nodes[parentIndex].Nodes[oldIndex];
                        var rm_subRef = rm.SubItems[1];
                        FileQueueNodeParams par = rm.Tag as FileQueueNodeParams;
                        // The handler is detached while the spinner value is set, so this
                        // programmatic change does not raise Main.Editor_ValueChanged; a new
                        // delegate to the same static method removes the attached one.
                        par.TaskCopiesCount = (int)taskInfo;
                        (rm_subRef.Controls[0] as MyNumericUpDownCompact).ValueChanged -= new EventHandler(Main.Editor_ValueChanged);
                        (rm_subRef.Controls[0] as MyNumericUpDownCompact).Value = (int)taskInfo;
                        (rm_subRef.Controls[0] as MyNumericUpDownCompact).ValueChanged += new EventHandler(Main.Editor_ValueChanged);
                        // The same params update and silent spinner change are repeated on the
                        // network tree.
                        rs = Main.main.netControl.ncPolygonTasks.treeNetTaskQueue.Nodes[parentIndex].Nodes[oldIndex];
                        var rs_subRef = rs.SubItems[1];
                        FileQueueNodeParams rpar = rs.Tag as FileQueueNodeParams;
                        rpar.TaskCopiesCount = (int)taskInfo;
                        (rs_subRef.Controls[0] as MyNumericUpDownCompact).ValueChanged -= new EventHandler(Main.Editor_ValueChanged);
                        (rs_subRef.Controls[0] as MyNumericUpDownCompact).Value = (int)taskInfo;
                        (rs_subRef.Controls[0] as MyNumericUpDownCompact).ValueChanged += new EventHandler(Main.Editor_ValueChanged);
                    }
                    break;
                case QueueNodeChangerMode.qncmPrintListOperation:
                    {
                        // Replaces both queues: taskInfo holds the whole list as text, split on
                        // Environment.NewLine with blank entries dropped, which undoes the
                        // AppendLine joining of CommonUtil.GetString; "a\r\nb\r\n" gives a and b.
                        Main.main.editor.treeTaskQueue.Nodes.Clear();
                        Main.main.netControl.ncPolygonTasks.treeNetTaskQueue.Nodes.Clear();
                        string[] lines = ((string)taskInfo).Split(new string[] { Environment.NewLine }, StringSplitOptions.RemoveEmptyEntries);
                        Main.CreateQueueList(lines);
                    }
                    break;
            }
            Main.main.netControl.ncPolygonTasks.treeNetTaskQueue.ResumeUpdate();
            Main.main.editor.treeTaskQueue.ResumeUpdate();
        }

    }
}
