/*
 * Shows one print-queue row as a user control: task name, a printed/total counter, an upload
 * progress bar, status icons and a close button. When the control is in the waiting state, it
 * uploads task data over TFTP, either from a file on disk or from a supplied stream. Transfer
 * callbacks are moved onto the Invoker's thread, where they advance TaskState. The TaskState
 * setter picks which icon panels are visible and re-limits the name width. Left-click selects the
 * row, which enables in-place editing of the name and quantity. Committed edits are only reported
 * through NameChanged and QtyChanged; the host applies them with Rename or ChangeQty. The editors
 * and Invoker exist only after the four-argument constructor runs.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Net;
using System.Windows.Forms;
using RalriFen.model;
using Tftp.Net;
using System.IO;
using System.Runtime.InteropServices;
using LidorSystems.IntegralUI.Lists;

namespace RalriFen.view.utils
{
    public partial class PrinterQueueItem : UserControl
    {
        /// <summary>
        /// Raised when IsSelected changes to true, before the flag and back colour are updated, so
        /// handlers still read IsSelected as false.
        /// </summary>
        public event EventHandler WasSelected;
        /// <summary>
        /// Raised after an upload ends, both on success and on a transfer error.
        /// </summary>
        public event EventHandler Finished;
        /// <summary>
        /// Raised by the refresh icon after TaskState has been reset to pqiTFTPQueueWaiting, the
        /// only state in which SendFile acts.
        /// </summary>
        public event EventHandler Restarting;
        public event EventHandler Starting;
        /// <summary>
        /// Raised by the close icon; the control does not remove or dispose itself.
        /// </summary>
        public event EventHandler Closing;
        /// <summary>
        /// Raised through OnReadyToInsert, which first sets IsInsertedItem, so it fires at most
        /// once while that flag stays true.
        /// </summary>
        public event EventHandler ReadyToInsert;
        /// <summary>
        /// Carries the edited quantity; Qty itself is unchanged until the host calls ChangeQty.
        /// </summary>
        public event EventHandler<int> QtyChanged;
        /// <summary>
        /// Carries the edited name; TaskName is unchanged until the host calls Rename.
        /// </summary>
        public event EventHandler<string> NameChanged;

        /// <summary>
        /// Set in Dispose only when a live transfer was cancelled there.
        /// </summary>
        private bool disposed = false;

        /// <summary>
        /// Created in the four-argument constructor and docked beside the label they replace;
        /// hidden except while an edit is in progress.
        /// </summary>
        private MyNumericUpDownCompact upDownEditor;
        private TextBox textEditor;
        /// <summary>
        /// These mirror IsSelected and are also checked inside the click handlers.
        /// </summary>
        private bool canEditQty;
        private bool canEditName;


        /// <summary>
        /// These hold the upload in progress; file is the disk stream fed to the transfer and is
        /// released by CloseFile.
        /// </summary>
        private TftpClient client;
        private ITftpTransfer transfer;
        private FileStream file;
        private bool isSelected;

        /// <summary>
        /// Copied from the task item; SendFile also uses it as the remote file name.
        /// </summary>
        public Guid Guid { get; } = Guid.Empty;
        public Guid ListGuid { get; } = Guid.Empty;

        public bool IsInsertedItem { get; set; }
        /// <summary>
        /// When non-null, SendFile uploads this content instead of a file on disk.
        /// </summary>
        public Stream Stream { get; }
        /// <summary>
        /// Control whose UI thread receives the transfer callbacks through Utils.InvokeIfRequired.
        /// </summary>
        public Control Invoker { get; }
        private IPAddress iP;
        public string TaskName {
            get {
                return taskName.Text;
            } private set {
                taskName.Text = value;
            }
        }

        private string fileName = string.Empty;
        public string FileName {
            get { return fileName; } private set {
                fileName = value;
            }
        }
        private bool isBaseItem;
        /// <summary>
        /// A base list item hides the quantity panel; the setter touches the panel only on an
        /// actual change.
        /// </summary>
        public bool IsBaseListItem {
            get { return isBaseItem; } private set {
                if (isBaseItem != value) {
                    isBaseItem = value;
                    tasksQtyPanel.Visible = !isBaseItem;
                }
            }
        }

        private int qty;
        /// <summary>
        /// Both this setter and PrintedQty's rewrite the label as "printed/total", e.g. PrintedQty
        /// 2 and Qty 5 give "2/5". Either may be set first, because each setter reads both values.
        /// </summary>
        public int Qty {
            get { return qty; } private set {
                if (qty != value) {
                    qty = value;
                    qtyLabel.Text = string.Format("{0}/{1}", PrintedQty, Qty);
                }
            }
        }

        private int printedQty;
        public int PrintedQty {
            get { return printedQty; }
            private set {
                if (printedQty != value) {
                    printedQty = value;
                    qtyLabel.Text = string.Format("{0}/{1}", PrintedQty, Qty);
                }
            }
        }

        /// <summary>
        /// Selecting hooks the click handlers that open the editors, and deselecting closes any
        /// open editor and unhooks them. The handlers are added and removed only when the value
        /// changes, so they are never attached twice.
        /// </summary>
        public bool IsSelected {
            get {
                return isSelected;
            } set {
                if (isSelected != value) {
                    if (value) {
                        // Clears the hover look before the selected colour is applied.
                        OnMouseLeave(EventArgs.Empty);
                        OnWasSelected();
                    }
                    isSelected = value;
                    BackColor = isSelected ? Color.FromArgb(200, 199, 207) : Color.FromArgb(235, 235, 235);
                    if (!value) {
                        ExitFromEditorMode();
                        qtyLabel.MouseClick -= qtyLabel_MouseClick;
                        taskName.MouseClick -= taskName_MouseClick;
                        canEditQty = false;
                        canEditName = false;
                    } else {
                        qtyLabel.MouseClick += qtyLabel_MouseClick;
                        taskName.MouseClick += taskName_MouseClick;
                        canEditQty = true;
                        canEditName = true;
                    }
                }
            }
        }

        /// <summary>
        /// True when the label is cutting its text with an ellipsis, as judged by
        /// Utils.IsShowingEllipsis.
        /// </summary>
        public bool IsLongTaskName {
            get {
                return RalriFen.view.utils.Utils.IsShowingEllipsis(taskName);
            }
        }

        

        /// <summary>
        /// Last percent sent to the progress bar; it lets Transfer_OnProgress skip UI calls while
        /// the rounded percent is unchanged.
        /// </summary>
        private int oldPercent;

        private PQIStateType taskState;
        /// <summary>
        /// Each handled state sets every status panel explicitly. A value not listed in the switch
        /// leaves the panels as they were but still recomputes the name width.
        /// </summary>
        public PQIStateType TaskState {
            get { return taskState; } set {
                if (taskState != value) {
                    taskState = value;
                    SuspendLayout();
                    switch (taskState) {
                        case PQIStateType.pqiTFTPQueueWaiting:
                            pausedIconPanel.Visible = true;
                            progressPanel.Visible = true;
                            refreshPanel.Visible = false;
                            printPanel.Visible = false;
                            errorPanel.Visible = false;
                            break;
                        case PQIStateType.pqiTFTPUploading:
                        case PQIStateType.pqiTFTPUploadingReadyToPrint:
                            progressPanel.Visible = true;
                            refreshPanel.Visible = false;
                            printPanel.Visible = false;
                            errorPanel.Visible = false;
                            pausedIconPanel.Visible = false;
                            break;
                        case PQIStateType.pqiPrinterQueueWaiting:
                        case PQIStateType.pqiPrinterQueuePrinted:
                        case PQIStateType.pqiTFTPUploadFinished:
                            refreshPanel.Visible = false;
                            printPanel.Visible = false;
                            errorPanel.Visible = false;
                            pausedIconPanel.Visible = false;
                            progressPanel.Visible = false;
                            break;
                        case PQIStateType.pqiTFTPErrorState:
                            refreshPanel.Visible = true;
                            errorPanel.Visible = true;
                            printPanel.Visible = false;
                            pausedIconPanel.Visible = false;
                            progressPanel.Visible = false;
                            break;
                        case PQIStateType.pqiPrinterQueuePrinting:
                            printPanel.Visible = true;
                            refreshPanel.Visible = false;
                            errorPanel.Visible = false;
                            pausedIconPanel.Visible = false;
                            progressPanel.Visible = false;
                            break;
                        case PQIStateType.pqiPrinterQueuePrintError:
                            errorPanel.Visible = true;
                            refreshPanel.Visible = false;
                            printPanel.Visible = false;
                            pausedIconPanel.Visible = false;
                            progressPanel.Visible = false;
                            break;
                        default:
                            break;
                    }
                    // The name may use the display width minus every visible panel. For example,
                    // in the error state with a 307-pixel display width and the quantity panel
                    // shown: 307 − 14 (close) − 18 (error) − 43 (qty) − 22 (refresh) = 210.
                    Size maxSize = new Size(DisplayRectangle.Width - closeButtonPanel.Width, 18);
                    // The error and print icons are treated as alternatives, so only one of their
                    // widths is subtracted.
                    if (errorPanel.Visible) {
                        maxSize.Width -= errorPanel.Width;
                    } else if (printPanel.Visible) {
                        maxSize.Width -= printPanel.Width;
                    }
                    if (tasksQtyPanel.Visible) {
                        maxSize.Width -= tasksQtyPanel.Width;
                    }
                    if (pausedIconPanel.Visible) {
                        maxSize.Width -= pausedIconPanel.Width;
                    }
                    if (progressPanel.Visible) {
                        maxSize.Width -= progressPanel.Width;
                    }
                    if (refreshPanel.Visible) {
                        maxSize.Width -= refreshPanel.Width;
                    }
                    taskName.MaximumSize = maxSize;
                    ResumeLayout();
                }
            }
        }

        public PrintListTaskType TaskType { get; protected set; }
        public uint TaskSize { get; protected set; }

        /// <summary>
        /// Compares enum values by order: any state at or after pqiTFTPQueueWaiting counts as a
        /// TFTP queue item.
        /// </summary>
        public PQIType Type {
            get {
                if (taskState >= PQIStateType.pqiTFTPQueueWaiting) {
                    return PQIType.pqitTFTPQueueItem;
                } else {
                    return PQIType.pqitPrinterQueueItem;
                }
            }
        }

        public bool SelectAsActivePrintList { get; set; }

        /// <summary>
        /// Used by the designer path; it creates no editors and sets no Invoker.
        /// </summary>
        public PrinterQueueItem()
        {
            InitializeComponent();
        }

        /// <summary>
        /// IsBaseListItem is assigned before TaskState, so the name-width calculation in the
        /// TaskState setter already sees the final quantity panel visibility.
        /// </summary>
        public PrinterQueueItem(Control invoker, IPAddress ip, TasksQueueItem taskItem, Stream stream = null) : this()
        {
            Invoker = invoker;
            iP = ip;
            Stream = stream;
            TaskName = taskItem.TaskName;
            FileName = taskItem.FileName;
            Guid = taskItem.Guid;
            ListGuid = taskItem.ListGuid;
            IsBaseListItem = taskItem.IsBaseListItem;
            IsInsertedItem = taskItem.IsInsertedItem;
            PrintedQty = taskItem.PrintedQty;
            Qty = taskItem.Qty;
            TaskState = taskItem.TaskState;
            TaskSize = taskItem.TaskSize;
            TaskType = taskItem.TaskType;
            // The error tooltip starts empty and is filled in when a transfer error or a missing
            // file occurs.
            errorToolTip.SetToolTip(errorPanel, string.Empty);
            upDownEditor = new MyNumericUpDownCompact();
            upDownEditor.Dock = DockStyle.Fill;
            upDownEditor.Visible = false;
            // The quantity editor cannot go below 1.
            upDownEditor.Minimum = 1;
            upDownEditor.Font = qtyLabel.Font;
            upDownEditor.Location = qtyLabel.Location;
            upDownEditor.Validated += Editor_Validated;
            upDownEditor.Leave += Editor_Leave;
            upDownEditor.KeyUp += UpDownEditor_KeyUp;
            tasksQtyPanel.Controls.Add(upDownEditor);

            textEditor = new TextBox();
            textEditor.Dock = DockStyle.Left;
            textEditor.Visible = false;
            // The name editor accepts one character fewer than Utils.TASK_FILE_NAME_SIZE.
            textEditor.MaxLength = RalriFen.view.utils.Utils.TASK_FILE_NAME_SIZE - 1;
            textEditor.BorderStyle = BorderStyle.FixedSingle;
            textEditor.Font = taskName.Font;
            textEditor.Location = taskName.Location;
            textEditor.Validated += Editor_Validated;
            textEditor.Leave += Editor_Leave;
            textEditor.KeyUp += TextEditor_KeyUp;
            // Each editor sits in the same panel as its label; editing swaps which of the two is
            // visible.
            taskNamePanel.Controls.Add(textEditor);
        }

        private void OnQtyChanged(int qty) {
            QtyChanged?.Invoke(this, qty);
        }

        private void OnNameChanged(string name) {
            NameChanged?.Invoke(this, name);
        }

        /// <summary>
        /// Return closes the editor and raises QtyChanged only when the value differs from Qty.
        /// Leaving the editor any other way discards the value.
        /// </summary>
        private void UpDownEditor_KeyUp(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return) {
                ExitFromEditorMode();
                if (upDownEditor.Value != Qty) {
                    OnQtyChanged((int)upDownEditor.Value);
                }
            }
        }

        /// <summary>
        /// Same rule as the quantity editor: Return closes it and reports only a name that differs
        /// from the label text.
        /// </summary>
        private void TextEditor_KeyUp(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return) {
                ExitFromEditorMode();
                if (textEditor.Text != taskName.Text) {
                    OnNameChanged(textEditor.Text);
                }
            }
        }

        /// <summary>
        /// Losing focus closes the editor without raising a change event.
        /// </summary>
        private void Editor_Leave(object sender, EventArgs e)
        {
            ExitFromEditorMode();
        }

        private void Editor_Validated(object sender, EventArgs e)
        {
            ExitFromEditorMode();
        }

        public void ChangeQty(int newQty)
        {
            Qty = newQty;
        }

        public void Rename (string newName)
        {
            TaskName = newName;
        }

        /// <summary>
        /// While the item is a TFTP queue item that has not finished uploading, its local state is
        /// kept; otherwise the printer's reported state is adopted. For example, an item in
        /// pqiTFTPUploading keeps that state, while a finished upload takes the state from
        /// taskItem. Counts and size are always copied.
        /// </summary>
        public void Refresh (PrintListTaskItem taskItem)
        {
            TaskState = Type == PQIType.pqitTFTPQueueItem && TaskState != PQIStateType.pqiTFTPUploadFinished ?
                TaskState: taskItem.TaskState;
            TaskType = taskItem.TaskType;
            TaskSize = taskItem.TaskSize;
            PrintedQty = taskItem.QtyPrinted;
            Qty = taskItem.QtyToPrint;
        }

        private void OnWasSelected()
        {
            WasSelected?.Invoke(this, EventArgs.Empty);
        }

        /// <summary>
        /// The transfer is cancelled with a DiskFull error code, then the supplied stream and the
        /// disk file are closed. This cleanup runs only when a transfer exists.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null) {
                components.Dispose();
            }
            if (!disposed)
            {
                if (transfer != null)
                {
                    transfer.Cancel(TftpErrorPacket.DiskFull);
                    transfer.Dispose();
                    transfer = null;
                    if (Stream != null) {
                        Stream.Close();
                    }
                    CloseFile();
                    disposed = true;
                }
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Acts only in pqiTFTPQueueWaiting and does nothing in any other state. A bare file name
        /// is resolved against Main.main.tasksPath. A missing file moves the item to the error
        /// state without raising Starting. The remote name is the Guid plus the local file's
        /// extension.
        /// </summary>
        public void SendFile()
        {
            if (TaskState == PQIStateType.pqiTFTPQueueWaiting)   {
                if (Stream == null) {
                    var fileName = FileName;
                    if (Path.GetDirectoryName(FileName) == string.Empty) {
                        fileName = Path.Combine(Main.main.tasksPath, FileName);
                    }

                    if (File.Exists(fileName)) {
                        OnStarting();
                        client = new TftpClient(iP, Printer.TftpPort);
                        transfer = client.Upload(Guid + Path.GetExtension(FileName));
                        transfer.TransferMode = TftpTransferMode.octet;
                        // Handlers and UserContext are set before Start, so the first progress
                        // callback already has the file length.
                        transfer.OnProgress += Transfer_OnProgress;
                        transfer.OnError += Transfer_OnError;
                        transfer.OnFinished += Transfer_OnFinished; ;
                        file = File.Open(fileName, FileMode.Open, FileAccess.Read, FileShare.Read);
                        transfer.UserContext = file.Length;
                        // An item already marked as inserted starts directly in the ready-to-print
                        // state, which also stops Transfer_OnProgress from raising ReadyToInsert.
                        TaskState = IsInsertedItem ? PQIStateType.pqiTFTPUploadingReadyToPrint : PQIStateType.pqiTFTPUploading;
                        transfer.Start(file);
                    } else {
                        TaskState = PQIStateType.pqiTFTPErrorState;
                        errorToolTip.SetToolTip(errorPanel, Trans.T("TT_NET_QUEUE_FILE_OUT"));
                    }
                } else {
                    // The stream branch uploads under Guid + ".ppl" and attaches no progress
                    // handler.
                    OnStarting();
                    client = new TftpClient(iP, Printer.TftpPort);
                    transfer = client.Upload(Guid + ".ppl");
                    transfer.TransferMode = TftpTransferMode.octet; 
                    transfer.OnError += Transfer_OnError;
                    transfer.OnFinished += Transfer_OnFinished;
                    TaskState = PQIStateType.pqiTFTPUploading;
                    // Copies from the stream's current position into memory, then rewinds the copy
                    // so the transfer sends all of it.
                    var ms = new MemoryStream();
                    Stream.CopyTo(ms);
                    ms.Position = 0;
                    transfer.Start(ms);
                }
            }
        }

        /// <summary>
        /// OnReadyToInsert runs before the state changes, so a small file that finished below the
        /// print threshold still becomes insertable once.
        /// </summary>
        private void Transfer_OnFinished(ITftpTransfer transfer)
        {
            RalriFen.view.utils.Utils.InvokeIfRequired(Invoker, (c) =>
            {
                CloseFile();
                OnReadyToInsert();
                TaskState = PQIStateType.pqiTFTPUploadFinished;
                progress.Progress = 0;
                OnFinished(); 
            });
        }

        /// <summary>
        /// The error text from the transfer becomes the error icon's tooltip, and Finished is
        /// raised as on success.
        /// </summary>
        private void Transfer_OnError(ITftpTransfer transfer, TftpTransferError error)
        {
            RalriFen.view.utils.Utils.InvokeIfRequired(Invoker, (c) =>
            {
                CloseFile();
                TaskState = PQIStateType.pqiTFTPErrorState;
                errorToolTip.SetToolTip(errorPanel, error.ToString());
                OnFinished();
            }); 
        }

        private void Transfer_OnProgress(ITftpTransfer transfer, TftpTransferProgress progress)
        {
            // Rounds half up. For example, 30 000 of 120 000 bytes gives 25.0 + 0.5, which
            // truncates to 25. UserContext holds the file length set in SendFile.
            var percent = (int)(100d * ((float)progress.TransferredBytes / (long)transfer.UserContext) + 0.5);
            if (oldPercent != percent) {
                RalriFen.view.utils.Utils.InvokeIfRequired(Invoker, (c) =>
                {
                    // The first time the transferred bytes reach Utils.CanBePrintedThreshold, the
                    // item becomes printable while the upload continues.
                    if (TaskState != PQIStateType.pqiTFTPUploadingReadyToPrint && progress.TransferredBytes >= RalriFen.view.utils.Utils.CanBePrintedThreshold) {
                        TaskState = PQIStateType.pqiTFTPUploadingReadyToPrint;
                        OnReadyToInsert();
                    }
                    this.progress.Progress = percent;
                });
                oldPercent = percent;
            }
        }

        /// <summary>
        /// Закрывает файл задания, открытый для отправки в SendFile.
        /// </summary>
        private void CloseFile()
        {
            // Repeated calls are harmless because the field is cleared after closing.
            if (file != null) {
                file.Close();
                file = null;
            }
        }

        private void OnClosing()
        {
            Closing?.Invoke(this, EventArgs.Empty);
        }

        private void OnFinished()
        {
            Finished?.Invoke(this, EventArgs.Empty);
        }

        private void OnRestarting()
        {
            Restarting?.Invoke(this, EventArgs.Empty);
        }

        private void OnStarting()
        {
            Starting?.Invoke(this, EventArgs.Empty);
        }

        /// <summary>
        /// The flag is set before the event, so the threshold path and the finish path together
        /// raise ReadyToInsert only once.
        /// </summary>
        private void OnReadyToInsert()
        {
            if (!IsInsertedItem) {
                IsInsertedItem = true;
                ReadyToInsert?.Invoke(this, EventArgs.Empty);
            }
        }

        private void closeButtonPanel_MouseEnter(object sender, EventArgs e)
        {
            closeButtonPanel.BackgroundImage = Properties.Resources._28_Menu_krestik_select1;
        }

        private void closeButtonPanel_MouseLeave(object sender, EventArgs e)
        {
            closeButtonPanel.BackgroundImage = Properties.Resources._28_Menu_krestik;
            // Leaving the close icon also ends the whole row's hover state.
            UCHovered = false;
            OnMouseLeave(EventArgs.Empty);
        }

        private void closeButtonPanel_Click(object sender, EventArgs e)
        {
            OnClosing();
        }

        /// <summary>
        /// dragDrop is armed by a left press and disarmed by release or by starting a drag.
        /// startPoint is in this control's client coordinates.
        /// </summary>
        Boolean dragDrop;
        Point startPoint;
        bool UCHovered;
        private void UC_Child_MouseDown(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left) {
                // The sender may be a child control, so the point goes through screen coordinates
                // into this control's space.
                var screenPoint = ((Control)sender).PointToScreen(e.Location);
                startPoint = PointToClient(screenPoint);
                dragDrop = true;
            }
        }

        private void UC_Child_MouseUp(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left) {
                dragDrop = false;
            }
        }

        /// <summary>
        /// A drag starts after more than 10 pixels of movement on either axis. For example, a press
        /// at (50,10) followed by a move to (61,10) gives diffX 11. Disarming first ensures one
        /// DoDragDrop per press, and only waiting TFTP items or printer queue items can be dragged.
        /// </summary>
        private void UC_Child_MouseMove(object sender, MouseEventArgs e)
        {
            var screenPoint = ((Control)sender).PointToScreen(e.Location);
            if (e.Button == MouseButtons.Left) {
                var clientPoint = PointToClient(screenPoint);
                int diffX = Math.Abs((clientPoint.X) - (startPoint.X));
                int diffY = Math.Abs((clientPoint.Y) - (startPoint.Y));
                if (dragDrop) {
                    if (diffX > 10 || diffY > 10) {
                        dragDrop = false;
                        if (TaskState == PQIStateType.pqiTFTPQueueWaiting || Type == PQIType.pqitPrinterQueueItem) {
                            DoDragDrop(this, DragDropEffects.Move);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Every child is wired here, so a left click anywhere on the row selects it.
        /// </summary>
        private void UC_Child_MouseClick(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left) {
                IsSelected = true;
            }
        }

        /// <summary>
        /// Accepts another queue item or a tree list node as a move; any other data is refused.
        /// </summary>
        private void PrinterQueueItem_DragEnter(object sender, DragEventArgs e)
        {
            if (e.Data.GetDataPresent(typeof(PrinterQueueItem))) {
                e.Effect = DragDropEffects.Move;
            } else if (e.Data.GetDataPresent(typeof(TreeListViewNode))) {
                e.Effect = DragDropEffects.Move;
            } else {
                e.Effect = DragDropEffects.None;
            }
        }

        /// <summary>
        /// The editor takes the label's size and the current Qty. Hover is cleared so the row does
        /// not stay highlighted while editing.
        /// </summary>
        private void qtyLabel_MouseClick(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left && canEditQty) {
                SuspendLayout();
                qtyLabel.Visible = false;
                upDownEditor.Size = qtyLabel.Size;
                upDownEditor.Value = Qty;
                upDownEditor.Visible = true;
                upDownEditor.Focus();
                ResumeLayout();
                UCHovered = false;
                OnMouseLeave(EventArgs.Empty);
            }
        }

        /// <summary>
        /// Mirrors the quantity editor, seeding the text box with the current label text.
        /// </summary>
        private void taskName_MouseClick(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left && canEditName) {
                SuspendLayout();
                taskName.Visible = false;
                textEditor.Size = taskName.Size;
                textEditor.Text = taskName.Text;
                textEditor.Visible = true;
                textEditor.Focus();
                ResumeLayout();
                UCHovered = false;
                OnMouseLeave(EventArgs.Empty);
            }
        }

        /// <summary>
        /// Restores both labels at once. Because it only sets visibility, repeated calls from
        /// Leave, Validated and Return do no harm.
        /// </summary>
        private void ExitFromEditorMode()
        {
            SuspendLayout();
            upDownEditor.Visible = false;
            qtyLabel.Visible = true;
            textEditor.Visible = false;
            taskName.Visible = true;
            ResumeLayout();
        }

        private void refreshPanel_Click(object sender, EventArgs e)
        {
            TaskState = PQIStateType.pqiTFTPQueueWaiting;
            OnRestarting();
        }

        /// <summary>
        /// Hovering the error icon does not raise the row's hover. UCHovered keeps it to one hover
        /// per entry.
        /// </summary>
        private void UC_Child_MouseHover(object sender, EventArgs e)
        {
            if (sender != errorPanel && !UCHovered) {
                UCHovered = true;
                OnMouseHover(e);
            }
        }

        /// <summary>
        /// Raises the row's leave only when the cursor is over no child, so moving between child
        /// controls does not end the hover.
        /// </summary>
        private void UC_Child_MouseLeave(object sender, EventArgs e)
        {
            if (GetChildAtPoint(PointToClient(Cursor.Position)) == null && UCHovered) {
                UCHovered = false;
                OnMouseLeave(e);
            }
        }

        private void refreshPanel_MouseEnter(object sender, EventArgs e)
        {
            refreshPanel.BackgroundImage = Properties.Resources.taskRefreshSelect;
        }

        /// <summary>
        /// Restores the normal icon and ends the row's hover state, as the close icon does.
        /// </summary>
        private void refreshPanel_MouseLeave(object sender, EventArgs e)
        {
            refreshPanel.BackgroundImage = Properties.Resources.taskRefresh;
            UCHovered = false;
            OnMouseLeave(EventArgs.Empty);
        }
    }
}
