/*
 * Builds the borderless main window and ties its parts together. The constructor creates the
 * registry keys and working folders, the static shared connection and settings forms, the filament
 * list, the 3D view and the three panels of tabModel. It then subscribes handlers, fills the
 * printer and language lists, translates, and sets the starting mode. Mode decides which panel,
 * view and overlay buttons are visible, and choosing a printer sets the print volume. The frame
 * handlers drag, maximize and repaint the window and carry the floating childForm and shadowForm
 * along. Load restores the window state and task queue and opens the queue-sync service host;
 * FormClosing saves state and shuts timers, host and connection.
 */
using GenericUndoRedo;
using LidorSystems.IntegralUI;
using LidorSystems.IntegralUI.Lists;
using Microsoft.Win32;
using RalriFen.model;
using RalriFen.Properties;
using RalriFen.view;
using RalriFen.view.utils;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Linq;
using System.ServiceModel;
using System.Threading;
using System.Windows.Forms;

namespace RalriFen
{
    /// <summary>
    /// Конструктор главного окна, его поля и обработчики рамки, меню и панели поверх 3D вида.
    /// </summary>
    public partial class Main : Form
    {
        #region Statics
        /// <summary>
        /// Единственный экземпляр главного окна.
        /// </summary>
        public static Main main;
        /// <summary>
        /// Shared by the whole program; both this window's handlers and the USB printer handlers
        /// subscribe to its events.
        /// </summary>
        public static PrinterConnection conn;
        /// <summary>
        /// Print-volume settings that SetPrintVolume writes and Update3D redraws; gcodeSettings is
        /// a second, separate instance of the same form.
        /// </summary>
        public static CoolFormPrinterSettings printerSettings;
        public static CoolFormPrinterSettings gcodeSettings;
        public static ThreeDSettings threeDSettings;
        /// <summary>
        /// The Mono runtime defines the type Mono.Runtime, so a non-null lookup means Mono; this
        /// picks the queue binding and address and the process-name method.
        /// </summary>
        public static bool IsMono = Type.GetType("Mono.Runtime") != null;
        /// <summary>
        /// Каталог программы: Kiss, Temp, Prog (каталог RalriFen.exe, он же Application.StartupPath
        /// при обычном запуске).
        /// </summary>
        public static string renveraPath = AppDomain.CurrentDomain.BaseDirectory.TrimEnd(Path.DirectorySeparatorChar);
        /// <summary>
        /// Время поиска сетевых принтеров, мс.
        /// </summary>
        public static int LookingTimeout = 3000;
        /// <summary>
        /// Скорость, при которой записаны времена путей задания (строка 0 SpeedPresets).
        /// </summary>
        public static int BasicFeedrate = 20;
        /// <summary>
        /// Открытая страница трансформации (1 - поворот, 2, 3; 0 - никакая).
        /// </summary>
        public static int Transformation = 0;

        /// <summary>
        /// Bytes free to the current user on the drive of root; DriveInfo throws for a root that is
        /// not a valid drive name.
        /// </summary>
        public static long GetTotalFreeSpace(string root)
        {
            return new DriveInfo(root).AvailableFreeSpace;
        }
        #endregion

        #region Fields
        /// <summary>
        /// Invariant culture, so numbers format and parse with a dot whatever the user's locale.
        /// </summary>
        public IFormatProvider provider = CultureInfo.InvariantCulture;
        /// <summary>
        /// Root registry key of the program; holds installPath, SelectedPrinter and WindowState,
        /// and is the parent of printerListKey.
        /// </summary>
        public RegistryKey repetierKey;
        /// <summary>
        /// Its numbered subkeys are the user's printers and its own values are the registration
        /// data, both read by LoadPrinterList.
        /// </summary>
        public RegistryKey printerListKey;
        public Trans trans;
        /// <summary>
        /// Handlers are translate, editor.translate, netControl.translate and TranslateUsbMenu.
        /// </summary>
        public event languageChangedEvent languageChanged;
        public RegMemory.FilesHistory fileHistory;

        public FilamentList filament_list;
        public string factoryFilamentFileName;
        public string userFilamentFileName;

        public ThreeDControl threedview;
        public ThreeDView jobPreview;
        public GCodeVisual jobVisual = new GCodeVisual();
        public GCodeVisual newVisual = null;
        public List<GCodeShort> previewCodes = null;
        public Thread previewThread = null;
        public bool jobPreviewThreadFinished = false;
        public double gcodePrintingTime = 0;
        public bool isKissMode = false;

        public STLComposer stlComposer1;
        public RepetierEditor editor;
        public NetControl netControl;
        /// <summary>
        /// Undo history of the model tree; Ctrl+Z and Ctrl+Y reach it only in model mode.
        /// </summary>
        public UndoRedoHistory<STLTreeListView> history;
        public AnimatedProgressPanel animatedPP;
        public AnimatedProgressPanel netAnimatedPP;

