/*
 * Keeps the print-task queue and the G-code loading path of the main window working: it reads the
 * parameter header at the top of a G-code file, turns files into queue-tree rows, writes the
 * editor queue out as pipe-separated lines, and exchanges queue changes with other running copies
 * of the program over a WCF channel. Opening a file records it in the file history, rebuilds the
 * history menu and then either adds a model to the scene or hands a G-code file to a background
 * loader thread. The rest handles screenshots from the 3D view, menu translation, window title and
 * printer and progress events.
 */
using Ionic.Zip;
using LidorSystems.IntegralUI.Collections;
using LidorSystems.IntegralUI.Lists;
using LidorSystems.IntegralUI.Menus;
using Microsoft.WindowsAPICodePack.Dialogs;
using Microsoft.WindowsAPICodePack.Shell;
using Microsoft.WindowsAPICodePack.Taskbar;
using Microsoft.WindowsAPICodePack.Taskbar.JumpListSupport;
using RalriFen.model;
using RalriFen.Properties;
using RalriFen.view;
using RalriFen.view.utils;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.Globalization;
using System.IO;
using System.Linq;
using System.ServiceModel;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using System.Collections;

namespace RalriFen
{
    public partial class Main : Form
    {
        /// <summary>
        /// Returns null when the file's first line does not begin with the service counter marker.
        /// Otherwise lines are buffered until ";POLYGON_END_PARAMS", so only the header block is
        /// held in memory. If that end marker never appears, the result is a default object with
        /// nothing filled in.
        /// </summary>
        public static ShortTaskParamsClass GetGCodeParams(string fName)
        {
            ShortTaskParamsClass result = null;
            IEnumerable<string> lines = File.ReadLines(fName);
            // FirstOrDefault reads only the first line, so files without a header are rejected
            // cheaply; the foreach below then reads from the first line again.
            string s_serv = lines.FirstOrDefault();
            if (s_serv != null && s_serv.StartsWith(";LINES_COUNT_SERVICE="))
            {
                result = new ShortTaskParamsClass();
                List<string> lst = new List<string>();
                foreach (string line in lines)
                {
                    lst.Add(line);
                    if (line.StartsWith(";POLYGON_END_PARAMS"))
                    {
                        int serv_line = -1, serv_count = 0, icon_line = -1, icon_count = 0, params_line = -1, params_count = 0;
                        if (lst.Count <= 0)
                        {
                            break;
                        }
                        // Finds where each section's counter line sits. A counter gives how many
                        // lines follow it in that section, e.g. ";LINES_COUNT_SERVICE=2" at index
                        // 0 means indexes 1 and 2 are service lines. The scan stops at the params
                        // counter, so any counter after it is ignored.
                        for (int i = 0; i < lst.Count; ++i)
                        {
                            string st = lst[i];
                            if (st.StartsWith(";LINES_COUNT_SERVICE="))
                            {
                                string ss = lst[i].Substring(";LINES_COUNT_SERVICE=".Length);
                                int value = 0;
                                // A counter that does not parse leaves 0, which makes its section
                                // loop run zero times.
                                int.TryParse(ss, out value);
                                serv_line = i;
                                serv_count = value;
                            }
                            else if (st.StartsWith(";LINES_COUNT_IMAGE="))
                            {
                                string ss = lst[i].Substring(";LINES_COUNT_IMAGE=".Length);
                                int value = 0;
                                int.TryParse(ss, out value);
                                icon_line = i;
                                icon_count = value;
                            }
                            else if (st.StartsWith(";LINES_COUNT_PARAMS="))
                            {
                                string ss = lst[i].Substring(";LINES_COUNT_PARAMS=".Length);
                                int value = 0;
                                int.TryParse(ss, out value);
                                params_line = i;
                                params_count = value;
                                break;
                            }
                        }
                        if (serv_line >= 0)
                        {
                            // Reads the service lines after the service counter for the task time
                            // and the task GUID. A GUID that does not parse is stored as
                            // Guid.Empty.
                            for (int k = 0; k < serv_count; ++k)
                            {
                                string tst = lst[k + serv_line + 1];
                                if (tst.StartsWith(";TASK_TIME_POLYGON_1"))
                                {
                                    string[] time_arr = tst.Split('=');
                                    int time = 0;
                                    int.TryParse(time_arr[1], out time);
                                    result.Time = time;
                                }
                                else if (tst.StartsWith(";TID: "))
                                {
                                    string guidstr = tst.Substring(";TID: ".Length);
                                    Guid guid;
                                    if (Guid.TryParse(guidstr, out guid))
                                    {
                                        result.Guid = guid;
                                    }
                                    else
                                    {
                                        result.Guid = Guid.Empty;
                                    }
                                }
                            }
                        }
                        if (icon_line >= 0)
                        {
                            StringBuilder sb = new StringBuilder();
                            // Each image line loses its first character (the ';' comment sign),
                            // and the rest is joined into one string. Utils.StringToByteArray
                            // turns that string into bytes, and the bytes are read as an image.
                            for (int k = 0; k < icon_count; ++k)
                            {
                                string tst = lst[k + icon_line + 1].Remove(0, 1);
                                sb.Append(tst);
                            }
                            byte[] data = Utils.StringToByteArray(sb.ToString());
                            result.Icon = Image.FromStream(new MemoryStream(data));
                        }
                        // Without a params section the scan ends here, keeping only the time, GUID
                        // and icon found so far.
                        if (params_line < 0)
                        {
                            break;
                        }
                        for (int k = 0; k < params_count; ++k)
                        {
                            string tst = lst[k + params_line + 1];
                            // The order of the printer checks matters because these are prefix
                            // tests: ";POLYGON_X" is also a prefix of ";POLYGON_X_PRO",
                            // ";POLYGON_XL" and ";POLYGON_XL_PRO", and ";POLYGON_DESIGNER" is a
                            // prefix of ";POLYGON_DESIGNER_CL". The longer markers are therefore
                            // tested first.
                            if (tst.StartsWith(";POLYGON_X_PRO"))
                            {
                                result.PrinterType = PrinterType.DesignerXPro;
                            }
                            else if (tst.StartsWith(";POLYGON_PRO_250"))
                            {
                                result.PrinterType = PrinterType.DesignerPRO250;
                            }
                            else if (tst.StartsWith(";POLYGON_DESIGNER_CL"))
                            {
                                result.PrinterType = PrinterType.DesignerClassic;
                            }
                            else if (tst.StartsWith(";POLYGON_DESIGNER"))
                            {
                                result.PrinterType = PrinterType.Designer;
                            }
                            else if (tst.StartsWith(";POLYGON_XL_PRO"))
                            {
                                result.PrinterType = PrinterType.DesignerXLPro;
                            }
                            else if (tst.StartsWith(";POLYGON_XL"))
                            {
                                result.PrinterType = PrinterType.DesignerXL;
                            }
                            else if (tst.StartsWith(";POLYGON_X"))
                            {
                                result.PrinterType = PrinterType.DesignerX;
                            }
                            else if (tst.StartsWith(";POLYGON_SOPLO1_TYPE="))
                            {
                                string[] ptst = tst.Split('=');
                                int s1t = 0;
                                int.TryParse(ptst[1], out s1t);
                                result.SoplosType[0] = s1t;
                            }
                            else if (tst.StartsWith(";POLYGON_SOPLO2_TYPE="))
                            {
                                string[] ptst = tst.Split('=');
                                int s2t = 0;
                                int.TryParse(ptst[1], out s2t);
                                result.SoplosType[1] = s2t;
                            }
                            else if (tst.StartsWith(";POLYGON_ACTIVE_SOPLO="))
                            {
                                string[] ptst = tst.Split('=');
                                int activeSoplo = 0;
                                int.TryParse(ptst[1], out activeSoplo);
                                result.ActiveSoplo = activeSoplo;
                            }
                            else if (tst.StartsWith(";POLYGON_USER_TYPE"))
                            {
                                string[] ptst = tst.Split('=');
                                int userType = 0;
                                int.TryParse(ptst[1], out userType);
                                result.IsProUser = false;
                            }
                            else if (tst.StartsWith(";POLYGON_LAYER_HEIGHT"))
                            {
                                string[] ptst = tst.Split('=');
                                float lh = 0;
                                // Floats are parsed with GCode.format rather than the current
                                // culture, and a failed parse stores 0.
                                float.TryParse(ptst[1], NumberStyles.Float, GCode.format, out lh);
                                result.LayerHeight = lh;
                            }
                            else if (tst.StartsWith(";POLYGON_LAYER_WIDTH"))
                            {
                                string[] ptst = tst.Split('=');
                                float pw = 0;
                                float.TryParse(ptst[1], NumberStyles.Float, GCode.format, out pw);
                                result.PerimWidth = pw;
                            }
                            else if (tst.StartsWith(";POLYGON_INFILL_LAYER_WIDTH"))
                            {
                                string[] ptst = tst.Split('=');
                                float iw = 0;
                                float.TryParse(ptst[1], NumberStyles.Float, GCode.format, out iw);
                                result.InfillWidth = iw;
                            }
                            else if (tst.StartsWith(";POLYGON_PERIMETERS_COUNT"))
                            {
                                string[] ptst = tst.Split('=');
                                float pc = 0;
                                float.TryParse(ptst[1], NumberStyles.Float, GCode.format, out pc);
                                result.PerimCount = pc;
                            }
                            else if (tst.StartsWith(";POLYGON_INFILL_PERCENT"))
                            {
                                string[] ptst = tst.Split('=');
                                int ip = 0;
                                int.TryParse(ptst[1], out ip);
                                result.InfillPercent = ip;
                            }
                            else if (tst.StartsWith(";POLYGON_SUPPORT="))
                            {
                                string[] ptst = tst.Split('=');
                                int support = 0;
                                int.TryParse(ptst[1], out support);
                                // Convert.ToBoolean on an int gives true for any nonzero value, so
                                // "=1" means on and "=0" or an unparsable value means off.
                                result.Support = Convert.ToBoolean(support);
                            }
                            else if (tst.StartsWith(";POLYGON_SOLUBLE"))
                            {
                                string[] ptst = tst.Split('=');
                                int sol = 0;
                                int.TryParse(ptst[1], out sol);
                                result.Soluble = Convert.ToBoolean(sol);
                            }
                        }
                        // Parsing is done once the end marker is reached, so the rest of the
                        // G-code is never read.
                        break;
                    }
                }
            }
            return result;
        }

