using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Text;
using System.Threading.Tasks;
using System.Windows.Forms;
using LidorSystems.IntegralUI.Lists;
using RalriFen.model;
using RalriFen.Properties;

namespace RalriFen.view.utils
{
    /// <summary>
    /// Плитка одного сетевого принтера: состояние (команда 1 раз в секунду), печать (старт, пауза,
    /// продолжение, стоп), скорость печати, принтлисты принтера (режим pncLists), задания активного
    /// принтлиста (режим pncTasks) и очередь принтера - строки PrinterQueueItem, которые выбранная
    /// плитка отдаёт в Main.main.netControl.ncPrinterTasks.
    /// </summary>
    public class PrinterNetControl : UserControl
    {
        public event EventHandler Closing;
        public event EventHandler SelectedChanged;
        public event EventHandler<ToolTipDataEventArgs> PrinterQueueListGetToolTipData;
        public event EventHandler<PrinterQueueItem> ShowToolTip;
        public event EventHandler<PrinterQueueItem> HideToolTip;

        public Printer Printer { get; }

        private PrinterNetControlMode mode;
        private bool selected;
        private NetPrinterStatus status = NetPrinterStatus.npsInitialState;
        private NetPrinterState state;
        private string fileName = String.Empty;
        private int progress;
        private bool connectionState;

        /// <summary>
        /// Starts at BASE_GUID, so activeListTimer triggers a refresh only when the printer reports
        /// another list.
        /// </summary>
        private Guid activeListGuid = Utils.BASE_GUID;
        private List<PrintListTaskItem> activeListTasks = new List<PrintListTaskItem>();
        private List<PrintListItem> printLists = new List<PrintListItem>();
        private List<PrintListStateItem> printListsState = new List<PrintListStateItem>();
        private PrintListItem selectedList;

        private Timer stateTimer = new Timer();
        private Timer activeListTimer = new Timer();
        private Timer tasksTimer = new Timer();
        /// <summary>
        /// Plain flags with no locking, because the Windows Forms timers and the click handlers all
        /// run on the UI thread. Each flag stops a second poll of the same kind from starting while
        /// one is still awaiting the printer.
        /// </summary>
        private bool stateBusy, activeListBusy, tasksBusy;

        private Label nameLabel = new Label();
        private Label fileLabel = new Label();
        private PanelWithDoubleBuffer closeButton = new PanelWithDoubleBuffer();
        private NetPrinterStatusBox statusBox = new NetPrinterStatusBox();
        private EasyProgress progressBar = new EasyProgress();
        private Panel infoPanel = new Panel();
        private Panel listsPanel = new Panel();
        private FlowLayoutPanel listsFlow = new FlowLayoutPanel();
        private FlowLayoutPanel tasksPanel = new FlowLayoutPanel();
        private ComboBox speedCombo = new ComboBox();
        private TextBox listNameBox = new TextBox();
        private Button startButton = new Button();
        private Button pauseButton = new Button();
        private Button stopButton = new Button();
        private Button activateListButton = new Button();
        private Button deleteListButton = new Button();
        private Button resetListButton = new Button();
        private ToolTip toolTip = new ToolTip();
        private ToolTip taskToolTip = new ToolTip();
        /// <summary>
        /// Set in Row_MouseHover before the tooltip is shown, and read by taskToolTip_Popup and
        /// taskToolTip_Draw.
        /// </summary>
        private ShortTaskParamsClass taskToolTipParams;
        /// <summary>
        /// Очередь принтера: строки заданий активного принтлиста и идущих отправок.
        /// </summary>
        private MyFlowLayoutPanel queuePanel = new MyFlowLayoutPanel();

        public PrinterNetControl(Printer printer, PrinterNetControlMode mode)
        {
            Printer = printer;
            InitializeComponent();
            UpdateInfo();
            // No handle exists yet here, so the setter skips RefreshTasks and the first load comes
            // from tasksTimer.
            Mode = mode;
            translate();

            stateTimer.Interval = Utils.CHECK_PRINTER_STATE_TIMER_INTERVAL;
            stateTimer.Tick += stateTimer_Tick;
            activeListTimer.Interval = Utils.CHECK_ACTIVELIST_TIMER_INTERVAL;
            activeListTimer.Tick += activeListTimer_Tick;
            tasksTimer.Interval = Utils.CHECK_ACTIVELIST_TASKS_STATE_TIMER_INTERVAL;
            tasksTimer.Tick += tasksTimer_Tick;
            stateTimer.Start();
            activeListTimer.Start();
            tasksTimer.Start();
        }