        public STLTransformationContainer stcForm = null;
        public STLSliceShadow shadowForm = null;
        /// <summary>
        /// Floating dialog kept over the window; null when none is open, and EnableMainForm resets
        /// it.
        /// </summary>
        public Form childForm = null;
        /// <summary>
        /// Смещение childForm относительно главного окна.
        /// </summary>
        private Point childFormOffset;

        public List<PrinterItem> printer_list = new List<PrinterItem>();
        public PolygonActivation activationParams = new PolygonActivation();
        public bool IsActivated = false;

        public string gCode_filename = "";
        public string TaskName = "";
        public string ModelName = "";
        public string basicTitle = "RalriFen";
        public string tasksPath;
        public string stl1_filename;
        public string stl2_filename;
        public bool GCodeSaved = true;
        public bool IsUserProjectName = false;
        /// <summary>
        /// Passed to conn.job.BeginJob when a USB print starts.
        /// </summary>
        public List<uint> pauseList = new List<uint>();
        public List<FileWriteAsyncClass> DelayedDeleteTaskList = new List<FileWriteAsyncClass>();

        private PolygonMode mode = PolygonMode.pmModel;
        /// <summary>
        /// Stays null when opening the service failed, and is set back to null after closing.
        /// </summary>
        private ServiceHost queueHost = null;
        /// <summary>
        /// Файл из командной строки, загружается при открытии окна.
        /// </summary>
        private string startFile = null;
        private bool headerMoving = false;
        /// <summary>
        /// Cursor position relative to the window's top-left corner when the drag began.
        /// </summary>
        private Point headerMoveStart;
        #endregion

        public Main(string[] args)
        {
            // Set first, so any constructor below that reads Main.main already finds this window.
            main = this;
            // CreateSubKey opens the key when it exists and creates it otherwise, so the first run
            // needs no setup.
            repetierKey = Registry.CurrentUser.CreateSubKey(@"SOFTWARE\Renvera 3D\Designer X PRO");
            printerListKey = repetierKey.CreateSubKey("PrinterList");
            // Каталог установки, из которого берутся Prog (прошивка) и Kiss.
            repetierKey.SetValue("installPath", renveraPath);
            trans = new Trans();
            // Tasks live in a per-user folder; userfilaments.xml is placed in that folder's
            // parent, the RalriFen folder.
            tasksPath = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "RalriFen", "Tasks");
            Directory.CreateDirectory(tasksPath);
            // Temp sits beside the program and holds the two composition files.
            Directory.CreateDirectory(Path.Combine(renveraPath, "Temp"));
            stl1_filename = Path.Combine(renveraPath, "Temp", "composition1.stl");
            stl2_filename = Path.Combine(renveraPath, "Temp", "composition2.stl");

            // Designer controls are created here, so everything below that uses menus, tabs or
            // labels must come after it.
            InitializeComponent();
            menu.Renderer = new CustomRenderer();
            KeyPreview = true;

            // Порядок важен: CoolFormPrinterSettings читает Main.conn, RepetierEditor - filament_list.
            conn = new PrinterConnection();
            printerSettings = new CoolFormPrinterSettings();
            gcodeSettings = new CoolFormPrinterSettings();
            threeDSettings = new ThreeDSettings();

            factoryFilamentFileName = Path.Combine(renveraPath, "filaments.xml");
            userFilamentFileName = Path.Combine(Path.GetDirectoryName(tasksPath), "userfilaments.xml");
            filament_list = new FilamentList();
            // The factory file is read first and the user file second, into the same list.
            filament_list.FillFilamentList(factoryFilamentFileName);
            filament_list.FillFilamentList(userFilamentFileName);

            threedview = new ThreeDControl();
            threedview.Dock = DockStyle.Fill;
            tabPage3DView.Controls.Add(threedview);
            // SendToBack puts the docked view at the bottom of the z-order, so other controls on
            // tabPage3DView are drawn above it.
            threedview.SendToBack();
            jobPreview = new ThreeDView();
            // jobVisual is the model of jobPreview, the view Mode shows in G-code mode.
            jobPreview.models.AddLast(jobVisual);

            stlComposer1 = new STLComposer();
            stlComposer1.Dock = DockStyle.Fill;
            editor = new RepetierEditor();
            editor.Dock = DockStyle.Fill;
            netControl = new NetControl();
            netControl.Dock = DockStyle.Fill;
            // All three panels share tabModel; Mode shows exactly one of them.
            tabModel.Controls.Add(stlComposer1);
            tabModel.Controls.Add(editor);
            tabModel.Controls.Add(netControl);

            history = new UndoRedoHistory<STLTreeListView>(new STLTreeListView(stlComposer1, threedview));
            animatedPP = new AnimatedProgressPanel(this, infoLabel);
            netAnimatedPP = new AnimatedProgressPanel(this, infoLabel);
            selectMode.SetFirstAnimatedControl(animatedPP);
            selectMode.SetSecondAnimatedControl(netAnimatedPP);