        /// <summary>
        /// Builds a child row with exactly two sub-items taken from the first two strings, so the
        /// array needs at least two entries. Each sub-item sets its own font instead of inheriting
        /// the parent's style, and the row cannot be dragged.
        /// </summary>
        public static TreeListViewNode AddSubNodeSubItems(string [] subItemsText)
        {
            TreeListViewNode subNode = new TreeListViewNode();
            for (int i = 0; i < 2; i++)
            {
                TreeListViewSubItem subItem = new TreeListViewSubItem();
                subItem.StyleFromParent = false;
                subItem.FormatStyle.Font = new System.Drawing.Font("Trebuchet MS", 8F, System.Drawing.FontStyle.Regular);
                subItem.Text = subItemsText[i];
                subNode.SubItems.Add(subItem);
            }
            subNode.AllowDrag = false;
            return subNode;
        }

        /// <summary>
        /// With no rootNode the file becomes a top-level task row. With a rootNode it becomes an
        /// item of that print list and gets a numeric editor that holds its copy count.
        /// </summary>
        public static void AddFileNameToTreeListView(TreeListView tree, string fullFileName, string taskName, int copiesCount = 1, TreeListViewNode rootNode = null )
        {
            TreeListViewNode node = null, subNode = null;
            TreeListViewSubItem subItem = null;
            node = new TreeListViewNode();
            node.ContextMenu = main.contextSaveAsMenu;
            // The three sub-items are the task name (also kept in Tag), a fixed HTML block with a
            // 28-pixel row, and the image column.
            for (int i = 0; i < 3; i++)
            {
                subItem = new TreeListViewSubItem();
                switch (i)
                {
                    case 0: subItem.Text = taskName;
                        subItem.Tag = taskName;
                        break;
                    case 1: subItem.Content = "<div><table><tr height=\"28\" valign=\"center\"><td></td></tr></table></div>";
                        break;
                    case 2: subItem.Image = Resources._28_Menu_krestik;
                        break;
                }
                node.SubItems.Add(subItem);
            }
            FileQueueNodeParams node_params = new FileQueueNodeParams();
            ShortTaskParamsClass parms = GetGCodeParams(fullFileName);
            System.IO.FileInfo finfo = new System.IO.FileInfo(fullFileName);
            node_params.FileName = System.IO.Path.GetFileName(fullFileName);
            node_params.TaskName = taskName;
            // When the file has no parameter header, the default TaskParams of FileQueueNodeParams
            // is kept. Size and creation time always come from the file itself.
            node_params.TaskParams = parms != null ? parms : node_params.TaskParams;
            node_params.TaskParams.TaskSize = finfo.Length;
            node_params.TaskParams.TaskCreationTime = finfo.CreationTime;
            node_params.TaskCopiesCount = copiesCount;
            if (rootNode == null)
            {
                node_params.NodeType = FileQueueNodeType.TaskFileNode;
            }
            else
            {
                node_params.NodeType = FileQueueNodeType.PrintListItemNode;
            }
            node.Tag = node_params;
            if (rootNode == null)
            {
                tree.Nodes.Add(node);
            }
            else
            {
                // The editor is attached through CommonUtil.AddEditor, which is given the other
                // queue tree: the editor's queue tree when the target is the network task tree,
                // and the network task tree otherwise. Its ValueChanged event goes to
                // Editor_ValueChanged.
                MyNumericUpDownCompact editor = CommonUtil.AddEditor(node, tree == main.netControl.ncPolygonTasks.treeNetTaskQueue ? main.editor.treeTaskQueue : main.netControl.ncPolygonTasks.treeNetTaskQueue, copiesCount);
                editor.ValueChanged += Editor_ValueChanged;
                rootNode.Nodes.Add(node);
            }
        }