        /// <summary>
        /// Clicks on the tile, its labels and its panels select it, and buttons do the same through
        /// SetButton. The tile and the queue panel accept dragged queue nodes. listNameBox is
        /// limited to PLAYLIST_FILE_NAME_SIZE - 1 characters, the same limit the .ppl name field
        /// uses.
        /// </summary>
        private void InitializeComponent()
        {
            SuspendLayout();
            Size = new Size(250, 170);
            Margin = new Padding(6);
            BackColor = Color.FromArgb(235, 235, 235);
            Font = new Font("Trebuchet MS", 8.25f, FontStyle.Regular, GraphicsUnit.Point, 204);
            AllowDrop = true;

            nameLabel.Location = new Point(8, 4);
            nameLabel.Size = new Size(214, 21);
            nameLabel.Font = new Font("Trebuchet MS", 9.75f, FontStyle.Bold, GraphicsUnit.Point, 204);
            nameLabel.AutoEllipsis = true;
            closeButton.Location = new Point(228, 4);
            closeButton.Size = new Size(14, 21);
            closeButton.BackgroundImage = Resources._28_Menu_krestik;
            closeButton.BackgroundImageLayout = ImageLayout.Center;
            closeButton.Click += (s, e) => Closing?.Invoke(this, EventArgs.Empty);
            closeButton.MouseEnter += (s, e) => closeButton.BackgroundImage = Resources._28_Menu_krestik_select1;
            closeButton.MouseLeave += (s, e) => closeButton.BackgroundImage = Resources._28_Menu_krestik;
            statusBox.Location = new Point(8, 30);
            statusBox.Size = new Size(90, 90);

            infoPanel.Location = listsPanel.Location = tasksPanel.Location = new Point(104, 30);
            infoPanel.Size = listsPanel.Size = tasksPanel.Size = new Size(140, 134);
            fileLabel.Location = new Point(0, 0);
            fileLabel.Size = new Size(140, 34);
            fileLabel.AutoEllipsis = true;
            progressBar.Location = new Point(0, 38);
            progressBar.Size = new Size(140, 9);
            speedCombo.Location = new Point(0, 54);
            speedCombo.Size = new Size(140, 21);
            speedCombo.DropDownStyle = ComboBoxStyle.DropDownList;
            speedCombo.Items.AddRange(Utils.SpeedPresetDictionary.Values.ToArray());
            speedCombo.SelectionChangeCommitted += speedCombo_SelectionChangeCommitted;
            SetButton(startButton, 0, 84, startButton_Click);
            SetButton(pauseButton, 48, 84, pauseButton_Click);
            SetButton(stopButton, 96, 84, stopButton_Click);
            infoPanel.Controls.AddRange(new Control[] { fileLabel, progressBar, speedCombo, startButton, pauseButton, stopButton });

            listsFlow.Location = new Point(0, 0);
            listsFlow.Size = new Size(140, 80);
            listsFlow.FlowDirection = FlowDirection.TopDown;
            listsFlow.WrapContents = false;
            listsFlow.AutoScroll = true;
            listNameBox.Location = new Point(0, 82);
            listNameBox.Size = new Size(140, 20);
            listNameBox.MaxLength = Utils.PLAYLIST_FILE_NAME_SIZE - 1;
            listNameBox.KeyUp += listNameBox_KeyUp;
            SetButton(activateListButton, 0, 106, activateListButton_Click);
            SetButton(deleteListButton, 48, 106, deleteListButton_Click);
            SetButton(resetListButton, 96, 106, resetListButton_Click);
            listsPanel.Controls.AddRange(new Control[] { listsFlow, listNameBox, activateListButton, deleteListButton, resetListButton });

            tasksPanel.FlowDirection = FlowDirection.TopDown;
            tasksPanel.WrapContents = false;
            tasksPanel.AutoScroll = true;

            queuePanel.Dock = DockStyle.Fill;
            queuePanel.FlowDirection = FlowDirection.TopDown;
            queuePanel.WrapContents = false;
            queuePanel.AutoScroll = true;
            queuePanel.AllowDrop = true;
            queuePanel.DragEnter += Node_DragEnter;
            queuePanel.DragDrop += Node_DragDrop;

            taskToolTip.OwnerDraw = true;
            taskToolTip.Popup += taskToolTip_Popup;
            taskToolTip.Draw += taskToolTip_Draw;

            Controls.AddRange(new Control[] { nameLabel, closeButton, statusBox, infoPanel, listsPanel, tasksPanel });
            foreach (Control c in new Control[] { this, nameLabel, statusBox, fileLabel, infoPanel, listsPanel, tasksPanel })
                c.MouseDown += (s, e) => Selected = true;
            DragEnter += Node_DragEnter;
            DragDrop += Node_DragDrop;
            ResumeLayout();
        }

        private void SetButton(Button button, int x, int y, EventHandler click)
        {
            button.Location = new Point(x, y);
            button.Size = new Size(44, 26);
            button.FlatStyle = FlatStyle.Flat;
            button.Click += click;
            // Added after the button's own handler, so it runs second.
            button.Click += (s, e) => Selected = true;
        }

