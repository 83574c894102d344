/*
 * Holds shared UI helpers for print-queue and print-list screens: speed preset tables, equality
 * comparers for print lists and their tasks, tooltip layout metrics, GUID byte conversion,
 * task-tree lookups and a custom tooltip painter. Comparers plug into ScrambledEquals to compare
 * two collections while ignoring order. CoolToolTipDraw uses RoundedRectangle and the AdvToolTip
 * metrics to paint task details. The metrics switch between two sets of pixel values through
 * IsOldOS. GetProcessOwner reads the owner of a process from /proc under Mono and from WMI
 * otherwise.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.IO;
using System.Linq;
using System.Management;
using System.Text;
using System.Windows.Forms;
using LidorSystems.IntegralUI.Lists.Collections;
using RalriFen;
using RalriFen.Properties;
using RalriFen.model;

namespace RalriFen.view.utils {
    /// <summary>
    /// One speed preset: a translation key for its name plus six per-feature speed bytes.
    /// </summary>
    public class SpeedPresetParamsClass {
        public string PresetName { get; set; }
        public byte PerimsSpeed { get; set; }
        public byte LoopsSpeed { get; set; }
        public byte SupportSpeed { get; set; }
        public byte InterfaceSupportSpeed { get; set; }
        public byte InfillSpeed { get; set; }
        public byte TravelSpeed { get; set; }

        /// <summary>
        /// Returns the translated preset name, so a combo box bound to these objects shows
        /// localized text instead of the key.
        /// </summary>
        public override string ToString() {
            return Trans.T(PresetName);
        }
        /// <summary>
        /// Packs the speeds into a fixed six-byte layout: perimeters, loops, support, interface
        /// support, infill, travel. The presets in SpeedPresetDictionary never set TravelSpeed, so
        /// byte 5 stays 0 for them.
        /// </summary>
        public byte[] ToBinary() {
            var result = new byte[6];
            result[0] = PerimsSpeed;
            result[1] = LoopsSpeed;
            result[2] = SupportSpeed;
            result[3] = InterfaceSupportSpeed;
            result[4] = InfillSpeed;
            result[5] = TravelSpeed;
            return result;
        }
    }

	/// <summary>
	/// Treats two print lists as equal when their Guid and PrintListName both match, whatever their
	/// other contents.
	/// </summary>
	public class PrintListEqualityComparer : IEqualityComparer<PrintListItem>
	{
		/// <summary>
		/// Two nulls count as equal and one null as unequal, so the field comparison below only
		/// runs on two non-null items.
		/// </summary>
		public bool Equals(PrintListItem item1, PrintListItem item2)
		{
			if (ReferenceEquals(item1, null) && ReferenceEquals(item2, null))
			{
				return true;
			}

			// Check if either item is null
			if (ReferenceEquals(item1, null) || ReferenceEquals(item2, null))
			{
				return false;
			}

			// Compare fields
			if (item1.Guid == item2.Guid && item1.PrintListName == item2.PrintListName)
			{
				return true;
			}
			return false;
		}

		/// <summary>
		/// Mixes the same two fields that Equals compares, so equal items always get equal hashes;
		/// multiplying by 397 before the XOR keeps the order of fields significant.
		/// </summary>
		public int GetHashCode(PrintListItem item)
		{
			int hashCode = item.Guid.GetHashCode();
			hashCode = hashCode * 397 ^ item.PrintListName.GetHashCode();
			return hashCode;
		}
	}

	/// <summary>
	/// Task equality also covers state and both quantities, so a task whose progress or state
	/// changed counts as different from its earlier copy.
	/// </summary>
	public class PrintListTasksEqualityComparer : IEqualityComparer<PrintListTaskItem>
	{
		public bool Equals(PrintListTaskItem item1, PrintListTaskItem item2)
		{
			if (ReferenceEquals(item1, null) && ReferenceEquals(item2, null))
			{
				return true;
			}

			// Check if either item is null
			if (ReferenceEquals(item1, null) || ReferenceEquals(item2, null))
			{
				return false;
			}

			// Compare fields
			if (item1.Guid == item2.Guid && item1.TaskName == item2.TaskName && 
				item1.TaskState == item2.TaskState && item1.QtyPrinted == item2.QtyPrinted && item1.QtyToPrint == item2.QtyToPrint)
			{
				return true;
			}
			return false;
		}

		/// <summary>
		/// Folds in the five fields Equals compares, in a different order from Equals; equal tasks
		/// still hash the same because the same fields go in.
		/// </summary>
		public int GetHashCode(PrintListTaskItem item)
		{
			int hashCode = item.Guid.GetHashCode();
			hashCode = hashCode * 397 ^ item.TaskName.GetHashCode();
			hashCode = hashCode * 397 ^ item.TaskState.GetHashCode();
			hashCode = hashCode * 397 ^ item.QtyToPrint.GetHashCode();
			hashCode = hashCode * 397 ^ item.QtyPrinted.GetHashCode();
			return hashCode;
		}
	}

	/// <summary>
	/// Event data that carries the task parameters a tooltip needs for drawing.
	/// </summary>
	public class ToolTipDataEventArgs :
    EventArgs {

        private ShortTaskParamsClass taskParams;

        /// <summary>
        /// Leaves TaskParams null; the setter can fill it in later.
        /// </summary>
        public ToolTipDataEventArgs()
            : this(null) {
        }

        public ToolTipDataEventArgs(ShortTaskParamsClass taskParams) {
            this.taskParams = taskParams;
        }

        public ShortTaskParamsClass TaskParams {
            get { return taskParams; }
            set { taskParams = value; }
        }
    }

    /// <summary>
    /// Static helpers and shared constants; most helpers are extension methods on controls, byte
    /// arrays and model types.
    /// </summary>
    public static class Utils {
        
        /// <summary>
        /// Each name maps to one more than its key in SpeedPresetDictionary: FAST is 3 here and key
        /// 2 there. CUSTOM has no entry in that dictionary.
        /// </summary>
        public static readonly Dictionary<string /* названия пресетов, которые выводятся в комбобоксе */, byte /* индекс, который хранится в принтере */> SpeedPresetStringToIndex = 
            new Dictionary<string, byte>() {
            { "CMBX_PRINTER_PRESET_QUALITY", 1 }, { "CMBX_PRINTER_PRESET_STANDART", 2 }, { "CMBX_PRINTER_PRESET_FAST", 3 }, { "CMBX_PRINTER_PRESET_DRAFT", 4 }, { "CMBX_PRINTER_PRESET_CUSTOM" , 5 } };

        /// <summary>
        /// Keys start at 0 and run through the four fixed presets. Any speed not set below,
        /// TravelSpeed included, defaults to 0.
        /// </summary>
        public static readonly Dictionary<int, SpeedPresetParamsClass> SpeedPresetDictionary = new Dictionary<int, SpeedPresetParamsClass>() {
             { 0, new SpeedPresetParamsClass() {
                PresetName = "CMBX_PRINTER_PRESET_QUALITY",
                PerimsSpeed = 20,
                LoopsSpeed = 20,
                SupportSpeed = 20,
                InterfaceSupportSpeed = 20,
                InfillSpeed = 20 
                }},
             { 1, new SpeedPresetParamsClass() {
                PresetName = "CMBX_PRINTER_PRESET_STANDART",
                PerimsSpeed = 20,
                LoopsSpeed = 60,
                SupportSpeed = 60,
                InterfaceSupportSpeed = 20,
                InfillSpeed = 60 
                }},
             { 2, new SpeedPresetParamsClass() {
                PresetName = "CMBX_PRINTER_PRESET_FAST",
                PerimsSpeed = 30,
                LoopsSpeed = 80,
                SupportSpeed = 80,
                InterfaceSupportSpeed = 30,
                InfillSpeed = 80
                }},
             { 3, new SpeedPresetParamsClass() {
                PresetName = "CMBX_PRINTER_PRESET_DRAFT",
                PerimsSpeed = 60,
                LoopsSpeed = 80,
                SupportSpeed = 80,
                InterfaceSupportSpeed = 60,
                InfillSpeed = 80
                }}
        };

        /// <summary>
        /// Size of the task icon that CoolToolTipDraw centres at the bottom of the tooltip.
        /// </summary>
        public static readonly int AdvToolTipIconWidth = 150;
        public static readonly int AdvToolTipIconHeight = 150;

        /// <summary>
        /// Each metric property below calls IsOldOS on every read. The old-OS values are smaller
        /// because that branch paints a flat rounded box with no shadow border, while the other
        /// branch paints the full background images.
        /// </summary>
        public static int AdvToolTipNameOffset {
            get {
                if(IsOldOS()) {
                    return 24;
                } else {
                    return 54;
                }
            }
        }
        public static int AdvToolTipTextDelimeterOffset {
            get {
                if(IsOldOS()) {
                    return 63;
                } else {
                    return 93;
                }
            }
        }
        public static int AdvToolTipShadowOffset {
            get {
                if(IsOldOS()) {
                    return 0;
                } else {
                    return 27;
                }
            }
        }
        public static int AdvToolTipBasePadding {
            get {
                if(IsOldOS()) {
                    return 10;
                } else {
                    return 40;
                }
            }
        }
        public static int AdvToolTipWidth {
            get {
                if(IsOldOS()) {
                    return 260;
                } else {
                    return 294;
                }
            }
        }
        /// <summary>
        /// Height used for pro users; AdvToolTipHeightUser is 65 pixels shorter in both branches,
        /// because non-pro tooltips skip the infill-width and perimeter-count lines.
        /// </summary>
        public static int AdvToolTipHeight {
            get {
                if(IsOldOS()) {
                    return 406;
                } else {
                    return 471;
                }
            }
        }
        public static int AdvToolTipHeightUser {
            get {
                if(IsOldOS()) {
                    return 376;
                } else {
                    return 441;
                }
            }
        }
        public static readonly int ErrFileAccessAtempts = 2;
        public static readonly long CanBePrintedThreshold = 3145728;
        public static readonly string BaseListName = "default-printlist";
        public static readonly int MaxTasksCount = 20;
        public static readonly int MaxListsCount = 20;
        public static readonly int CHECK_ACTIVELIST_TASKS_STATE_TIMER_INTERVAL = 5000;
        public static readonly int CHECK_PRINTER_STATE_TIMER_INTERVAL = 1000;
        public static readonly int CHECK_ACTIVELIST_TIMER_INTERVAL = 2000;

        /// <summary>
        /// Multiset equality: counts each element of list1 under the comparer, then decrements for
        /// each element of list2. [a,a,b] against [b,a,a] gives counts a:2, b:1, which both fall to
        /// 0, so the result is true.
        /// </summary>
        public static bool ScrambledEquals<T>(this IEnumerable<T> list1, IEnumerable<T> list2, IEqualityComparer<T> comparer) {
            var cnt = new Dictionary<T, int>(comparer);
            foreach(var s in list1) {
                if(cnt.ContainsKey(s)) {
                    cnt[s]++;
                } else {
                    cnt.Add(s, 1);
                }
            }
            // An element list1 never had ends the check at once. An extra copy of a known element
            // only drives its count below zero, which the final test catches.
            foreach(var s in list2) {
                if(cnt.ContainsKey(s)) {
                    cnt[s]--;
                } else {
                    return false;
                }
            }
            // Both non-zero signs mean a mismatch: [a,b] against [a,a] leaves a at -1 and b at 1,
            // so the result is false.
            return cnt.Values.All(c => c == 0);
        }

        /// <summary>
        /// Off the UI thread the action is queued with BeginInvoke and runs later, after this
        /// method returns. On the UI thread it runs synchronously. Callers must not rely on its
        /// effects right after the call.
        /// </summary>
        public static void InvokeIfRequired(this Control c, Action<Control> action) {
            if(c.InvokeRequired) {
                c.BeginInvoke(new Action(
                delegate() {
                    action(c);
                }));
            } else {
                action(c);
            }
        }

        /// <summary>
        /// Measures the text word-wrapped within the label's current size. If the result is wider
        /// or taller than the label, part of the text does not fit.
        /// </summary>
        public static bool IsShowingEllipsis(this Label label) {
            Size textSize = TextRenderer.MeasureText(label.Text, label.Font, label.Size, TextFormatFlags.WordBreak);
            if(textSize.Width > label.Size.Width || textSize.Height > label.Size.Height) {
                return true;
            } else { return false; }
        }

        /// <summary>
        /// Builds a Guid from 16 bytes stored with their first three fields in big-endian order.
        /// The Guid(byte[]) constructor reads those fields little-endian, so bytes 0-3 are reversed
        /// and pairs 4-5 and 6-7 are swapped. Input starting 01 02 03 04 05 06 07 08 yields a Guid
        /// whose text begins 01020304-0506-0708.
        /// </summary>
        public static Guid FromBinaryToGUID(this Byte[] arr) {
            Byte[] tmp = new Byte[GUID_BIN_SIZE];
            for(int i = 8; i < GUID_BIN_SIZE; i++) {
                tmp[i] = arr[i];
            }
            // Bytes 8 to 15 were copied unchanged above; only the first eight are reordered here.
            tmp[3] = arr[0]; tmp[2] = arr[1]; tmp[1] = arr[2]; tmp[0] = arr[3];
            tmp[5] = arr[4]; tmp[4] = arr[5]; tmp[7] = arr[6]; tmp[6] = arr[7];
            return new Guid(tmp);
        }

        /// <summary>
        /// Same reordering as FromBinaryToGUID but returns the bytes. The swap undoes itself, so it
        /// also turns Guid.ToByteArray output back into the big-endian layout. The input needs at
        /// least 16 bytes.
        /// </summary>
        public static byte[] Convert(this Byte[] arr) {
            Byte[] tmp = new Byte[GUID_BIN_SIZE];
            for(int i = 8; i < GUID_BIN_SIZE; i++) {
                tmp[i] = arr[i];
            }
            tmp[3] = arr[0]; tmp[2] = arr[1]; tmp[1] = arr[2]; tmp[0] = arr[3];
            tmp[5] = arr[4]; tmp[4] = arr[5]; tmp[7] = arr[6]; tmp[6] = arr[7];
            return tmp;
        }

        public static readonly int TASK_FILE_NAME_SIZE = 32;
        public static readonly int PLAYLIST_FILE_NAME_SIZE = 32;
        public static readonly int PLAYLIST_FILE_EXTENSION_SIZE = 6;
        /// <summary>
        /// Byte length of a GUID, used as the buffer size in both reordering helpers.
        /// </summary>
        public static readonly int GUID_BIN_SIZE = 16;
        public static readonly Guid BASE_GUID = new Guid("00000000-0000-0000-0000-000000000000");
        /// <summary>
        /// Shared comparer instance, so callers need not allocate one per comparison.
        /// </summary>
        public static readonly PrintListEqualityComparer PLEComparer = new PrintListEqualityComparer();

        /// <summary>
        /// Picks a task type from the file extension, ignoring case. A file with no extension or an
        /// unknown one falls through to PLGXCuraType.
        /// </summary>
        public static PrintListTaskType GetFileType(string fileName) {
            var res = PrintListTaskType.PLGXCuraType;
            switch(Path.GetExtension(fileName).ToLower()) {
                case ".gcode": {
                        res = PrintListTaskType.GCodeType;
                        break;
                    }
                case ".plg": {
                        res = PrintListTaskType.PLGType;
                        break;
                    }
                case ".plgx": {
                        res = PrintListTaskType.PLGXKissType;
                        break;
                    }
            }
            return res;
        }

        /// <summary>
        /// Recurses depth-first, so each control's children are switched before the control itself.
        /// A null collection is ignored.
        /// </summary>
        public static void EnableChildren(this Control.ControlCollection con, bool enable) {
            if(con != null) {
                foreach(Control ctrl in con) {
                    // Nested children are also set explicitly, so each keeps the requested state
                    // even if its parent changes later.
                    EnableChildren(ctrl.Controls, enable);
                    ctrl.Enabled = enable;
                }
            }
        }

        /// <summary>
        /// Depth-first search of the tree for the node whose task Guid matches the queue item.
        /// Folder nodes are searched recursively, and the first match ends every level of the loop.
        /// Returns null if nothing matches.
        /// </summary>
        public static ShortTaskParamsClass GetTaskBaseHintParams(this PrinterQueueItem pqi, TreeListViewNodeCollection nodes) {
            ShortTaskParamsClass res = null;
            foreach(LidorSystems.IntegralUI.Lists.TreeListViewNode node in nodes) {
                if(node.Tag != null) {
                    // Nodes without a Tag are skipped. Tagged nodes are expected to hold
                    // FileQueueNodeParams.
                    var nodeParams = node.Tag as FileQueueNodeParams;
                    if(pqi.Guid == nodeParams.TaskParams.Guid) {
                        res = nodeParams.TaskParams;
                        break;
                    }
                    // A folder whose own Guid does not match is searched inside; a hit stops the
                    // outer loop too.
                    if(nodeParams.NodeType == FileQueueNodeType.FolderItem) { res = GetTaskBaseHintParams(pqi, node.Nodes); if(res != null) { break; } }
                }
            }
            return res;
        }

        /// <summary>
        /// Same depth-first search as GetTaskBaseHintParams, but returns the matching tree node
        /// instead of its parameters.
        /// </summary>
        public static LidorSystems.IntegralUI.Lists.TreeListViewNode GetTaskCopyFileName(this BaseTaskParams btParams, TreeListViewNodeCollection nodes) {
            LidorSystems.IntegralUI.Lists.TreeListViewNode res = null;
            foreach(LidorSystems.IntegralUI.Lists.TreeListViewNode node in nodes) {
                if(node.Tag != null) {
                    var nodeParams = node.Tag as FileQueueNodeParams;
                    if(btParams.Guid == nodeParams.TaskParams.Guid) {
                        res = node;
                        break;
                    }
                    if(nodeParams.NodeType == FileQueueNodeType.FolderItem) { res = GetTaskCopyFileName(btParams, node.Nodes); if(res != null) { break; } }
                }
            }
            return res;
        }
        /// <summary>
        /// Checks only the top level of the collection and never looks inside folder nodes.
        /// </summary>
        public static LidorSystems.IntegralUI.Lists.TreeListViewNode GetRootTaskCopyFileName(this BaseTaskParams btParams, TreeListViewNodeCollection nodes) {
            LidorSystems.IntegralUI.Lists.TreeListViewNode res = null;
            foreach(LidorSystems.IntegralUI.Lists.TreeListViewNode node in nodes) {
                if(node.Tag != null) {
                    var nodeParams = node.Tag as FileQueueNodeParams;
                    if(btParams.Guid == nodeParams.TaskParams.Guid) {
                        res = node;
                        break;
                    }
                }
            }
            return res;
        }

        /// <summary>
        /// Parses hex two characters at a time: "0A1F" gives {0x0A, 0x1F}. The input must have an
        /// even length, since the last Substring needs two characters.
        /// </summary>
        public static byte[] StringToByteArray(this string hex) {
            return Enumerable.Range(0, hex.Length)
                             .Where(x => x % 2 == 0)
                             .Select(x => System.Convert.ToByte(hex.Substring(x, 2), 16))
                             .ToArray();
        }

        /// <summary>
        /// Функция определяет интересующая ОС старой.
        /// </summary>
        /// <returns>Наш ответ.</returns>
        public static bool IsOldOS() {
            // Old means version 6.1 or earlier. Version 6.1 gives true; 6.2 and 10.0 give false.
            bool result = true;
            // Windows 7 Major = 6; Minor = 1
            if(Environment.OSVersion.Version.Major == 6 && Environment.OSVersion.Version.Minor > 1 || Environment.OSVersion.Version.Major > 6) { result = false; }
            return result;
        }

        /// <summary>
        /// Ищет предка в иерархии, который может быть преобразован к типу PrinterQueueItem.
        /// </summary>
        /// <param name="cntrl">Элемент интерфейса, для которого идёт поиск.</param>
        /// <returns></returns>
        public static PrinterQueueItem SearchPQI(this Control cntrl) {
            // Recurses up the Parent chain until it reaches a control that is a PrinterQueueItem,
            // so a click on any nested child resolves to its queue item.
            PrinterQueueItem res = null;
            if(cntrl is PrinterQueueItem) {
                res = cntrl as PrinterQueueItem;
            } else {
                res = SearchPQI(cntrl.Parent);
            }
            return res;
        }

        /// <summary>
        /// Returns a translation key, not display text; callers must pass it through Trans.T.
        /// Success results and any unlisted value give an empty string.
        /// </summary>
        public static string ToFriendlyString(this IPCResult result) {
            string res = String.Empty;
            switch(result) {
                case IPCResult.IPC_RES_ERR_BUSY: { res = "TT_PL_ERR_BUSY"; break; }
                case IPCResult.IPC_RES_ERR_FILE_ACCESS: { res = "TT_PL_ERR_FILE_ACCESS"; break; }
                case IPCResult.IPC_RES_ERR_FILE_CORRUPTED: { res = "TT_PL_ERR_FILE_CORRUPTED"; break; }
                case IPCResult.IPC_RES_ERR_FLASH_NOT_FOUND: { res = "TT_PL_NO_USB_FLASH"; break; }
                case IPCResult.IPC_RES_ERR_PLAYLIST_FULL: { res = "TT_PL_ERR_PLAYLIST_FULL"; break; }
                case IPCResult.IPC_RES_ERR_STATE_SET: { res = "TT_PL_ERR_STATE_SET"; break; }
                case IPCResult.IPC_RES_ERR_TASK_EXIST: { res = "TT_PL_ERR_TASK_EXIST"; break; }
                case IPCResult.IPC_RES_ERR_TASK_NAME: { res = "TT_PL_ERR_TASK_NAME"; break; }
                case IPCResult.IPC_RES_ERR_TASK_NOT_FOUND: { res = "TT_PL_ERR_TASK_NOT_FOUND"; break; }
                case IPCResult.IPC_RES_ERR_USER_PREPARE_PRINTER: { res = "TT_PL_ERR_USER_PREPARE_PRINTER"; break; }
                // An empty string tells the caller there is no error message to show.
                case IPCResult.IPC_RES_OK: { res = String.Empty; break; }
                case IPCResult.IPC_RES_OK_PLAYLIST_FINISHED: { res = String.Empty; break; }
                default: { res = String.Empty; break; }
            }
            return res;
        }

        /// <summary>
        /// Builds a closed path clockwise from the top-left: top edge, right edge, bottom edge,
        /// left edge. Each corner takes its own radius. Right and bottom are pulled in by one pixel
        /// so a border drawn along the path stays inside the rectangle. A zero-sized rectangle gets
        /// a plain rectangle path.
        /// </summary>
        public static GraphicsPath RoundedRectangle(Rectangle rect, int topLeft = 0, int topRight = 0, int bottomLeft = 0, int bottomRight = 0) {
            var gp = new GraphicsPath();
            if(rect.Width > 0 && rect.Height > 0) {
                // Set to half the shorter side, rounded down; a corner radius is used only if it
                // is positive and strictly below this. For a 100×40 rectangle the limit is 20, so
                // radius 8 is drawn round and radius 20 gives a square corner.
                int minDiam;
                if(rect.Height < rect.Width) {
                    minDiam = (int)Math.Floor(rect.Height / 2.0);
                } else {
                    minDiam = (int)Math.Floor(rect.Width / 2.0);
                }
                PointF currentPoint;
                PointF finishPoint;
                // The top-left arc runs from (X, Y+r) to (X+r, Y). Drawing starts at the arc's
                // end, and finishPoint keeps its start, so the closing left-edge line meets the
                // arc.
                if(topLeft > 0 && topLeft < minDiam) {
                    gp.AddArc(rect.X, rect.Y, topLeft * 2, topLeft * 2, 180, 90);
                    currentPoint = new PointF(rect.X + topLeft, rect.Y);
                    finishPoint = new PointF(rect.X, rect.Y + topLeft);
                } else {
                    currentPoint = new PointF(rect.X, rect.Y);
                    finishPoint = new PointF(rect.X, rect.Y);
                }
                // A line is drawn to where the arc begins, then the arc itself; the next edge
                // starts where the arc ends.
                if(topRight > 0 && topRight < minDiam) {
                    gp.AddLine(currentPoint.X, currentPoint.Y, rect.Right - (topRight + 1), rect.Y);
                    gp.AddArc(rect.Right - (topRight * 2 + 1), rect.Y, topRight * 2, topRight * 2, 270, 90);
                    currentPoint = new Point(rect.Right - 1, rect.Y + topRight);
                } else {
                    gp.AddLine(currentPoint.X, currentPoint.Y, rect.Right - 1, rect.Y);
                    currentPoint = new Point(rect.Right - 1, rect.Y);
                }
                if(bottomRight > 0 && bottomRight < minDiam) {
                    gp.AddLine(currentPoint.X, currentPoint.Y, currentPoint.X, rect.Bottom - (bottomRight + 1));
                    gp.AddArc(rect.Right - (bottomRight * 2 + 1), rect.Bottom - (bottomRight * 2 + 1), bottomRight * 2, bottomRight * 2, 0, 90);
                    currentPoint = new Point(rect.Right - (bottomRight + 1), rect.Bottom - 1);
                } else {
                    gp.AddLine(currentPoint.X, currentPoint.Y, currentPoint.X, rect.Bottom - 1);
                    currentPoint = new Point(rect.Right - 1, rect.Bottom - 1);
                }
                if(bottomLeft > 0 && bottomLeft < minDiam) {
                    gp.AddLine(currentPoint.X, currentPoint.Y, rect.X + bottomLeft, currentPoint.Y);
                    gp.AddArc(rect.X, rect.Bottom - (bottomLeft * 2 + 1), bottomLeft * 2, bottomLeft * 2, 90, 90);
                    currentPoint = new Point(rect.X, rect.Bottom - (bottomLeft + 1));
                } else {
                    gp.AddLine(currentPoint.X, currentPoint.Y, rect.X, currentPoint.Y);
                    currentPoint = new Point(rect.X, (int)currentPoint.Y);
                }
                // Draws the left edge up to the top-left corner, or to the start of its arc.
                // CloseFigure then seals the outline for filling.
                gp.AddLine(currentPoint, finishPoint);
                gp.CloseFigure();
            } else {
                gp.AddRectangle(rect);
            }
            return gp;
        }

        /// <summary>
        /// Paints the task tooltip in layers: background, printer image with its model sprite, a
        /// divider line, the tooltip title, the task icon at the bottom, then one row per task
        /// parameter. All sizes come from the AdvToolTip metrics.
        /// </summary>
        public static void CoolToolTipDraw(DrawToolTipEventArgs e, ShortTaskParamsClass taskParams, Bitmap backImage) {
            // Pro users get the taller layout to fit their two extra parameter lines.
            var toolTipHeight = taskParams.IsProUser ? AdvToolTipHeight : AdvToolTipHeightUser;
            var tipFont = new Font("Trebuchet MS", 9.75f);
            StringFormat format = new StringFormat();
            format.Alignment = StringAlignment.Center;
            format.LineAlignment = StringAlignment.Center;
            format.Trimming = StringTrimming.EllipsisCharacter;
            Image basePicture = Resources._5_black; ;
            Image spritePicture = Resources._9_Xpro;
            // Printer types not listed keep the X Pro sprite set above.
            switch(taskParams.PrinterType) {
                case PrinterType.DesignerX: { spritePicture = Resources._8_X; break; }
                case PrinterType.DesignerXL: { spritePicture = Resources._10_XL; break; }
                case PrinterType.DesignerXLPro: { spritePicture = Resources._11_XLpro; break; }
                case PrinterType.DesignerXPro: { spritePicture = Resources._9_Xpro; break; }
                default: break;
            }
            // On old systems the tooltip is a flat grey box with an 8-pixel rounded outline.
            // Otherwise the supplied background and the hint overlay image are stretched to the
            // full tooltip size.
            if(IsOldOS()) {
                using(SolidBrush backColorBrush = new SolidBrush(Color.FromArgb(235, 235, 235))) {
                    e.Graphics.FillRectangle(backColorBrush, e.Bounds);
                }
                var gp = RoundedRectangle(e.Bounds, 8, 8, 8, 8);
                using(SolidBrush colorBrush = new SolidBrush(Color.FromArgb(231, 231, 231))) {
                    e.Graphics.FillPath(colorBrush, gp);
                }
                using(Pen borderPen = new Pen(Color.LightGray)) {
                    e.Graphics.DrawPath(borderPen, gp);
                }
            } else {
                e.Graphics.DrawImage(backImage, new Rectangle(new Point(0, 0), new Size(AdvToolTipWidth, toolTipHeight)));
                e.Graphics.DrawImage(Resources.image_hint, new Rectangle(new Point(0, 0), new Size(AdvToolTipWidth, toolTipHeight)));
            }
            // The printer image sits at the padding offset. The sprite rectangle is centred on it
            // by splitting the size difference evenly on each side.
            var printerImageRectangle = new Rectangle(new Point(AdvToolTipBasePadding, AdvToolTipBasePadding), basePicture.Size);
            var spriteLogoRectangle = new Rectangle(new Point(printerImageRectangle.X + (basePicture.Width - spritePicture.Width) / 2, printerImageRectangle.Y + (basePicture.Height - spritePicture.Height) / 2), spritePicture.Size);
            e.Graphics.DrawLine(new Pen(Color.LightGray), new Point(AdvToolTipShadowOffset, AdvToolTipTextDelimeterOffset), new Point(AdvToolTipWidth - AdvToolTipShadowOffset, AdvToolTipTextDelimeterOffset));

            // The title is centred to the right of the printer image and can span the width left
            // after the image and two paddings; StringTrimming adds an ellipsis if the text is too
            // long.
            e.Graphics.DrawString(e.ToolTipText, tipFont, new SolidBrush(Color.FromArgb(31, 31, 31)),
                new Rectangle(printerImageRectangle.Width + AdvToolTipBasePadding, printerImageRectangle.Y, AdvToolTipWidth - printerImageRectangle.Width - 2 * AdvToolTipBasePadding, printerImageRectangle.Height), format);
            e.Graphics.DrawImage(basePicture, printerImageRectangle);
            e.Graphics.DrawImage(spritePicture, spriteLogoRectangle);
            // Centres the icon horizontally and places it one padding above the tooltip's bottom
            // edge.
            var iconRectangle = new Rectangle((AdvToolTipWidth - AdvToolTipIconWidth) / 2,
                toolTipHeight - AdvToolTipBasePadding - AdvToolTipIconHeight, AdvToolTipIconWidth, AdvToolTipIconHeight);
            e.Graphics.DrawImage(taskParams.Icon, iconRectangle);
            var taskDescrString = new StringBuilder();
            // Values 1 and 2 show both nozzle types. Values 3 and 4 show one nozzle numbered
            // ActiveSoplo - 2, using type index ActiveSoplo - 3: value 4 shows nozzle 2 with
            // SoplosType[1]. Any other value adds no nozzle line.
            switch(taskParams.ActiveSoplo) {
                case 1:
                case 2: {
                        taskDescrString.AppendLine(String.Format(Trans.T("N_SOPLA1"), Trans.T(STLSliceClass_X_PRO.SoplosStrings[taskParams.SoplosType[0]]), Trans.T(STLSliceClass_X_PRO.SoplosStrings[taskParams.SoplosType[1]]))); break; }
                case 3:
                case 4: {
                        taskDescrString.AppendLine(String.Format(Trans.T("N_SOPLA2"), (taskParams.ActiveSoplo - 2), Trans.T(STLSliceClass_X_PRO.SoplosStrings[taskParams.SoplosType[taskParams.ActiveSoplo - 3]]))); break; }
                default: break;
            }

            taskDescrString.AppendLine(String.Format(Main.main.provider, Trans.T("N_LAYER_HEIGHT"), taskParams.LayerHeight));
            taskDescrString.AppendLine(String.Format(Main.main.provider, Trans.T("N_EXTRUSION_WIDTH_P"), taskParams.PerimWidth));
            if(taskParams.IsProUser) {
                taskDescrString.AppendLine(String.Format(Main.main.provider, Trans.T("N_EXTRUSION_WIDTH_I"), taskParams.InfillWidth));
            }
            taskDescrString.AppendLine(String.Format(Trans.T("N_INFILL_DENSITY"), taskParams.InfillPercent));
            if(taskParams.IsProUser) {
                taskDescrString.AppendLine(String.Format(Main.main.provider, Trans.T("N_PERIM_COUNT"), taskParams.PerimCount));
            }
            taskDescrString.AppendLine(String.Format(Trans.T("N_SUPPORT"), !taskParams.Support ? Trans.T("N_SUPPORT_OFF") :
                (taskParams.Soluble ? String.Format(Trans.T("N_SUPPORT_SOLUBLE"), String.Empty) : Trans.T("N_SUPPORT_SIMPLE"))));

            // Time is split into a quotient and remainder by 60: 125 gives 2 and 5.
            taskDescrString.AppendLine(string.Format(Trans.T("N_PRINT_TIME_STANDART_SHORT"), taskParams.Time / 60, taskParams.Time % 60));

            format.Alignment = StringAlignment.Near;
            tipFont = new Font("Trebuchet MS", 8.25f);
            int j = 0;
            int heightRect = 15;

            // AppendLine ends the text with a newline, so the split yields a trailing empty
            // string. It is drawn as a blank 15-pixel row and advances j. Rows start 10 pixels
            // below the divider.
            foreach(string s in taskDescrString.ToString().Split(new string[] { Environment.NewLine, "\n" }, StringSplitOptions.None)) {
                e.Graphics.DrawString(s, tipFont, new SolidBrush(Color.FromArgb(38, 38, 38)),
                    new Rectangle(new Point(AdvToolTipBasePadding, AdvToolTipTextDelimeterOffset + 10 + j * heightRect), new Size(AdvToolTipWidth - 2 * AdvToolTipBasePadding, heightRect)), format);
                j++;
            }

            // The second block keeps counting from j, so the date and size rows follow the blank
            // row after the parameters.
            taskDescrString = new StringBuilder();
            taskDescrString.AppendLine(String.Format(Trans.T("N_TEXT_DATETIME"), taskParams.TaskCreationTime));
            // TaskSize is divided by 1048576 (1024 × 1024); 3145728 is shown as 3.
            taskDescrString.AppendLine(String.Format(Main.main.provider, Trans.T("N_TEXT_SIZE"), taskParams.TaskSize / (float)1048576));
            foreach(string s in taskDescrString.ToString().Split(new string[] { Environment.NewLine, "\n" }, StringSplitOptions.None)) {
                e.Graphics.DrawString(s, tipFont, new SolidBrush(Color.FromArgb(38, 38, 38)),
                    new Rectangle(new Point(AdvToolTipBasePadding, AdvToolTipTextDelimeterOffset + 10 + j * heightRect), new Size(AdvToolTipWidth - 2 * AdvToolTipBasePadding, heightRect)), format);
                j++;
            }

        }

        static public string GetProcessOwner(int processId) {
            // WMI is not there under Mono: the owner is the uid of /proc/<pid>/status.
            if (Main.IsMono) {
                // The Uid line lists several ids after its label. Splitting on tabs and spaces
                // puts the label at index 0, so index 1 is the first id.
                string status = "/proc/" + processId.ToString() + "/status";
                if (File.Exists(status))
                    foreach (string line in File.ReadLines(status))
                        if (line.StartsWith("Uid:"))
                            return line.Split(new char[] { '\t', ' ' }, StringSplitOptions.RemoveEmptyEntries)[1];
                return "NO OWNER";
            }
            // WMI query for the one process with this id; no match leaves the collection empty and
            // the method falls through to "NO OWNER".
            string query = "Select * From Win32_Process Where ProcessID = " + processId;
            ManagementObjectSearcher searcher = new ManagementObjectSearcher(query);
            ManagementObjectCollection processList = searcher.Get();

            foreach(ManagementObject process in processList) {
                string[] argList = new string[] { string.Empty, string.Empty };
                // GetOwner fills argList with the user name and then the domain; a return value of
                // 0 means success, and any other code moves on to the next result.
                int returnVal = System.Convert.ToInt32(process.InvokeMethod("GetOwner", argList));
                if(returnVal == 0) {
                    // return DOMAIN\user
                    return argList[1] + "\\" + argList[0];
                }
            }
            // Reached when no process matched or every GetOwner call failed.
            return "NO OWNER";
        }
    }
}