        /// <summary>
        /// Same row layout as AddFileNameToTreeListView, but the row always becomes a top-level
        /// task with one copy, and it is inserted at position 0 so it appears first. An empty
        /// taskName falls back to the file name without its extension.
        /// </summary>
        public static void InsertFileNameToTreeListView(TreeListView tree, FileInfo finfo, string taskName = "")
        {
            TreeListViewNode node = null, subNode = null;
            TreeListViewSubItem subItem = null;
            string itemName = taskName == "" ? Path.GetFileNameWithoutExtension(finfo.Name) : taskName;
            node = new TreeListViewNode();
            node.ContextMenu = main.contextSaveAsMenu;
            for (int i = 0; i < 3; i++)
            {
                subItem = new TreeListViewSubItem();
                switch (i)
                {
                    case 0: subItem.Text = itemName;
                        subItem.Tag = itemName;
                        break;
                    case 1: subItem.Content = "<div><table><tr height=\"28\" valign=\"center\"><td></td></tr></table></div>";
                        break;
                    case 2: subItem.Image = Resources._28_Menu_krestik;
                        break;
                }
                node.SubItems.Add(subItem);
            }
            FileQueueNodeParams node_params = new FileQueueNodeParams();
            ShortTaskParamsClass parms = GetGCodeParams(finfo.FullName);
            node_params.FileName = Path.GetFileName(finfo.Name);
            node_params.TaskName = itemName;
            node_params.TaskParams = parms != null ? parms : node_params.TaskParams;
            node_params.TaskParams.TaskSize = finfo.Length;
            node_params.TaskParams.TaskCreationTime = finfo.CreationTime;
            node_params.NodeType = FileQueueNodeType.TaskFileNode;
            node_params.TaskCopiesCount = 1;
            node.Tag = node_params;
            tree.Nodes.Insert(0, node);
        }