        public void translate()
        {
            startButton.Text = Trans.T("B_PNC_START");
            // Picks the text from the current State, as the State setter does.
            pauseButton.Text = (State == NetPrinterState.npstPaused) ? Trans.T("B_PNC_RESUME") : Trans.T("B_PNC_PAUSE");
            stopButton.Text = Trans.T("B_PNC_STOP");
            activateListButton.Text = Trans.T("B_PNC_LIST_ACTIVATE");
            deleteListButton.Text = Trans.T("B_PNC_LIST_DELETE");
            resetListButton.Text = Trans.T("B_PNC_LIST_RESET");
            toolTip.SetToolTip(listNameBox, Trans.T("TT_PNC_LIST_NAME"));
            toolTip.SetToolTip(closeButton, Trans.T("TT_PNC_CLOSE"));
            // Clearing the items also clears the current selection in the combo.
            speedCombo.Items.Clear();
            speedCombo.Items.AddRange(Utils.SpeedPresetDictionary.Values.ToArray());
        }

        /// <summary>
        /// Имя и тип принтера - из Printer.
        /// </summary>
        public void UpdateInfo()
        {
            nameLabel.Text = Printer.Name;
            statusBox.Type = Printer.Type;
        }

        public PrinterNetControlMode Mode
        {
            get { return mode; }
            set
            {
                mode = value;
                infoPanel.Visible = mode == PrinterNetControlMode.pncInfo;
                listsPanel.Visible = mode == PrinterNetControlMode.pncLists;
                tasksPanel.Visible = mode == PrinterNetControlMode.pncTasks;
                // Entering list mode loads the lists at once instead of waiting for the next tick;
                // the task is not awaited.
                if (mode == PrinterNetControlMode.pncLists && IsHandleCreated)
                    RefreshTasks();
            }
        }

        public bool Selected
        {
            get { return selected; }
            set
            {
                // Colours, the queue panel and SelectedChanged change only on a real change, so
                // setting true again, as every click does, costs nothing.
                if (selected != value)
                {
                    selected = value;
                    BackColor = selected ? Color.FromArgb(200, 199, 207) : Color.FromArgb(235, 235, 235);
                    statusBox.Active = selected;
                    // Выбранная плитка показывает свою очередь в панели очереди принтера.
                    if (selected && Main.main != null && Main.main.netControl != null)
                        Main.main.netControl.ncPrinterTasks.ChangePrintListPanel(queuePanel);
                    SelectedChanged?.Invoke(this, EventArgs.Empty);
                }
            }
        }

        public NetPrinterStatus Status
        {
            get { return status; }
            private set
            {
                status = value;
                statusBox.Status = value;
                progressBar.Status = value;
            }
        }

        public NetPrinterState State
        {
            get { return state; }
            private set
            {
                // The button text is rewritten only when the state changes.
                if (state != value)
                {
                    state = value;
                    pauseButton.Text = (state == NetPrinterState.npstPaused) ? Trans.T("B_PNC_RESUME") : Trans.T("B_PNC_PAUSE");
                }
            }
        }

        public PrinterType Type
        {
            get { return Printer.Type; }
        }

        public string FileName
        {
            get { return fileName; }
            private set
            {
                fileName = value;
                fileLabel.Text = value;
            }
        }

        public string PrinterName
        {
            get { return Printer.Name; }
        }

        public int Progress
        {
            get { return progress; }
            private set
            {
                progress = value;
                progressBar.Progress = value;
            }
        }

        public bool ConnectionState
        {
            get { return connectionState; }
            private set { connectionState = value; }
        }

        /// <summary>
        /// Тело ответа на команду 1 (длина 343 вместе с заголовком) в протоколе не описано; его
        /// раскладка задана здесь, и заглушка принтера (stubs/printer) следует ей: [8] UInt32
        /// NetPrinterStatus, [12] UInt16 NetPrinterState, [14] UInt16 прогресс печати 0-100,
        /// [16] имя печатаемого задания [TASK_FILE_NAME_SIZE] (cp1251, нули в конце), дальше нули.
        /// </summary>
        private void ParseStatus(byte[] answer)
        {
            // The answer must hold at least 16 + TASK_FILE_NAME_SIZE bytes; a shorter one makes
            // BitConverter or GetString throw an argument exception.
            Status = (NetPrinterStatus)BitConverter.ToUInt32(answer, 8);
            State = (NetPrinterState)BitConverter.ToUInt16(answer, 12);
            Progress = BitConverter.ToUInt16(answer, 14);
            string name = Encoding.GetEncoding(1251).GetString(answer, 16, Utils.TASK_FILE_NAME_SIZE);
            // The name is cut at the first zero; a field filled to the end with no zero is taken
            // whole.
            int zeroIndex = name.IndexOf('\0');
            FileName = (zeroIndex >= 0) ? name.Substring(0, zeroIndex) : name;
        }

        private async void stateTimer_Tick(object sender, EventArgs e)
        {
            if (stateBusy)
                return;
            stateBusy = true;
            var answer = await Printer.GetStatus();
            // The tile may be closed while GetStatus is awaited; in that case its controls are not
            // touched.
            if (!IsDisposed)
            {
                ConnectionState = answer.Item1;
                // With no answer only Status changes; file name, state and progress keep their
                // last values.
                if (answer.Item1)
                    ParseStatus(answer.Item2);
                else
                    Status = NetPrinterStatus.npsConnectionError;
            }
            stateBusy = false;
        }

