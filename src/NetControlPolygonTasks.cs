/*
 * Shows a queue of print task files in a tree list and keeps it in step with the editor's
 * task-queue tree. The tree's three columns hold the name, a date-time cell and a delete icon.
 * Every delete, move, copy, rename and file insert is applied to both trees at the same indexes
 * and then announced through Main.SendQueueNodeChangerMessage. Hover handling is split across
 * handlers: MouseMove picks the hovered sub-item and arms mainTimer, whose tick creates a tooltip
 * that Tt_Popup sizes and Tt_Draw paints. Clicks arm DoubleClickTimer for a delayed rename, which
 * a double click cancels. Files dropped from outside are copied asynchronously into the tasks
 * folder and added to the trees only when the copy reports completion.
 */
using LidorSystems.IntegralUI;
using LidorSystems.IntegralUI.Lists;
using LidorSystems.IntegralUI.Lists.Collections;
using LidorSystems.IntegralUI.Lists.Content;
using LidorSystems.IntegralUI.Lists.ContextMenu;
using LidorSystems.IntegralUI.Lists.Style;
using LidorSystems.IntegralUI.Style;
using RalriFen.model;
using RalriFen.view.utils;
using System;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Runtime.InteropServices;
using System.Security.Cryptography;
using System.Windows.Forms;

namespace RalriFen.view
{
    /// <summary>
    /// Queue nodes carry FileQueueNodeParams in their Tag, and sub-items carry their tooltip text
    /// in their Tag. Nodes in this tree and in Main.main.editor.treeTaskQueue are matched purely by
    /// root index and child index, so both trees must always hold the same structure.
    /// </summary>
    public class NetControlPolygonTasks : UserControl
    {
        /// <summary>
        /// Set by MouseEnter and cleared by MouseLeave. MouseMove ignores events while it is false,
        /// so a move that arrives after the pointer has left cannot re-arm the tooltip.
        /// </summary>
        bool inTreeList = false;
        public NetControlPolygonTasks()
        {
            InitializeComponent();
            // The rename delay equals the system double-click time. A second click that lands
            // within that window reaches MouseDoubleClick, which stops this timer before the name
            // edit can begin.
            DoubleClickTimer.Interval = SystemInformation.DoubleClickTime;
            translate();
        }

        /// <summary>
        /// Walks the tree recursively and relabels the first four child rows of every print-list
        /// item or task file node with translated captions, in date-time, size, printer type and
        /// nozzles order. Such nodes must have at least four children. Each nesting level wraps its
        /// own loop in SuspendUpdate and ResumeUpdate.
        /// </summary>
        public void TryToTranslate(TreeListViewNodeCollection nodes)
        {
            treeNetTaskQueue.SuspendUpdate();
            foreach (TreeListViewNode node in nodes)
            {
                // Nodes without a Tag are not relabelled, but their children are still visited
                // below.
                if (node.Tag != null)
                {
                    var fileQueueNodeParam = node.Tag as FileQueueNodeParams;
                    if (fileQueueNodeParam.NodeType == FileQueueNodeType.PrintListItemNode || fileQueueNodeParam.NodeType == FileQueueNodeType.TaskFileNode)
                    {
                        // Only column 0 of each detail row is rewritten; the values in the other
                        // columns are left as they are.
                        node.Nodes[0].SubItems[0].Text = string.Format("{0}", Trans.T("NODE_TEXT_DATETIME"));
                        node.Nodes[1].SubItems[0].Text = string.Format("{0}", Trans.T("NODE_TEXT_SIZE"));
                        node.Nodes[2].SubItems[0].Text = string.Format("{0}", Trans.T("NODE_TEXT_PRINTER_TYPE"));
                        node.Nodes[3].SubItems[0].Text = string.Format("{0}", Trans.T("NODE_TEXT_NOZZLES"));
                    }
                }
                if (node.Nodes.Count > 0)
                {
                    TryToTranslate(node.Nodes);
                }
            }
            treeNetTaskQueue.ResumeUpdate();
        }

        /// <summary>
        /// Sets the menu item text and the save dialog title from Trans. The constructor calls it
        /// after InitializeComponent, which creates both controls.
        /// </summary>
        public void translate()
        {
            printListCreateToolStripMenuItem.Text = Trans.T("CMTS_PRINTLIST_CREATE");
            saveJobDialog.Title = Trans.T("L_SAVE_G_CODE");
        }

        /// <summary>
        /// A first left click on a name cell only sets this flag, and a second click while it is
        /// true arms the rename timer. Expand, collapse, select and the timer tick all clear it, so
        /// a rename needs two separate clicks on a row that stays selected.
        /// </summary>
        bool canNameEdit = false;
        /// <summary>
        /// Records whether the first column is currently narrowed by the scrollbar width, so each
        /// visibility change adjusts the width once and never twice.
        /// </summary>
        bool scrollBarVisible = false;
        /// <summary>
        /// Node whose label edit DoubleClickTimer will begin; a double click sets it back to null.
        /// </summary>
        TreeListViewNode SelectedNode = null;
        /// <summary>
        /// The delete-column sub-item that currently shows the highlighted icon, or null. At most
        /// one cell is highlighted, and it goes back to the plain icon when the pointer moves off
        /// it or leaves the control.
        /// </summary>
        TreeListViewSubItem imageSubItem = null;
        /// <summary>
        /// Sub-item that the pending or shown tooltip belongs to. The timer, popup and draw
        /// handlers all read the node params through its Parent.
        /// </summary>
        TreeListViewSubItem selectedSubItem = null;
        /// <summary>
        /// Client coordinates in treeNetTaskQueue, computed in MouseMove before the timer starts.
        /// </summary>
        Point toolTipLocation;
        string toolTipText;
        /// <summary>
        /// The single live tooltip. It is disposed and nulled whenever the hover target changes,
        /// the pointer leaves, or the selection changes.
        /// </summary>
        ToolTip tt;

        /// <summary>
        /// Win32 index of the class style for GetClassLong and SetClassLong, and the class style
        /// bit that gives windows of the class a drop shadow.
        /// </summary>
        public const int GCL_STYLE = -26;
        public const int CS_DROPSHADOW = 0x00020000;

        /// <summary>
        /// Stops itself, so the tooltip appears once per hover target after the 500 ms interval set
        /// in InitializeComponent.
        /// </summary>
        private void mainTimer_Tick(object sender, EventArgs e)
        {
            mainTimer.Stop();
            var Param = selectedSubItem.Parent.Tag as FileQueueNodeParams;
            // A tooltip is created when the node is not a print-list item and has an icon, when
            // the cell is beyond the first column, or when the cell's text is clipped because
            // TextRect is narrower than TextSize.
            if ((Param.NodeType != FileQueueNodeType.PrintListItemNode && Param.TaskParams.Icon != null) || (selectedSubItem.Index > 0 || (selectedSubItem.TextRect.Width < selectedSubItem.TextSize.Width)))
            {
                tt = new System.Windows.Forms.ToolTip();
                // Owner drawing uses the same test as the first half of the condition above. Plain
                // tooltips for clipped names keep default rendering, and only icon tasks go
                // through the custom sizing and drawing.
                tt.OwnerDraw = Param.NodeType != FileQueueNodeType.PrintListItemNode && Param.TaskParams.Icon != null;
                tt.Popup += Tt_Popup;
                tt.Draw += Tt_Draw;
                // The location is relative to the tree control, matching the coordinates computed
                // in MouseMove.
                tt.Show(toolTipText, treeNetTaskQueue, toolTipLocation);
            }
        }