        /// <summary>
        /// Writes the editor queue out in order, one string per row. A print list gives
        /// "PPL|file|name|guid|", followed by one "PPLI|file|name|guid|copies" line for each item,
        /// and the item lines carry the parent list's GUID. A plain task gives "file|name". Rows of
        /// any other type are skipped. The tasks folder is created first if it does not exist.
        /// </summary>
        public static List<string> GetQueueListBasic()
        {
            List<string> lst = new List<string>();
            if (!Directory.Exists(main.tasksPath))
            {
                Directory.CreateDirectory(main.tasksPath);
            }
            foreach (TreeListViewNode node in main.editor.treeTaskQueue.Nodes)
            {
                FileQueueNodeParams node_params = node.Tag as FileQueueNodeParams;
                switch (node_params.NodeType)
                {
                    case FileQueueNodeType.PrintListNode :
                        {
                            lst.Add("PPL|" + node_params.FileName + "|" + node_params.TaskName + "|" + node_params.TaskParams.Guid.ToString() + "|");
                            foreach (TreeListViewNode subnode in node.Nodes)
                            {
                                FileQueueNodeParams subnode_params = subnode.Tag as FileQueueNodeParams;
                                if (subnode_params.NodeType == FileQueueNodeType.PrintListItemNode)
                                {
                                    lst.Add("PPLI|" + subnode_params.FileName + "|" + subnode_params.TaskName + "|" + node_params.TaskParams.Guid.ToString() + "|" + subnode_params.TaskCopiesCount.ToString());
                                }
                            }
                            break;
                        }
                    case FileQueueNodeType.TaskFileNode :
                        {
                            lst.Add(node_params.FileName + "|" + node_params.TaskName);
                            break;
                        }
                }
            }
            return lst;
        }