        private async void activeListTimer_Tick(object sender, EventArgs e)
        {
            if (activeListBusy)
                return;
            activeListBusy = true;
            var answer = await Printer.GetActivePrintList();
            // Only a changed Guid causes a refresh; the task list itself is polled by tasksTimer.
            if (!IsDisposed && answer.Item1 && answer.Item2.Result == IPCResult.IPC_RES_OK && answer.Item2.Guid != activeListGuid)
            {
                activeListGuid = answer.Item2.Guid;
                // Awaited inside the busy section, so the next tick cannot start another refresh
                // through this timer.
                await RefreshTasks();
            }
            activeListBusy = false;
        }

        private async void tasksTimer_Tick(object sender, EventArgs e)
        {
            // Overlap is prevented by the tasksBusy check inside RefreshTasks.
            await RefreshTasks();
        }

        /// <summary>
        /// Читает задания активного принтлиста (команда 17), а в режиме принтлистов и сами
        /// принтлисты с их состоянием (команды 2 и 3); виды обновляются, только если что-то
        /// изменилось.
        /// </summary>
        private async Task RefreshTasks()
        {
            // Shared by the timers, the mode switch and the buttons. A call made while another is
            // running returns at once, and its change appears on a later tick.
            if (tasksBusy)
                return;
            tasksBusy = true;
            try
            {
                var answer = await Printer.GetActivePrintListTasks();
                if (IsDisposed)
                    return;
                if (answer.Item1 && answer.Item2.Result == IPCResult.IPC_RES_OK)
                {
                    var tasks = answer.Item2.ItemsList.Cast<PrintListTaskItem>().ToList();
                    // The queue and task views are rebuilt only when the comparer reports a
                    // difference, so a quiet poll leaves the rows as they are.
                    if (!tasks.ScrambledEquals(activeListTasks, new PrintListTasksEqualityComparer()))
                    {
                        activeListTasks = tasks;
                        UpdateQueue();
                    }
                }
                if (mode == PrinterNetControlMode.pncLists)
                {
                    var lists = await Printer.GetListOfPrintLists();
                    // Both requests must answer before lists and states are replaced together. A
                    // state is matched to its list by Guid.
                    var states = await Printer.GetPrintListsState();
                    if (IsDisposed)
                        return;
                    if (lists.Item1 && states.Item1)
                    {
                        var newLists = lists.Item2.ItemsList.Cast<PrintListItem>().ToList();
                        var newStates = states.Item2.ItemsList.Cast<PrintListStateItem>().ToList();
                        // Lists go through PLEComparer in order. States become anonymous objects,
                        // whose Equals compares fields, because PrintListStateItem itself has only
                        // reference equality.
                        if (!newLists.SequenceEqual(printLists, Utils.PLEComparer) ||
                            !newStates.Select(s => new { s.Guid, s.State, s.QtyToPrint, s.QtyPrinted }).SequenceEqual(printListsState.Select(s => new { s.Guid, s.State, s.QtyToPrint, s.QtyPrinted })))
                        {
                            printLists = newLists;
                            printListsState = newStates;
                            UpdateLists();
                        }
                    }
                }
            }
            finally
            {
                // Reset in finally, so the early returns after disposal and any exception also
                // release the guard.
                tasksBusy = false;
            }
        }

        /// <summary>
        /// Строки очереди следуют заданиям активного принтлиста; строки идущих отправок остаются.
        /// </summary>
        private void UpdateQueue()
        {
            queuePanel.SuspendLayout();
            // Copied with ToList because removing controls while enumerating the live collection
            // would throw.
            foreach (PrinterQueueItem row in queuePanel.Controls.OfType<PrinterQueueItem>().ToList())
            {
                // Only printer-queue rows are dropped; upload rows of other types stay until they
                // finish or close.
                if (row.Type == PQIType.pqitPrinterQueueItem && !activeListTasks.Any(t => t.Guid == row.Guid))
                {
                    queuePanel.Controls.Remove(row);
                    row.Dispose();
                }
            }
            int index = 0;
            foreach (PrintListTaskItem task in activeListTasks)
            {
                // Searches all rows, so a task uploaded from this tile that the printer now
                // reports reuses its upload row instead of getting a second one.
                PrinterQueueItem row = queuePanel.Controls.OfType<PrinterQueueItem>().FirstOrDefault(r => r.Guid == task.Guid);
                if (row == null)
                {
                    row = CreateRow(new TasksQueueItem
                    {
                        TaskName = task.TaskName,
                        Guid = task.Guid,
                        ListGuid = activeListGuid,
                        IsBaseListItem = activeListGuid == Utils.BASE_GUID,
                        IsInsertedItem = true,
                        Qty = task.QtyToPrint,
                        PrintedQty = task.QtyPrinted,
                        TaskState = task.TaskState,
                        TaskSize = task.TaskSize,
                        TaskType = task.TaskType
                    });
                }
                else
                    row.Refresh(task);
                // Puts the printer's tasks first, in the printer's order; rows not in the list end
                // up after them.
                queuePanel.Controls.SetChildIndex(row, index++);
            }
            queuePanel.ResumeLayout();

            tasksPanel.SuspendLayout();
            DisposeChildren(tasksPanel);
            foreach (PrintListTaskItem task in activeListTasks)
                tasksPanel.Controls.Add(new PrinterQueueSimpleItem(task.TaskName, false, task.TaskState, activeListGuid == Utils.BASE_GUID, task.QtyPrinted, task.QtyToPrint) { Width = tasksPanel.Width - 8 });
            tasksPanel.ResumeLayout();
        }