        /// <summary>
        /// For icon tasks, sizes the tooltip, captures the screen area it will cover, and removes
        /// the class drop shadow. For every other node it leaves the default size untouched.
        /// </summary>
        private void Tt_Popup(object sender, PopupEventArgs e)
        {
            var Param = selectedSubItem.Parent.Tag as FileQueueNodeParams;
            if (Param.NodeType != FileQueueNodeType.PrintListItemNode && Param.TaskParams.Icon != null)
            {
                if (Param.TaskParams.IsProUser)
                {
                    // Pro users get the taller Utils.AdvToolTipHeight; the width is the same for
                    // both kinds of user.
                    e.ToolTipSize = new System.Drawing.Size(Utils.AdvToolTipWidth, Utils.AdvToolTipHeight);
                }
                else
                {
                    e.ToolTipSize = new System.Drawing.Size(Utils.AdvToolTipWidth, Utils.AdvToolTipHeightUser);
                }

                // A new bitmap the size of the tooltip is filled with whatever is on screen at the
                // tooltip's position. It is then handed to Utils.CoolToolTipDraw as the backdrop.
                transparentToolTipBackground = new System.Drawing.Bitmap(e.ToolTipSize.Width, e.ToolTipSize.Height);
                using (Graphics g = Graphics.FromImage(transparentToolTipBackground))
                {
                    g.CopyFromScreen(treeNetTaskQueue.PointToScreen(toolTipLocation), new Point(0, 0), e.ToolTipSize);
                }

                // Window classes and their drop shadow are Windows only; Mono has neither.
                if (!Main.IsMono)
                {
                    // ToolTip exposes its native window handle only through a non-public Handle
                    // property, so it is read by reflection.
                    IntPtr hWnd = (IntPtr)typeof(ToolTip).GetProperty("Handle", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).GetValue(tt);
                    // The class style is shared by every window of the tooltip class, so clearing
                    // the bit changes all of them. It is written only when the bit is currently
                    // set.
                    int classStyle = GetClassLong(hWnd, GCL_STYLE);
                    if ((classStyle & CS_DROPSHADOW) == CS_DROPSHADOW)
                    {
                        classStyle = classStyle & ~CS_DROPSHADOW;
                        SetClassLong(hWnd, GCL_STYLE, classStyle);
                    }
                }
            }
        }

        /// <summary>
        /// Replaced on every icon tooltip popup; only Tt_Draw reads it.
        /// </summary>
        Bitmap transparentToolTipBackground;

        /// <summary>
        /// Reads and writes a window class value; here they are used only with GCL_STYLE, and only
        /// outside Mono.
        /// </summary>
        [DllImport("user32.dll")]
        public static extern int GetClassLong(IntPtr hWnd, int nIndex);

        [DllImport("user32.dll")]
        public static extern int SetClassLong(IntPtr hWnd, int nIndex, int dwNewLong);

        /// <summary>
        /// Raised only when OwnerDraw is true. It passes the hovered node's task params and the
        /// captured backdrop to Utils.CoolToolTipDraw.
        /// </summary>
        private void Tt_Draw(object sender, DrawToolTipEventArgs e)
        {
            var Param = selectedSubItem.Parent.Tag as FileQueueNodeParams;
            var information = Param.TaskParams;

            Utils.CoolToolTipDraw(e, information, transparentToolTipBackground);
        }

        /// <summary>
        /// Runs one double-click interval after a qualifying second click. It starts the label edit
        /// on SelectedNode and clears canNameEdit, so the next rename again needs two clicks.
        /// AfterLabelEdit finishes the rename.
        /// </summary>
        private void DoubleClickTimer_Tick(object sender, EventArgs e)
        {
            canNameEdit = false;
            DoubleClickTimer.Stop();
            SelectedNode.BeginEdit();
        }

        private void treeNetTaskQueue_MouseEnter(object sender, EventArgs e)
        {
            inTreeList = true;
        }

        /// <summary>
        /// Cancels any pending tooltip, disposes a shown one, and restores the plain delete icon so
        /// no cell stays highlighted after the pointer leaves.
        /// </summary>
        private void treeNetTaskQueue_MouseLeave(object sender, EventArgs e)
        {
            inTreeList = false;
            mainTimer.Stop();
            if (tt != null)
            {
                tt.Dispose();
                tt = null;
            }
            selectedSubItem = null;
            if (imageSubItem != null)
            {
                imageSubItem.Image = Properties.Resources._28_Menu_krestik;
                imageSubItem = null;
            }
        }

        /// <summary>
        /// Handles two things on each move. It keeps the column 2 delete icon highlighted only
        /// while the pointer is inside its hit square, and it restarts the tooltip delay when the
        /// hovered tagged sub-item changes. Moving off a node, off a sub-item, or onto an untagged
        /// sub-item cancels the tooltip.
        /// </summary>
        private void treeNetTaskQueue_MouseMove(object sender, MouseEventArgs e)
        {
            if (!inTreeList)
            {
                return;
            }
            TreeListViewNode node = treeNetTaskQueue.GetNodeAt(e.Location);

            if (node != null)
            {
                TreeListViewSubItem item = treeNetTaskQueue.GetSubItem(node, e.Location);
                if (item != null)
                {
                    if (item.Index == 2)
                    {
                        // Moving straight from one row's icon cell into another row's icon cell
                        // restores the old cell first.
                        if (imageSubItem != null && imageSubItem != item)
                        {
                            imageSubItem.Image = Properties.Resources._28_Menu_krestik;
                            imageSubItem = null;
                        }
                        int width = 14;
                        int height = 14;
                        int x = item.Bounds.X;
                        // The hit square is 14 by 14 at the cell's left edge, centred vertically.
                        // For a 24 pixel tall cell at Y = 100, y = 100 + (24 - 14) / 2 = 105, so
                        // pointer rows 105 through 118 count as a hit. MouseClick uses the same
                        // square for deletion.
                        int y = item.Bounds.Y + (item.Bounds.Height - height) / 2;
                        System.Drawing.Rectangle imageRectangle = new System.Drawing.Rectangle(x, y, width, height);

                        if (imageRectangle.Contains(e.Location))
                        {
                            // The image is swapped only on entering the square, not on every move
                            // inside it.
                            if (imageSubItem != item)
                            {
                                item.Image = Properties.Resources._28_Menu_krestik_select1;
                                imageSubItem = item;
                            }
                        }
                        else
                        {
                            // The case of a different cell was cleared above, so a non-null
                            // imageSubItem here is this same cell, and leaving its square restores
                            // the plain icon.
                            if (imageSubItem != null)
                            {
                                item.Image = Properties.Resources._28_Menu_krestik;
                                imageSubItem = null;
                            }
                        }
                    }
                    else
                    {
                        if (imageSubItem != null)
                        {
                            imageSubItem.Image = Properties.Resources._28_Menu_krestik;
                            imageSubItem = null;
                        }
                    }

                    if (item.Tag != null)
                    {
                        // Only a change of hovered sub-item restarts the delay, so small moves
                        // inside one cell neither postpone nor re-show the tooltip.
                        if (selectedSubItem != item)
                        {
                            mainTimer.Stop();
                            if (tt != null)
                            {
                                tt.Dispose();
                                tt = null;
                            }

                            selectedSubItem = item;
                            // The sub-item Tag holds the tooltip text; AfterLabelEdit keeps it
                            // equal to the name after a rename.
                            toolTipText = item.Tag.ToString();
                            var Param = selectedSubItem.Parent.Tag as FileQueueNodeParams;
                            // Icon tasks get the tall owner-drawn tooltip. It goes below the row
                            // unless the row bottom plus the tooltip height passes the control
                            // height, in which case it goes above the row. With a row bottom of
                            // 600, a tooltip height of 150 and a control 694 tall, 750 > 694, so
                            // the top is placed at row top minus 150.
                            if (Param.TaskParams.Icon != null)
                            {
                                int heightTooltip = Param.TaskParams.IsProUser ? Utils.AdvToolTipHeight : Utils.AdvToolTipHeightUser;

                                if ((node.Bounds.Bottom + heightTooltip) > treeNetTaskQueue.Bounds.Height)
                                {
                                    toolTipLocation = new Point(node.Bounds.Left, node.Bounds.Top - heightTooltip);
                                }
                                else
                                {
                                    toolTipLocation = new Point(node.Bounds.Left, node.Bounds.Bottom);
                                }
                            }
                            else
                            {
                                // Tooltips for tasks without an icon are always placed directly
                                // below the row.
                                toolTipLocation = new Point(node.Bounds.Left, node.Bounds.Bottom);
                            }


                            mainTimer.Start();
                        }
                    }
                    else
                    {
                        // Hovering an untagged sub-item cancels both a pending and a shown
                        // tooltip.
                        mainTimer.Stop();
                        if (tt != null)
                        {
                            tt.Dispose();
                            tt = null;
                        }
                        selectedSubItem = null;
                    }

                }
                else
                {
                    mainTimer.Stop();
                    if (tt != null)
                    {
                        tt.Dispose();
                        tt = null;
                    }
                    selectedSubItem = null;
                }

            }
            else
            {
                mainTimer.Stop();
                if (tt != null)
                {
                    tt.Dispose();
                    tt = null;
                }
                selectedSubItem = null;
            }

        }