            history.HistoryChanged += History_HistoryChanged;
            threedview.onScreenShotReady += Threedview_onScreenShotReady;
            filament_list.OnListChange += Filament_list_OnListChange;
            editor.contentChangedEvent += editor_contentChangedEvent;
            conn.eventConnectionChange += OnPrinterConnectionChange;
            conn.eventPrinterAction += OnPrinterAction;
            conn.eventJobProgress += OnJobProgress;
            // Subscribed after the three conn handlers above, so on each event these run before
            // the USB handlers.
            InitPrinterConnection();
            languageChanged += translate;
            languageChanged += editor.translate;
            languageChanged += netControl.translate;
            активацияПОToolStripMenuItem.Click += активацияПОToolStripMenuItem_Click;

            // printer_list must be loaded before FillPrinterTypeCombo fills the combo from it.
            LoadPrinterList();
            fileHistory = new RegMemory.FilesHistory("history", 10);
            UpdateHistory();
            // Each language item keeps its Translation in Tag for the languageSelected handler.
            foreach (Translation t in trans.translations)
            {
                ToolStripMenuItem item = new ToolStripMenuItem(t.ToString(), null, languageSelected);
                item.Tag = t;
                item.ForeColor = Color.FromArgb(62, 62, 62);
                languageToolStripMenuItem.DropDownItems.Add(item);
            }
            FillPrinterTypeCombo();
            Title = "";
            translate();
            // Setting Mode last also runs the printer combo handler, which sets the print volume
            // of the selected printer.
            Mode = PolygonMode.pmModel;

            // Only the first argument counts; it is loaded from Main_Shown, not here.
            if (args != null && args.Length > 0)
                startFile = args[0];
        }

        #region Printers
        /// <summary>
        /// Принтеры пользователя (printerListKey\n\{Type, Activated}) и данные регистрации
        /// (значения самого ключа).
        /// </summary>
        public void LoadPrinterList()
        {
            // Cleared first, so a reload replaces the list instead of appending to it.
            printer_list.Clear();
            int n;
            // Only numeric subkey names are taken, sorted by value: "2" comes before "10", which
            // plain string order would reverse; n only receives the parse result.
            foreach (string id in printerListKey.GetSubKeyNames().Where(s => int.TryParse(s, out n)).OrderBy(s => int.Parse(s)))
            {
                using (RegistryKey key = printerListKey.OpenSubKey(id))
                {
                    PrinterItem item = new PrinterItem();
                    // A missing value reads as PrinterType.None or ActivateType.NoActivation.
                    item.Type = (PrinterType)Convert.ToInt32(key.GetValue("Type", (int)PrinterType.None));
                    item.Activated = (ActivateType)Convert.ToInt32(key.GetValue("Activated", (int)ActivateType.NoActivation));
                    printer_list.Add(item);
                }
            }
            // Each missing registration value reads as an empty string, and IWantInfo as false.
            activationParams.Name = (string)printerListKey.GetValue("Name", "");
            activationParams.Company = (string)printerListKey.GetValue("Company", "");
            activationParams.EMail = (string)printerListKey.GetValue("EMail", "");
            activationParams.Phone = (string)printerListKey.GetValue("Phone", "");
            activationParams.Occupation = (string)printerListKey.GetValue("Occupation", "");
            activationParams.IWantInfo = Convert.ToBoolean(printerListKey.GetValue("IWantInfo", false));
            // Активация ПО отмечается только через ActivationForm у принтера, так что флаг следует
            // сохранённому состоянию принтеров.
            IsActivated = printer_list.Exists(p => p.Activated == ActivateType.Activated);
        }

        /// <summary>
        /// Список выбора принтера - сохранённые принтеры пользователя; выбор запоминается.
        /// </summary>
        public void FillPrinterTypeCombo()
        {
            // The remembered printer type, or None when nothing has been saved yet.
            int saved = Convert.ToInt32(repetierKey.GetValue("SelectedPrinter", (int)PrinterType.None));
            printerTypeCombo.Items.Clear();
            int index = 0;
            foreach (PrinterItem item in printer_list)
            {
                // Should two saved printers share the remembered type, the later one wins, since
                // index is overwritten.
                if (item.Type == (PrinterType)saved)
                    index = printerTypeCombo.Items.Count;
                printerTypeCombo.Items.Add(item);
            }
            // With no match index stays 0, so the first printer is selected; with an empty list
            // the selection is -1 and the change handler returns at once.
            printerTypeCombo.SelectedIndex = printerTypeCombo.Items.Count > 0 ? index : -1;
        }