        private void UpdateLists()
        {
            listsFlow.SuspendLayout();
            DisposeChildren(listsFlow);
            foreach (PrintListItem list in printLists)
            {
                PrintListStateItem listState = printListsState.FirstOrDefault(s => s.Guid == list.Guid);
                // A list without a state entry is shown as waiting.
                var row = new PrinterQueueSimpleItem(list.PrintListName, true, (listState != null) ? (PQIStateType)listState.State : PQIStateType.pqiPrinterQueueWaiting);
                row.Width = listsFlow.Width - 8;
                row.Tag = list;
                row.BackColor = (list.Guid == activeListGuid) ? Color.FromArgb(200, 199, 207) : Color.FromArgb(235, 235, 235);
                row.MouseDown += listRow_MouseDown;
                listsFlow.Controls.Add(row);
            }
            listsFlow.ResumeLayout();
            // Swaps the kept selection for the new object with the same Guid, or null if the list
            // is gone, so the name box follows the printer's data.
            selectedList = printLists.FirstOrDefault(l => selectedList != null && l.Guid == selectedList.Guid);
            listNameBox.Text = (selectedList != null) ? selectedList.PrintListName : String.Empty;
        }

        private static void DisposeChildren(Control parent)
        {
            // Disposing a control removes it from its parent, so the collection is copied first.
            foreach (Control c in parent.Controls.Cast<Control>().ToList())
                c.Dispose();
        }

        private PrinterQueueItem CreateRow(TasksQueueItem item, Stream stream = null)
        {
            var row = new PrinterQueueItem(this, Printer.IP, item, stream);
            row.WasSelected += Row_WasSelected;
            row.Closing += Row_Closing;
            row.NameChanged += Row_NameChanged;
            row.QtyChanged += Row_QtyChanged;
            row.Restarting += (s, e) => (s as PrinterQueueItem).SendFile();
            row.ReadyToInsert += Row_ReadyToInsert;
            row.Starting += (s, e) => ShowToolTip?.Invoke(this, s as PrinterQueueItem);
            row.Finished += Row_Finished;
            row.MouseHover += Row_MouseHover;
            row.MouseLeave += (s, e) => taskToolTip.Hide(s as Control);
            row.DragDrop += Node_DragDrop;
            queuePanel.Controls.Add(row);
            return row;
        }

        /// <summary>
        /// Показывает ошибку принтера (или отсутствие ответа) подсказкой у элемента.
        /// </summary>
        private void ShowError(Control control, Tuple<Boolean, IPCResult> answer)
        {
            string key = answer.Item1 ? answer.Item2.ToFriendlyString() : "MB_NET_ERROR";
            // An IPC result with no text, or no answer at all, shows the network error. The
            // tooltip hides after 5000 ms.
            toolTip.Show(Trans.T(key == String.Empty ? "MB_NET_ERROR" : key), control, 0, control.Height, 5000);
        }

        private static bool IsOK(Tuple<Boolean, IPCResult> answer)
        {
            // A finished playlist also counts as success.
            return answer.Item1 && (answer.Item2 == IPCResult.IPC_RES_OK || answer.Item2 == IPCResult.IPC_RES_OK_PLAYLIST_FINISHED);
        }

        private void Node_DragEnter(object sender, DragEventArgs e)
        {
            e.Effect = e.Data.GetDataPresent(typeof(TreeListViewNode)) ? DragDropEffects.Copy : DragDropEffects.None;
        }

        /// <summary>
        /// Задание, брошенное на строку очереди, встаёт перед ней (команда 24), брошенное на
        /// плитку или на пустое место очереди - в конец активного принтлиста (команда 6).
        /// </summary>
        private void Node_DragDrop(object sender, DragEventArgs e)
        {
            TreeListViewNode node = e.Data.GetData(typeof(TreeListViewNode)) as TreeListViewNode;
            if (node != null)
            {
                PrinterQueueItem row = sender as PrinterQueueItem;
                // Dropping on a row passes that row's current index, so the new task takes its
                // place; -1 appends.
                SendNode(node, (row != null) ? queuePanel.Controls.GetChildIndex(row) : -1);
            }
        }