        /// <summary>
        /// Looks for another process with the same program name and the same owner. It asks the
        /// first one found for its queue list through the IQueueNodeChanger channel, whose address
        /// is built from that process's id. Returns null when no such process exists. Unlike the
        /// send method below, this one does not catch communication errors, so they reach the
        /// caller.
        /// </summary>
        public static List<string> GetQueueList()
        {
            List<string> ret = null;
            string myproc = Process.GetCurrentProcess().ProcessName;
            int mypid = Process.GetCurrentProcess().Id;
            string myowner = Utils.GetProcessOwner(mypid);
            Process[] processes = Process.GetProcesses();
            foreach (Process proc in processes)
            {
                if (proc.Id != mypid && ProcessProgramName(proc) == myproc)
                {
                    string procOwner = Utils.GetProcessOwner(proc.Id);
                    if (procOwner == myowner)
                    {
                        // Disposing the factory at the end of the using block closes the channel
                        // after the single call.
                        using (ChannelFactory<IQueueNodeChanger> pipeFactory =
                        new ChannelFactory<IQueueNodeChanger>(
                            QueueBinding(),
                            new EndpointAddress(QueueAddress(proc.Id))))
                        {
                            IQueueNodeChanger pipeProxy = pipeFactory.CreateChannel();
                            ret = pipeProxy.GetQueueList();
                        }
                        // Only one peer is asked, so the first match wins.
                        break;
                    }
                }
            }
            return ret;
        }