        private void printerTypeCombo_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Null when nothing is selected, e.g. after the combo is emptied.
            PrinterItem item = printerTypeCombo.SelectedItem as PrinterItem;
            if (item == null)
                return;
            // Order matters: the volume is set before Update3D redraws the bed, and the model
            // nodes are updated before the view is refreshed.
            SetPrintVolume(item.Type);
            Update3D();
            // True only for the four Designer, DesignerClassic, DesignerX and DesignerXL types.
            stlComposer1.ChangeNodesAndSTL(item.Type == PrinterType.Designer || item.Type == PrinterType.DesignerClassic
                                           || item.Type == PrinterType.DesignerX || item.Type == PrinterType.DesignerXL);
            foreach (TreeListViewNode node in stlComposer1.treeSTLObjects.Nodes)
                stlComposer1.updateSTLState((STL)node.Tag);
            threedview.UpdateChanges();
            // Stored as the type's int; FillPrinterTypeCombo reads it back to restore the choice.
            repetierKey.SetValue("SelectedPrinter", (int)item.Type);
        }

        /// <summary>
        /// The print area of a printer type: XL types get 360 by 360 by 610, every other type
        /// (including None) 200 by 200 by 210.
        /// </summary>
        public static void SetPrintVolume(PrinterType type)
        {
            // e.g. DesignerXLPro gives XMax 360, YMax 360 and a height of 610.001;
            // PrinterType.None falls to the 200-based sizes.
            bool xl = type == PrinterType.DesignerXL || type == PrinterType.DesignerXLPro;
            printerSettings.XMax = xl ? 360 : 200;
            printerSettings.YMax = xl ? 360 : 200;
            printerSettings.BedLeft = 0;
            printerSettings.BedFront = 0;
            printerSettings.PrintAreaDepth = xl ? 360.001f : 200.001f;
            printerSettings.PrintAreaWidth = xl ? 360.001f : 200.001f;
            printerSettings.PrintAreaHeight = xl ? 610.001f : 210.001f;
        }

        /// <summary>
        /// Настройка программы: сетевые принтеры и принтеры пользователя.
        /// </summary>
        private void ShowConfigForm(ConfigFormMode cfm)
        {
            // The form is disposed when the using block ends, whichever button closed it.
            using (ConfigForm form = new ConfigForm(cfm))
            {
                if (form.ShowDialog(this) == DialogResult.OK)
                {
                    // Only on OK; a cancelled dialog leaves the combo and tiles as they were.
                    FillPrinterTypeCombo();
                    // Printers unticked on the page lose their tile, as with the tile's close button.
                    foreach (PrinterNetControl pnc in netLayoutPanel.Controls.OfType<PrinterNetControl>().Where(p => !p.Printer.Enabled).ToList())
                        Pnc_Closing(pnc, EventArgs.Empty);
                    // Плитки следуют списку сетевых принтеров, который правила страница настроек;
                    // новые включённые принтеры получают плитку при повторном поиске.
                    StateTimer_Tick(this, EventArgs.Empty);
                    // The timer is started again after the settings change.
                    UDPServerTimer.Start();
                }
            }
        }

        private void настройкаRalriFenToolStripMenuItem_Click(object sender, EventArgs e)
        {
            ShowConfigForm(ConfigFormMode.cfmNetwork);
        }

        private void активацияПОToolStripMenuItem_Click(object sender, EventArgs e)
        {
            ShowConfigForm(ConfigFormMode.cfmPrinterSettings);
        }
        #endregion

        #region Mode
        public PolygonMode Mode
        {
            get
            {
                return mode;
            }
            set
            {
                mode = value;
                // Mode value v maps to selector index v + 1; selectMode_Click applies the inverse.
                selectMode.SelectedIndex = (int)value + 1;

                // Layout is suspended so the three visibility changes cause one layout pass.
                tabModel.SuspendLayout();
                stlComposer1.Visible = value == PolygonMode.pmModel;
                editor.Visible = value == PolygonMode.pmGCode;
                netControl.Visible = value == PolygonMode.pmPrint;
                tabModel.ResumeLayout();

                left_panel.SuspendLayout();
                tabPage3DView.Visible = value != PolygonMode.pmPrint;
                netPrintPanel.Visible = value == PolygonMode.pmPrint;
                left_panel.ResumeLayout();

                // G-code mode shows the job preview; model and print mode show the model scene.
                threedview.SetView(value == PolygonMode.pmGCode ? jobPreview : stlComposer1.cont);

                printerTypeCombo.Visible = value == PolygonMode.pmModel;
                printerSelectLabel.Visible = value == PolygonMode.pmModel;
                undo.Visible = value == PolygonMode.pmModel;
                redo.Visible = value == PolygonMode.pmModel;
                saveButton.Visible = value == PolygonMode.pmGCode;
                // The slider appears only in G-code mode and only when the editor holds content.
                slider.Visible = value == PolygonMode.pmGCode && editor.getContentArray().Count > 0;

                // StateTimer runs only in print mode and stops whenever another mode is chosen.
                StateTimer.Enabled = value == PolygonMode.pmPrint;
                // A loaded task sets its own printer's volume: in model mode the combo's printer counts.
                if (value == PolygonMode.pmModel)
                    printerTypeCombo_SelectedIndexChanged(printerTypeCombo, EventArgs.Empty);
                threedview.UpdateChanges();
            }
        }

        private void selectMode_Click(object sender, EventArgs e)
        {
            // Inverse of the setter's index mapping, e.g. index 1 gives mode value 0.
            Mode = (PolygonMode)(selectMode.SelectedIndex - 1);
        }
        #endregion

        #region 3D view
        /// <summary>
        /// Перерисовка стола и области печати по printerSettings.
        /// </summary>
        public void Update3D()
        {
            // threedview is null until the constructor creates it, so a call made earlier does
            // nothing.
            if (threedview != null)
                threedview.UpdateChanges();
        }

        private void topView_Click(object sender, EventArgs e)
        {
            threedview.SetTopView();
        }

        private void frontView_Click(object sender, EventArgs e)
        {
            threedview.SetFrontView();
        }

        private void overlayButton_MouseEnter(object sender, EventArgs e)
        {
            ((ButtonWithCustomAlignmentClass)sender).Active = true;
        }

        private void overlayButton_MouseLeave(object sender, EventArgs e)
        {
            ((ButtonWithCustomAlignmentClass)sender).Active = false;
        }

        /// <summary>
        /// All overlay buttons share one highlight pair through these wrappers.
        /// </summary>
        private void topView_MouseEnter(object sender, EventArgs e) { overlayButton_MouseEnter(sender, e); }
        private void topView_MouseLeave(object sender, EventArgs e) { overlayButton_MouseLeave(sender, e); }
        private void frontView_MouseEnter(object sender, EventArgs e) { overlayButton_MouseEnter(sender, e); }
        private void frontView_MouseLeave(object sender, EventArgs e) { overlayButton_MouseLeave(sender, e); }
        private void undo_MouseEnter(object sender, EventArgs e) { overlayButton_MouseEnter(sender, e); }
        private void undo_MouseLeave(object sender, EventArgs e) { overlayButton_MouseLeave(sender, e); }
        private void redo_MouseEnter(object sender, EventArgs e) { overlayButton_MouseEnter(sender, e); }
        private void redo_MouseLeave(object sender, EventArgs e) { overlayButton_MouseLeave(sender, e); }
        private void saveButton_MouseEnter(object sender, EventArgs e) { overlayButton_MouseEnter(sender, e); }
        private void saveButton_MouseLeave(object sender, EventArgs e) { overlayButton_MouseLeave(sender, e); }
        private void make_task_button_MouseEnter(object sender, EventArgs e) { overlayButton_MouseEnter(sender, e); }
        private void make_task_button_MouseLeave(object sender, EventArgs e) { overlayButton_MouseLeave(sender, e); }

        private void undo_Click(object sender, EventArgs e)
        {
            history.Undo();
        }

        private void redo_Click(object sender, EventArgs e)
        {
            history.Redo();
        }

        private void undo_EnabledChanged(object sender, EventArgs e)
        {
            // The button image follows Enabled, so enabling or disabling is all the history needs
            // to do.
            undo.BackgroundImage = undo.Enabled ? Resources._15_strelka_aktiv_levo : Resources._15_strelka_neaktiv_levo;
        }

        private void redo_EnabledChanged(object sender, EventArgs e)
        {
            redo.BackgroundImage = redo.Enabled ? Resources._14_strelka_aktiv_pravo : Resources._14_strelka_neaktiv_pravo;
        }

        private void saveButton_EnabledChanged(object sender, EventArgs e)
        {
            saveButton.BackgroundImage = saveButton.Enabled ? Resources._13_soxranit_zadanie_aktiv : Resources._13_soxranit_zadanie_neaktiv;
        }

        /// <summary>
        /// Показать готовое задание.
        /// </summary>
        private void showTaskButton_Click(object sender, EventArgs e)
        {
            Mode = PolygonMode.pmGCode;
        }
        #endregion

        #region Window frame
        private void HeaderPanel_MouseDown(object sender, MouseEventArgs e)
        {
            // A drag starts only on a single left press in the normal state; the second press of a
            // double click and a maximized window do not drag.
            if (e.Button == MouseButtons.Left && e.Clicks == 1 && WindowState == FormWindowState.Normal)
            {
                headerMoving = true;
                // e.g. cursor at (500, 300) and window at (400, 250) give an offset of (100, 50).
                headerMoveStart = new Point(Cursor.Position.X - Location.X, Cursor.Position.Y - Location.Y);
            }
        }

        private void HeaderPanel_MouseMove(object sender, MouseEventArgs e)
        {
            if (headerMoving)
            {
                // Keeps that offset: moving the cursor to (520, 310) places the window at (420,
                // 260).
                Location = new Point(Cursor.Position.X - headerMoveStart.X, Cursor.Position.Y - headerMoveStart.Y);
            }
        }

        private void HeaderPanel_MouseUp(object sender, MouseEventArgs e)
        {
            headerMoving = false;
        }

        private void HeaderPanel_DoubleClick(object sender, EventArgs e)
        {
            // Ends any drag begun by the first press, so the double click only toggles the size.
            headerMoving = false;
            ToggleMaximized();
        }

        private void ToggleMaximized()
        {
            if (WindowState == FormWindowState.Maximized)
                WindowState = FormWindowState.Normal;
            else
            {
                // The maximized size is limited to the working area of the screen holding the
                // window, not the whole screen.
                MaximizedBounds = Screen.FromControl(this).WorkingArea;
                WindowState = FormWindowState.Maximized;
            }
        }

        private void MinPanel_MouseClick(object sender, MouseEventArgs e)
        {
            WindowState = FormWindowState.Minimized;
        }

        private void MaxPanel_MouseClick(object sender, MouseEventArgs e)
        {
            ToggleMaximized();
        }

        private void ClosePanel_MouseClick(object sender, MouseEventArgs e)
        {
            Close();
        }

        private void HeaderButton_MouseEnter(object sender, EventArgs e)
        {
            ((Panel)sender).BackColor = Color.DimGray;
        }

        private void HeaderButton_MouseLeave(object sender, EventArgs e)
        {
            ((Panel)sender).BackColor = Color.Transparent;
        }

        private void MinPanel_MouseEnter(object sender, EventArgs e) { HeaderButton_MouseEnter(sender, e); }
        private void MinPanel_MouseLeave(object sender, EventArgs e) { HeaderButton_MouseLeave(sender, e); }
        private void MaxPanel_MouseEnter(object sender, EventArgs e) { HeaderButton_MouseEnter(sender, e); }
        private void MaxPanel_MouseLeave(object sender, EventArgs e) { HeaderButton_MouseLeave(sender, e); }
        /// <summary>
        /// The close button lights in a different colour from the other two.
        /// </summary>
        private void ClosePanel_MouseEnter(object sender, EventArgs e) { ((Panel)sender).BackColor = Color.Firebrick; }
        private void ClosePanel_MouseLeave(object sender, EventArgs e) { HeaderButton_MouseLeave(sender, e); }

        /// <summary>
        /// DrawRectangle with a 1-pixel pen covers width + 1 pixels, so Width - 1 keeps the right
        /// and bottom edges inside: a window 800 wide gets x from 0 to 799.
        /// </summary>
        private void Main_Paint(object sender, PaintEventArgs e)
        {
            // Рамка в 1 пиксель (Padding 1) у окна без системной рамки.
            e.Graphics.DrawRectangle(Pens.DimGray, 0, 0, Width - 1, Height - 1);
        }

        private void Main_Resize(object sender, EventArgs e)
        {
            // The whole window is repainted so the border is drawn again at its new edges, not
            // only in the newly exposed area.
            Invalidate();
        }

        private void Main_SizeChanged(object sender, EventArgs e)
        {
            // The dialog is stretched to the client width and placed again from its stored offset.
            if (childForm != null && !childForm.IsDisposed && childForm.Visible)
            {
                childForm.Width = DisplayRectangle.Width;
                childForm.Location = new Point(Location.X + childFormOffset.X, Location.Y + childFormOffset.Y);
            }
            if (shadowForm != null && !shadowForm.IsDisposed && shadowForm.Visible)
                shadowForm.Width = DisplayRectangle.Width;
        }

        protected override void OnMove(EventArgs e)
        {
            base.OnMove(e);
            // Плавающий диалог и его тень двигаются вместе с окном.
            if (childForm != null && !childForm.IsDisposed && childForm.Visible)
            {
                // Moves the dialog to keep childFormOffset: offset (10, 40), window at (110, 100)
                // and dialog at (115, 130) give dx 5 and dy 10.
                int dx = Location.X + childFormOffset.X - childForm.Location.X;
                int dy = Location.Y + childFormOffset.Y - childForm.Location.Y;
                childForm.Location = new Point(childForm.Location.X + dx, childForm.Location.Y + dy);
                // The shadow moves by the same dx and dy, so it keeps its place relative to the
                // dialog.
                if (shadowForm != null && !shadowForm.IsDisposed && shadowForm.Visible)
                    shadowForm.Location = new Point(shadowForm.Location.X + dx, shadowForm.Location.Y + dy);
            }
        }

        private void Main_Activated(object sender, EventArgs e)
        {
            if (childForm != null && !childForm.IsDisposed && childForm.Visible)
                childForm.BringToFront();
            // Модели, изменённые на диске, пока окно было неактивно.
            stlComposer1.recheckChangedFiles();
        }

        /// <summary>
        /// Call after placing childForm; OnMove and Main_SizeChanged rebuild its position from this
        /// offset.
        /// </summary>
        public void UpdateChildFormOffset()
        {
            if (childForm != null)
                childFormOffset = new Point(childForm.Location.X - Location.X, childForm.Location.Y - Location.Y);
        }

        /// <summary>
        /// Окно недоступно, пока открыт плавающий диалог (stcForm).
        /// </summary>
        public void DisableMainForm()
        {
            // Menu, top and left panels and tabModel are disabled together; EnableMainForm
            // restores the same four.
            menu.Enabled = false;
            up_panel.Enabled = false;
            left_panel.Enabled = false;
            tabModel.Enabled = false;
        }

        public void EnableMainForm()
        {
            menu.Enabled = true;
            up_panel.Enabled = true;
            left_panel.Enabled = true;
            tabModel.Enabled = true;
            // Clearing childForm stops OnMove, Main_SizeChanged and Main_Activated from following
            // the dialog.
            childForm = null;
        }
        #endregion

        #region Load and close
        private void Main_Load(object sender, EventArgs e)
        {
            object state = repetierKey.GetValue("WindowState", null);
            // Only a saved maximized state is restored, and through ToggleMaximized, so
            // MaximizedBounds is set as well.
            if (state != null && (int)state == (int)FormWindowState.Maximized)
                ToggleMaximized();

            // Очередь берётся у другой запущенной копии, иначе из файла, записанного при закрытии.
            List<string> queue = null;
            try
            {
                // Any failure to fetch the queue from a running copy is treated as if no copy
                // answered.
                queue = GetQueueList();
            }
            catch
            {
                queue = null;
            }
            string queueFile = Path.Combine(tasksPath, "QueueOrder.plqo");
            // The saved file is read only when no running copy supplied a queue.
            if (queue == null && File.Exists(queueFile))
                queue = new List<string>(File.ReadAllLines(queueFile));
            if (queue != null)
            {
                // Both queue trees pause updating while CreateQueueList fills them, and resume in
                // the reverse order.
                editor.treeTaskQueue.SuspendUpdate();
                netControl.ncPolygonTasks.treeNetTaskQueue.SuspendUpdate();
                CreateQueueList(queue);
                netControl.ncPolygonTasks.treeNetTaskQueue.ResumeUpdate();
                editor.treeTaskQueue.ResumeUpdate();
            }

            // Служба синхронизации очереди; открыта в потоке окна, так что вызовы идут через него.
            try
            {
                // The address is built from the own process id, so each running copy listens on
                // its own endpoint.
                queueHost = new ServiceHost(typeof(QueueNodeChanger));
                queueHost.AddServiceEndpoint(typeof(IQueueNodeChanger), QueueBinding(), QueueAddress(Process.GetCurrentProcess().Id));
                queueHost.Open();
            }
            catch
            {
                // Without the host the window still opens; FormClosing skips the null host.
                queueHost = null;
            }

            // Editor settings are loaded after the queue is built.
            editor.LoadFromReg();
            UDPServerTimer.Start();
        }

        /// <summary>
        /// Binding of the queue service: named pipes on Windows; Mono has none, so there both ends
        /// use TCP on 127.0.0.1.
        /// </summary>
        public static System.ServiceModel.Channels.Binding QueueBinding()
        {
            if (IsMono)
                return new NetTcpBinding(SecurityMode.None);
            return new NetNamedPipeBinding();
        }

        /// <summary>
        /// Address of the queue service of the copy with this process id. Under Mono the port is
        /// taken from the id (49152 + id mod 16384).
        /// </summary>
        public static string QueueAddress(int pid)
        {
            // The port falls in 49152 to 65535: process id 20000 gives 20000 mod 16384 = 3616, so
            // port 52768.
            if (IsMono)
                return "net.tcp://127.0.0.1:" + (49152 + pid % 16384).ToString() + "/PipeQueueChanging";
            return "net.pipe://localhost/" + pid.ToString() + "/PipeQueueChanging";
        }

        /// <summary>
        /// Name of the program a process runs. Under Mono other processes are seen as mono-sgen
        /// (only the own process gets its assembly name), so there the name is the .exe on the
        /// process's command line, when the process is the Mono runtime (a launcher such as a shell
        /// that only names the .exe is not a copy).
        /// </summary>
        public static string ProcessProgramName(Process proc)
        {
            if (IsMono)
            {
                try
                {
                    // /proc/<id>/cmdline holds the process's arguments separated by NUL
                    // characters.
                    string[] args = File.ReadAllText("/proc/" + proc.Id.ToString() + "/cmdline").Split('\0');
                    // e.g. arguments mono-sgen and /opt/app/RalriFen.exe give RalriFen; the first
                    // argument ending in .exe is returned.
                    if (Path.GetFileName(args[0]).StartsWith("mono"))
                        foreach (string arg in args)
                            if (arg.EndsWith(".exe", StringComparison.OrdinalIgnoreCase))
                                return Path.GetFileNameWithoutExtension(arg);
                }
                catch
                {
                }
                // An empty name means the process is not counted as a copy, including when /proc
                // cannot be read.
                return "";
            }
            return proc.ProcessName;
        }

        private void Main_Shown(object sender, EventArgs e)
        {
            Update3D();
            // Under Mono InvokeRequired is false on other threads until Load has returned, so the
            // start file is loaded once the window is shown.
            if (startFile != null)
                LoadGCodeOrSTL(startFile);
        }

        private void Main_FormClosing(object sender, FormClosingEventArgs e)
        {
            // The prompt appears only for an unsaved task with content; No closes without saving.
            if (!GCodeSaved && editor.getContentArray().Count > 0)
            {
                switch (MessageBox.Show(Trans.T("MB_NOT_SAVED_TASK"), Trans.T("MB_WARNING_CAPTION"), MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question))
                {
                    case DialogResult.Cancel:
                        // Cancel keeps the window open and skips all saving below.
                        e.Cancel = true;
                        return;
                    case DialogResult.Yes:
                        saveButton_Click(null, null);
                        break;
                }
            }
            // The queue, editor settings and window state are saved on every close that was not
            // cancelled.
            editor.SaveFilesQueue();
            editor.SaveToReg();
            repetierKey.SetValue("WindowState", (int)WindowState);
            timer.Stop();
            StateTimer.Stop();
            UDPServerTimer.Stop();
            // A failed Close falls back to Abort so shutdown continues.
            if (queueHost != null)
            {
                try
                {
                    queueHost.Close();
                }
                catch
                {
                    queueHost.Abort();
                }
                queueHost = null;
            }
            if (conn.connected)
                conn.close();
        }

        private void Main_KeyDown(object sender, KeyEventArgs e)
        {
            // KeyPreview lets the window see these keys before the focused control; undo and redo
            // work only in model mode and only with Ctrl held.
            if (Mode != PolygonMode.pmModel || !e.Control)
                return;
            if (e.KeyCode == Keys.Z && history.CanUndo)
            {
                history.Undo();
                e.Handled = true;
            }
            else if (e.KeyCode == Keys.Y && history.CanRedo)
            {
                history.Redo();
                e.Handled = true;
            }
        }
        #endregion

        #region Menu
        private void threeDSettingsMenu_Click(object sender, EventArgs e)
        {
            threeDSettings.ShowDialog(this);
        }

        /// <summary>
        /// Скрытый пункт: в программе нет кода звука.
        /// </summary>
        private void soundConfigurationToolStripMenuItem_Click(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Скрытый пункт: в программе нет кода режима обучения.
        /// </summary>
        private void режимОбученияToolStripMenuItem_CheckedChanged(object sender, EventArgs e)
        {
        }

        private void менеждерПрофилейПластиковToolStripMenuItem_Click(object sender, EventArgs e)
        {
            using (FilamentProfileSelector selector = new FilamentProfileSelector())
            {
                selector.ShowDialog(this);
            }
        }

        private void aboutRepetierHostToolStripMenuItem_Click(object sender, EventArgs e)
        {
            MessageBox.Show(basicTitle + " " + Application.ProductVersion, basicTitle, MessageBoxButtons.OK, MessageBoxIcon.Information);
        }

        private void образовательныйРесурсToolStripMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                // Under Mono the address is opened through xdg-open; any failure to open it is
                // ignored.
                if (IsMono)
                    Process.Start("xdg-open", "http://firmware.example/");
                else
                    Process.Start("http://firmware.example/");
            }
            catch
            {
            }
        }

        private void checkForUpdatesToolStripMenuItem_Click(object sender, EventArgs e)
        {
            CheckNewFirmware.StartDownload();
        }

        /// <summary>
        /// Копия файла задания из очереди в выбранное пользователем место.
        /// </summary>
        private void saveAsMenuItem_Click(object sender, EventArgs e)
        {
            // The node comes from whichever queue tree opened the context menu.
            TreeListViewNode node = QueueContextNode();
            if (node == null)
                return;
            FileQueueNodeParams par = node.Tag as FileQueueNodeParams;
            // Print-list nodes have no task file, so nothing is copied for them.
            if (par == null || par.NodeType == FileQueueNodeType.PrintListNode)
                return;
            string src = Path.Combine(tasksPath, par.FileName);
            // A task whose file is missing from tasksPath is skipped without a message.
            if (!File.Exists(src))
                return;
            saveJobDialog.FileName = par.TaskName;
            if (saveJobDialog.ShowDialog() == DialogResult.OK)
            {
                try
                {
                    // true lets the copy overwrite an existing file the user chose in the dialog.
                    File.Copy(src, saveJobDialog.FileName, true);
                }
                catch (Exception ex)
                {
                    MessageBox.Show(ex.Message, Trans.T("MB_SAVE_ERROR_CAPTION"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
        }

        private void createPrintlistToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // One GUID for both trees, so the editor and network queues hold matching print lists
            // before the change is sent to other copies.
            Guid uid = Guid.NewGuid();
            CreateEmptyPrintList(editor.treeTaskQueue, uid);
            CreateEmptyPrintList(netControl.ncPolygonTasks.treeNetTaskQueue, uid);
            SendQueueNodeChangerMessage(QueueNodeChangerMode.qncmPrintListOperation, CommonUtil.GetString(GetQueueListBasic()), 0, 0, 0, 0);
        }

        /// <summary>
        /// Узел очереди, для которого открыто контекстное меню: выбранный узел дерева, из
        /// которого открыто меню.
        /// </summary>
        private TreeListViewNode QueueContextNode()
        {
            // SourceControl is the control that opened the menu; anything other than the network
            // tree falls back to the editor tree.
            Control src = contextSaveAsMenu.SourceControl;
            if (src == netControl.ncPolygonTasks.treeNetTaskQueue)
                return netControl.ncPolygonTasks.treeNetTaskQueue.SelectedNode;
            return editor.treeTaskQueue.SelectedNode;
        }
        #endregion
    }
}
