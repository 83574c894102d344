/*
 * Keeps two task-queue trees in step: the editor's treeTaskQueue and the network panel's
 * treeNetTaskQueue. It loads a saved queue into both trees, merges dropped task and print-list
 * nodes, and copies edited copy counts into the matching node of the second tree. Print lists are
 * top-level nodes whose FileQueueNodeParams tag has type PrintListNode, with PrintListItemNode
 * children. Loose tasks are TaskFileNode entries at level 0. Copy-count editors come from
 * CommonUtil.AddEditor, which is given the opposite tree. The same partial class also handles
 * printers reported by a UdpListener, printer tooltips and the enabled state of the undo/redo
 * buttons.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using LidorSystems.IntegralUI;
using LidorSystems.IntegralUI.Lists;
using RalriFen.model;
using RalriFen.view;
using RalriFen.view.utils;
using RalriFen.Properties;
using GenericUndoRedo;

namespace RalriFen
{
    public partial class Main : Form
    {
    	#region Editor voids
        /// <summary>
        /// Removes the animated info text stored under the queue item's Guid string and the TFTP
        /// network progress ID, the same key Pnc_ShowToolTip uses to set it.
        /// </summary>
        void Pnc_HideToolTip(object sender, PrinterQueueItem e)
        {
            this.netAnimatedPP.HideInfoText(ProgressID.TFTP_NET_WORK, e.Guid.ToString());
        }

        void Pnc_ShowToolTip(object sender, PrinterQueueItem e)
        {
            // The text is empty; the call registers an entry under the item's Guid key so
            // Pnc_HideToolTip can later remove it by that key.
            this.netAnimatedPP.SetAnimatedInfoText("", ProgressID.TFTP_NET_WORK, e.Guid.ToString());
        }

        void Pnc_PrinterQueueListGetToolTipData(object sender, ToolTipDataEventArgs e)
        {
            // The sender is cast with as, so any sender that is not a PrinterQueueItem reaches the
            // hint lookup as null.
            PrinterQueueItem pqu = sender as PrinterQueueItem;
            // Hint parameters are always looked up in the editor tree's nodes, even when the
            // request comes from a network printer control.
            e.TaskParams = Utils.GetTaskBaseHintParams(pqu, this.editor.treeTaskQueue.Nodes);
        }

    	/// <summary>
    	/// Reads '|'-separated lines. A first field of exactly "PPL" opens a print list in both
    	/// trees. Any other field starting with "PPL" is an item of the most recently opened list.
    	/// All remaining lines are plain task files. For example, "a.task|Cube" adds file a.task
    	/// named Cube with 1 copy, and "a.task" alone is named "a".
    	/// </summary>
    	public static void CreateQueueList(IEnumerable<string> fileLines)
    	{
			TreeListViewNode editorNode = null;
			TreeListViewNode netControlNode = null;
			foreach (string line in fileLines)
			{
				string[] lineArray = line.Split('|');
				string prefix = lineArray[0];
				// PPL-prefixed lines are indexed up to field 4, so they need at least five fields.
				if(prefix.StartsWith("PPL"))
				{
					string fileName = lineArray[1];
					string taskName = lineArray[2];
					Guid guid;
					// An unparsable guid becomes Guid.Empty and an unparsable copy count becomes
					// 0, so a bad line is still processed instead of rejected.
					if (!(Guid.TryParse(lineArray[3], out guid)))
					{
						guid = Guid.Empty;
					}
					int copies;
					if (!(Int32.TryParse(lineArray[4], out copies))) copies = 0;
					if (prefix == "PPL")
					{
						// Both trees get a print list with the same guid. The returned nodes are
						// kept so that the item lines that follow attach to them.
						editorNode = AddPrintListToTreeListView(Main.main.editor.treeTaskQueue, fileName, taskName, guid);
						netControlNode = AddPrintListToTreeListView(Main.main.netControl.ncPolygonTasks.treeNetTaskQueue, fileName, taskName, guid);
					}
					else if (editorNode != null && editorNode.Tag != null)
					{
						FileQueueNodeParams fParams = editorNode.Tag as FileQueueNodeParams;
						// An item line is used only when its guid equals the current list's guid.
						// Items that come before any "PPL" line, or that carry another guid, are
						// dropped without notice.
						if (fParams.TaskParams.Guid == guid)
						{
							// File names are resolved against tasksPath, and any file that does
							// not exist there is skipped in both trees.
							string path = Path.Combine(Main.main.tasksPath, fileName);

							if (File.Exists(path))
							{
								AddFileNameToTreeListView(Main.main.editor.treeTaskQueue, path, taskName, copies, editorNode);
								AddFileNameToTreeListView(Main.main.netControl.ncPolygonTasks.treeNetTaskQueue, path, taskName, copies, netControlNode);
							}
						}
					}
				}
				else
				{
					string path = Path.Combine(Main.main.tasksPath, lineArray[0]);
					// The explicit name is used only when the line has exactly two fields; with
					// one field or with three or more, the name is the file name without its
					// extension.
					string taskName = lineArray.Length == 2 ?
						lineArray[1] : Path.GetFileNameWithoutExtension(path);
					if (File.Exists(path))
					{
						AddFileNameToTreeListView(Main.main.editor.treeTaskQueue, path, taskName, 1, null);
						AddFileNameToTreeListView(Main.main.netControl.ncPolygonTasks.treeNetTaskQueue, path, taskName, 1, null);
					}
				}
			}
		}



		/// <summary>
		/// Merges a dropped sourceNode into targetNode inside treeList. Four node-type combinations
		/// are handled; any other combination changes nothing and returns true. The result is false
		/// only when the merge would exceed Utils.MaxTasksCount distinct task guids, in which case
		/// an error box is shown and neither node changes.
		/// </summary>
		public static bool PrintListItemAdd(TreeListView treeList, TreeListViewNode sourceNode, TreeListViewNode targetNode, Guid guid)
		{
			bool result = true;

			if (sourceNode == targetNode) return result;

			FileQueueNodeParams sourceNodeParams = sourceNode.Tag as FileQueueNodeParams;
			FileQueueNodeParams targetNodeParams = targetNode.Tag as FileQueueNodeParams;
			if(
				sourceNodeParams.NodeType == FileQueueNodeType.TaskFileNode
				&& targetNodeParams.NodeType == FileQueueNodeType.TaskFileNode
				&& sourceNode.Level == 0
				&& targetNode.Level == 0
			)
			{ // Создать новый принт лист, добавить в него оба узла
				// Two top-level tasks: a new print list with the given guid is created, and
				// retyped copies of both tasks become its items. The original task nodes stay at
				// top level.
				TreeListViewNode newPLNode = null;
				// создать новый принт лист
				newPLNode = Main.AddPrintListToTreeListView(treeList, "Новый принтлист", "Новый принтлист", guid);

				// скопировать оба указанных узла
				TreeListViewNode newSourceTaskNode = (TreeListViewNode)sourceNode.Clone();
				// The Tag is cloned separately from the node so that each copy gets its own
				// FileQueueNodeParams. Without this, setting NodeType on a copy would also retype
				// the original.
				TreeListViewNode newTargetTaskNode = (TreeListViewNode)targetNode.Clone();
				FileQueueNodeParams newSourceTaskNodeParams = (FileQueueNodeParams)((newSourceTaskNode.Tag as FileQueueNodeParams)).Clone();
				FileQueueNodeParams newTargetTaskNodeParams = (FileQueueNodeParams)((newTargetTaskNode.Tag as FileQueueNodeParams)).Clone();
				newSourceTaskNodeParams.NodeType = FileQueueNodeType.PrintListItemNode;
				newTargetTaskNodeParams.NodeType = FileQueueNodeType.PrintListItemNode;
				newSourceTaskNode.Tag = newSourceTaskNodeParams;
				newTargetTaskNode.Tag = newTargetTaskNodeParams;

				// The editor is given the opposite tree, so a later change of this item's copy
				// count can be copied to its twin there; it starts at 1.
				CommonUtil.AddEditor(newSourceTaskNode, treeList == Main.main.netControl.ncPolygonTasks.treeNetTaskQueue ? Main.main.editor.treeTaskQueue : Main.main.netControl.ncPolygonTasks.treeNetTaskQueue, 1).ValueChanged += Editor_ValueChanged;
				CommonUtil.AddEditor(newTargetTaskNode, treeList == Main.main.netControl.ncPolygonTasks.treeNetTaskQueue ? Main.main.editor.treeTaskQueue : Main.main.netControl.ncPolygonTasks.treeNetTaskQueue, 1).ValueChanged += Editor_ValueChanged;

				
				// The sub-item 0 tag string is copied onto each clone explicitly.
				string newTargetData = (string)targetNode.SubItems[0].Tag;
				newTargetTaskNode.SubItems[0].Tag = newTargetData;
                string newSourceData = (string)sourceNode.SubItems[0].Tag;
                newSourceTaskNode.SubItems[0].Tag = newSourceData;
				// добавить их в качестве детей нового принт листа
				newPLNode.Nodes.Add(newTargetTaskNode);
				// The target is added before the source, so the dropped-on task comes first in the
				// new list.
				newPLNode.Nodes.Add(newSourceTaskNode);
			}
			else if(
				sourceNodeParams.NodeType == FileQueueNodeType.PrintListNode
				&& targetNodeParams.NodeType == FileQueueNodeType.PrintListNode
			)
			{ // если в один из принтлистов добавляется другой принтлист - добавить его задания в конец конечного принтлиса, удалить исходный принт лист
				// Distinct guids from both lists are counted before anything is modified, so a
				// rejected merge leaves both lists intact. For example, source {A,B} and target
				// {B,C} give 3.
				List<Guid> guids = new List<Guid>();
				foreach (TreeListViewNode tSourceTNode in sourceNode.Nodes)
				{
					FileQueueNodeParams tSourceTNodeParams = tSourceTNode.Tag as FileQueueNodeParams;
					if(!(guids.Contains(tSourceTNodeParams.TaskParams.Guid)))
						guids.Add(tSourceTNodeParams.TaskParams.Guid);
				}
				foreach (TreeListViewNode tTargetTNode in targetNode.Nodes)
				{
					FileQueueNodeParams tTargetTNodeParams = tTargetTNode.Tag as FileQueueNodeParams;
					if(!(guids.Contains(tTargetTNodeParams.TaskParams.Guid)))
						guids.Add(tTargetTNodeParams.TaskParams.Guid);
				}

				// The test is strictly greater, so exactly MaxTasksCount distinct tasks is
				// allowed.
				if(guids.Count > Utils.MaxTasksCount)
				{
					result = false;
					MessageBox.Show(Trans.T("MB_PL_ITEMS_COUNT_ERROR"), Trans.T("MB_ERROR_CAPTION"), MessageBoxButtons.OK, MessageBoxIcon.Error);
				}
				else {
					foreach (TreeListViewNode tSourceTNode in sourceNode.Nodes)
					{
						FileQueueNodeParams tSourceTNodeParams = tSourceTNode.Tag as FileQueueNodeParams;
						bool containsGuid = false;
						foreach (TreeListViewNode tTargetTNode in targetNode.Nodes)
						{
							FileQueueNodeParams tTargetTNodeParams = tTargetTNode.Tag as FileQueueNodeParams;
							
							if(tTargetTNodeParams.TaskParams.Guid == tSourceTNodeParams.TaskParams.Guid)
							{
								containsGuid = true;
								// A task present in both lists has its copies summed, for example
								// 2 + 3 = 5. The handler is detached while Value is set so that
								// the update does not run Editor_ValueChanged and echo into the
								// other tree.
								tTargetTNodeParams.TaskCopiesCount += tSourceTNodeParams.TaskCopiesCount;
								
								(((tTargetTNode.SubItems[1] as ListBaseSubItem).Controls[0]) as MyNumericUpDownCompact).ValueChanged -= Editor_ValueChanged;
								(((tTargetTNode.SubItems[1] as ListBaseSubItem).Controls[0]) as MyNumericUpDownCompact).Value = tTargetTNodeParams.TaskCopiesCount;
								(((tTargetTNode.SubItems[1] as ListBaseSubItem).Controls[0]) as MyNumericUpDownCompact).ValueChanged += Editor_ValueChanged;
								
								// Only the first target child with a matching guid receives the
								// added copies.
								break;
							}
						}
						// Source tasks missing from the target are cloned with their own copy
						// count and appended to the end of the target list.
						if(!containsGuid)
						{
							// клонируем задание исходного принт листа
							TreeListViewNode newTaskNode = (TreeListViewNode)tSourceTNode.Clone();
							FileQueueNodeParams newTaskNodeParams = (FileQueueNodeParams)((newTaskNode.Tag as FileQueueNodeParams)).Clone();
							newTaskNode.Tag = newTaskNodeParams;

							CommonUtil.AddEditor(newTaskNode, treeList == Main.main.netControl.ncPolygonTasks.treeNetTaskQueue ? Main.main.editor.treeTaskQueue : Main.main.netControl.ncPolygonTasks.treeNetTaskQueue, newTaskNodeParams.TaskCopiesCount).ValueChanged += Editor_ValueChanged;
							
							string tNewTargetData = (string)tSourceTNode.SubItems[0].Tag;
							newTaskNode.SubItems[0].Tag = tNewTargetData;
							// добавляем клонированные ноды в конец конечного принт листа
							targetNode.Nodes.Add(newTaskNode);
						}
					}
					// The source print list is removed only on the success path, after all of its
					// tasks have been merged or copied.
					sourceNode.Remove();
				}
				guids.Clear();
			}
			else if (sourceNodeParams.NodeType != FileQueueNodeType.PrintListNode
					 && targetNodeParams.NodeType == FileQueueNodeType.PrintListNode
            ) { // если один из узлов задание, а второй принтлист, добавляем друг к другу эти два узла.
                // A task or item dropped on a print list gets the same distinct-guid limit check,
                // this time including the dropped task's guid.
                List<Guid> guids = new List<Guid>();
                foreach (TreeListViewNode tChildNode in targetNode.Nodes) {
                    var tChildNodeParams = tChildNode.Tag as FileQueueNodeParams;
                    if(!(guids.Contains(tChildNodeParams.TaskParams.Guid)))
                        guids.Add(tChildNodeParams.TaskParams.Guid);
                }
				if(!(guids.Contains(sourceNodeParams.TaskParams.Guid)))
					guids.Add(sourceNodeParams.TaskParams.Guid);
				if(guids.Count > Utils.MaxTasksCount) {
					result = false;
					MessageBox.Show(Trans.T("MB_PL_ITEMS_COUNT_ERROR"), Trans.T("MB_ERROR_CAPTION"), MessageBoxButtons.OK, MessageBoxIcon.Error);
				}
				else {
					bool containsGuid = false;
					foreach (TreeListViewNode tChildNode in targetNode.Nodes)
					{
						var tChildNodeParams = tChildNode.Tag as FileQueueNodeParams;
						if(tChildNodeParams.TaskParams.Guid == sourceNodeParams.TaskParams.Guid)
						{
							containsGuid = true;
							// If the list already holds this task, the dropped copies are added to
							// its count rather than creating a second entry.
							tChildNodeParams.TaskCopiesCount += sourceNodeParams.TaskCopiesCount;
							(((tChildNode.SubItems[1] as ListBaseSubItem).Controls[0]) as MyNumericUpDownCompact).ValueChanged -= Editor_ValueChanged;
							(((tChildNode.SubItems[1] as ListBaseSubItem).Controls[0]) as MyNumericUpDownCompact).Value = tChildNodeParams.TaskCopiesCount;
							(((tChildNode.SubItems[1] as ListBaseSubItem).Controls[0]) as MyNumericUpDownCompact).ValueChanged += Editor_ValueChanged;
							break;
						}
					}
					if(!containsGuid)
					{
						TreeListViewNode newTaskNode = (TreeListViewNode)sourceNode.Clone();
						FileQueueNodeParams newTaskNodeParams = (FileQueueNodeParams)((newTaskNode.Tag as FileQueueNodeParams)).Clone();
						// The clone is retyped to an item. The dropped source node itself is not
						// removed here.
						newTaskNodeParams.NodeType = FileQueueNodeType.PrintListItemNode;
						newTaskNode.Tag = newTaskNodeParams;
                        CommonUtil.AddEditor(newTaskNode, treeList == Main.main.netControl.ncPolygonTasks.treeNetTaskQueue ? Main.main.editor.treeTaskQueue : Main.main.netControl.ncPolygonTasks.treeNetTaskQueue, 1).ValueChanged += Editor_ValueChanged;
						string tNewTargetData = (string)sourceNode.SubItems[0].Tag;
						newTaskNode.SubItems[0].Tag = tNewTargetData;
						targetNode.Nodes.Add(newTaskNode);
                    }
                }
				guids.Clear();
            } else if (sourceNodeParams.NodeType == FileQueueNodeType.TaskFileNode
					   && targetNodeParams.NodeType == FileQueueNodeType.PrintListItemNode) {
				// A task dropped onto a list item acts on that item's parent list: the limit
				// check, the copy summing and the append all target targetNode.Parent.
				List<Guid> guids = new List<Guid>();
				foreach (TreeListViewNode tChildNode in targetNode.Parent.Nodes) {
                    var tChildNodeParams = tChildNode.Tag as FileQueueNodeParams;
                    if(!(guids.Contains(tChildNodeParams.TaskParams.Guid)))
                        guids.Add(tChildNodeParams.TaskParams.Guid);
                }
				if(!(guids.Contains(sourceNodeParams.TaskParams.Guid)))
					guids.Add(sourceNodeParams.TaskParams.Guid);
				if(guids.Count > Utils.MaxTasksCount) {
					result = false;
					MessageBox.Show(Trans.T("MB_PL_ITEMS_COUNT_ERROR"), Trans.T("MB_ERROR_CAPTION"), MessageBoxButtons.OK, MessageBoxIcon.Error);
				}
				else {
					bool containsGuid = false;
					foreach (TreeListViewNode tChildNode in targetNode.Parent.Nodes)
					{
						var tChildNodeParams = tChildNode.Tag as FileQueueNodeParams;
						if(tChildNodeParams.TaskParams.Guid == sourceNodeParams.TaskParams.Guid)
						{
							containsGuid = true;
							tChildNodeParams.TaskCopiesCount += sourceNodeParams.TaskCopiesCount;
							(((tChildNode.SubItems[1] as ListBaseSubItem).Controls[0]) as MyNumericUpDownCompact).ValueChanged -= Editor_ValueChanged;
							(((tChildNode.SubItems[1] as ListBaseSubItem).Controls[0]) as MyNumericUpDownCompact).Value = tChildNodeParams.TaskCopiesCount;
							(((tChildNode.SubItems[1] as ListBaseSubItem).Controls[0]) as MyNumericUpDownCompact).ValueChanged += Editor_ValueChanged;
							break;
						}
					}
					if(!containsGuid)
					{
						TreeListViewNode newTaskNode = (TreeListViewNode)sourceNode.Clone();
						FileQueueNodeParams newTaskNodeParams = (FileQueueNodeParams)((newTaskNode.Tag as FileQueueNodeParams)).Clone();
						newTaskNodeParams.NodeType = FileQueueNodeType.PrintListItemNode;
						newTaskNode.Tag = newTaskNodeParams;
                        CommonUtil.AddEditor(newTaskNode, treeList == Main.main.netControl.ncPolygonTasks.treeNetTaskQueue ? Main.main.editor.treeTaskQueue : Main.main.netControl.ncPolygonTasks.treeNetTaskQueue, 1).ValueChanged += Editor_ValueChanged;
						string tNewTargetData = (string)sourceNode.SubItems[0].Tag;
						newTaskNode.SubItems[0].Tag = tNewTargetData;
						targetNode.Parent.Nodes.Add(newTaskNode);
                    }
                }
				guids.Clear();
            }
			// Also true for the same-node and unhandled cases above.
			return result;
		}

		/// <summary>
		/// Handles a copy-count editor change. The new value is stored in the node's params. Then
		/// the editor's SecondTLV is searched for a top-level print list whose guid matches this
		/// node's parent, and inside it for the child with the same task guid. That twin's editor
		/// and params are updated and a change message is sent. The node is assumed to sit inside a
		/// print list, since its Parent's tag is read.
		/// </summary>
		public static void Editor_ValueChanged(object sender, EventArgs e)
		{
			if(sender is MyNumericUpDownCompact)
			{
				MyNumericUpDownCompact tMyNumericUpDownCompact = sender as MyNumericUpDownCompact;
				EditorParams tParams = tMyNumericUpDownCompact.Tag as EditorParams;
				FileQueueNodeParams tNodeParams = tParams.Node.Tag as FileQueueNodeParams;
				FileQueueNodeParams tNodeParentParams = tParams.Node.Parent.Tag as FileQueueNodeParams;

				// The decimal Value is cast to int, so any fraction is truncated.
				tNodeParams.TaskCopiesCount = (int)tMyNumericUpDownCompact.Value;

				foreach (TreeListViewNode tTargetTNode in tParams.SecondTLV.Nodes)
				{
					FileQueueNodeParams tTargetTNodeParams = tTargetTNode.Tag as FileQueueNodeParams;
					if(tTargetTNodeParams.NodeType == FileQueueNodeType.PrintListNode
					   && tTargetTNodeParams.TaskParams.Guid == tNodeParentParams.TaskParams.Guid)
					{
						foreach (TreeListViewNode tTargetChildTNode in tTargetTNode.Nodes)
						{
							FileQueueNodeParams tTargetChildTNodeParams = tTargetChildTNode.Tag as FileQueueNodeParams;
							if(tTargetChildTNodeParams.TaskParams.Guid == tNodeParams.TaskParams.Guid)
							{
								MyNumericUpDownCompact np = ((tTargetChildTNode.SubItems[1] as ListBaseSubItem).Controls[0]) as MyNumericUpDownCompact;
								// The handler is detached while the twin's editor is set, so the
								// two editors do not keep triggering each other.
								np.ValueChanged -= Editor_ValueChanged;
								np.Value = (int)tMyNumericUpDownCompact.Value;
								np.ValueChanged += Editor_ValueChanged;
								tTargetChildTNodeParams.TaskCopiesCount = (int)tMyNumericUpDownCompact.Value;
								// The child and list indices sent are those of the twin nodes in
								// the second tree.
								SendQueueNodeChangerMessage(QueueNodeChangerMode.qncmChangeCopiesNode, (int)tMyNumericUpDownCompact.Value, tTargetChildTNode.Index, 0, tTargetTNode.Index, 0);
								// Returns after the first matching twin, so at most one node is
								// updated and one message is sent per change.
								return;
							}
						}
					}
				}
			}
		}

		/// <summary>
		/// Builds a print-list row with three sub-items: the name, an HTML table that only fixes
		/// the row height at 28, and a close icon. The node is tagged with PrintListNode params
		/// carrying both names and the guid, then appended at the end of treeList and returned.
		/// </summary>
		public static TreeListViewNode AddPrintListToTreeListView(TreeListView treeList, string printListFileName, string printListName, Guid guid)
		{
			TreeListViewNode tlvn = new TreeListViewNode();
			tlvn.Image = tlvn.SelectedImage = Properties.Resources.printListIcon;
			for (int i = 0; i < 3; i++)
			{
				TreeListViewSubItem newItem = new TreeListViewSubItem();
				switch (i)
				{
					case 0:
						newItem.Text = printListName;
						newItem.Tag = printListName;
						break;
					case 1:
						newItem.Content = "<div><table><tr height=\"28\" valign=\"center\"><td></td></tr></table></div>";
						break;
					case 2:
						newItem.Image = Properties.Resources._28_Menu_krestik;
						break;
				}
				tlvn.SubItems.Add(newItem);
			}
			FileQueueNodeParams tNodeParams = new FileQueueNodeParams();
			tNodeParams.FileName = printListFileName;
			tNodeParams.TaskName = printListName;
			tNodeParams.TaskParams.Guid = guid;
			tNodeParams.NodeType = FileQueueNodeType.PrintListNode;
			tlvn.Tag = tNodeParams;

			treeList.Nodes.Add(tlvn);
			return tlvn;
		}
		/// <summary>
		/// Handles only printers whose MAC is already a key in NetPrintersList; any other report is
		/// ignored. For a known printer the stored entry copies the new data, and the incoming
		/// object is disposed.
		/// </summary>
		private void UDPServer_PrinterFound(object sender, Printer printer)
		{
            if (this.NetPrintersList.ContainsKey(printer.MAC))
            {
                var tPrinterInfo = this.NetPrintersList[printer.MAC];
                tPrinterInfo.CopyFrom(printer);
                printer.Dispose();
                printer = null;

                // Layout is suspended so that adding a control and refreshing cause a single
                // relayout at ResumeLayout.
                this.netLayoutPanel.SuspendLayout();

                // A control is created only for an enabled printer without one. It subscribes to
                // language changes and control events, is selected, and is added to the panel. An
                // enabled printer that already has a control only refreshes its info.
                if (tPrinterInfo.PrinterGUI == null && tPrinterInfo.Enabled  == true)
                {
                    var tmpNet = new PrinterNetControl(tPrinterInfo, this.PNCMode);
                    tPrinterInfo.PrinterGUI = tmpNet;
                    this.languageChanged += new languageChangedEvent(tmpNet.translate);
                    tmpNet.Closing += new EventHandler(Pnc_Closing);
                    tmpNet.SelectedChanged += new EventHandler(Pnc_SelectedChanged);
                    tmpNet.PrinterQueueListGetToolTipData += new EventHandler<ToolTipDataEventArgs>(Pnc_PrinterQueueListGetToolTipData);
                    tmpNet.ShowToolTip += new EventHandler<PrinterQueueItem>(Pnc_ShowToolTip);
                    tmpNet.HideToolTip += new EventHandler<PrinterQueueItem>(Pnc_HideToolTip);

                    tmpNet.Selected = true;

                    this.netLayoutPanel.Controls.Add(tmpNet);
                }
                else
                    if (tPrinterInfo.Enabled == true)
                        tPrinterInfo.PrinterGUI.UpdateInfo();
                
                this.netLayoutPanel.ResumeLayout();
            }
		}

		/// <summary>
		/// Unsubscribes both handlers when the listener finishes, so a completed listener no longer
		/// calls back into the form.
		/// </summary>
		private void UDPServer_Completed(object sender, EventArgs e)
		{
			UdpListener tUDPServer = sender as UdpListener;
			tUDPServer.PrinterFound -= UDPServer_PrinterFound;
			tUDPServer.Completed -= UDPServer_Completed;
			
			tUDPServer = null;
        }

        private void History_HistoryChanged(object sender, EventArgs e)
        {
            // The buttons follow the history's current CanRedo and CanUndo state after each
            // change.
            this.redo.Enabled = this.history.CanRedo;
            this.undo.Enabled = this.history.CanUndo;
		}
		#endregion
		
		/// <summary>
		/// Adds a print list with the default name and the given guid, with tree updates suspended
		/// for the duration of the insertion.
		/// </summary>
		public static void CreateEmptyPrintList(LidorSystems.IntegralUI.Lists.TreeListView tree, Guid guid)
		{
			tree.SuspendUpdate();
			AddPrintListToTreeListView(tree, "Новый принтлист", "Новый принтлист", guid);
			tree.ResumeUpdate();
		}
	}
}