        /// <summary>
        /// Narrows the first column by the vertical scrollbar width when the scrollbar appears and
        /// widens it again when the scrollbar disappears. The three columns add up to 224 + 85 + 26
        /// = 335, the content panel width, so they keep fitting the visible area.
        /// </summary>
        private void treeNetTaskQueue_ScrollBarVisibilityChanged(object sender, EventArgs e)
        {
            TreeListView treeListView = sender as TreeListView;
            treeListView.SuspendUpdate();

            // The flag check means a repeated event with the same visibility leaves the width
            // alone.
            if (!scrollBarVisible && treeListView.IsVScrollVisible())
            {
                scrollBarVisible = true;
                TreeListViewColumn c = treeListView.Columns[0];
                c.Width = c.Width - SystemInformation.VerticalScrollBarWidth;
            }
            else if (scrollBarVisible && !treeListView.IsVScrollVisible())
            {
                scrollBarVisible = false;
                TreeListViewColumn c = treeListView.Columns[0];
                c.Width = c.Width + SystemInformation.VerticalScrollBarWidth;
            }
            treeListView.ResumeUpdate();
        }

        /// <summary>
        /// A right click on empty space opens the print-list menu. A left click drives the
        /// two-click rename in the first two columns and the delete icon in column 2.
        /// </summary>
        private void treeNetTaskQueue_MouseClick(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Right)
            {
                if (treeNetTaskQueue.GetNodeAt(e.Location) == null)
                {
                    contextMenuPrintList.Show(treeNetTaskQueue, e.Location);
                }
            }
            if (e.Button != MouseButtons.Left)
            {
                return;
            }
            // Expand and collapse switch AllowDrag off, and the next left click switches it back
            // on.
            if (!treeNetTaskQueue.AllowDrag)
            {
                treeNetTaskQueue.AllowDrag = true;
            }
            TreeListViewNode node = treeNetTaskQueue.GetNodeAt(e.Location);