        /// <summary>
        /// Отправляет принтеру задание из очереди (по TFTP, затем вставка в активный принтлист) или
        /// принтлист целиком (его задания и файл описания .ppl).
        /// </summary>
        public void SendNode(TreeListViewNode node, int position = -1)
        {
            FileQueueNodeParams param = node.Tag as FileQueueNodeParams;
            if (param == null)
                return;
            Selected = true;
            if (param.NodeType == FileQueueNodeType.PrintListNode)
            {
                // A list without a Guid gets a new one, used both for its tasks and for the .ppl
                // row.
                Guid listGuid = (param.TaskParams.Guid == Guid.Empty) ? Guid.NewGuid() : param.TaskParams.Guid;
                var items = new List<PrintListInsertTaskItem>();
                var rows = new List<PrinterQueueItem>();
                foreach (TreeListViewNode child in node.Nodes)
                {
                    FileQueueNodeParams childParam = child.Tag as FileQueueNodeParams;
                    if (childParam == null)
                        continue;
                    // Tasks of a dropped print list are appended and marked as inserted; the
                    // list's descriptor file carries them.
                    PrinterQueueItem row = AddUploadRow(childParam, listGuid, -1, true);
                    items.Add(row.Tag as PrintListInsertTaskItem);
                    rows.Add(row);
                }
                // The descriptor row is built last, from the insert bodies of every task collected
                // above.
                rows.Add(CreateRow(new TasksQueueItem
                {
                    TaskName = param.TaskName,
                    Guid = listGuid,
                    ListGuid = listGuid,
                    IsInsertedItem = true,
                    Qty = 1,
                    TaskState = PQIStateType.pqiTFTPQueueWaiting
                }, GetPrintListStream(param.TaskName, items)));
                // Uploads start only after every row exists, so the descriptor stream is complete
                // before anything is sent.
                foreach (PrinterQueueItem row in rows)
                    row.SendFile();
            }
            else
                AddUploadRow(param, activeListGuid, position, false).SendFile();
        }

        private PrinterQueueItem AddUploadRow(FileQueueNodeParams param, Guid listGuid, int position, bool inserted)
        {
            // A bare file name is resolved in the tasks folder; a path with a directory is used as
            // is.
            string path = (Path.GetDirectoryName(param.FileName) == String.Empty) ? Path.Combine(Main.main.tasksPath, param.FileName) : param.FileName;
            Guid guid = param.TaskParams.Guid;
            // Rows are matched by Guid, so an empty or already used Guid is replaced by a new one.
            if (guid == Guid.Empty || queuePanel.Controls.OfType<PrinterQueueItem>().Any(r => r.Guid == guid))
                guid = Guid.NewGuid();
            // A position selects the extended body sent by command 24; positions above 65535 wrap
            // in the UInt16 cast.
            PrintListInsertTaskItem insert = (position < 0) ? new PrintListInsertTaskItem() : new PrintListInsertTaskItemEx { Position = (UInt16)position };
            insert.ListGuid = listGuid;
            insert.TaskGuid = guid;
            insert.TaskName = param.TaskName;
            insert.Extension = Path.GetExtension(param.FileName);
            insert.TaskType = Utils.GetFileType(param.FileName);
            // A missing file gives size 0.
            insert.TaskSize = File.Exists(path) ? (uint)new FileInfo(path).Length : 0;
            // At least one copy, even for a zero or negative count.
            insert.Qty = (UInt16)Math.Max(1, param.TaskCopiesCount);
            PrinterQueueItem row = CreateRow(new TasksQueueItem
            {
                TaskName = param.TaskName,
                FileName = param.FileName,
                Guid = guid,
                ListGuid = listGuid,
                IsBaseListItem = listGuid == Utils.BASE_GUID,
                IsInsertedItem = inserted,
                Qty = insert.Qty,
                TaskState = PQIStateType.pqiTFTPQueueWaiting,
                TaskSize = insert.TaskSize,
                TaskType = insert.TaskType
            });
            // The insert body travels with the row. Row_ReadyToInsert sends it, and Row_QtyChanged
            // edits it before it is inserted.
            row.Tag = insert;
            if (position >= 0)
                queuePanel.Controls.SetChildIndex(row, position);
            return row;
        }

        /// <summary>
        /// Файл описания принтлиста "Guid списка.ppl" (в протоколе не описан; раскладка задана
        /// здесь, заглушка принтера следует ей): имя списка[PLAYLIST_FILE_NAME_SIZE] (cp1251),
        /// UInt16 число заданий, затем тела вставки каждого задания (PrintListInsertTaskItem).
        /// </summary>
        private static Stream GetPrintListStream(string name, List<PrintListInsertTaskItem> items)
        {
            var ms = new MemoryStream();
            // Same length limit as listNameBox.MaxLength.
            var nameBytes = PrintListInsertTaskItem.FixedString(name, Utils.PLAYLIST_FILE_NAME_SIZE, Utils.PLAYLIST_FILE_NAME_SIZE - 1);
            ms.Write(nameBytes, 0, nameBytes.Length);
            // BitConverter writes in machine byte order; the count wraps above 65535 tasks.
            ms.Write(BitConverter.GetBytes((UInt16)items.Count), 0, 2);
            foreach (PrintListInsertTaskItem item in items)
            {
                var data = item.GetBinaryData();
                ms.Write(data, 0, data.Length);
            }
            // Rewound so the upload reads from the start.
            ms.Position = 0;
            return ms;
        }

