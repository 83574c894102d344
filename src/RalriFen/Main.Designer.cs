using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Threading;
using System.Windows.Forms;
using System.Xml.Serialization;
using System.Timers;
using AutoEllipsis;
using Microsoft.WindowsAPICodePack.Dialogs;
using RalriFen.model;
using RalriFen.view;
using RalriFen.view.utils;
using Port = System.IO.Ports.SerialPort;

namespace RalriFen
{
    public partial class Main : Form
    {
        private IContainer components = null;

        private OpenFileDialog openGCode;
        private SaveFileDialog saveJobDialog;
        /// <summary>
        /// Enabled in InitializeComponent with no Interval set, so it ticks at the Timer default of
        /// 100 ms from form creation.
        /// </summary>
        private System.Windows.Forms.Timer timer;
        private MenuStrip menu;
        private ToolStripMenuItem fileToolStripMenuItem;
        private ToolStripMenuItem loadGCodeToolStripMenuItem;
        private ToolStripSeparator toolStripStartHistory;
        private ToolStripSeparator toolStripEndHistory;
        private ToolStripMenuItem quitToolStripMenuItem;
        private ToolStripMenuItem settingsToolStripMenuItem;
        private ToolStripMenuItem languageToolStripMenuItem;
        private ToolStripMenuItem threeDSettingsMenu;
        private ToolStripMenuItem soundConfigurationToolStripMenuItem;
        private ToolStripSeparator toolStripMenuItem1;
        private ToolStripMenuItem simpleMode;
        private ToolStripMenuItem profileManagerToolStripMenuItem;
        private ToolStripMenuItem polygonConfigToolStripMenuItem;
        private ToolStripMenuItem helpToolStripMenuItem;
        private ToolStripMenuItem aboutRepetierHostToolStripMenuItem;
        private ToolStripMenuItem EduMenuItem;
        private ToolStripMenuItem checkForUpdatesToolStripMenuItem;
        private ToolStripSeparator toolStripMenuItem2;
        private ToolStripMenuItem активацияПОToolStripMenuItem;
        private PanelWithDoubleBuffer left_panel;
        private PanelWithDoubleBuffer netPrintPanel;
        private MyFlowLayoutPanel netLayoutPanel;
        private PanelWithDoubleBuffer netModesPanel;
        private ButtonWithCustomAlignmentClass tasksModeButton;
        private ButtonWithCustomAlignmentClass listsModeButton;
        private ButtonWithCustomAlignmentClass infoModeButton;
        private PanelWithDoubleBuffer tabPage3DView;
        private ButtonWithCustomAlignmentClass topView;
        private ButtonWithCustomAlignmentClass frontView;
        private ButtonWithCustomAlignmentClass undo;
        private ButtonWithCustomAlignmentClass redo;
        public VerticalSlider slider;
        public CustomComboBoxBN printerTypeCombo;
        private TransparentLabel printerSelectLabel;
        public ButtonWithCustomAlignmentClass saveButton;
        private ButtonWithCustomAlignmentClass showTaskButton;
        private PanelWithDoubleBuffer tabModel;
        private ToolTip toolTip1;
        public PanelWithDoubleBuffer up_panel;
        private Label center_status_label;
        private SelectModeControl selectMode;
        private LabelEllipsis infoLabel;
        private Label left_status_label;
        private Label right_status_label;
        private Panel HeaderPanel;
        /// <summary>
        /// The logo, title and header panels share one set of mouse handlers, so a drag or
        /// double-click on any of them acts on the window.
        /// </summary>
        private Panel panel1;
        private TableLayoutPanel tableLayoutPanel1;
        /// <summary>
        /// Min, Max and Close sit in columns 0, 1 and 2, each 20 px wide, to fill the 60 px table.
        /// </summary>
        private Panel MinPanel;
        private Panel ClosePanel;
        private Panel MaxPanel;
        private Panel panel2;
        /// <summary>
        /// Interval 1 asks for the shortest tick. Windows Forms timers run on the UI thread, so
        /// each tick handler blocks the window while it runs.
        /// </summary>
        private System.Windows.Forms.Timer UDPServerTimer;
        /// <summary>
        /// Ticks once a second (Interval 1000) but is not enabled here; something else must start
        /// it.
        /// </summary>
        private System.Windows.Forms.Timer StateTimer;
        private ContextMenuStrip contextSaveAsMenu;
        private ToolStripMenuItem saveAsMenuItem;
        private ToolStripMenuItem createPrintlistToolStripMenuItem;