            if (node != null)
            {
                TreeListViewSubItem item = treeNetTaskQueue.GetSubItem(node, e.Location);
                if (item != null)
                {
                    // Only tagged nodes in columns 0 and 1 take part in renaming. A first click in
                    // either column sets canNameEdit, but only a following click in column 0 arms
                    // the timer.
                    if ((node.Tag != null) && (item.Index < 2))
                    {
                        if (!canNameEdit)
                        {
                            canNameEdit = true;
                        }
                        else if (item.Index == 0)
                        {
                            SelectedNode = node;
                            DoubleClickTimer.Start();
                        }
                    }

                    if (item.Index == 2)
                    {
                        int width = 14;
                        int height = 14;

                        int x = item.Bounds.X;
                        int y = item.Bounds.Y + (item.Bounds.Height - height) / 2;
                        System.Drawing.Rectangle deleteRectangle = new System.Drawing.Rectangle(x, y, width, height);

                        if (deleteRectangle.Contains(e.Location) && node.Tag != null)
                        {
                            var param = node.Tag as FileQueueNodeParams;
                            // Deleting a print list asks for confirmation only when it has
                            // children; an empty print list is removed without a prompt.
                            if (param.NodeType == FileQueueNodeType.PrintListNode)
                            {
                                DialogResult dr = DialogResult.Yes;
                                if (node.Nodes.Count > 0)
                                {
                                    dr = MessageBox.Show(Trans.T("MB_DELETE_PRINTLIST_FROM_QUEUE"), Trans.T("MB_WARNING_CAPTION"), MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                                }
                                if (dr == DialogResult.Yes)
                                {
                                    // Index, level and parent index are captured before removal
                                    // because the delete message sent afterwards needs them.
                                    // Removing the same root index from both trees depends on the
                                    // two trees sharing the same root order.
                                    int index = node.Index;
                                    int level = node.Level;
                                    int indexParent = node.Parent.Index;
                                    treeNetTaskQueue.Nodes.RemoveAt(index);
                                    Main.main.editor.treeTaskQueue.Nodes.RemoveAt(index);
                                    try
                                    {
                                        // A child's file is deleted from the tasks folder only
                                        // when Utils.GetTaskCopyFileName returns null for its task
                                        // against the remaining tree. Any exception ends the loop
                                        // without being reported, and the finally block still
                                        // sends the delete message.
                                        foreach (TreeListViewNode childNode in node.Nodes)
                                        {
                                            var childParam = childNode.Tag as FileQueueNodeParams;
                                            if (Utils.GetTaskCopyFileName(childParam.TaskParams, treeNetTaskQueue.Nodes) == null)
                                            {
                                                string file = Path.Combine(Main.main.tasksPath, childParam.FileName);
                                                if (File.Exists(file))
                                                {
                                                    File.Delete(file);
                                                }
                                            }
                                        }
                                    }
                                    catch { }
                                    finally
                                    {
                                        Main.SendQueueNodeChangerMessage(QueueNodeChangerMode.qncmDeleteNode, null, index, 0, indexParent, level);
                                    }
                                }
                            }
                            else
                            {
                                // Removing any node other than a print list always asks for
                                // confirmation.
                                DialogResult dr = MessageBox.Show(Trans.T("MB_DELETE_TASK_FROM_QUEUE"), Trans.T("MB_WARNING_CAPTION"), MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                                if (dr == DialogResult.Yes)
                                {
                                    int index = node.Index;
                                    int level = node.Level;
                                    int indexParent = node.Parent.Index;
                                    // Task files are root nodes and are removed from the roots by
                                    // index. Any other node is a print-list item, removed by index
                                    // from the child list of its parent's root position in both
                                    // trees.
                                    if (param.NodeType == FileQueueNodeType.TaskFileNode)
                                    {
                                        treeNetTaskQueue.Nodes.RemoveAt(index);
                                        Main.main.editor.treeTaskQueue.Nodes.RemoveAt(index);
                                    }
                                    else
                                    {
                                        TreeListViewNode viewNode = treeNetTaskQueue.Nodes[node.Parent.Index];
                                        TreeListViewNode editorNode = Main.main.editor.treeTaskQueue.Nodes[node.Parent.Index];
                                        viewNode.Nodes.RemoveAt(index);
                                        editorNode.Nodes.RemoveAt(index);
                                    }

                                    try
                                    {
                                        // The same rule as for print-list children applies: the
                                        // file is deleted only if no remaining node refers to the
                                        // task.
                                        if (Utils.GetTaskCopyFileName(param.TaskParams, treeNetTaskQueue.Nodes) == null)
                                        {
                                            string file = Path.Combine(Main.main.tasksPath, param.FileName);
                                            if (File.Exists(file))
                                            {
                                                File.Delete(file);
                                            }
                                        }
                                    }
                                    catch { }
                                    finally
                                    {
                                        Main.SendQueueNodeChangerMessage(QueueNodeChangerMode.qncmDeleteNode, null, index, 0, indexParent, level);
                                    }
                                }
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// A left-button drag starts with every effect allowed, and DragEnter then narrows it to
        /// Move or Copy.
        /// </summary>
        private void treeNetTaskQueue_ItemDrag(object sender, ItemDragEventArgs e)
        {
            if (e.Button == MouseButtons.Left)
            {
                treeNetTaskQueue.DoDragDrop(e.Item, DragDropEffects.All);
            }
        }

        /// <summary>
        /// Stops the pending rename timer, so a double click opens the task instead of editing its
        /// name.
        /// </summary>
        private void treeNetTaskQueue_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            if (e.Button != MouseButtons.Left)
            {
                return;
            }
            TreeListViewNode node = treeNetTaskQueue.GetNodeAt(e.Location);
            if ((node != null) && (node.Tag != null))
            {
                DoubleClickTimer.Stop();
                SelectedNode = null;
                var param = node.Tag as FileQueueNodeParams;
                // Print lists have no file of their own. Other nodes load their file from the
                // tasks folder, shown under the task name plus the file's extension.
                if (param.NodeType != FileQueueNodeType.PrintListNode)
                {
                    string file = Path.Combine(Main.main.tasksPath, param.FileName);
                    // A missing file means the node is stale. The node is removed from both trees
                    // at the same position, the deletion is broadcast, and nothing is loaded.
                    if (!File.Exists(file))
                    {
                        MessageBox.Show(Trans.T("MB_DELETED_TASK_FROM_QUEUE_ERROR"), Trans.T("MB_INFORMATION_CAPTION"), MessageBoxButtons.OK, MessageBoxIcon.Information);
                        //удаляем из очереди
                        TreeListViewNode editorNode = node.Level == 0 ? Main.main.editor.treeTaskQueue.Nodes[node.Index] : Main.main.editor.treeTaskQueue.Nodes[node.Parent.Index].Nodes[node.Index];
                        // The editor counterpart was looked up above, before removal: by index for
                        // a root node, or by parent index and then own index for a child.
                        int index = node.Index;
                        int level = node.Level;
                        int indexParent = node.Parent.Index;
                        node.Parent.Nodes.RemoveAt(index);
                        editorNode.Parent.Nodes.RemoveAt(index);
                        Main.SendQueueNodeChangerMessage(QueueNodeChangerMode.qncmDeleteNode, null, index, 0, indexParent, level);
                        return;
                    }

                    // The second argument gives the display name, so a renamed task opens under
                    // its current name rather than its file name.
                    Main.main.LoadGCodeOrSTL(file, param.TaskName + Path.GetExtension(param.FileName));
                }
            }
        }

        /// <summary>
        /// Handles three kinds of drop: a Move of a tree node, a Copy of a tree node, and an
        /// external file drop. A Move reorders nodes within one level. A Copy either lifts a
        /// print-list item to the root or adds a node into a print list. An external drop copies
        /// supported files into the tasks folder. canExpand is reset first because DragEnter
        /// disabled expansion for the drag.
        /// </summary>
        private void treeNetTaskQueue_DragDrop(object sender, DragEventArgs e)
        {
            canExpand = true;
            Point dropPoint = treeNetTaskQueue.PointToClient(new Point(e.X, e.Y));
            if (e.Data.GetDataPresent(typeof(TreeListViewNode)))
            {
                // These start at -1, and resultIndex stays -1 when a move is skipped, for example
                // a child dropped on empty space or onto a node of another level. The rearrange
                // message is still sent with that value.
                int resultIndex = -1;
                int rearrangeIndex = -1;
                int indexParent = -1;
                int taskLevel = -1;

                TreeListViewNode sourceViewNode = (TreeListViewNode)e.Data.GetData(typeof(TreeListViewNode));
                TreeListViewNode targetNode = treeNetTaskQueue.GetNodeAt(dropPoint);
                if (e.Effect == DragDropEffects.Move)
                {
                    treeNetTaskQueue.SuspendUpdate();
                    Main.main.editor.treeTaskQueue.SuspendUpdate();
                    rearrangeIndex = sourceViewNode.Index;
                    indexParent = sourceViewNode.Parent.Index;
                    taskLevel = sourceViewNode.Level;
                    // The matching editor node is resolved before anything moves, while both trees
                    // still share the same indexes.
                    TreeListViewNode sourceEditorNode = sourceViewNode.Level == 0 ? Main.main.editor.treeTaskQueue.Nodes[sourceViewNode.Index] : Main.main.editor.treeTaskQueue.Nodes[sourceViewNode.Parent.Index].Nodes[sourceViewNode.Index];

                    // A drop on empty space moves only root nodes, appending each one to the end
                    // of both trees.
                    if (targetNode == null)
                    {
                        if (sourceViewNode.Level == 0)
                        {
                            sourceEditorNode.Remove();
                            sourceViewNode.Remove();
                            resultIndex = treeNetTaskQueue.Nodes.Add(sourceViewNode);
                            Main.main.editor.treeTaskQueue.Nodes.Add(sourceEditorNode);
                        }
                    }
                    else if (((sourceViewNode.Level == 0) && (targetNode.Level == 0)) ||
                             ((sourceViewNode.Level == 1) && (targetNode.Level == 1)))
                    {
                        // The parents are captured before Remove, because Remove detaches the node
                        // from its parent.
                        TreeListViewNode sourceViewParent = sourceViewNode.Parent;
                        TreeListViewNode sourceEditorParent = sourceEditorNode.Parent;

                        // A negative drop position means the library returned no slot, and the
                        // target's own index is used instead.
                        int toPos = treeNetTaskQueue.GetDropPos(targetNode, dropPoint);
                        if (toPos >= 0)
                        {
                            resultIndex = toPos;
                            sourceEditorNode.Remove();
                            sourceViewNode.Remove();

                            sourceViewParent.Nodes.Insert(toPos, sourceViewNode);
                            sourceEditorParent.Nodes.Insert(toPos, sourceEditorNode);
                        }
                        else
                        {
                            int targetIndex = targetNode.Index;
                            resultIndex = targetIndex;
                            sourceEditorNode.Remove();
                            sourceViewNode.Remove();

                            sourceViewParent.Nodes.Insert(targetIndex, sourceViewNode);
                            sourceEditorParent.Nodes.Insert(targetIndex, sourceEditorNode);
                        }
                    }
                    treeNetTaskQueue.ResumeUpdate();
                    Main.main.editor.treeTaskQueue.ResumeUpdate();

                    // The original index, the new index, the original parent index and the level
                    // let listeners repeat the same move.
                    Main.SendQueueNodeChangerMessage(QueueNodeChangerMode.qncmRearrangeNode, null, rearrangeIndex, resultIndex, indexParent, taskLevel);
                    return;
                }
                else if (e.Effect == DragDropEffects.Copy)
                {

                    TreeListViewNode sourceEditorNode = sourceViewNode.Level == 0 ? Main.main.editor.treeTaskQueue.Nodes[sourceViewNode.Index] : Main.main.editor.treeTaskQueue.Nodes[sourceViewNode.Parent.Index].Nodes[sourceViewNode.Index];
                    TreeListViewNode targetEditorNode = targetNode == null ? null : targetNode.Level == 0 ? Main.main.editor.treeTaskQueue.Nodes[targetNode.Index] : Main.main.editor.treeTaskQueue.Nodes[targetNode.Parent.Index].Nodes[targetNode.Index];
                    //перенос в корень
                    FileQueueNodeParams sourcePrms = sourceViewNode.Tag as FileQueueNodeParams;
                    FileQueueNodeParams targetPrms = targetNode == null ? null : targetNode.Tag as FileQueueNodeParams;
                    // A print-list item dropped on empty space or onto a root task file becomes a
                    // root task. If a root node for the same task already exists, that node is
                    // selected and reported instead.
                    if (((targetNode == null) && sourcePrms.NodeType == FileQueueNodeType.PrintListItemNode) ||
                        ((targetNode != null) && ((targetPrms.NodeType == FileQueueNodeType.TaskFileNode) && sourcePrms.NodeType == FileQueueNodeType.PrintListItemNode)))
                    {
                        TreeListViewNode existingRootNode = Utils.GetRootTaskCopyFileName(sourcePrms.TaskParams, treeNetTaskQueue.Nodes);
                        if (existingRootNode != null)
                        {
                            existingRootNode.Selected = true;
                            MessageBox.Show(string.Format(Trans.T("MB_QUEUE_ITEM_EXIST"), (existingRootNode.Tag as FileQueueNodeParams).TaskName), Trans.T("MB_INFORMATION_CAPTION"), MessageBoxButtons.OK, MessageBoxIcon.Information);
                        }
                        else
                        {
                            treeNetTaskQueue.SuspendUpdate();
                            Main.main.editor.treeTaskQueue.SuspendUpdate();
                            // Both trees get a root node for the same file in the tasks folder,
                            // keeping the item's task name.
                            FileInfo fi = new FileInfo(Path.Combine(Main.main.tasksPath, sourcePrms.FileName));
                            Main.InsertFileNameToTreeListView(treeNetTaskQueue, fi, sourcePrms.TaskName);
                            Main.InsertFileNameToTreeListView(Main.main.editor.treeTaskQueue, fi, sourcePrms.TaskName);
                            treeNetTaskQueue.ResumeUpdate();
                            Main.main.editor.treeTaskQueue.ResumeUpdate();
                        }
                    }
                    else
                    {
                        // Any other drop onto a node adds the source into a print list. The editor
                        // tree is changed only when the view tree accepts the node, and both use
                        // one shared new Guid so the two copies match.
                        if (targetNode != null)
                        {
                            treeNetTaskQueue.SuspendUpdate();
                            Main.main.editor.treeTaskQueue.SuspendUpdate();
                            Guid newGuid = Guid.NewGuid();
                            if (Main.PrintListItemAdd(treeNetTaskQueue, sourceViewNode, targetNode, newGuid))
                            {
                                Main.PrintListItemAdd(Main.main.editor.treeTaskQueue, sourceEditorNode, targetEditorNode, newGuid);
                            }
                            treeNetTaskQueue.ResumeUpdate();
                            Main.main.editor.treeTaskQueue.ResumeUpdate();
                        }
                    }

                    // The full queue list is broadcast after every Copy drop, including one that
                    // changed nothing.
                    Main.SendQueueNodeChangerMessage(QueueNodeChangerMode.qncmPrintListOperation, CommonUtil.GetString(Main.GetQueueListBasic()), 0, 0, 0, 0);
                    return;
                }
            }
            else
            {
                if (e.Data.GetDataPresent(DataFormats.FileDrop))
                {
                    var fileList = ((string[])e.Data.GetData(DataFormats.FileDrop));
                    foreach (string file in fileList)
                    {
                        var lowerName = file.ToLower();
                        // Only .plg, .plgx and .gcode files are handled, compared in lower case;
                        // other dropped files are skipped.
                        if (lowerName.EndsWith(".plg") || lowerName.EndsWith(".plgx") || lowerName.EndsWith(".gcode"))
                        {
                            if (!Directory.Exists(Main.main.tasksPath))
                            {
                                Directory.CreateDirectory(Main.main.tasksPath);
                            }
                            if (File.Exists(file))
                            {
                                FileInfo fileInfo = new FileInfo(file);
                                string rootPathDrive = Path.GetPathRoot(file);
                                // The drive of the dropped file must have the file length plus a
                                // margin of 10 * 1024 * 1024 = 10485760 bytes free. Failing that
                                // check, or finding the file missing, shows an error and stops
                                // processing of all remaining dropped files.
                                long freeSpaceMargin = 10 * 1024 * 1024;
                                long file_length = fileInfo.Length;
                                long freespace = Main.GetTotalFreeSpace(rootPathDrive);
                                if (freespace < (file_length + freeSpaceMargin))
                                {

                                    MessageBox.Show(Trans.T("MB_NO_FREE_SPACE_ON_DISK2"), Trans.T("MB_SAVE_ERROR_CAPTION"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                                    return;
                                }
                            }
                            else
                            {
                                MessageBox.Show(Trans.T("MB_NO_FILE_ON_DISK"), Trans.T("MB_ERROR_CAPTION"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                                return;
                            }
                            bool found = false;
                            var shortInfo = Main.GetGCodeParams(file);
                            // A file whose parameters yield a non-empty Guid is matched against
                            // the queue. On a match, the node is selected, its print list is
                            // expanded if it is an item, and the copy is skipped.
                            if ((shortInfo != null) && (shortInfo.Guid != Guid.Empty))
                            {
                                TreeListViewNode variant = Utils.GetTaskCopyFileName(shortInfo, treeNetTaskQueue.Nodes);
                                if (variant != null)
                                {
                                    found = true;
                                    variant.Selected = true;
                                    FileQueueNodeParams fqnp = variant.Tag as FileQueueNodeParams;
                                    if (fqnp.NodeType == FileQueueNodeType.PrintListItemNode)
                                    {
                                        variant.Parent.Expand();
                                    }

                                    MessageBox.Show(string.Format(Trans.T("MB_QUEUE_ITEM_EXIST"), fqnp.TaskName), Trans.T("MB_INFORMATION_CAPTION"), MessageBoxButtons.OK, MessageBoxIcon.Information);
                                }
                            }
                            if (!found)
                            {
                                // Name collisions get a numbered suffix. If job.gcode already
                                // exists, job(1).gcode is tried, then job(2).gcode, and so on
                                // until a free name is found.
                                string defName = Path.Combine(Main.main.tasksPath, Path.GetFileName(file));
                                int copyIndex = 1;
                                while (File.Exists(defName))
                                {
                                    defName = Path.Combine(Main.main.tasksPath, string.Format("{0}({1}){2}", Path.GetFileNameWithoutExtension(file), copyIndex, Path.GetExtension(file)));
                                    copyIndex++;
                                }
                                // The copy runs asynchronously. The writer stays in
                                // DelayedDeleteTaskList until an end code arrives, and its
                                // progress is shown in the info label keyed by the writer's UUID.
                                FileWriteAsyncClass fw = new FileWriteAsyncClass(defName, file, false, null, null, null, false);
                                Main.main.DelayedDeleteTaskList.Add(fw);
                                fw.FileSaveAsyncProgress += Fw_FileSaveAsyncProgress;
                                Main.main.animatedPP.SetInfoLabelText(string.Format(Trans.T("INFO_FILE_WRITING"), Path.GetFileName(defName)), RalriFen.view.utils.ProgressID.PLG_FILE_WRITE, fw.UUID);
                                fw.StartFileWriteAsync();
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Receives either a progress value or one of two end codes, 0xffff and 0xfffe. Both end
        /// codes remove the writer from DelayedDeleteTaskList, call DeleteSourceFile and hide the
        /// progress label. After that, 0xffff adds the file to the queue and 0xfffe shows a save
        /// error.
        /// </summary>
        private void Fw_FileSaveAsyncProgress(object sender, int e)
        {
            FileWriteAsyncClass fw = sender as FileWriteAsyncClass;

            if (e == 0xffff || e == 0xfffe)
            {
                Main.main.DelayedDeleteTaskList.Remove(fw);
                fw.DeleteSourceFile();
                Main.main.animatedPP.HideInfoText(RalriFen.view.utils.ProgressID.PLG_FILE_WRITE, fw.UUID);

                if (e == 0xffff)
                {

                    // A writer flagged as rewriting gets no new node and no broadcast.
                    if (!fw.Rewriting)
                    {
                        FileInfo fileInfo = new FileInfo(fw.FileName);
                        treeNetTaskQueue.SuspendUpdate();
                        Main.main.editor.treeTaskQueue.SuspendUpdate();
                        // An empty task name is passed, so both trees insert the file under the
                        // name that InsertFileNameToTreeListView chooses.
                        Main.InsertFileNameToTreeListView(treeNetTaskQueue, fileInfo, "");
                        Main.InsertFileNameToTreeListView(Main.main.editor.treeTaskQueue, fileInfo, "");
                        treeNetTaskQueue.ResumeUpdate();
                        Main.main.editor.treeTaskQueue.ResumeUpdate();

                        Main.SendQueueNodeChangerMessage(QueueNodeChangerMode.qncmNewNode, fileInfo.FullName, 0, 0, 0, 0);
                    }
                }
                else
                {
                    MessageBox.Show(Trans.T("MB_FILE_SAVE_ERROR"), Trans.T("MB_ERROR_CAPTION"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
            else
            {
                // Every other value is forwarded as progress to the label tied to this writer.
                Main.main.animatedPP.SetInfoProgress(e, RalriFen.view.utils.ProgressID.PLG_FILE_WRITE, fw.UUID);
            }
        }

        /// <summary>
        /// Cleared by DragEnter and set again by DragLeave and DragDrop, so no node expands while a
        /// drag is over the control.
        /// </summary>
        bool canExpand = true;

        private void treeNetTaskQueue_BeforeExpand(object sender, ObjectCancelEventArgs e)
        {
            e.Cancel = !canExpand;
            canNameEdit = false;
            treeNetTaskQueue.AllowDrag = false;
        }

        /// <summary>
        /// A node drag becomes a Move only when Ctrl is held, seen either as bit 8 of KeyState or
        /// in ModifierKeys, and the source allows Move; otherwise it is a Copy. External files are
        /// always a Copy, and any other data leave Effect unchanged.
        /// </summary>
        private void treeNetTaskQueue_DragEnter(object sender, DragEventArgs e)
        {
            canExpand = false;
            if (e.Data.GetDataPresent(typeof(TreeListViewNode)))
            {
                if (((e.KeyState & 8) == 8 || (Control.ModifierKeys & Keys.Control) == Keys.Control) && ((e.AllowedEffect & DragDropEffects.Move) == DragDropEffects.Move))
                {
                    e.Effect = DragDropEffects.Move;
                }
                else
                {
                    e.Effect = DragDropEffects.Copy;
                }
            }
            else
            {
                if (e.Data.GetDataPresent(DataFormats.FileDrop))
                {
                    e.Effect = DragDropEffects.Copy;
                }
            }
        }

        private void treeNetTaskQueue_DragLeave(object sender, EventArgs e)
        {
            canExpand = true;
        }

        /// <summary>
        /// Any selection change cancels a half-started two-click rename.
        /// </summary>
        private void treeNetTaskQueue_BeforeSelect(object sender, ObjectCancelEventArgs e)
        {
            canNameEdit = false;
        }

        /// <summary>
        /// Like BeforeExpand, this resets the rename and stops dragging until the next left click.
        /// </summary>
        private void treeNetTaskQueue_BeforeCollapse(object sender, ObjectCancelEventArgs e)
        {
            canNameEdit = false;
            treeNetTaskQueue.AllowDrag = false;
        }

        /// <summary>
        /// Writes the new label into the node's params and into the Text and Tag of the edited
        /// sub-item. It repeats the change on the editor node at the same position and in the same
        /// column, then broadcasts the rename with the index, parent index and level needed to find
        /// the node.
        /// </summary>
        private void treeNetTaskQueue_AfterLabelEdit(object sender, ObjectEditEventArgs e)
        {
            if (e.Object != null)
            {
                string newLabel = e.Label;
                TreeListViewSubItem srcSubItem = e.Object as TreeListViewSubItem;
                TreeListViewNode srcNode = srcSubItem.Parent;
                //переименование происходит на слое объекта Node
                FileQueueNodeParams param = srcNode.Tag as FileQueueNodeParams;
                param.TaskName = newLabel;
                srcSubItem.Text = newLabel;   
                srcSubItem.Tag = newLabel;

                TreeListViewNode trgNode = srcNode.Level == 0 ? Main.main.editor.treeTaskQueue.Nodes[srcNode.Index] : Main.main.editor.treeTaskQueue.Nodes[srcNode.Parent.Index].Nodes[srcNode.Index];
                //переименование происходит на слое объекта Node
                TreeListViewSubItem trgSubItem = trgNode.SubItems[srcSubItem.Index];
                FileQueueNodeParams trgParam = trgNode.Tag as FileQueueNodeParams;
                trgParam.TaskName = newLabel;
                trgSubItem.Text = newLabel;
                trgSubItem.Tag = newLabel;

                Main.SendQueueNodeChangerMessage(QueueNodeChangerMode.qncmRenameNode, newLabel, srcNode.Index, 0, srcNode.Parent.Index, srcNode.Level);
            }
        }

        /// <summary>
        /// Both trees get an empty print list with one shared new Guid, and then the full queue
        /// list is broadcast.
        /// </summary>
        private void printListCreateToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Guid newGuid = Guid.NewGuid();
            Main.CreateEmptyPrintList(treeNetTaskQueue, newGuid);
            Main.CreateEmptyPrintList(Main.main.editor.treeTaskQueue, newGuid);
            Main.SendQueueNodeChangerMessage(QueueNodeChangerMode.qncmPrintListOperation, CommonUtil.GetString(Main.GetQueueListBasic()), 0, 0, 0, 0);
        }

        /// <summary>
        /// Disposes a shown tooltip whenever the selection changes; a pending timer is left
        /// running.
        /// </summary>
        private void treeNetTaskQueue_ItemSelectionChanged(object sender, ObjectEventArgs e)
        {
            // Мега костыль! Связан со странным появлением подсказки в списке при выделении другого объекта.

            if (tt != null)
            {
                tt.Dispose();
                tt = null;
            }
        }

        /// <summary>
        /// Owns both timers and the context menu, so Dispose releases them together.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private RalriFen.view.utils.PanelWithDoubleBuffer topPanel;
        public TreeListView treeNetTaskQueue;
        public System.Windows.Forms.SaveFileDialog saveJobDialog;
        private System.Windows.Forms.Timer DoubleClickTimer;
        private System.Windows.Forms.Timer mainTimer;
        private System.Windows.Forms.PictureBox pictureBox1;
        private System.Windows.Forms.ContextMenuStrip contextMenuPrintList;
        private System.Windows.Forms.ToolStripMenuItem printListCreateToolStripMenuItem;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the layout: a separator image and the tree list inside a double-buffered panel
        /// that fills the control. The tree has no header or footer, three columns (name, date-time
        /// and image), advanced drag-drop without a drop marker, and the handlers above wired to
        /// its events. The 500 ms mainTimer interval set here is the tooltip delay.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            LidorSystems.IntegralUI.Style.BackgroundProcessStyle backgroundProcessStyle1 = new LidorSystems.IntegralUI.Style.BackgroundProcessStyle();
            LidorSystems.IntegralUI.Style.BorderCornerShape borderCornerShape1 = new LidorSystems.IntegralUI.Style.BorderCornerShape();
            LidorSystems.IntegralUI.Lists.Style.TreeListViewColorStyle treeListViewColorStyle1 = new LidorSystems.IntegralUI.Lists.Style.TreeListViewColorStyle();
            LidorSystems.IntegralUI.Lists.Style.ListColumnFormatStyle listColumnFormatStyle1 = new LidorSystems.IntegralUI.Lists.Style.ListColumnFormatStyle();
            LidorSystems.IntegralUI.Style.BorderCornerShape borderCornerShape2 = new LidorSystems.IntegralUI.Style.BorderCornerShape();
            LidorSystems.IntegralUI.Lists.TreeListViewColumn treeListViewColumn1 = new LidorSystems.IntegralUI.Lists.TreeListViewColumn();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(NetControlPolygonTasks));
            LidorSystems.IntegralUI.Lists.Style.ListColumnFormatStyle listColumnFormatStyle2 = new LidorSystems.IntegralUI.Lists.Style.ListColumnFormatStyle();
            LidorSystems.IntegralUI.Lists.TreeListViewColumn treeListViewColumn2 = new LidorSystems.IntegralUI.Lists.TreeListViewColumn();
            LidorSystems.IntegralUI.Lists.Style.ListColumnFormatStyle listColumnFormatStyle3 = new LidorSystems.IntegralUI.Lists.Style.ListColumnFormatStyle();
            LidorSystems.IntegralUI.Lists.TreeListViewColumn treeListViewColumn3 = new LidorSystems.IntegralUI.Lists.TreeListViewColumn();
            LidorSystems.IntegralUI.Lists.Style.ListColumnFormatStyle listColumnFormatStyle4 = new LidorSystems.IntegralUI.Lists.Style.ListColumnFormatStyle();
            LidorSystems.IntegralUI.Lists.Style.ListItemColorStyle listItemColorStyle1 = new LidorSystems.IntegralUI.Lists.Style.ListItemColorStyle();
            LidorSystems.IntegralUI.Lists.Style.ListItemColorStyle listItemColorStyle2 = new LidorSystems.IntegralUI.Lists.Style.ListItemColorStyle();
            LidorSystems.IntegralUI.Lists.Style.TreeListViewFormatStyle treeListViewFormatStyle1 = new LidorSystems.IntegralUI.Lists.Style.TreeListViewFormatStyle();
            LidorSystems.IntegralUI.Style.BorderCornerShape borderCornerShape3 = new LidorSystems.IntegralUI.Style.BorderCornerShape();
            LidorSystems.IntegralUI.Lists.Style.ListItemFormatStyle listItemFormatStyle1 = new LidorSystems.IntegralUI.Lists.Style.ListItemFormatStyle();
            LidorSystems.IntegralUI.Style.BorderCornerShape borderCornerShape4 = new LidorSystems.IntegralUI.Style.BorderCornerShape();
            LidorSystems.IntegralUI.Lists.Style.ListItemColorStyle listItemColorStyle3 = new LidorSystems.IntegralUI.Lists.Style.ListItemColorStyle();
            LidorSystems.IntegralUI.Lists.Style.ListItemColorStyle listItemColorStyle4 = new LidorSystems.IntegralUI.Lists.Style.ListItemColorStyle();
            LidorSystems.IntegralUI.Lists.Style.ListItemFormatStyle listItemFormatStyle2 = new LidorSystems.IntegralUI.Lists.Style.ListItemFormatStyle();
            LidorSystems.IntegralUI.Style.BorderCornerShape borderCornerShape5 = new LidorSystems.IntegralUI.Style.BorderCornerShape();
            this.saveJobDialog = new System.Windows.Forms.SaveFileDialog();
            this.DoubleClickTimer = new System.Windows.Forms.Timer(this.components);
            this.mainTimer = new System.Windows.Forms.Timer(this.components);
            this.topPanel = new RalriFen.view.utils.PanelWithDoubleBuffer();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.treeNetTaskQueue = new LidorSystems.IntegralUI.Lists.TreeListView();
            this.contextMenuPrintList = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.printListCreateToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.topPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.treeNetTaskQueue)).BeginInit();
            this.contextMenuPrintList.SuspendLayout();
            this.SuspendLayout();
            // 
            // saveJobDialog
            // 
            this.saveJobDialog.DefaultExt = "plgx";
            this.saveJobDialog.Filter = "GCode|*.plgx|All files|*.*";
            this.saveJobDialog.Title = "Save G-Code";
            // 
            // DoubleClickTimer
            // 
            this.DoubleClickTimer.Tick += new System.EventHandler(this.DoubleClickTimer_Tick);
            // 
            // mainTimer
            // 
            this.mainTimer.Interval = 500;
            this.mainTimer.Tick += new System.EventHandler(this.mainTimer_Tick);
            // 
            // topPanel
            // 
            this.topPanel.Controls.Add(this.pictureBox1);
            this.topPanel.Controls.Add(this.treeNetTaskQueue);
            this.topPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.topPanel.DoubleBuffer = true;
            this.topPanel.IsMyBackgroundDraw = false;
            this.topPanel.LeftBottomImage = null;
            this.topPanel.Location = new System.Drawing.Point(0, 0);
            this.topPanel.Name = "topPanel";
            this.topPanel.Padding = new System.Windows.Forms.Padding(0, 1, 0, 0);
            this.topPanel.RightBottomImage = null;
            this.topPanel.Size = new System.Drawing.Size(339, 695);
            this.topPanel.TabIndex = 1;
            // 
            // pictureBox1
            // 
            this.pictureBox1.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.pictureBox1.Image = global::RalriFen.Properties.Resources.menu_separator;
            this.pictureBox1.Location = new System.Drawing.Point(0, 0);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(339, 1);
            this.pictureBox1.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.pictureBox1.TabIndex = 60;
            this.pictureBox1.TabStop = false;
            // 
            // treeNetTaskQueue
            // 
            this.treeNetTaskQueue.AllowDrag = true;
            this.treeNetTaskQueue.AllowDrop = true;
            this.treeNetTaskQueue.AllowMouseHover = false;
            this.treeNetTaskQueue.AllowSubItemSelection = false;
            this.treeNetTaskQueue.ApplyFocusStyle = false;
            backgroundProcessStyle1.BorderCornerRadius = 1;
            borderCornerShape1.BottomLeft = LidorSystems.IntegralUI.Style.CornerShape.Squared;
            borderCornerShape1.BottomRight = LidorSystems.IntegralUI.Style.CornerShape.Squared;
            borderCornerShape1.TopLeft = LidorSystems.IntegralUI.Style.CornerShape.Squared;
            borderCornerShape1.TopRight = LidorSystems.IntegralUI.Style.CornerShape.Squared;
            backgroundProcessStyle1.BorderCornerShape = borderCornerShape1;
            backgroundProcessStyle1.Padding = new System.Windows.Forms.Padding(0);
            this.treeNetTaskQueue.BackgroundProcessStyle = backgroundProcessStyle1;
            treeListViewColorStyle1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(235)))), ((int)(((byte)(235)))), ((int)(((byte)(235)))));
            treeListViewColorStyle1.FillStyle = LidorSystems.IntegralUI.Style.FillStyle.Flat;
            treeListViewColorStyle1.TextColor = System.Drawing.Color.FromArgb(((int)(((byte)(62)))), ((int)(((byte)(62)))), ((int)(((byte)(62)))));
            this.treeNetTaskQueue.ColorStyle = treeListViewColorStyle1;
            listColumnFormatStyle1.BorderCornerRadius = 1;
            borderCornerShape2.BottomLeft = LidorSystems.IntegralUI.Style.CornerShape.Squared;
            borderCornerShape2.BottomRight = LidorSystems.IntegralUI.Style.CornerShape.Squared;
            borderCornerShape2.TopLeft = LidorSystems.IntegralUI.Style.CornerShape.Squared;
            borderCornerShape2.TopRight = LidorSystems.IntegralUI.Style.CornerShape.Squared;
            listColumnFormatStyle1.BorderCornerShape = borderCornerShape2;
            listColumnFormatStyle1.BorderLineStyle = LidorSystems.IntegralUI.Style.LineStyle.Solid;
            listColumnFormatStyle1.BorderVisibility = LidorSystems.IntegralUI.Style.BorderVisibility.Right;
            listColumnFormatStyle1.DataFormatInfo = new System.Globalization.CultureInfo("ru-RU");
            this.treeNetTaskQueue.ColumnFormatStyle = listColumnFormatStyle1;
            treeListViewColumn1.FooterRect = ((System.Drawing.RectangleF)(resources.GetObject("treeListViewColumn1.FooterRect")));
            treeListViewColumn1.FooterText = "Footer 1";
            listColumnFormatStyle2.DataFormatInfo = new System.Globalization.CultureInfo("ru-RU");
            listColumnFormatStyle2.FooterFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            listColumnFormatStyle2.HeaderFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            treeListViewColumn1.FormatStyle = listColumnFormatStyle2;
            treeListViewColumn1.HeaderRect = ((System.Drawing.RectangleF)(resources.GetObject("treeListViewColumn1.HeaderRect")));
            treeListViewColumn1.HeaderText = "Column 1";
            treeListViewColumn1.Width = 224;
            treeListViewColumn2.ContentControlVisibility = LidorSystems.IntegralUI.Lists.ContentControlVisibility.Always;
            treeListViewColumn2.ContentType = LidorSystems.IntegralUI.Lists.ColumnContentType.DateTime;
            treeListViewColumn2.FooterRect = ((System.Drawing.RectangleF)(resources.GetObject("treeListViewColumn2.FooterRect")));
            treeListViewColumn2.FooterText = "Footer 2";
            listColumnFormatStyle3.DataFormatInfo = new System.Globalization.CultureInfo("ru-RU");
            listColumnFormatStyle3.FooterFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            listColumnFormatStyle3.HeaderFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            treeListViewColumn2.FormatStyle = listColumnFormatStyle3;
            treeListViewColumn2.HeaderRect = ((System.Drawing.RectangleF)(resources.GetObject("treeListViewColumn2.HeaderRect")));
            treeListViewColumn2.HeaderText = "Column 2";
            treeListViewColumn2.Width = 85;
            treeListViewColumn3.ContentControlVisibility = LidorSystems.IntegralUI.Lists.ContentControlVisibility.Always;
            treeListViewColumn3.ContentType = LidorSystems.IntegralUI.Lists.ColumnContentType.Image;
            treeListViewColumn3.FooterRect = ((System.Drawing.RectangleF)(resources.GetObject("treeListViewColumn3.FooterRect")));
            treeListViewColumn3.FooterText = "Footer 3";
            listColumnFormatStyle4.DataFormatInfo = new System.Globalization.CultureInfo("ru-RU");
            listColumnFormatStyle4.FooterFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            listColumnFormatStyle4.HeaderFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            treeListViewColumn3.FormatStyle = listColumnFormatStyle4;
            treeListViewColumn3.HeaderRect = ((System.Drawing.RectangleF)(resources.GetObject("treeListViewColumn3.HeaderRect")));
            treeListViewColumn3.HeaderText = "Column 3";
            treeListViewColumn3.Width = 26;
            this.treeNetTaskQueue.Columns.AddRange(new object[] {
            treeListViewColumn1,
            treeListViewColumn2,
            treeListViewColumn3});
            // 
            // 
            // 
            this.treeNetTaskQueue.ContentPanel.BackColor = System.Drawing.Color.Transparent;
            this.treeNetTaskQueue.ContentPanel.Location = new System.Drawing.Point(2, 2);
            this.treeNetTaskQueue.ContentPanel.Name = "";
            this.treeNetTaskQueue.ContentPanel.Size = new System.Drawing.Size(335, 690);
            this.treeNetTaskQueue.ContentPanel.TabIndex = 3;
            this.treeNetTaskQueue.ContentPanel.TabStop = false;
            this.treeNetTaskQueue.Cursor = System.Windows.Forms.Cursors.Default;
            this.treeNetTaskQueue.Dock = System.Windows.Forms.DockStyle.Fill;
            this.treeNetTaskQueue.DragDropMode = LidorSystems.IntegralUI.DragDropMode.Advanced;
            this.treeNetTaskQueue.ExpandingColumn = treeListViewColumn1;
            listItemColorStyle1.FocusFrameColor = System.Drawing.Color.Transparent;
            this.treeNetTaskQueue.FocusedNodeStyle = listItemColorStyle1;
            listItemColorStyle2.FocusFrameColor = System.Drawing.Color.Transparent;
            this.treeNetTaskQueue.FocusedSubItemStyle = listItemColorStyle2;
            this.treeNetTaskQueue.Footer = false;
            treeListViewFormatStyle1.BorderCornerRadius = 1;
            borderCornerShape3.BottomLeft = LidorSystems.IntegralUI.Style.CornerShape.Squared;
            borderCornerShape3.BottomRight = LidorSystems.IntegralUI.Style.CornerShape.Squared;
            borderCornerShape3.TopLeft = LidorSystems.IntegralUI.Style.CornerShape.Squared;
            borderCornerShape3.TopRight = LidorSystems.IntegralUI.Style.CornerShape.Squared;
            treeListViewFormatStyle1.BorderCornerShape = borderCornerShape3;
            treeListViewFormatStyle1.BorderLineStyle = LidorSystems.IntegralUI.Style.LineStyle.Solid;
            treeListViewFormatStyle1.BorderVisibility = LidorSystems.IntegralUI.Style.BorderVisibility.None;
            treeListViewFormatStyle1.Font = new System.Drawing.Font("Trebuchet MS", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            treeListViewFormatStyle1.Padding = new System.Windows.Forms.Padding(0);
            this.treeNetTaskQueue.FormatStyle = treeListViewFormatStyle1;
            this.treeNetTaskQueue.Header = false;
            this.treeNetTaskQueue.Location = new System.Drawing.Point(0, 1);
            this.treeNetTaskQueue.Name = "treeNetTaskQueue";
            listItemFormatStyle1.BorderCornerRadius = 1;
            borderCornerShape4.BottomLeft = LidorSystems.IntegralUI.Style.CornerShape.Squared;
            borderCornerShape4.BottomRight = LidorSystems.IntegralUI.Style.CornerShape.Squared;
            borderCornerShape4.TopLeft = LidorSystems.IntegralUI.Style.CornerShape.Squared;
            borderCornerShape4.TopRight = LidorSystems.IntegralUI.Style.CornerShape.Squared;
            listItemFormatStyle1.BorderCornerShape = borderCornerShape4;
            listItemFormatStyle1.BorderLineStyle = LidorSystems.IntegralUI.Style.LineStyle.Solid;
            listItemFormatStyle1.BorderVisibility = LidorSystems.IntegralUI.Style.BorderVisibility.None;
            listItemFormatStyle1.ContentSpacing = 0;
            listItemFormatStyle1.Font = new System.Drawing.Font("Trebuchet MS", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            listItemFormatStyle1.Padding = new System.Windows.Forms.Padding(0);
            this.treeNetTaskQueue.NodeFormatStyle = listItemFormatStyle1;
            this.treeNetTaskQueue.NodeSpacing = 0;
            listItemColorStyle3.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(200)))), ((int)(((byte)(199)))), ((int)(((byte)(207)))));
            listItemColorStyle3.FillStyle = LidorSystems.IntegralUI.Style.FillStyle.Flat;
            this.treeNetTaskQueue.SelectedNodeStyle = listItemColorStyle3;
            listItemColorStyle4.FocusFrameColor = System.Drawing.Color.Transparent;
            this.treeNetTaskQueue.SelectedSubItemStyle = listItemColorStyle4;
            this.treeNetTaskQueue.ShowDropMarker = false;
            this.treeNetTaskQueue.Size = new System.Drawing.Size(339, 694);
            listItemFormatStyle2.BorderCornerRadius = 1;
            borderCornerShape5.BottomLeft = LidorSystems.IntegralUI.Style.CornerShape.Squared;
            borderCornerShape5.BottomRight = LidorSystems.IntegralUI.Style.CornerShape.Squared;
            borderCornerShape5.TopLeft = LidorSystems.IntegralUI.Style.CornerShape.Squared;
            borderCornerShape5.TopRight = LidorSystems.IntegralUI.Style.CornerShape.Squared;
            listItemFormatStyle2.BorderCornerShape = borderCornerShape5;
            listItemFormatStyle2.BorderLineStyle = LidorSystems.IntegralUI.Style.LineStyle.Solid;
            listItemFormatStyle2.BorderVisibility = LidorSystems.IntegralUI.Style.BorderVisibility.None;
            listItemFormatStyle2.ContentSpacing = 0;
            listItemFormatStyle2.Font = new System.Drawing.Font("Trebuchet MS", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            listItemFormatStyle2.Padding = new System.Windows.Forms.Padding(0);
            this.treeNetTaskQueue.SubItemFormatStyle = listItemFormatStyle2;
            this.treeNetTaskQueue.TabIndex = 36;
            this.treeNetTaskQueue.Text = "treeListView1";
            this.treeNetTaskQueue.VisualStyle = LidorSystems.IntegralUI.Style.VisualStyle.Custom;
            this.treeNetTaskQueue.BeforeCollapse += new LidorSystems.IntegralUI.ObjectCancelEventHandler(this.treeNetTaskQueue_BeforeCollapse);
            this.treeNetTaskQueue.BeforeExpand += new LidorSystems.IntegralUI.ObjectCancelEventHandler(this.treeNetTaskQueue_BeforeExpand);
            this.treeNetTaskQueue.ItemSelectionChanged += new LidorSystems.IntegralUI.ObjectEventHandler(this.treeNetTaskQueue_ItemSelectionChanged);
            this.treeNetTaskQueue.AfterLabelEdit += new LidorSystems.IntegralUI.ObjectEditEventHandler(this.treeNetTaskQueue_AfterLabelEdit);
            this.treeNetTaskQueue.BeforeSelect += new LidorSystems.IntegralUI.ObjectCancelEventHandler(this.treeNetTaskQueue_BeforeSelect);
            this.treeNetTaskQueue.ItemDrag += new System.Windows.Forms.ItemDragEventHandler(this.treeNetTaskQueue_ItemDrag);
            this.treeNetTaskQueue.ScrollBarVisibilityChanged += new System.EventHandler(this.treeNetTaskQueue_ScrollBarVisibilityChanged);
            this.treeNetTaskQueue.DragDrop += new System.Windows.Forms.DragEventHandler(this.treeNetTaskQueue_DragDrop);
            this.treeNetTaskQueue.DragEnter += new System.Windows.Forms.DragEventHandler(this.treeNetTaskQueue_DragEnter);
            this.treeNetTaskQueue.DragLeave += new System.EventHandler(this.treeNetTaskQueue_DragLeave);
            this.treeNetTaskQueue.MouseClick += new System.Windows.Forms.MouseEventHandler(this.treeNetTaskQueue_MouseClick);
            this.treeNetTaskQueue.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.treeNetTaskQueue_MouseDoubleClick);
            this.treeNetTaskQueue.MouseEnter += new System.EventHandler(this.treeNetTaskQueue_MouseEnter);
            this.treeNetTaskQueue.MouseLeave += new System.EventHandler(this.treeNetTaskQueue_MouseLeave);
            this.treeNetTaskQueue.MouseMove += new System.Windows.Forms.MouseEventHandler(this.treeNetTaskQueue_MouseMove);
            // 
            // contextMenuPrintList
            // 
            this.contextMenuPrintList.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.printListCreateToolStripMenuItem});
            this.contextMenuPrintList.Name = "contextMenuPrintList";
            this.contextMenuPrintList.Size = new System.Drawing.Size(153, 26);
            // 
            // printListCreateToolStripMenuItem
            // 
            this.printListCreateToolStripMenuItem.Name = "printListCreateToolStripMenuItem";
            this.printListCreateToolStripMenuItem.Size = new System.Drawing.Size(152, 22);
            this.printListCreateToolStripMenuItem.Text = "PrintList create";
            this.printListCreateToolStripMenuItem.Click += new System.EventHandler(this.printListCreateToolStripMenuItem_Click);
            // 
            // NetControlPolygonTasks
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(235)))), ((int)(((byte)(235)))), ((int)(((byte)(235)))));
            this.Controls.Add(this.topPanel);
            this.Name = "NetControlPolygonTasks";
            this.Size = new System.Drawing.Size(339, 695);
            this.topPanel.ResumeLayout(false);
            this.topPanel.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.treeNetTaskQueue)).EndInit();
            this.contextMenuPrintList.ResumeLayout(false);
            this.ResumeLayout(false);

        }
    }
}