        /// <summary>
        /// Sends a queue change to every other copy of the program that runs under the same owner,
        /// one channel per process. There is no break, so all matching copies are notified. The
        /// index and level arguments default to 0 for modes that do not need them.
        /// </summary>
        public static void SendQueueNodeChangerMessage(QueueNodeChangerMode mode, object taskInfo = null, int oldIndex = 0, int newIndex = 0, int parentIndex = 0, int level = 0)
        {
            string myproc = Process.GetCurrentProcess().ProcessName;
            int mypid = Process.GetCurrentProcess().Id;
            string myowner = Utils.GetProcessOwner(mypid);
            Process[] processes = Process.GetProcesses();
            foreach (Process proc in processes)
            {
                if (proc.Id != mypid && ProcessProgramName(proc) == myproc)
                {
                    string procOwner = Utils.GetProcessOwner(proc.Id);
                    if (procOwner == myowner)
                    {
                        using (ChannelFactory<IQueueNodeChanger> pipeFactory =
                        new ChannelFactory<IQueueNodeChanger>(
                            QueueBinding(),
                            new EndpointAddress(QueueAddress(proc.Id))))
                        {
                            // A copy whose service is not open (still starting, or closing) is skipped;
                            // under Mono CreateChannel already connects.
                            try
                            {
                                IQueueNodeChanger pipeProxy = pipeFactory.CreateChannel();
                                pipeProxy.SendQueueNode(mode, taskInfo, oldIndex, newIndex, parentIndex, level);
                            }
                            catch (CommunicationException)
                            {
                            }
                            catch (System.Net.Sockets.SocketException)
                            {
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Refreshes the editor's filament lists whenever the filament list reports a change.
        /// </summary>
        private void Filament_list_OnListChange(object sender, EventArgs e)
        {
            editor.RefreshFilamentLists();
        }

        private static System.Drawing.Image cropImage(System.Drawing.Image img, Rectangle cropArea)
        {
            // The 24bpp RGB format has no alpha channel, so the crop comes out opaque (libgdiplus
            // under Mono cannot draw into 16bpp RGB555).
            Bitmap bmpCrop = new Bitmap(cropArea.Width, cropArea.Height, PixelFormat.Format24bppRgb);
            // Draws only cropArea from the source into the new bitmap at 1:1 pixel scale, so the
            // result has exactly the crop's size. The caller owns the returned bitmap.
            using (Graphics gfx = Graphics.FromImage(bmpCrop))
            {
                gfx.DrawImage(img, new Rectangle(0, 0, bmpCrop.Width, bmpCrop.Height), cropArea, GraphicsUnit.Pixel);
            }
            return bmpCrop;
        }

        public static System.Drawing.Image resizeImage(System.Drawing.Image imgToResize, Size size)
        {

            // The Bitmap constructor scales the image to the given size. The clone then converts
            // it to 16bpp RGB555 while keeping the full area.
            Bitmap b = new Bitmap(imgToResize, size);
            return b.Clone(new Rectangle(new Point(0, 0), size), PixelFormat.Format16bppRgb555);
        }

        private void Threedview_onScreenShotReady(Bitmap bmp)
        {
            // A model screenshot is cut to a centered square as tall as the image and then scaled
            // to 250x250. For example, an 800x600 shot gives X = (800-600)/2 = 100, so the 600x600
            // square starting at (100,0) is used.
            if (threedview.isModelScreenShot)
            {
                Point p = new Point((bmp.Width - bmp.Height) / 2, 0);
                System.Drawing.Image squareCrop = cropImage(bmp, new Rectangle(p, new Size(bmp.Height, bmp.Height)));
                stlComposer1.screenShot.Image = resizeImage(squareCrop, new Size(250, 250));
            }
            else
            {
                // Otherwise the same bitmap is handed to the TransparentImage of each control
                // drawn over the 3D view.
                slider.TransparentImage = bmp;
                saveButton.TransparentImage = bmp;
                printerTypeCombo.TransparentImage = bmp;
                printerSelectLabel.TransparentImage = bmp;
                topView.TransparentImage = bmp;
                frontView.TransparentImage = bmp;
                undo.TransparentImage = bmp;
                redo.TransparentImage = bmp;
                showTaskButton.TransparentImage = bmp;
            }
        }

        /// <summary>
        /// Reloads every visible caption, tooltip and dialog title from the active translation, so
        /// it can be called again after a language switch.
        /// </summary>
        public void translate()
        {
            saveAsMenuItem.Text = Trans.T("CMTS_SAVE_AS_STL");
            createPrintlistToolStripMenuItem.Text = Trans.T("CMTS_PRINTLIST_CREATE");
            fileToolStripMenuItem.Text = Trans.T("M_FILE");
            settingsToolStripMenuItem.Text = Trans.T("M_CONFIG");
            helpToolStripMenuItem.Text = Trans.T("M_HELP");
            loadGCodeToolStripMenuItem.Text = Trans.T("M_LOAD_GCODE");
            languageToolStripMenuItem.Text = Trans.T("M_LANGUAGE");
            checkForUpdatesToolStripMenuItem.Text = Trans.T("M_CHECK_FOR_UPDATES");
            quitToolStripMenuItem.Text = Trans.T("M_QUIT");
            polygonConfigToolStripMenuItem.Text = Trans.T("M_POLYGON_CONFIG");
            profileManagerToolStripMenuItem.Text = Trans.T("M_PROFILES_MANAGER");
            printerSelectLabel.Text = Trans.T("L_PRINTER_SELECT");
            left_status_label.Text = Trans.T("L_OBJECT_PLACEMENT");
            center_status_label.Text = Trans.T("L_TASK");
            right_status_label.Text = Trans.T("L_PRINT_TASK");
            saveButton.Text = Trans.T("B_SAVE_TASK");
            showTaskButton.Text = Trans.T("B_SHOW_TASK");
            toolTip1.SetToolTip(topView, Trans.T("H_TOP_VIEW"));
            toolTip1.SetToolTip(frontView, Trans.T("H_FRONT_VIEW"));
            toolTip1.SetToolTip(infoModeButton, Trans.T("H_INFO_MODE"));
            toolTip1.SetToolTip(tasksModeButton, Trans.T("H_TASKS_MODE"));
            toolTip1.SetToolTip(listsModeButton, Trans.T("H_LISTS_MODE"));
            openGCode.Title = Trans.T("L_IMPORT_G_CODE");
            saveJobDialog.Title = Trans.T("L_SAVE_G_CODE");
            foreach (ToolStripMenuItem item in languageToolStripMenuItem.DropDownItems)
                item.Checked = item.Tag == (trans.active);
        }

        public void UpdateToolbarSize()
        {
        }

        /// <summary>
        /// The menu item's Tag holds the Translation to switch to. The languageChanged event is
        /// raised only when it has subscribers.
        /// </summary>
        private void languageSelected(object sender, EventArgs e)
        {
            ToolStripItem sender_item = (ToolStripItem)sender;
            trans.selectLanguage((Translation)sender_item.Tag);
            if (languageChanged != null) languageChanged();
        }
        #region history
        /// <summary>
        /// Rebuilds the recent-files entries between the toolStripStartHistory and
        /// toolStripEndHistory separators.
        /// </summary>
        public void UpdateHistory()
        {
            bool read = false;
            var toRemove = new LinkedList<ToolStripItem>();
            int index = 0;
            // The first pass counts positions up to and including the start separator and collects
            // the items after it. For items [Load, Start, h1, h2, End], index ends at 2, which is
            // just after Start. Removal happens in a second loop because changing DropDownItems
            // inside its own foreach would throw.
            foreach (ToolStripItem t in fileToolStripMenuItem.DropDownItems)
            {
                if (t == toolStripEndHistory) break;
                if (!read) index++;
                if (t == toolStripStartHistory)
                {
                    read = true;
                    continue;
                }
                if (read)
                    toRemove.AddLast(t);
            }
            foreach (ToolStripItem t in toRemove)
                fileToolStripMenuItem.DropDownItems.Remove(t);
            // Entries are inserted at index and then index is incremented, so they keep the order
            // of fileHistory.list.
            foreach (RegMemory.HistoryFile f in fileHistory.list)
            {
                var tsmi = new ToolStripMenuItem();
                tsmi = new ToolStripMenuItem();
                tsmi.Name = "file" + index;
                tsmi.Tag = f;
                tsmi.Text = f.ToString();
                tsmi.Click += HistoryHandler;
                tsmi.ForeColor = Color.FromArgb(62, 62, 62);
                fileToolStripMenuItem.DropDownItems.Insert(index++, tsmi);
                tsmi = new ToolStripMenuItem();
                tsmi.Name = "filet" + index;
                tsmi.Tag = f;
                tsmi.Text = f.ToString();
                tsmi.Click += HistoryHandler;
                tsmi.ForeColor = Color.FromArgb(62, 62, 62);
            }
        }

        /// <summary>
        /// Opens the file again with the task name stored in the history entry.
        /// </summary>
        private void HistoryHandler(object sender, System.EventArgs e)
        {
            var item = (ToolStripMenuItem)sender;
            var hist = (RegMemory.HistoryFile)item.Tag;
            LoadGCodeOrSTL(hist.file, hist.name);
        }
        #endregion

        #region TheForm
        /// <summary>
        /// The getter returns the full window text including basicTitle, so what is set is not what
        /// is read back. An empty value shows basicTitle alone, and any other value, including
        /// null, is appended after " - ".
        /// </summary>
        public string Title
        {
            get
            {
                return this.Text;
            }
            set
            {
                if (value != String.Empty)
                {
                    this.Text = basicTitle + " - " + value;
                }
                else
                {
                    this.Text = basicTitle;
                }
            }
        }

        private void FormToFront(Form f)
        {
            f.BringToFront();
        }

        private void quitToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Application.Exit();
        }

        #endregion

        #region PrinterHandlers
        /// <summary>
        /// Only the disconnected state is acted on, by telling CoolSDCard that the printer is gone.
        /// </summary>
        void OnPrinterConnectionChange(string msg)
        {
            string[] parts = msg.Split(':');
            if (!conn.connected)
            {
                CoolSDCard.Disconnected();
            }
        }

        void OnPrinterAction(string msg)
        {
        }

        /// <summary>
        /// The percentage is cut to an int on a 0 to 100 scale, e.g. 42.7 shows as 42. The call is
        /// skipped on platforms without taskbar support.
        /// </summary>
        void OnJobProgress(float per)
        {
            if (TaskbarManager.IsPlatformSupported) TaskbarManager.Instance.SetProgressValue((int)per, 100, this.Handle);
        }
        #endregion

        /// <summary>
        /// Loads each file chosen in the dialog in turn, so several models can be added in one
        /// pass.
        /// </summary>
        private void toolGCodeLoad_Click(object sender, EventArgs e)
        {
            if (openGCode.ShowDialog() == DialogResult.OK)
            {
                foreach (String file in openGCode.FileNames)
                {
                    LoadGCodeOrSTL(file);
                }
            }
        }

        /// <summary>
        /// A missing file returns before anything changes. Every other file is saved to the history
        /// and the menu is rebuilt before its type is checked.
        /// </summary>
        public void LoadGCodeOrSTL(string file, string taskName = null)
        {
            if (!System.IO.File.Exists(file))
            {
                return;
            }
            System.IO.FileInfo fInfo = new System.IO.FileInfo(file);
            fileHistory.Save(file, taskName);
            UpdateHistory();
            string ls = file.ToLower();
            // The extension test is case-insensitive because of ToLower. Model files switch the
            // window to model mode and are added to the scene instead of replacing the task.
            if (ls.EndsWith(".stl") || ls.EndsWith(".amf") || ls.EndsWith(".obj") || ls.EndsWith(".3ds"))
            {
                Mode = PolygonMode.pmModel;
                stlComposer1.openAndAddObject(file);
            }
            else
            {
                // Only one G-code load may run at a time, so a second request while the loader is
                // busy is refused with a warning.
                if (SetContentThread.IsBusy)
                {
                    MessageBox.Show(Trans.T("MB_ALREADY_LOADING_TASK"), Trans.T("MB_WARNING_CAPTION"), MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }
                bool saveResult = false;
                // Asks about saving only when there is unsaved content. Answering No discards it;
                // answering Yes and then cancelling the dialog keeps the open task and loads nothing.
                if (!GCodeSaved && editor.getContentArray().Count > 0)
                {
                    if (MessageBox.Show(Trans.T("MB_NOT_SAVED_TASK"), Trans.T("MB_WARNING_CAPTION"), MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                    {
                        saveJobDialog.FileName = TaskName;
                        if (saveJobDialog.ShowDialog() == DialogResult.OK)
                        {
                            saveResult = true;
                            // The current content is written in the background from gCode_filename
                            // to the chosen file. The writer is kept in DelayedDeleteTaskList so
                            // the source file can still be found for deletion later.
                            FileWriteAsyncClass fw = new FileWriteAsyncClass(saveJobDialog.FileName, gCode_filename, saveResult,
                                editor.TaskTime, editor.TaskParams, pauseList, false);
                            DelayedDeleteTaskList.Add(fw);
                            fw.FileSaveAsyncProgress += Fw_FileSaveAsyncProgress;
                            animatedPP.SetInfoLabelText(String.Format(Trans.T("INFO_FILE_WRITING"), Path.GetFileName(saveJobDialog.FileName)),
                                ProgressID.PLG_FILE_WRITE, fw.UUID);
                            fw.StartFileWriteAsync();
                            GCodeSaved = true;
                        }
                        else
                        {
                            return;
                        }
                    }
                    else
                    {
                        GCodeSaved = true;
                    }
                }
                // The save and queue buttons are disabled and the editor is cleared before the new
                // content arrives.
                saveButton.Enabled = false;
                editor.buttonSave.Enabled = false;
                editor.buttonAddQueue.Enabled = false;
                editor.ClearLines();
                // The old file is deleted only when it was not just saved and it lies directly in
                // the Temp folder under renveraPath. After a save, the background writer still
                // reads it, because it was given gCode_filename as its source.
                if (saveResult == false && System.IO.File.Exists(gCode_filename))
                {
                    try
                    {
                        if (Path.GetDirectoryName(gCode_filename) == Path.Combine(renveraPath, "Temp"))
                        {
                            System.IO.File.Delete(gCode_filename);
                        }
                    }
                    catch
                    {
                        // If the delete fails, every pending writer whose source is that file is
                        // flagged with NeedFileDelete.
                        foreach (FileWriteAsyncClass fw in DelayedDeleteTaskList)
                        {
                            if (fw.SourceFileName == gCode_filename)
                            {
                                fw.NeedFileDelete = true;
                            }
                        }
                    }
                }
                // gCode_filename is switched to the new file only here, after the old one has been
                // handled above. Without a task name, both the task name and the title use the
                // file name with its extension.
                TaskName = taskName == null ? Path.GetFileName(file) : taskName;
                Title = taskName == null ? Path.GetFileName(file) : taskName;
                gCode_filename = file;
                animatedPP.SetInfoLabelText(Trans.T("INFO_FILE_LOADING"), ProgressID.PLG_FILE_READ, null);
                animatedPP.SetInfoProgress(0, ProgressID.PLG_FILE_READ, null);
                // The file is read on a new thread, and progress is reset to 0 first. The loader
                // reports progress through animatedPP and delivers its content to ResultCallback.
                SetContentThread loader = new SetContentThread(file,
                    false,
                    ResultCallback,
                    new SetProgressInfoDelegate(animatedPP.SetInfoProgress),
                    Guid.Empty);
                Thread th = new Thread(loader.ThreadProc);
                th.Start();
            }
        }
    }
}