        /// <summary>
        /// Designer-style layout of the borderless main window. Each container is suspended before
        /// its children are added and resumed at the end, so docking is computed once. Controls
        /// docked later in Controls.Add order claim edges first: HeaderPanel takes the top, then
        /// menu and up_panel stack below it, tabModel takes the right, and left_panel fills the
        /// rest.
        /// </summary>
        private void InitializeComponent()
        {
            components = new Container();
            ComponentResourceManager resources = new ComponentResourceManager(typeof(Main));
            openGCode = new OpenFileDialog();
            saveJobDialog = new SaveFileDialog();
            timer = new System.Windows.Forms.Timer(components);
            menu = new MenuStrip();
            fileToolStripMenuItem = new ToolStripMenuItem();
            loadGCodeToolStripMenuItem = new ToolStripMenuItem();
            toolStripStartHistory = new ToolStripSeparator();
            toolStripEndHistory = new ToolStripSeparator();
            quitToolStripMenuItem = new ToolStripMenuItem();
            settingsToolStripMenuItem = new ToolStripMenuItem();
            languageToolStripMenuItem = new ToolStripMenuItem();
            threeDSettingsMenu = new ToolStripMenuItem();
            soundConfigurationToolStripMenuItem = new ToolStripMenuItem();
            toolStripMenuItem1 = new ToolStripSeparator();
            simpleMode = new ToolStripMenuItem();
            profileManagerToolStripMenuItem = new ToolStripMenuItem();
            polygonConfigToolStripMenuItem = new ToolStripMenuItem();
            helpToolStripMenuItem = new ToolStripMenuItem();
            aboutRepetierHostToolStripMenuItem = new ToolStripMenuItem();
            EduMenuItem = new ToolStripMenuItem();
            checkForUpdatesToolStripMenuItem = new ToolStripMenuItem();
            toolStripMenuItem2 = new ToolStripSeparator();
            активацияПОToolStripMenuItem = new ToolStripMenuItem();
            left_panel = new PanelWithDoubleBuffer();
            netPrintPanel = new PanelWithDoubleBuffer();
            netLayoutPanel = new MyFlowLayoutPanel();
            netModesPanel = new PanelWithDoubleBuffer();
            tasksModeButton = new ButtonWithCustomAlignmentClass();
            listsModeButton = new ButtonWithCustomAlignmentClass();
            infoModeButton = new ButtonWithCustomAlignmentClass();
            tabPage3DView = new PanelWithDoubleBuffer();
            topView = new ButtonWithCustomAlignmentClass();
            frontView = new ButtonWithCustomAlignmentClass();
            undo = new ButtonWithCustomAlignmentClass();
            redo = new ButtonWithCustomAlignmentClass();
            slider = new VerticalSlider();
            printerTypeCombo = new CustomComboBoxBN();
            printerSelectLabel = new TransparentLabel();
            saveButton = new ButtonWithCustomAlignmentClass();
            showTaskButton = new ButtonWithCustomAlignmentClass();
            tabModel = new PanelWithDoubleBuffer();
            toolTip1 = new ToolTip(components);
            up_panel = new PanelWithDoubleBuffer();
            center_status_label = new Label();
            selectMode = new SelectModeControl();
            infoLabel = new LabelEllipsis();
            left_status_label = new Label();
            right_status_label = new Label();
            HeaderPanel = new Panel();
            panel1 = new Panel();
            tableLayoutPanel1 = new TableLayoutPanel();
            MinPanel = new Panel();
            ClosePanel = new Panel();
            MaxPanel = new Panel();
            panel2 = new Panel();
            UDPServerTimer = new System.Windows.Forms.Timer(components);
            StateTimer = new System.Windows.Forms.Timer(components);
            contextSaveAsMenu = new ContextMenuStrip(components);
            saveAsMenuItem = new ToolStripMenuItem();
            createPrintlistToolStripMenuItem = new ToolStripMenuItem();
            menu.SuspendLayout();
            left_panel.SuspendLayout();
            netPrintPanel.SuspendLayout();
            netModesPanel.SuspendLayout();
            tabPage3DView.SuspendLayout();
            up_panel.SuspendLayout();
            HeaderPanel.SuspendLayout();
            tableLayoutPanel1.SuspendLayout();
            contextSaveAsMenu.SuspendLayout();
            this.SuspendLayout();
            // 
            // openGCode
            // 
            openGCode.Filter = "GCode/STL,AMF,OBJ,3DS|*.plgx;*.plg;*.gcode;*.stl;*.amf;*.obj;*.3ds|All files|*.*";
            openGCode.Multiselect = true;
            openGCode.Title = "Import G-Code";
            // 
            // saveJobDialog
            // 
            saveJobDialog.DefaultExt = "plgx";
            saveJobDialog.Filter = "GCode|*.plgx|All files|*.*";
            saveJobDialog.Title = "Save G-Code";
            // 
            // timer
            // 
            timer.Enabled = true;
            timer.Tick += new EventHandler(timer_Tick);
            // 
            // menu
            // 
            menu.AutoSize = false;
            menu.BackColor = Color.Gainsboro;
            menu.Font = new Font("Trebuchet MS", 9.75f, FontStyle.Regular, GraphicsUnit.Point, 204);
            menu.GripMargin = new Padding(0);
            menu.Items.AddRange(new ToolStripItem[] { fileToolStripMenuItem, settingsToolStripMenuItem, helpToolStripMenuItem });
            menu.Location = new Point(1, 41);
            menu.Name = "menu";
            menu.Padding = new Padding(0);
            menu.RenderMode = ToolStripRenderMode.System;
            menu.Size = new Size(1181, 28);
            menu.TabIndex = 0;
            menu.Text = "menuStrip1";
            // 
            // fileToolStripMenuItem
            // 
            fileToolStripMenuItem.DropDownItems.AddRange(new ToolStripItem[] { loadGCodeToolStripMenuItem, toolStripStartHistory, toolStripEndHistory, quitToolStripMenuItem });
            fileToolStripMenuItem.ForeColor = Color.FromArgb(62, 62, 62);
            fileToolStripMenuItem.Name = "fileToolStripMenuItem";
            fileToolStripMenuItem.Size = new Size(41, 28);
            fileToolStripMenuItem.Text = "&File";
            // 
            // loadGCodeToolStripMenuItem
            // 
            loadGCodeToolStripMenuItem.ForeColor = Color.FromArgb(62, 62, 62);
            loadGCodeToolStripMenuItem.Name = "loadGCodeToolStripMenuItem";
            loadGCodeToolStripMenuItem.ShortcutKeys = Keys.F2;
            loadGCodeToolStripMenuItem.Size = new Size(173, 22);
            loadGCodeToolStripMenuItem.Text = "&Load G-Code";
            loadGCodeToolStripMenuItem.Click += new EventHandler(toolGCodeLoad_Click);
            // 
            // toolStripStartHistory
            // 
            toolStripStartHistory.Name = "toolStripStartHistory";
            toolStripStartHistory.Size = new Size(170, 6);
            // 
            // toolStripEndHistory
            // 
            toolStripEndHistory.Name = "toolStripEndHistory";
            toolStripEndHistory.Size = new Size(170, 6);
            // 
            // quitToolStripMenuItem
            // 
            quitToolStripMenuItem.ForeColor = Color.FromArgb(62, 62, 62);
            quitToolStripMenuItem.Name = "quitToolStripMenuItem";
            quitToolStripMenuItem.Size = new Size(173, 22);
            quitToolStripMenuItem.Text = "&Quit";
            quitToolStripMenuItem.Click += new EventHandler(quitToolStripMenuItem_Click);
            // 
            // settingsToolStripMenuItem
            // 
            settingsToolStripMenuItem.DropDownItems.AddRange(new ToolStripItem[] { languageToolStripMenuItem, threeDSettingsMenu, soundConfigurationToolStripMenuItem, toolStripMenuItem1, simpleMode, profileManagerToolStripMenuItem, polygonConfigToolStripMenuItem });
            settingsToolStripMenuItem.ForeColor = Color.FromArgb(62, 62, 62);
            settingsToolStripMenuItem.Name = "settingsToolStripMenuItem";
            settingsToolStripMenuItem.Size = new Size(58, 28);
            settingsToolStripMenuItem.Text = "&Config";
            // 
            // languageToolStripMenuItem
            // 
            languageToolStripMenuItem.ForeColor = Color.FromArgb(62, 62, 62);
            languageToolStripMenuItem.Name = "languageToolStripMenuItem";
            languageToolStripMenuItem.Size = new Size(267, 22);
            languageToolStripMenuItem.Text = "Language";
            // 
            // threeDSettingsMenu
            // 
            threeDSettingsMenu.ForeColor = Color.FromArgb(62, 62, 62);
            threeDSettingsMenu.Name = "threeDSettingsMenu";
            threeDSettingsMenu.ShortcutKeys = Keys.Alt | Keys.D3;
            threeDSettingsMenu.Size = new Size(267, 22);
            threeDSettingsMenu.Text = "3D viewer configuration";
            threeDSettingsMenu.Visible = false;
            threeDSettingsMenu.Click += new EventHandler(threeDSettingsMenu_Click);
            // 
            // soundConfigurationToolStripMenuItem
            // 
            soundConfigurationToolStripMenuItem.ForeColor = Color.FromArgb(62, 62, 62);
            soundConfigurationToolStripMenuItem.Name = "soundConfigurationToolStripMenuItem";
            soundConfigurationToolStripMenuItem.Size = new Size(267, 22);
            soundConfigurationToolStripMenuItem.Text = "Sound configuration";
            soundConfigurationToolStripMenuItem.Visible = false;
            soundConfigurationToolStripMenuItem.Click += new EventHandler(soundConfigurationToolStripMenuItem_Click);
            // 
            // toolStripMenuItem1
            // 
            toolStripMenuItem1.Name = "toolStripMenuItem1";
            toolStripMenuItem1.Size = new Size(264, 6);
            toolStripMenuItem1.Visible = false;
            // 
            // simpleMode
            // 
            simpleMode.Name = "simpleMode";
            simpleMode.Size = new Size(267, 22);
            simpleMode.Text = "Режим обучения";
            simpleMode.Visible = false;
            simpleMode.CheckedChanged += new EventHandler(режимОбученияToolStripMenuItem_CheckedChanged);
            // 
            // profileManagerToolStripMenuItem
            // 
            profileManagerToolStripMenuItem.Name = "profileManagerToolStripMenuItem";
            profileManagerToolStripMenuItem.Size = new Size(267, 22);
            profileManagerToolStripMenuItem.Text = "Менеждер профилей пластиков";
            profileManagerToolStripMenuItem.Click += new EventHandler(менеждерПрофилейПластиковToolStripMenuItem_Click);
            // 
            // polygonConfigToolStripMenuItem
            // 
            polygonConfigToolStripMenuItem.Name = "polygonConfigToolStripMenuItem";
            polygonConfigToolStripMenuItem.Size = new Size(267, 22);
            polygonConfigToolStripMenuItem.Text = "Настройка RalriFen";
            polygonConfigToolStripMenuItem.Click += new EventHandler(настройкаRalriFenToolStripMenuItem_Click);
            // 
            // helpToolStripMenuItem
            // 
            helpToolStripMenuItem.DropDownItems.AddRange(new ToolStripItem[] { aboutRepetierHostToolStripMenuItem, EduMenuItem, checkForUpdatesToolStripMenuItem, toolStripMenuItem2, активацияПОToolStripMenuItem });
            helpToolStripMenuItem.ForeColor = Color.FromArgb(62, 62, 62);
            helpToolStripMenuItem.Name = "helpToolStripMenuItem";
            helpToolStripMenuItem.Size = new Size(46, 28);
            helpToolStripMenuItem.Text = "&Help";
            // 
            // aboutRepetierHostToolStripMenuItem
            // 
            aboutRepetierHostToolStripMenuItem.ForeColor = Color.FromArgb(62, 62, 62);
            aboutRepetierHostToolStripMenuItem.Name = "aboutRepetierHostToolStripMenuItem";
            aboutRepetierHostToolStripMenuItem.Size = new Size(226, 22);
            aboutRepetierHostToolStripMenuItem.Text = "&About Repetier-Host";
            aboutRepetierHostToolStripMenuItem.Visible = false;
            aboutRepetierHostToolStripMenuItem.Click += new EventHandler(aboutRepetierHostToolStripMenuItem_Click);
            // 
            // EduMenuItem
            // 
            EduMenuItem.Name = "EduMenuItem";
            EduMenuItem.Size = new Size(226, 22);
            EduMenuItem.Text = "Образовательный ресурс";
            EduMenuItem.Click += new EventHandler(образовательныйРесурсToolStripMenuItem_Click);
            // 
            // checkForUpdatesToolStripMenuItem
            // 
            checkForUpdatesToolStripMenuItem.ForeColor = SystemColors.ControlText;
            checkForUpdatesToolStripMenuItem.Name = "checkForUpdatesToolStripMenuItem";
            checkForUpdatesToolStripMenuItem.Size = new Size(226, 22);
            checkForUpdatesToolStripMenuItem.Text = "Check for updates";
            checkForUpdatesToolStripMenuItem.Click += new EventHandler(checkForUpdatesToolStripMenuItem_Click);
            // 
            // toolStripMenuItem2
            // 
            toolStripMenuItem2.Name = "toolStripMenuItem2";
            toolStripMenuItem2.Size = new Size(223, 6);
            toolStripMenuItem2.Visible = false;
            // 
            // активацияПОToolStripMenuItem
            // 
            активацияПОToolStripMenuItem.Name = "активацияПОToolStripMenuItem";
            активацияПОToolStripMenuItem.Size = new Size(226, 22);
            активацияПОToolStripMenuItem.Text = "Активация ПО";
            активацияПОToolStripMenuItem.Visible = false;
            // 
            // left_panel
            // 
            left_panel.BackColor = Color.Gainsboro;
            left_panel.Controls.Add(netPrintPanel);
            left_panel.Controls.Add(tabPage3DView);
            left_panel.Dock = DockStyle.Fill;
            left_panel.DoubleBuffer = false;
            left_panel.IsMyBackgroundDraw = false;
            left_panel.LeftBottomImage = null;
            left_panel.Location = new Point(1, 173);
            left_panel.Name = "left_panel";
            left_panel.RightBottomImage = null;
            left_panel.Size = new Size(816, 690);
            left_panel.TabIndex = 19;
            // 
            // netPrintPanel
            // 
            netPrintPanel.Controls.Add(netLayoutPanel);
            netPrintPanel.Controls.Add(netModesPanel);
            netPrintPanel.Dock = DockStyle.Fill;
            netPrintPanel.DoubleBuffer = true;
            netPrintPanel.IsMyBackgroundDraw = false;
            netPrintPanel.LeftBottomImage = null;
            netPrintPanel.Location = new Point(0, 0);
            netPrintPanel.Name = "netPrintPanel";
            netPrintPanel.RightBottomImage = null;
            netPrintPanel.Size = new Size(816, 690);
            netPrintPanel.TabIndex = 55;
            netPrintPanel.Visible = false;
            // 
            // netLayoutPanel
            // 
            netLayoutPanel.AllowDrop = true;
            netLayoutPanel.AutoScroll = true;
            netLayoutPanel.Dock = DockStyle.Fill;
            netLayoutPanel.Location = new Point(65, 0);
            netLayoutPanel.Name = "netLayoutPanel";
            netLayoutPanel.Size = new Size(751, 690);
            netLayoutPanel.TabIndex = 21;
            netLayoutPanel.DragDrop += new DragEventHandler(netLayoutPanel_DragDrop);
            netLayoutPanel.DragEnter += new DragEventHandler(netLayoutPanel_DragEnter);
            // 
            // netModesPanel
            // 
            netModesPanel.Controls.Add(tasksModeButton);
            netModesPanel.Controls.Add(listsModeButton);
            netModesPanel.Controls.Add(infoModeButton);
            netModesPanel.Dock = DockStyle.Left;
            netModesPanel.DoubleBuffer = true;
            netModesPanel.IsMyBackgroundDraw = false;
            netModesPanel.LeftBottomImage = null;
            netModesPanel.Location = new Point(0, 0);
            netModesPanel.Name = "netModesPanel";
            netModesPanel.Padding = new Padding(18, 0, 0, 0);
            netModesPanel.RightBottomImage = null;
            netModesPanel.Size = new Size(65, 690);
            netModesPanel.TabIndex = 22;
            // 
            // tasksModeButton
            // 
            tasksModeButton.Active = false;
            tasksModeButton.BackColor = Color.Transparent;
            tasksModeButton.BackgroundImage = RalriFen.Properties.Resources.tasksModeUnSelected;
            tasksModeButton.FlatAppearance.BorderColor = Color.Gainsboro;
            tasksModeButton.FlatAppearance.BorderSize = 0;
            tasksModeButton.FlatAppearance.MouseDownBackColor = Color.Transparent;
            tasksModeButton.FlatAppearance.MouseOverBackColor = Color.Transparent;
            tasksModeButton.FlatStyle = FlatStyle.Flat;
            tasksModeButton.Font = new Font("Trebuchet MS", 9.75f, FontStyle.Regular, GraphicsUnit.Point, 204);
            tasksModeButton.ForeColor = Color.White;
            tasksModeButton.ImageAlign = ContentAlignment.MiddleLeft;
            tasksModeButton.Location = new Point(18, 75);
            tasksModeButton.Margin = new Padding(0);
            tasksModeButton.Name = "tasksModeButton";
            tasksModeButton.Padding = new Padding(3, 0, 0, 0);
            tasksModeButton.Size = new Size(43, 43);
            tasksModeButton.TabIndex = 54;
            tasksModeButton.TextAndImageAlign = ContentAlignment.MiddleCenter;
            tasksModeButton.TextImageRelation = TextImageRelation.ImageBeforeText;
            tasksModeButton.TransparentImage = null;
            tasksModeButton.UseVisualStyleBackColor = false;
            tasksModeButton.Click += new EventHandler(tasksModeButton_Click);
            tasksModeButton.MouseEnter += new EventHandler(tasksModeButton_MouseEnter);
            tasksModeButton.MouseLeave += new EventHandler(tasksModeButton_MouseLeave);
            // 
            // listsModeButton
            // 
            listsModeButton.Active = false;
            listsModeButton.BackColor = Color.Transparent;
            listsModeButton.BackgroundImage = RalriFen.Properties.Resources.listsModeUnSelected;
            listsModeButton.FlatAppearance.BorderColor = Color.Gainsboro;
            listsModeButton.FlatAppearance.BorderSize = 0;
            listsModeButton.FlatAppearance.MouseDownBackColor = Color.Transparent;
            listsModeButton.FlatAppearance.MouseOverBackColor = Color.Transparent;
            listsModeButton.FlatStyle = FlatStyle.Flat;
            listsModeButton.Font = new Font("Trebuchet MS", 9.75f, FontStyle.Regular, GraphicsUnit.Point, 204);
            listsModeButton.ForeColor = Color.White;
            listsModeButton.ImageAlign = ContentAlignment.MiddleLeft;
            listsModeButton.Location = new Point(18, 130);
            listsModeButton.Margin = new Padding(0);
            listsModeButton.Name = "listsModeButton";
            listsModeButton.Padding = new Padding(3, 0, 0, 0);
            listsModeButton.Size = new Size(43, 43);
            listsModeButton.TabIndex = 53;
            listsModeButton.TextAndImageAlign = ContentAlignment.MiddleCenter;
            listsModeButton.TextImageRelation = TextImageRelation.ImageBeforeText;
            listsModeButton.TransparentImage = null;
            listsModeButton.UseVisualStyleBackColor = false;
            listsModeButton.Click += new EventHandler(listsModeButton_Click);
            listsModeButton.MouseEnter += new EventHandler(listsModeButton_MouseEnter);
            listsModeButton.MouseLeave += new EventHandler(listsModeButton_MouseLeave);
            // 
            // infoModeButton
            // 
            infoModeButton.Active = false;
            infoModeButton.BackColor = Color.Transparent;
            infoModeButton.BackgroundImage = RalriFen.Properties.Resources.mainModeSelected;
            infoModeButton.FlatAppearance.BorderColor = Color.Gainsboro;
            infoModeButton.FlatAppearance.BorderSize = 0;
            infoModeButton.FlatAppearance.MouseDownBackColor = Color.Transparent;
            infoModeButton.FlatAppearance.MouseOverBackColor = Color.Transparent;
            infoModeButton.FlatStyle = FlatStyle.Flat;
            infoModeButton.Font = new Font("Trebuchet MS", 9.75f, FontStyle.Regular, GraphicsUnit.Point, 204);
            infoModeButton.ForeColor = Color.White;
            infoModeButton.ImageAlign = ContentAlignment.MiddleLeft;
            infoModeButton.Location = new Point(18, 20);
            infoModeButton.Margin = new Padding(0);
            infoModeButton.Name = "infoModeButton";
            infoModeButton.Padding = new Padding(3, 0, 0, 0);
            infoModeButton.Size = new Size(43, 43);
            infoModeButton.TabIndex = 52;
            infoModeButton.TextAndImageAlign = ContentAlignment.MiddleCenter;
            infoModeButton.TextImageRelation = TextImageRelation.ImageBeforeText;
            infoModeButton.TransparentImage = null;
            infoModeButton.UseVisualStyleBackColor = false;
            infoModeButton.Click += new EventHandler(infoModeButton_Click);
            infoModeButton.MouseEnter += new EventHandler(infoModeButton_MouseEnter);
            infoModeButton.MouseLeave += new EventHandler(infoModeButton_MouseLeave);
            // 
            // tabPage3DView
            // 
            tabPage3DView.BackColor = Color.Gainsboro;
            tabPage3DView.Controls.Add(topView);
            tabPage3DView.Controls.Add(frontView);
            tabPage3DView.Controls.Add(undo);
            tabPage3DView.Controls.Add(redo);
            tabPage3DView.Controls.Add(slider);
            tabPage3DView.Controls.Add(printerTypeCombo);
            tabPage3DView.Controls.Add(printerSelectLabel);
            tabPage3DView.Controls.Add(saveButton);
            tabPage3DView.Controls.Add(showTaskButton);
            tabPage3DView.Dock = DockStyle.Fill;
            tabPage3DView.DoubleBuffer = true;
            tabPage3DView.IsMyBackgroundDraw = false;
            tabPage3DView.LeftBottomImage = null;
            tabPage3DView.Location = new Point(0, 0);
            tabPage3DView.Name = "tabPage3DView";
            tabPage3DView.RightBottomImage = null;
            tabPage3DView.Size = new Size(816, 690);
            tabPage3DView.TabIndex = 21;
            // 
            // topView
            // 
            topView.Active = false;
            topView.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            topView.BackColor = Color.Transparent;
            topView.BackgroundImage = RalriFen.Properties.Resources.кнопка_1;
            topView.FlatAppearance.BorderSize = 0;
            topView.FlatAppearance.MouseDownBackColor = Color.Transparent;
            topView.FlatAppearance.MouseOverBackColor = Color.Transparent;
            topView.FlatStyle = FlatStyle.Flat;
            topView.Font = new Font("Trebuchet MS", 9.75f, FontStyle.Regular, GraphicsUnit.Point, 204);
            topView.ForeColor = Color.White;
            topView.ImageAlign = ContentAlignment.MiddleLeft;
            topView.Location = new Point(22, 572);
            topView.Margin = new Padding(0);
            topView.Name = "topView";
            topView.Padding = new Padding(3, 0, 0, 0);
            topView.Size = new Size(43, 43);
            topView.TabIndex = 52;
            topView.TextAndImageAlign = ContentAlignment.MiddleCenter;
            topView.TextImageRelation = TextImageRelation.ImageBeforeText;
            toolTip1.SetToolTip(topView, "Вид сверху");
            topView.TransparentImage = null;
            topView.UseVisualStyleBackColor = false;
            topView.Click += new EventHandler(topView_Click);
            topView.MouseEnter += new EventHandler(topView_MouseEnter);
            topView.MouseLeave += new EventHandler(topView_MouseLeave);
            // 
            // frontView
            // 
            frontView.Active = false;
            frontView.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            frontView.BackColor = Color.Transparent;
            frontView.BackgroundImage = RalriFen.Properties.Resources.кнопка_2;
            frontView.FlatAppearance.BorderSize = 0;
            frontView.FlatAppearance.MouseDownBackColor = Color.Transparent;
            frontView.FlatAppearance.MouseOverBackColor = Color.Transparent;
            frontView.FlatStyle = FlatStyle.Flat;
            frontView.Font = new Font("Trebuchet MS", 9.75f, FontStyle.Regular, GraphicsUnit.Point, 204);
            frontView.ForeColor = Color.White;
            frontView.ImageAlign = ContentAlignment.MiddleLeft;
            frontView.Location = new Point(22, 629);
            frontView.Margin = new Padding(0);
            frontView.Name = "frontView";
            frontView.Padding = new Padding(3, 0, 0, 0);
            frontView.Size = new Size(43, 43);
            frontView.TabIndex = 51;
            frontView.TextAndImageAlign = ContentAlignment.MiddleCenter;
            frontView.TextImageRelation = TextImageRelation.ImageBeforeText;
            toolTip1.SetToolTip(frontView, "Вид спереди");
            frontView.TransparentImage = null;
            frontView.UseVisualStyleBackColor = false;
            frontView.Click += new EventHandler(frontView_Click);
            frontView.MouseEnter += new EventHandler(frontView_MouseEnter);
            frontView.MouseLeave += new EventHandler(frontView_MouseLeave);
            // 
            // undo
            // 
            undo.Active = false;
            undo.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            undo.BackColor = Color.Transparent;
            undo.BackgroundImage = RalriFen.Properties.Resources._15_strelka_neaktiv_levo;
            undo.Enabled = false;
            undo.FlatAppearance.BorderSize = 0;
            undo.FlatAppearance.MouseDownBackColor = Color.Transparent;
            undo.FlatAppearance.MouseOverBackColor = Color.Transparent;
            undo.FlatStyle = FlatStyle.Flat;
            undo.Font = new Font("Trebuchet MS", 9.75f, FontStyle.Regular, GraphicsUnit.Point, 204);
            undo.ForeColor = Color.White;
            undo.ImageAlign = ContentAlignment.MiddleLeft;
            undo.Location = new Point(715, 34);
            undo.Margin = new Padding(0);
            undo.Name = "undo";
            undo.Padding = new Padding(3, 0, 0, 0);
            undo.Size = new Size(34, 34);
            undo.TabIndex = 53;
            undo.TextAndImageAlign = ContentAlignment.MiddleCenter;
            undo.TextImageRelation = TextImageRelation.ImageBeforeText;
            toolTip1.SetToolTip(undo, "Отмена");
            undo.TransparentImage = null;
            undo.UseVisualStyleBackColor = false;
            undo.EnabledChanged += new EventHandler(undo_EnabledChanged);
            undo.Click += new EventHandler(undo_Click);
            undo.MouseEnter += new EventHandler(undo_MouseEnter);
            undo.MouseLeave += new EventHandler(undo_MouseLeave);
            // 
            // redo
            // 
            redo.Active = false;
            redo.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            redo.BackColor = Color.Transparent;
            redo.BackgroundImage = RalriFen.Properties.Resources._14_strelka_neaktiv_pravo;
            redo.Enabled = false;
            redo.FlatAppearance.BorderSize = 0;
            redo.FlatAppearance.MouseDownBackColor = Color.Transparent;
            redo.FlatAppearance.MouseOverBackColor = Color.Transparent;
            redo.FlatStyle = FlatStyle.Flat;
            redo.Font = new Font("Trebuchet MS", 9.75f, FontStyle.Regular, GraphicsUnit.Point, 204);
            redo.ForeColor = Color.White;
            redo.ImageAlign = ContentAlignment.MiddleLeft;
            redo.Location = new Point(763, 34);
            redo.Margin = new Padding(0);
            redo.Name = "redo";
            redo.Padding = new Padding(3, 0, 0, 0);
            redo.Size = new Size(34, 34);
            redo.TabIndex = 54;
            redo.TextAndImageAlign = ContentAlignment.MiddleCenter;
            redo.TextImageRelation = TextImageRelation.ImageBeforeText;
            toolTip1.SetToolTip(redo, "Повтор");
            redo.TransparentImage = null;
            redo.UseVisualStyleBackColor = false;
            redo.EnabledChanged += new EventHandler(redo_EnabledChanged);
            redo.Click += new EventHandler(redo_Click);
            redo.MouseEnter += new EventHandler(redo_MouseEnter);
            redo.MouseLeave += new EventHandler(redo_MouseLeave);
            // 
            // slider
            // 
            slider.Anchor = AnchorStyles.Right;
            slider.BackColor = Color.Transparent;
            slider.EdIzm = "";
            slider.Location = new Point(746, 108);
            slider.Maximum = 100;
            slider.MaximumSize = new Size(62, 0);
            slider.MinimumSize = new Size(62, 60);
            slider.Name = "slider";
            slider.Selected = false;
            slider.ShowToolTip = false;
            slider.Size = new Size(62, 346);
            slider.TabIndex = 20;
            slider.ToolTipHint = "";
            slider.TransparentImage = null;
            slider.Value = 0;
            slider.Visible = false;
            slider.WheelIncrement = 3;
            slider.ValueChanged += new EventHandler(slider_ValueChanged);
            // 
            // printerTypeCombo
            // 
            printerTypeCombo.BackColor = Color.Transparent;
            printerTypeCombo.DrawMode = DrawMode.Normal;
            printerTypeCombo.DropDownHeight = 106;
            printerTypeCombo.DropDownStyle = ComboBoxStyle.DropDownList;
            printerTypeCombo.DropDownWidth = 191;
            printerTypeCombo.Font = new Font("Trebuchet MS", 9.75f, FontStyle.Regular, GraphicsUnit.Point, 204);
            printerTypeCombo.IsDroppedDown = false;
            printerTypeCombo.ItemsArray = new string[0];
            printerTypeCombo.Location = new Point(30, 34);
            printerTypeCombo.MaxDropDownItems = 8;
            printerTypeCombo.MaxLength = 0;
            printerTypeCombo.Name = "printerTypeCombo";
            printerTypeCombo.Padding = new Padding(5);
            printerTypeCombo.SelectedIndex = -1;
            printerTypeCombo.SelectedItem = null;
            printerTypeCombo.Size = new Size(191, 34);
            printerTypeCombo.Sorted = false;
            printerTypeCombo.TabIndex = 0;
            printerTypeCombo.TransparentImage = null;
            printerTypeCombo.SelectedIndexChanged += new EventHandler(printerTypeCombo_SelectedIndexChanged);
            // 
            // printerSelectLabel
            // 
            printerSelectLabel.AutoSize = true;
            printerSelectLabel.BackColor = Color.Transparent;
            printerSelectLabel.Font = new Font("Trebuchet MS", 9.75f, FontStyle.Regular, GraphicsUnit.Point, 204);
            printerSelectLabel.Location = new Point(30, 10);
            printerSelectLabel.Name = "printerSelectLabel";
            printerSelectLabel.Size = new Size(122, 18);
            printerSelectLabel.TabIndex = 0;
            printerSelectLabel.Text = "Выберите принтер:";
            printerSelectLabel.TransparentImage = null;
            // 
            // saveButton
            // 
            saveButton.Active = false;
            saveButton.Anchor = AnchorStyles.Top;
            saveButton.BackgroundImage = RalriFen.Properties.Resources._13_soxranit_zadanie_neaktiv;
            saveButton.BackgroundImageLayout = ImageLayout.None;
            saveButton.Enabled = false;
            saveButton.FlatAppearance.BorderColor = Color.Gainsboro;
            saveButton.FlatStyle = FlatStyle.Flat;
            saveButton.Font = new Font("Trebuchet MS", 9.75f, FontStyle.Regular, GraphicsUnit.Point, 204);
            saveButton.ForeColor = Color.White;
            saveButton.ImageAlign = ContentAlignment.MiddleLeft;
            saveButton.Location = new Point(303, 25);
            saveButton.Margin = new Padding(0);
            saveButton.Name = "saveButton";
            saveButton.Size = new Size(226, 51);
            saveButton.TabIndex = 50;
            saveButton.Text = "    Сохранить задание";
            saveButton.TextAndImageAlign = ContentAlignment.MiddleCenter;
            saveButton.TextImageRelation = TextImageRelation.ImageBeforeText;
            saveButton.TransparentImage = null;
            saveButton.UseVisualStyleBackColor = false;
            saveButton.Visible = false;
            saveButton.EnabledChanged += new EventHandler(saveButton_EnabledChanged);
            saveButton.Click += new EventHandler(saveButton_Click);
            saveButton.MouseEnter += new EventHandler(saveButton_MouseEnter);
            saveButton.MouseLeave += new EventHandler(saveButton_MouseLeave);
            // 
            // showTaskButton
            // 
            showTaskButton.Active = false;
            showTaskButton.Anchor = AnchorStyles.Top;
            showTaskButton.BackColor = Color.Transparent;
            showTaskButton.BackgroundImage = RalriFen.Properties.Resources._2_podgotovit_zadanie_aktiv;
            showTaskButton.FlatAppearance.BorderColor = Color.Gainsboro;
            showTaskButton.FlatAppearance.BorderSize = 0;
            showTaskButton.FlatAppearance.MouseDownBackColor = Color.Transparent;
            showTaskButton.FlatAppearance.MouseOverBackColor = Color.Transparent;
            showTaskButton.FlatStyle = FlatStyle.Flat;
            showTaskButton.Font = new Font("Trebuchet MS", 9.75f, FontStyle.Regular, GraphicsUnit.Point, 204);
            showTaskButton.ForeColor = Color.White;
            showTaskButton.ImageAlign = ContentAlignment.MiddleLeft;
            showTaskButton.Location = new Point(295, 320);
            showTaskButton.Margin = new Padding(0);
            showTaskButton.Name = "showTaskButton";
            showTaskButton.Padding = new Padding(3, 0, 0, 0);
            showTaskButton.Size = new Size(226, 51);
            showTaskButton.TabIndex = 54;
            showTaskButton.Text = "   Показать задание";
            showTaskButton.TextAndImageAlign = ContentAlignment.MiddleCenter;
            showTaskButton.TextImageRelation = TextImageRelation.ImageBeforeText;
            showTaskButton.TransparentImage = null;
            showTaskButton.UseVisualStyleBackColor = false;
            showTaskButton.Visible = false;
            showTaskButton.Click += new EventHandler(showTaskButton_Click);
            showTaskButton.MouseEnter += new EventHandler(make_task_button_MouseEnter);
            showTaskButton.MouseLeave += new EventHandler(make_task_button_MouseLeave);
            // 
            // tabModel
            // 
            tabModel.BackColor = Color.Gainsboro;
            tabModel.Dock = DockStyle.Right;
            tabModel.DoubleBuffer = true;
            tabModel.IsMyBackgroundDraw = false;
            tabModel.LeftBottomImage = null;
            tabModel.Location = new Point(817, 173);
            tabModel.Name = "tabModel";
            tabModel.RightBottomImage = null;
            tabModel.Size = new Size(365, 690);
            tabModel.TabIndex = 20;
            // 
            // up_panel
            // 
            up_panel.BackColor = Color.White;
            up_panel.BackgroundImage = RalriFen.Properties.Resources.up_panel_background;
            up_panel.BackgroundImageLayout = ImageLayout.Stretch;
            up_panel.Controls.Add(center_status_label);
            up_panel.Controls.Add(selectMode);
            up_panel.Controls.Add(infoLabel);
            up_panel.Controls.Add(left_status_label);
            up_panel.Controls.Add(right_status_label);
            up_panel.Dock = DockStyle.Top;
            up_panel.DoubleBuffer = true;
            up_panel.IsMyBackgroundDraw = false;
            up_panel.LeftBottomImage = null;
            up_panel.Location = new Point(1, 69);
            up_panel.Name = "up_panel";
            up_panel.Padding = new Padding(30, 0, 30, 0);
            up_panel.RightBottomImage = null;
            up_panel.Size = new Size(1181, 104);
            up_panel.TabIndex = 18;
            // 
            // center_status_label
            // 
            center_status_label.Anchor = AnchorStyles.Top;
            center_status_label.BackColor = Color.Transparent;
            center_status_label.Font = new Font("Trebuchet MS", 9.75f, FontStyle.Regular, GraphicsUnit.Point, 204);
            center_status_label.ForeColor = Color.White;
            center_status_label.Location = new Point(440, 13);
            center_status_label.Name = "center_status_label";
            center_status_label.Size = new Size(300, 18);
            center_status_label.TabIndex = 9;
            center_status_label.Text = "Задание";
            center_status_label.TextAlign = ContentAlignment.MiddleCenter;
            // 
            // selectMode
            // 
            selectMode.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            selectMode.BackColor = Color.Transparent;
            selectMode.Location = new Point(30, 31);
            selectMode.MaximumSize = new Size(0, 43);
            selectMode.Name = "selectMode";
            selectMode.SelectedIndex = 1;
            selectMode.Size = new Size(1121, 43);
            selectMode.TabIndex = 8;
            selectMode.Click += new EventHandler(selectMode_Click);
            // 
            // infoLabel
            // 
            infoLabel.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            infoLabel.AutoEllipsis = EllipsisFormat.Middle;
            infoLabel.BackColor = Color.Transparent;
            infoLabel.Font = new Font("Trebuchet MS", 9.75f, FontStyle.Regular, GraphicsUnit.Point, 204);
            infoLabel.ForeColor = Color.White;
            infoLabel.Location = new Point(240, 70);
            infoLabel.Name = "infoLabel";
            infoLabel.Size = new Size(700, 18);
            infoLabel.TabIndex = 7;
            infoLabel.TextAlign = ContentAlignment.MiddleCenter;
            // 
            // left_status_label
            // 
            left_status_label.BackColor = Color.Transparent;
            left_status_label.Font = new Font("Trebuchet MS", 9.75f, FontStyle.Regular, GraphicsUnit.Point, 204);
            left_status_label.ForeColor = Color.White;
            left_status_label.Location = new Point(74, 13);
            left_status_label.Name = "left_status_label";
            left_status_label.Size = new Size(300, 18);
            left_status_label.TabIndex = 5;
            left_status_label.Text = "Размещение объекта";
            left_status_label.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // right_status_label
            // 
            right_status_label.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            right_status_label.BackColor = Color.Transparent;
            right_status_label.Font = new Font("Trebuchet MS", 9.75f, FontStyle.Regular, GraphicsUnit.Point, 204);
            right_status_label.ForeColor = Color.White;
            right_status_label.Location = new Point(810, 13);
            right_status_label.Name = "right_status_label";
            right_status_label.Size = new Size(300, 18);
            right_status_label.TabIndex = 4;
            right_status_label.Text = "Печать";
            right_status_label.TextAlign = ContentAlignment.MiddleRight;
            // 
            // HeaderPanel
            // 
            HeaderPanel.BackColor = SystemColors.Control;
            HeaderPanel.BackgroundImage = (Image)resources.GetObject("HeaderPanel.BackgroundImage");
            HeaderPanel.BackgroundImageLayout = ImageLayout.Stretch;
            HeaderPanel.Controls.Add(panel1);
            HeaderPanel.Controls.Add(tableLayoutPanel1);
            HeaderPanel.Controls.Add(panel2);
            HeaderPanel.Dock = DockStyle.Top;
            HeaderPanel.Location = new Point(1, 1);
            HeaderPanel.Margin = new Padding(0);
            HeaderPanel.Name = "HeaderPanel";
            HeaderPanel.Size = new Size(1181, 40);
            HeaderPanel.TabIndex = 6;
            HeaderPanel.DoubleClick += new EventHandler(HeaderPanel_DoubleClick);
            HeaderPanel.MouseDown += new MouseEventHandler(HeaderPanel_MouseDown);
            HeaderPanel.MouseMove += new MouseEventHandler(HeaderPanel_MouseMove);
            HeaderPanel.MouseUp += new MouseEventHandler(HeaderPanel_MouseUp);
            // 
            // panel1
            // 
            panel1.Anchor = AnchorStyles.Left;
            panel1.BackColor = Color.Transparent;
            panel1.BackgroundImage = (Image)resources.GetObject("panel1.BackgroundImage");
            panel1.BackgroundImageLayout = ImageLayout.Center;
            panel1.Location = new Point(17, 2);
            panel1.Margin = new Padding(0);
            panel1.Name = "panel1";
            panel1.Size = new Size(48, 37);
            panel1.TabIndex = 2;
            panel1.DoubleClick += new EventHandler(HeaderPanel_DoubleClick);
            panel1.MouseDown += new MouseEventHandler(HeaderPanel_MouseDown);
            panel1.MouseMove += new MouseEventHandler(HeaderPanel_MouseMove);
            panel1.MouseUp += new MouseEventHandler(HeaderPanel_MouseUp);
            // 
            // tableLayoutPanel1
            // 
            tableLayoutPanel1.Anchor = AnchorStyles.Right;
            tableLayoutPanel1.BackColor = Color.Transparent;
            tableLayoutPanel1.ColumnCount = 3;
            tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle());
            tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle());
            tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle());
            tableLayoutPanel1.Controls.Add(MinPanel, 0, 0);
            tableLayoutPanel1.Controls.Add(ClosePanel, 2, 0);
            tableLayoutPanel1.Controls.Add(MaxPanel, 1, 0);
            tableLayoutPanel1.Location = new Point(1107, 0);
            tableLayoutPanel1.Margin = new Padding(0);
            tableLayoutPanel1.Name = "tableLayoutPanel1";
            tableLayoutPanel1.RowCount = 1;
            tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Percent, 100f));
            tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Absolute, 20f));
            tableLayoutPanel1.Size = new Size(60, 40);
            tableLayoutPanel1.TabIndex = 1;
            // 
            // MinPanel
            // 
            MinPanel.BackgroundImage = (Image)resources.GetObject("MinPanel.BackgroundImage");
            MinPanel.BackgroundImageLayout = ImageLayout.Center;
            MinPanel.Dock = DockStyle.Fill;
            MinPanel.Location = new Point(0, 0);
            MinPanel.Margin = new Padding(0);
            MinPanel.Name = "MinPanel";
            MinPanel.Size = new Size(20, 40);
            MinPanel.TabIndex = 4;
            MinPanel.MouseClick += new MouseEventHandler(MinPanel_MouseClick);
            MinPanel.MouseEnter += new EventHandler(MinPanel_MouseEnter);
            MinPanel.MouseLeave += new EventHandler(MinPanel_MouseLeave);
            // 
            // ClosePanel
            // 
            ClosePanel.BackgroundImage = (Image)resources.GetObject("ClosePanel.BackgroundImage");
            ClosePanel.BackgroundImageLayout = ImageLayout.Center;
            ClosePanel.Dock = DockStyle.Fill;
            ClosePanel.Location = new Point(40, 0);
            ClosePanel.Margin = new Padding(0);
            ClosePanel.Name = "ClosePanel";
            ClosePanel.Size = new Size(20, 40);
            ClosePanel.TabIndex = 3;
            ClosePanel.MouseClick += new MouseEventHandler(ClosePanel_MouseClick);
            ClosePanel.MouseEnter += new EventHandler(ClosePanel_MouseEnter);
            ClosePanel.MouseLeave += new EventHandler(ClosePanel_MouseLeave);
            // 
            // MaxPanel
            // 
            MaxPanel.BackColor = Color.Transparent;
            MaxPanel.BackgroundImage = (Image)resources.GetObject("MaxPanel.BackgroundImage");
            MaxPanel.BackgroundImageLayout = ImageLayout.Center;
            MaxPanel.Dock = DockStyle.Fill;
            MaxPanel.Location = new Point(20, 0);
            MaxPanel.Margin = new Padding(0);
            MaxPanel.Name = "MaxPanel";
            MaxPanel.Size = new Size(20, 40);
            MaxPanel.TabIndex = 2;
            MaxPanel.MouseClick += new MouseEventHandler(MaxPanel_MouseClick);
            MaxPanel.MouseEnter += new EventHandler(MaxPanel_MouseEnter);
            MaxPanel.MouseLeave += new EventHandler(MaxPanel_MouseLeave);
            // 
            // panel2
            // 
            panel2.Anchor = AnchorStyles.None;
            panel2.BackColor = Color.Transparent;
            panel2.BackgroundImage = (Image)resources.GetObject("panel2.BackgroundImage");
            panel2.BackgroundImageLayout = ImageLayout.Center;
            panel2.Location = new Point(461, 2);
            panel2.Margin = new Padding(0);
            panel2.Name = "panel2";
            panel2.Size = new Size(265, 37);
            panel2.TabIndex = 0;
            panel2.DoubleClick += new EventHandler(HeaderPanel_DoubleClick);
            panel2.MouseDown += new MouseEventHandler(HeaderPanel_MouseDown);
            panel2.MouseMove += new MouseEventHandler(HeaderPanel_MouseMove);
            panel2.MouseUp += new MouseEventHandler(HeaderPanel_MouseUp);
            // 
            // UDPServerTimer
            // 
            UDPServerTimer.Interval = 1;
            UDPServerTimer.Tick += new EventHandler(UDPServerTimer_Tick);
            // 
            // StateTimer
            // 
            StateTimer.Interval = 1000;
            StateTimer.Tick += new EventHandler(StateTimer_Tick);
            // 
            // contextSaveAsMenu
            // 
            contextSaveAsMenu.Items.AddRange(new ToolStripItem[] { saveAsMenuItem, createPrintlistToolStripMenuItem });
            contextSaveAsMenu.Name = "contextSaveAsMenu";
            contextSaveAsMenu.Size = new Size(152, 48);
            // 
            // saveAsMenuItem
            // 
            saveAsMenuItem.Name = "saveAsMenuItem";
            saveAsMenuItem.Size = new Size(151, 22);
            saveAsMenuItem.Text = "Save as...";
            saveAsMenuItem.Click += new EventHandler(saveAsMenuItem_Click);
            // 
            // createPrintlistToolStripMenuItem
            // 
            createPrintlistToolStripMenuItem.Name = "createPrintlistToolStripMenuItem";
            createPrintlistToolStripMenuItem.Size = new Size(151, 22);
            createPrintlistToolStripMenuItem.Text = "Create printlist";
            createPrintlistToolStripMenuItem.Click += new EventHandler(createPrintlistToolStripMenuItem_Click);
            // 
            // Main
            // 
            this.AutoScaleMode = AutoScaleMode.None;
            this.BackColor = Color.Gainsboro;
            this.ClientSize = new Size(1183, 864);
            this.Controls.Add(left_panel);
            this.Controls.Add(tabModel);
            this.Controls.Add(up_panel);
            this.Controls.Add(menu);
            this.Controls.Add(HeaderPanel);
            this.DoubleBuffered = true;
            this.FormBorderStyle = FormBorderStyle.None;
            this.Icon = (Icon)resources.GetObject("$this.Icon");
            this.MainMenuStrip = menu;
            this.Margin = new Padding(0);
            this.MinimumSize = new Size(1183, 700);
            this.Name = "Main";
            this.Padding = new Padding(1);
            this.Text = "RalriFen";
            this.Activated += new EventHandler(Main_Activated);
            this.FormClosing += new FormClosingEventHandler(Main_FormClosing);
            this.Load += new EventHandler(Main_Load);
            this.Shown += new EventHandler(Main_Shown);
            this.SizeChanged += new EventHandler(Main_SizeChanged);
            this.Paint += new PaintEventHandler(Main_Paint);
            this.KeyDown += new KeyEventHandler(Main_KeyDown);
            this.Resize += new EventHandler(Main_Resize);
            menu.ResumeLayout(false);
            menu.PerformLayout();
            left_panel.ResumeLayout(false);
            netPrintPanel.ResumeLayout(false);
            netModesPanel.ResumeLayout(false);
            tabPage3DView.ResumeLayout(false);
            tabPage3DView.PerformLayout();
            up_panel.ResumeLayout(false);
            HeaderPanel.ResumeLayout(false);
            tableLayoutPanel1.ResumeLayout(false);
            contextSaveAsMenu.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