        private async void Row_ReadyToInsert(object sender, EventArgs e)
        {
            PrinterQueueItem row = sender as PrinterQueueItem;
            PrintListInsertTaskItem insert = row.Tag as PrintListInsertTaskItem;
            if (insert == null)
                return;
            // The row raises this before it takes its finished state: the answer is applied after that.
            await Task.Yield();
            var answer = (insert is PrintListInsertTaskItemEx) ? await Printer.PrintListInsertTaskEx(insert as PrintListInsertTaskItemEx) : await Printer.PrintListInsertTask(insert);
            // The row may be closed while the answer is awaited.
            if (row.IsDisposed)
                return;
            // ERR_TASK_EXIST: задание уже в принтлисте (например, ответ на первую попытку потерялся).
            if (IsOK(answer) || (answer.Item1 && answer.Item2 == IPCResult.IPC_RES_ERR_TASK_EXIST))
                await RefreshTasks();
            else
            {
                // Повтор (refreshPanel) отправит файл заново и снова вставит задание.
                row.IsInsertedItem = false;
                row.TaskState = PQIStateType.pqiTFTPErrorState;
                ShowError(row, answer);
            }
        }

        private void Row_Finished(object sender, EventArgs e)
        {
            PrinterQueueItem row = sender as PrinterQueueItem;
            HideToolTip?.Invoke(this, row);
            // Задания нового принтлиста (не активного) в очереди активного не остаются.
            if (row.TaskState == PQIStateType.pqiTFTPUploadFinished && row.ListGuid != activeListGuid)
            {
                queuePanel.Controls.Remove(row);
                row.Dispose();
            }
        }

        private void Row_WasSelected(object sender, EventArgs e)
        {
            foreach (PrinterQueueItem row in queuePanel.Controls.OfType<PrinterQueueItem>())
                if (row != sender)
                    row.IsSelected = false;
        }

        private async void Row_Closing(object sender, EventArgs e)
        {
            PrinterQueueItem row = sender as PrinterQueueItem;
            // Only a row already inserted into the printer's list needs the delete command; other
            // rows are only removed here.
            if (row.IsInsertedItem)
            {
                var answer = await Printer.PrintListDeleteTask(row.Guid);
                if (row.IsDisposed)
                    return;
                // TASK_NOT_FOUND means the task is already gone, so the row is removed anyway.
                // Other errors keep the row and show the error.
                if (!IsOK(answer) && !(answer.Item1 && answer.Item2 == IPCResult.IPC_RES_ERR_TASK_NOT_FOUND))
                {
                    ShowError(row, answer);
                    return;
                }
                // Keeps the cached task list in step, so the next poll is compared against a list
                // without this task.
                activeListTasks.RemoveAll(t => t.Guid == row.Guid);
            }
            HideToolTip?.Invoke(this, row);
            queuePanel.Controls.Remove(row);
            row.Dispose();
        }

        private async void Row_NameChanged(object sender, string name)
        {
            PrinterQueueItem row = sender as PrinterQueueItem;
            var answer = await Printer.PrintItemRename(row, name);
            if (row.IsDisposed)
                return;
            if (IsOK(answer))
                row.Rename(name);
            else
                ShowError(row, answer);
        }

        private async void Row_QtyChanged(object sender, int qty)
        {
            PrinterQueueItem row = sender as PrinterQueueItem;
            PrintListInsertTaskItem insert = row.Tag as PrintListInsertTaskItem;
            // Ещё не вставленное задание уйдёт принтеру уже с новым числом копий.
            if (!row.IsInsertedItem && insert != null)
            {
                insert.Qty = (UInt16)qty;
                row.ChangeQty(qty);
                return;
            }
            var answer = await Printer.PrintItemQtyChange(row.Guid, qty);
            if (row.IsDisposed)
                return;
            if (IsOK(answer))
                row.ChangeQty(qty);
            else
                ShowError(row, answer);
        }

        private void Row_MouseHover(object sender, EventArgs e)
        {
            PrinterQueueItem row = sender as PrinterQueueItem;
            var args = new ToolTipDataEventArgs();
            PrinterQueueListGetToolTipData?.Invoke(row, args);
            taskToolTipParams = args.TaskParams;
            // As in the queue tree: only a task with a picture gets the drawn tooltip.
            if (taskToolTipParams != null && taskToolTipParams.Icon != null)
                taskToolTip.Show(row.TaskName, row, 0, row.Height);
        }

        private void taskToolTip_Popup(object sender, PopupEventArgs e)
        {
            e.ToolTipSize = new Size(Utils.AdvToolTipWidth, taskToolTipParams.IsProUser ? Utils.AdvToolTipHeight : Utils.AdvToolTipHeightUser);
        }

        private void taskToolTip_Draw(object sender, DrawToolTipEventArgs e)
        {
            using (Bitmap background = new Bitmap(e.Bounds.Width, e.Bounds.Height))
                Utils.CoolToolTipDraw(e, taskToolTipParams, background);
        }

        /// <summary>
        /// Печать выбранного задания очереди, а если ничего не выбрано - первого ждущего.
        /// </summary>
        private async void startButton_Click(object sender, EventArgs e)
        {
            PrinterQueueItem row = queuePanel.Controls.OfType<PrinterQueueItem>().FirstOrDefault(r => r.IsSelected && r.Type == PQIType.pqitPrinterQueueItem);
            // With no waiting or ready task this is Guid.Empty, which is still sent to the
            // printer.
            Guid guid = (row != null) ? row.Guid : activeListTasks.Where(t => t.TaskState == PQIStateType.pqiPrinterQueueWaiting || t.TaskState == PQIStateType.pqiPrinterQueueReadyForPrint).Select(t => t.Guid).FirstOrDefault();
            var answer = await Printer.PrintListStartTask(guid);
            if (!IsDisposed && !IsOK(answer))
                ShowError(startButton, answer);
        }

        private async void pauseButton_Click(object sender, EventArgs e)
        {
            // Pause takes true while paused, so the same button resumes. It reports only success,
            // so a failure shows the network error.
            if (!await Printer.Pause(State == NetPrinterState.npstPaused) && !IsDisposed)
                ShowError(pauseButton, new Tuple<bool, IPCResult>(false, 0));
        }

        private async void stopButton_Click(object sender, EventArgs e)
        {
            if (!await Printer.Stop() && !IsDisposed)
                ShowError(stopButton, new Tuple<bool, IPCResult>(false, 0));
        }

        private async void speedCombo_SelectionChangeCommitted(object sender, EventArgs e)
        {
            SpeedPresetParamsClass preset = speedCombo.SelectedItem as SpeedPresetParamsClass;
            // One preset is applied to both speed flags.
            var answer = await Printer.PrintListPrintParamsSet(SetPrintParamFlag.SET_PRINT_PARAM_FLAG_WRITE_SPEED_M | SetPrintParamFlag.SET_PRINT_PARAM_FLAG_WRITE_SPEED_S, 0, 0, preset, preset);
            if (!IsDisposed && !IsOK(answer))
                ShowError(speedCombo, answer);
        }

        private void listRow_MouseDown(object sender, MouseEventArgs e)
        {
            Selected = true;
            // The row's MouseDown comes from its child controls too; the list is the row's Tag.
            Control clicked = sender as Control;
            // The row is found by walking up from the clicked child.
            while (!(clicked is PrinterQueueSimpleItem))
                clicked = clicked.Parent;
            selectedList = clicked.Tag as PrintListItem;
            listNameBox.Text = selectedList.PrintListName;
            // The clicked row is highlighted, the active list keeps its own colour, and the rest
            // are plain.
            foreach (Control row in listsFlow.Controls)
                row.BackColor = (row == clicked) ? Color.FromArgb(131, 147, 201) : ((row.Tag as PrintListItem).Guid == activeListGuid) ? Color.FromArgb(200, 199, 207) : Color.FromArgb(235, 235, 235);
            // A double click also activates the list.
            if (e.Clicks == 2)
                activateListButton_Click(sender, e);
        }

        private async void activateListButton_Click(object sender, EventArgs e)
        {
            if (selectedList == null)
                return;
            var answer = await Printer.SetActivePrintList(selectedList.Guid);
            if (IsDisposed)
                return;
            if (IsOK(answer))
            {
                activeListGuid = selectedList.Guid;
                await RefreshTasks();
            }
            else
                ShowError(activateListButton, answer);
        }

        private async void deleteListButton_Click(object sender, EventArgs e)
        {
            if (selectedList == null)
                return;
            var answer = await Printer.PrintListDeleteList(selectedList.Guid);
            if (IsDisposed)
                return;
            if (IsOK(answer))
                await RefreshTasks();
            else
                ShowError(deleteListButton, answer);
        }

        private async void resetListButton_Click(object sender, EventArgs e)
        {
            var answer = await Printer.PrintListReset();
            if (IsDisposed)
                return;
            if (IsOK(answer))
                await RefreshTasks();
            else
                ShowError(resetListButton, answer);
        }

        private async void listNameBox_KeyUp(object sender, KeyEventArgs e)
        {
            // Only Return sends, and only a non-empty name that differs from the current one.
            if (e.KeyCode != Keys.Return || selectedList == null || listNameBox.Text == String.Empty || listNameBox.Text == selectedList.PrintListName)
                return;
            var answer = await Printer.PrintItemRename(selectedList, listNameBox.Text);
            if (IsDisposed)
                return;
            if (IsOK(answer))
                await RefreshTasks();
            else
                ShowError(listNameBox, answer);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                // Disposing the timers stops the polling.
                stateTimer.Dispose();
                activeListTimer.Dispose();
                tasksTimer.Dispose();
                toolTip.Dispose();
                taskToolTip.Dispose();
                // Строки очереди отменяют свои отправки.
                queuePanel.Dispose();
                // Clears the printer's back-reference only if it still points to this tile.
                if (Printer.PrinterGUI == this)
                    Printer.PrinterGUI = null;
                // A new delegate for the same method equals the subscribed one, so the handler is
                // removed.
                if (Main.main != null)
                    Main.main.languageChanged -= new languageChangedEvent(translate);
            }
            base.Dispose(disposing);
        }
    }
}
