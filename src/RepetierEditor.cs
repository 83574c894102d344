/*
 * Runs the editor's task side panel: it shows a loaded G-code task's parameters and statistics,
 * holds the recommended speed and materials, and manages the local print queue. SetLines takes the
 * task's lines and TaskTime, builds the parameter tree in editorTUC, and switches print volume,
 * camera and controls to the task's printer. The task and visual buttons swap editorTUC and
 * editorVUC into the upper pane and drive the layer properties. Every queue change is applied by
 * the same indices to treeTaskQueue and to the mirror tree in Main.main.netControl, then broadcast
 * through Main.SendQueueNodeChangerMessage. Files join the queue through an asynchronous copy into
 * Main.main.tasksPath, and the copy's completion callback inserts the nodes.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Data;
using System.Windows.Forms;
using System.IO;
using System.Xml.Serialization;

using RalriFen.view.utils;
using RalriFen.model;
using Microsoft.Win32;
using OpenTK;
using System.Text;
using System.Runtime.InteropServices;
using LidorSystems.IntegralUI;
using LidorSystems.IntegralUI.Lists;
using Ionic.Zip;
using Ionic.Crc;

namespace RalriFen.view
{
    public partial class RepetierEditor : UserControl
    {
        #region DLLImport

        /// <summary>
        /// Reads a value from the window class of hWnd. Tt_Popup uses it with GCL_STYLE to fetch
        /// the class style bits of the tooltip window.
        /// </summary>
        [DllImport("user32.dll")]
        private static extern int GetClassLong(IntPtr hWnd, int nIndex);
        /// <summary>
        /// Writes a window class value. Class styles are shared, so clearing a bit here affects
        /// every window of that class, not only the one whose handle is passed.
        /// </summary>
        [DllImport("user32.dll")]
        private static extern int SetClassLong(IntPtr hWnd, int nIndex, int dwNewLong);

        /// <summary>
        /// Win32 index of the class style word for GetClassLong and SetClassLong.
        /// </summary>
        private const int GCL_STYLE = -26;
        /// <summary>
        /// Win32 class style bit that gives the windows of a class a drop shadow. Tt_Popup clears
        /// it so the owner-drawn tooltip is drawn over its screen snapshot without a shadow.
        /// </summary>
        private const int CS_DROPSHADOW = 0x00020000;

        #endregion DLLImport

        #region Fields

        private RalriFen.view.utils.PanelWithDoubleBuffer panelControls;
        private RalriFen.view.utils.PanelWithDoubleBuffer panelWithDoubleBuffer1;
        private RalriFen.view.utils.PanelWithDoubleBuffer panelWithDoubleBuffer3;
        private RalriFen.view.utils.PanelWithDoubleBuffer panelWithDoubleBuffer2;
        private RalriFen.view.utils.ButtonWithCustomAlignmentClass visualButton;
        private RalriFen.view.utils.ButtonWithCustomAlignmentClass taskButton;

        /// <summary>
        /// Path statistics of the loaded task. SetLines reads its TaskParams, FilamentLength and
        /// FilamentVolume, and GetTaskTime turns it into print times. It must be assigned for the
        /// current task before SetLines is called.
        /// </summary>
        public PathTimeElapsedClass TaskTime;

        private PanelWithDoubleBuffer gcodePanel;
        private SplitContainer editorSplitContainer;
        private PanelWithDoubleBuffer bottomPanel;

        /// <summary>
        /// Public so other code can read the recommended choices. The speed index is also stored as
        /// RecSpeed and as the registry value RecTaskSpeed.
        /// </summary>
        public CustomComboBoxBN printSpeedCombo;
        public CustomComboBoxBN filament2Combo;
        public CustomComboBoxBN filament1Combo;

        private PanelWithDoubleBuffer buttonsPanel;
        private TableLayoutPanel tableLayoutPanel2;
        public ButtonWithCustomAlignmentClass buttonAddQueue;
        public ButtonWithCustomAlignmentClass buttonSave;

        private PanelWithDoubleBuffer headPanel;
        public CustomCheckBox taskRecMaterialsCheckBox;
        private PictureBox pictureBox1;
        private PictureBox pictureBox3;

        private PanelWithDoubleBuffer materialsPanel;
        private Label materialLabel;
        private Label speedLabel;

        private PanelWithDoubleBuffer queuePanel;
        private PanelWithDoubleBuffer queueHeaderPanel;
        private Label queueLabel;
        private PictureBox pictureBox4;
        private PictureBox pictureBox5;

        private ContextMenuStrip contextMenuPrintList;
        private ToolStripMenuItem printListCreateToolStripMenuItem;

        private System.Windows.Forms.Timer DoubleClickTimer;
        private System.Windows.Forms.Timer mainTimer;

        /// <summary>
        /// True when the loaded task is too large to draw. Changed raises no event while it is set.
        /// </summary>
        private bool hiddenModel;

        /// <summary>
        /// Backing field of Collapsed. True hides the recommended-materials block, and
        /// buttonSave_Click and buttonAddQueue_Click then store UseRecParams as false.
        /// </summary>
        private bool collapsed;
        /// <summary>
        /// Armed by a left click on column 0 or 1. Selection changes, expand, collapse and
        /// DoubleClickTimer_Tick clear it. A further click on column 0 while it is armed schedules
        /// an in-place rename.
        /// </summary>
        private bool canNameEdit;
        /// <summary>
        /// Remembers whether column 0 is already narrowed for the vertical scroll bar, so the width
        /// is adjusted only once per appearance or disappearance.
        /// </summary>
        private bool scrollBarVisible;

        /// <summary>
        /// Original locations of the two filament boxes, captured in the constructor so that
        /// SetFilamentBoxesPos can move a box and later put it back.
        /// </summary>
        private Point fil1Pos;
        private Point fil2Pos;

        /// <summary>
        /// Node whose rename waits for DoubleClickTimer. It is cleared when a double-click arrives
        /// instead.
        /// </summary>
        private TreeListViewNode SelectedNode;

        /// <summary>
        /// Per-user registry key holding the recommended task settings. It is opened or created
        /// once in the constructor and used by LoadFromReg and SaveToReg.
        /// </summary>
        private RegistryKey repetierKey;

        public EditorTaskUC editorTUC;
        public EditorVisualUC editorVUC;

        public SaveFileDialog saveJobDialog;

        #endregion Fields

        #region Events

        /// <summary>
        /// Raised by Changed after visible content changes, but not while HiddenModel is true.
        /// </summary>
        public event ContentChangedEvent contentChangedEvent;

        #endregion Events

        #region Properties

        /// <summary>
        /// Every assignment calls Changed. Changed only raises the event when the new value is
        /// false.
        /// </summary>
        public bool HiddenModel
        {
            set {
                hiddenModel = value;
                Changed();
            }
            get { return hiddenModel; }
        }

        /// <summary>
        /// Hides or shows materialsPanel and mirrors the state onto taskRecMaterialsCheckBox. The
        /// checkbox's CheckedChanged handler assigns Collapsed = !Checked, which is the value
        /// already being set, so the panel and the checkbox stay in step.
        /// </summary>
        public bool Collapsed
        {
            set {
                collapsed = value;
                if (collapsed) {
                    materialsPanel.Visible = false;
                    taskRecMaterialsCheckBox.Checked = false;
                } else {
                    materialsPanel.Visible = true;
                    taskRecMaterialsCheckBox.Checked = true;
                }
            }
            get { return collapsed; }
        }

        /// <summary>
        /// Recommended settings of the loaded task. buttonSave_Click and buttonAddQueue_Click write
        /// into this object, so it must be assigned before either button is used.
        /// </summary>
        private RecTaskParams taskParams;
        public RecTaskParams TaskParams
        {
            get { return taskParams; }
            set
            {
                taskParams = value;
                // When UseRecParams is false the block collapses. When it is true, the stored
                // choices are pushed into the combo boxes below.
                Collapsed = !taskParams.UseRecParams;
                if (taskParams.UseRecParams)
                {
                    // RecSpeed is an index into the four speed entries that translate adds in the
                    // order draft, fast, standard, quality.
                    printSpeedCombo.SelectedIndex = taskParams.RecSpeed;

                    int idx;
                    // Materials are matched by name, and a name no longer in the filament list
                    // falls back to the first entry. Example: RecFil1.Name found at index 3
                    // selects 3; not found, IndexOf gives -1 and index 0 is selected.
                    if ((idx = filament1Combo.Items.IndexOf(taskParams.RecFil1.Name)) > -1)
                        filament1Combo.SelectedIndex = idx;
                    else
                        filament1Combo.SelectedIndex = 0;

                    if ((idx = filament2Combo.Items.IndexOf(taskParams.RecFil2.Name)) > -1)
                        filament2Combo.SelectedIndex = idx;
                    else
                        filament2Combo.SelectedIndex = 0;
                }
            }
        }

        #endregion Properties

        #region Public methods

        /// <summary>
        /// Main.main must already exist, because the constructor reads the filament list and,
        /// through IsVisualEditor, the main layer slider.
        /// </summary>
        public RepetierEditor()
        {
            InitializeComponent();

            // InitializeComponent leaves the checkbox checked and materialsPanel visible. This
            // line starts the control collapsed instead.
            Collapsed = true;

            repetierKey = Registry.CurrentUser.CreateSubKey(@"SOFTWARE\Renvera 3D\Designer X PRO");

            // Captured before any call to SetFilamentBoxesPos can move the boxes.
            fil1Pos = filament1Combo.Location;
            fil2Pos = filament2Combo.Location;

            filament1Combo.Items.Clear();
            filament2Combo.Items.Clear();

            foreach (Filament fil in Main.main.filament_list)
            {
                filament1Combo.Items.Add(fil.Name);
                filament2Combo.Items.Add(fil.Name);
            }

            // Matches the rename delay to the system double-click time. A slow second click then
            // renames, while a real double-click opens the task first.
            DoubleClickTimer.Interval = SystemInformation.DoubleClickTime;

            editorTUC = new EditorTaskUC();
            editorTUC.Dock = DockStyle.Fill;
            editorVUC = new EditorVisualUC();
            editorVUC.Dock = DockStyle.Fill;

            // Task files dropped on the parameter tree are opened.
            editorTUC.ParamsTree.AllowDrop = true;
            editorTUC.ParamsTree.DragEnter += ParamsTree_DragEnter;
            editorTUC.ParamsTree.DragDrop += ParamsTree_DragDrop;

            // Created before IsVisualEditor is set below, because that setter reads lines.Count.
            lines = new List<GCodeShort>();
            // The task pane fills Panel1 until a tab button is clicked.
            IsVisualEditor = false;
            // Called last because translate also calls editorTUC and editorVUC, which exist only
            // from this point.
            translate();
        }

        /// <summary>
        /// Rebuilds both filament lists from Main.main.filament_list and keeps each box on the
        /// material name it showed. Example: if box 1 showed a name that is gone after the rebuild,
        /// it ends on index 0.
        /// </summary>
        public void RefreshFilamentLists()
        {
            var matl1 = filament1Combo.Text;
            var matl2 = filament2Combo.Text;

            filament1Combo.Items.Clear();
            filament2Combo.Items.Clear();

            foreach (Filament fil in Main.main.filament_list)
            {
                filament1Combo.Items.Add(fil.Name);
                filament2Combo.Items.Add(fil.Name);
            }

            // IndexOf returns -1 for an unknown name, so the default of 0 stays in that case.
            var idx1 = 0;
            if (filament1Combo.Items.IndexOf(matl1) > -1)
                idx1 = filament1Combo.Items.IndexOf(matl1);

            filament1Combo.SelectedIndex = idx1;

            var idx2 = 0;
            if (filament2Combo.Items.IndexOf(matl2) > -1)
                idx2 = filament2Combo.Items.IndexOf(matl2);

            filament2Combo.SelectedIndex = idx2;
        }

        /// <summary>
        /// Restores the last saved recommended settings. Missing values default to speed index 0
        /// and an empty material name, and an empty name selects the first material.
        /// </summary>
        public void LoadFromReg()
        {
            var speedIdx = (int)repetierKey.GetValue("RecTaskSpeed", 0);
            var matl1 = (string)repetierKey.GetValue("RecTaskMatl1", string.Empty);
            var matl2 = (string)repetierKey.GetValue("RecTaskMatl2", string.Empty);

            printSpeedCombo.SelectedIndex = speedIdx;

            int idx;
            // A name found at index 0 and an unknown name both end on index 0, so any result that
            // is not a positive index selects the first entry.
            if ((idx = filament1Combo.Items.IndexOf(matl1)) > 0)
                    filament1Combo.SelectedIndex = idx;
                else
                    filament1Combo.SelectedIndex = 0;

            if ((idx = filament2Combo.Items.IndexOf(matl2)) > 0)
                filament2Combo.SelectedIndex = idx;
            else
                filament2Combo.SelectedIndex = 0;
        }

        /// <summary>
        /// Stores the speed index and the material names as displayed. LoadFromReg looks the names
        /// up again, so a change in list order does not shift the choice.
        /// </summary>
        public void SaveToReg()
        {
            repetierKey.SetValue("RecTaskSpeed", printSpeedCombo.SelectedIndex);
            repetierKey.SetValue("RecTaskMatl1", filament1Combo.Text);
            repetierKey.SetValue("RecTaskMatl2", filament2Combo.Text);
        }

        /// <summary>
        /// Writes the queue order to QueueOrder.plqo in the tasks folder, one line per node, and
        /// FileMode.Create replaces any earlier file. Only root nodes and the direct children of
        /// print lists are written.
        /// </summary>
        public void SaveFilesQueue()
        {
            if (!Directory.Exists(Main.main.tasksPath))
                Directory.CreateDirectory(Main.main.tasksPath);

            using (FileStream fs = File.Open(Path.Combine(Main.main.tasksPath, "QueueOrder.plqo"), FileMode.Create))
            {
                using (var sw = new StreamWriter(fs))
                {
                    foreach (TreeListViewNode nd in treeTaskQueue.Nodes)
                    {
                        FileQueueNodeParams nparams = (FileQueueNodeParams)nd.Tag;
                        switch (nparams.NodeType)
                        {
                            case FileQueueNodeType.PrintListNode:
                                // Print list header, in the form PPL|file|name|guid| — for example
                                // PPL|list.plgx|Shelf|guid|.
                                sw.WriteLine("PPL|{0}|{1}|{2}|", nparams.FileName, nparams.TaskName, nparams.TaskParams.Guid);
                                foreach (TreeListViewNode node in nd.Nodes)
                                {
                                    FileQueueNodeParams childparams = (FileQueueNodeParams)node.Tag;
                                    // Each print list item repeats its parent's Guid, which ties
                                    // it to the PPL line before it, and ends with its copy count.
                                    // Example: PPLI|a.plgx|Bracket|guid|3.
                                    if (childparams.NodeType == FileQueueNodeType.PrintListItemNode)
                                        sw.WriteLine("PPLI|{0}|{1}|{2}|{3}", childparams.FileName, childparams.TaskName, nparams.TaskParams.Guid, childparams.TaskCopiesCount.ToString());
                                }
                                break;
                            case FileQueueNodeType.TaskFileNode:
                                // Plain queued tasks have no prefix and are written as file|name.
                                sw.WriteLine("{0}|{1}", nparams.FileName, nparams.TaskName);
                                break;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Arranges the material boxes for the extruder mask that SetLines computes. Value 1 shows
        /// only box 1, moved to box 2's place, with materialLabel naming extruder 1 on the left.
        /// Value 2 shows only box 2, with the label naming extruder 2. Value 3 restores both boxes
        /// at their original places and hides the label. Any other value, such as 0 when no
        /// filament is used, leaves the layout as it is.
        /// </summary>
        public void SetFilamentBoxesPos(int type)
        {
            switch (type)
            {
                case 1:
                    filament1Combo.Visible = true;
                    filament2Combo.Visible = false;
                    filament1Combo.Location = fil2Pos;
                    materialLabel.Text = string.Format(Trans.T("L_EDITOR_TASK_MATERIALS"), 1);
                    materialLabel.Visible = true;
                    break;
                case 2:
                    filament1Combo.Visible = false;
                    filament2Combo.Visible = true;
                    filament2Combo.Location = fil2Pos;
                    materialLabel.Text = string.Format(Trans.T("L_EDITOR_TASK_MATERIALS"), 2);
                    materialLabel.Visible = true;
                    break;
                case 3:
                    materialLabel.Visible = false;
                    filament1Combo.Visible = true;
                    filament2Combo.Visible = true;
                    filament1Combo.Location = fil1Pos;
                    filament2Combo.Location = fil2Pos;
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// Applies the current language to every caption and to both child editors. Refilling
        /// printSpeedCombo clears its selection, so speed choices must be restored after this call.
        /// </summary>
        public void translate()
        {
            taskButton.Text = Trans.T("B_EDITOR_TASK");
            visualButton.Text = Trans.T("B_EDITOR_VISUAL");
            printListCreateToolStripMenuItem.Text = Trans.T("CMTS_PRINTLIST_CREATE");
            saveJobDialog.Title = Trans.T("L_SAVE_G_CODE");

            taskRecMaterialsCheckBox.Text = Trans.T("L_EDITOR_TASK_RECOMMEND");
            queueLabel.Text = Trans.T("L_EDITOR_TASK_QUEUE");
            speedLabel.Text = Trans.T("L_EDITOR_TASK_SPEED");

            buttonSave.Text = Trans.T("B_EDITOR_TASK_SAVE");
            buttonAddQueue.Text = Trans.T("B_EDITOR_TASK_ADD_QUEUE");

            printSpeedCombo.Items.Clear();
            // The index order 0 draft, 1 fast, 2 standard, 3 quality is what RecSpeed and the
            // registry value RecTaskSpeed store.
            printSpeedCombo.Items.Add(Trans.T("CMBX_EDITOR_TASK_SPEED_DRAFT"));
            printSpeedCombo.Items.Add(Trans.T("CMBX_EDITOR_TASK_SPEED_FAST"));
            printSpeedCombo.Items.Add(Trans.T("CMBX_EDITOR_TASK_SPEED_STANDART"));
            printSpeedCombo.Items.Add(Trans.T("CMBX_EDITOR_TASK_SPEED_QUALITY"));

            materialLabel.Text = string.Format(Trans.T("L_EDITOR_TASK_MATERIALS"), 1);

            editorTUC.translate();
            editorVUC.translate();
        }

        #endregion Public methods

        #region Private variables

        /// <summary>
        /// Null until IsVisualEditor is first set, so the first assignment always runs the setter
        /// body.
        /// </summary>
        bool? _isVisual;

        /// <summary>
        /// Layer view state, mirrored in editorVUC's controls and the main slider. ShowMinLayer and
        /// ShowMaxLayer are kept within 0..MaxLayer.
        /// </summary>
        int _maxLayer;
        int _showMode;
        int _showMinLayer;
        int _showMaxLayer;
        public double printingTime = 0;

        /// <summary>
        /// Layer view saved by taskButton_Click and restored by visualButton_Click. A value of -1
        /// means nothing has been saved since the last SetLines.
        /// </summary>
        int savedShowMode = -1;
        int savedShowMaxLayer = -1;

        /// <summary>
        /// Cleared while a drag is over the queue so that treeTaskQueue_BeforeExpand cancels node
        /// expansion. It is set again on drop or on leave.
        /// </summary>
        bool canExpand = true;
        #endregion

        #region Properties

        public bool autopreview = true;

        public bool IsVisualEditor
        {
            // Reports false when no lines are loaded, even after the visual tab was chosen.
            get { return _isVisual.HasValue && _isVisual.Value && lines.Count != 0; }
            set
            { 
                // A nullable compared with a bool is false while _isVisual is null, so the first
                // assignment never returns here.
                if (_isVisual == value)
                    return;

                _isVisual = value;
                // The slider is shown only on the visual tab, and only when content is loaded.
                Main.main.slider.Visible = (_isVisual.Value && lines.Count != 0);
                if (_isVisual.Value == true) {
                    taskButton.BackgroundImage = global::RalriFen.Properties.Resources._18_Menu_Knopka_neaktiv;
                    visualButton.BackgroundImage = global::RalriFen.Properties.Resources._19_Menu_knopka_aktiv;
                    // Panel1 holds exactly one of the two editors. Clearing it first keeps them
                    // from stacking.
                    editorSplitContainer.Panel1.Controls.Clear();
                    editorSplitContainer.Panel1.Controls.Add(editorVUC);
                } else {                    
                    taskButton.BackgroundImage = global::RalriFen.Properties.Resources._19_Menu_knopka_aktiv;
                    visualButton.BackgroundImage = global::RalriFen.Properties.Resources._18_Menu_Knopka_neaktiv;
                    editorSplitContainer.Panel1.Controls.Clear();
                    editorSplitContainer.Panel1.Controls.Add(editorTUC);
                }                               
            }
        }

        /// <summary>
        /// Any nonzero mode checks editorVUC.showMode, because Convert.ToBoolean maps 0 to false
        /// and every other integer to true.
        /// </summary>
        public int ShowMode
        {
            get { return _showMode; }
            set
            {
                if (value == _showMode) return;

                _showMode = value;
                editorVUC.showMode.Checked = Convert.ToBoolean(_showMode);
                Changed();
            }
        }

        /// <summary>
        /// Clamped to 0..MaxLayer. Unlike ShowMaxLayer, it updates no control and raises no change.
        /// Example: with MaxLayer 120, assigning 150 stores 120.
        /// </summary>
        public int ShowMinLayer
        {
            get { return _showMinLayer; }
            set
            {
                if (value < 0) value = 0;
                if (value > _maxLayer) value = MaxLayer;
                if (value == _showMinLayer) return;

                _showMinLayer = value;
            }
        }

        /// <summary>
        /// Clamped the same way as ShowMinLayer, then pushed into editorVUC's counter and announced
        /// through Changed. Example: -5 becomes 0. The main slider is not updated here; MaxLayer
        /// updates it.
        /// </summary>
        public int ShowMaxLayer
        {
            get { return _showMaxLayer; }
            set
            {
                if (value < 0) value = 0;
                if (value > _maxLayer) value = MaxLayer;
                if (value == _showMaxLayer) return;

                _showMaxLayer = value;
                editorVUC.numericShowMaxLayer.Value = _showMaxLayer;
                Changed();
            }
        }

        /// <summary>
        /// Resizes the layer controls for a new model and shows all of its layers.
        /// </summary>
        public int MaxLayer
        {
            get { return _maxLayer; }
            set
            {
                if (value == _maxLayer) return;

                _maxLayer = value;
                // Maximum is set before any Value write, because NumericUpDown rejects a value
                // above its Maximum.
                editorVUC.numericShowMaxLayer.Maximum = _maxLayer;
                Main.main.slider.Maximum = _maxLayer;
                // ShowMaxLayer returns early when its value does not change. The next two lines
                // therefore sync the counter and the slider in that case too.
                ShowMaxLayer = _maxLayer;
                editorVUC.numericShowMaxLayer.Value = _showMaxLayer;
                Main.main.slider.Value = _showMaxLayer;
            }
        }

        /// <summary>
        /// Decodes the compressed line's bytes with GCodeCompressed.enc and tests the text for the
        /// "; filament used" comment.
        /// </summary>
        static bool ContainsFilamentUsed(GCodeShort gc)
        {
            string lineText = GCodeCompressed.enc.GetString(gc.text);

            if (lineText.Contains("; filament used")) return true;
            return false;
        }


        /// <summary>
        /// Drops the current task. It empties lines and the parameter tree, removes the last model
        /// from jobPreview if there is one, clears jobVisual and redraws the 3D view.
        /// </summary>
        public void ClearLines()
        {
            lines.Clear();
            editorTUC.ParamsTree.Nodes.Clear();
            if (Main.main.jobPreview.models.Count > 0)
            {
                Main.main.jobPreview.models.RemoveLast();
            }

            Main.main.jobVisual.Clear();

            Main.main.threedview.UpdateChanges();
        }

        private List<GCodeShort> lines;
        /// <summary>
        /// Loads a new task. It copies the given lines, builds the parameter tree from
        /// TaskTime.TaskParams, then resets the view state, enables the buttons, and switches print
        /// volume, camera and G-code limits to the task's printer. Only OutOfMemoryException is
        /// caught: it shows a message, and setup continues with whatever lines were added.
        /// </summary>
        public void SetLines(List<GCodeShort> _lines)
        {
            editorTUC.ParamsTree.Nodes.Clear();
            lines.Clear();
            try
            {
                lines.AddRange(_lines);

                // Indexed below by InfillPattern (0..3) and AdhesionType (0..2). Any other value
                // throws, and that exception leaves this method.
                string[] infillNames = { Trans.T("CMBX_TASK_INFILL_PATTERN_LINES"), Trans.T("CMBX_TASK_INFILL_PATTERN_OCTAGONS"),
                                       Trans.T("CMBX_TASK_INFILL_PATTERN_R_OCTAGONS"), Trans.T("CMBX_TASK_INFILL_PATTERN_HONEYCOMBS")};
                string[] brimNames = {Trans.T("RB_TASK_NO_BRIM"),Trans.T("RB_TASK_BRIM"), Trans.T("RB_TASK_SKIRT")};

                TreeNode node = editorTUC.ParamsTree.Nodes.Add(Trans.T("N_MODEL") + Main.main.TaskName);

                // PrinterType None marks the old task format, which gets a single notice node
                // instead of the full tree.
                if (TaskTime.TaskParams.PrinterType != PrinterType.None)
                {
                    node.Nodes.Add(Trans.T("N_PRINTER_TYPE") + PrinterIconControl.PrinterTypeString[(int)TaskTime.TaskParams.PrinterType] + "»");
                    TreeNode soploNode = node.Nodes.Add(string.Empty);
                    // Nozzle modes 1 and 2 list both nozzle types. Modes 3 and 4 name one nozzle,
                    // numbered ActiveSoplo - 2, with its type at SoplosType[ActiveSoplo - 3].
                    // Example: mode 4 gives nozzle 2 with SoplosType[1]. Any other value leaves
                    // the node text empty.
                    switch (TaskTime.TaskParams.ActiveSoplo)
                    {
                        case 1:
                        case 2:
                            soploNode.Text = string.Format(Trans.T("N_SOPLA1"),
                                        Trans.T(STLSliceClass_X_PRO.SoplosStrings[TaskTime.TaskParams.SoplosType[0]]),
                                        Trans.T(STLSliceClass_X_PRO.SoplosStrings[TaskTime.TaskParams.SoplosType[1]]));
                            break;
                        case 3:
                        case 4:
                            soploNode.Text = string.Format(Trans.T("N_SOPLA2"),
                                        TaskTime.TaskParams.ActiveSoplo - 2,
                                        Trans.T(STLSliceClass_X_PRO.SoplosStrings[TaskTime.TaskParams.SoplosType[TaskTime.TaskParams.ActiveSoplo - 3]]));
                            break;
                    }

                    // TaskType 1 is the pro settings layout. Any other value is shown as basic,
                    // with a shorter parameter list.
                    TreeNode taskSettingsNode = node.Nodes.Add(string.Format(Trans.T("N_SETTINGS_TYPE"), TaskTime.TaskParams.TaskType == 1 ? Trans.T("CMBX_TASK_SETTINGS_PRO") : Trans.T("CMBX_TASK_SETTINGS_BASIC")));
                    if (TaskTime.TaskParams.TaskType == 1)
                    {
                        TreeNode mainSettingsNode = node.Nodes.Add(Trans.T("N_MAIN_SETTINGS"));

                        // Values formatted with Main.main.provider use that format provider for
                        // their decimals. Plain counts and percentages use the current culture.
                        mainSettingsNode.Nodes.Add(string.Format(Main.main.provider, Trans.T("N_LAYER_HEIGHT"), TaskTime.TaskParams.LayerHeight));
                        mainSettingsNode.Nodes.Add(string.Format(Main.main.provider, Trans.T("N_FIRST_LAYER_HEIGHT"), TaskTime.TaskParams.FirstLayerHeight));

                        mainSettingsNode.Nodes.Add(string.Format(Trans.T("N_LAYER_MULTIPLY"), TaskTime.TaskParams.SparseInfill));
                        mainSettingsNode.Nodes.Add(string.Format(Trans.T("N_INFILL_DENSITY"), TaskTime.TaskParams.Infill));

                        // Only these two printer types list per-path speeds.
                        if (TaskTime.TaskParams.PrinterType == PrinterType.Designer || TaskTime.TaskParams.PrinterType == PrinterType.DesignerPRO250)
                        {
                            TreeNode proSpeedNode = mainSettingsNode.Nodes.Add(Trans.T("N_SPEED_PRO"));
                            proSpeedNode.Nodes.Add(string.Format(Trans.T("N_SPEED_PRO_OP"), TaskTime.TaskParams.Speed[0]));
                            proSpeedNode.Nodes.Add(string.Format(Trans.T("N_SPEED_PRO_IP"), TaskTime.TaskParams.Speed[1]));
                            proSpeedNode.Nodes.Add(string.Format(Trans.T("N_SPEED_PRO_SOLID_INFILL"), TaskTime.TaskParams.Speed[2]));
                            proSpeedNode.Nodes.Add(string.Format(Trans.T("N_SPEED_PRO_SPARSE_INFILL"), TaskTime.TaskParams.Speed[3]));

                        }
                    }
                    else
                    {
                        node.Nodes.Add(string.Format(Main.main.provider, Trans.T("N_LAYER_HEIGHT_FAST"), TaskTime.TaskParams.LayerHeight));
                        node.Nodes.Add(string.Format(Main.main.provider, Trans.T("N_LAYER_WIDTH_FAST"), TaskTime.TaskParams.LayerWidth));
                        node.Nodes.Add(string.Format(Trans.T("N_INFILL_FAST"), TaskTime.TaskParams.Infill));
                        if (TaskTime.TaskParams.PrinterType == PrinterType.Designer || TaskTime.TaskParams.PrinterType == PrinterType.DesignerPRO250)
                        {
                            node.Nodes.Add(string.Format(Trans.T("N_SPEED_FAST"), TaskTime.TaskParams.Speed[0]));
                        } 
                    }

                    if (TaskTime.TaskParams.TaskType == 1)
                    {
                        TreeNode extrusionWidthNode = node.Nodes.Add(Trans.T("N_EXTRUSION_WIDTH"));

                        extrusionWidthNode.Nodes.Add(string.Format(Main.main.provider, Trans.T("N_EXTRUSION_WIDTH_P"), TaskTime.TaskParams.LayerWidth));
                        extrusionWidthNode.Nodes.Add(string.Format(Main.main.provider, Trans.T("N_EXTRUSION_WIDTH_I"), TaskTime.TaskParams.InfillLayerWidth));

                    }

                    if (TaskTime.TaskParams.TaskType == 1)
                    {
                        TreeNode seamNode = node.Nodes.Add(Trans.T("N_SEAM"));

                        seamNode.Nodes.Add(string.Format(Main.main.provider, Trans.T("N_SEAM_DEPTH"), TaskTime.TaskParams.SeamDepth));
                        seamNode.Nodes.Add(string.Format(Main.main.provider, Trans.T("N_SEAM_GAP"), TaskTime.TaskParams.SeamGap));
                        seamNode.Nodes.Add(string.Format(Trans.T("N_SEAM_JITTER"), TaskTime.TaskParams.SeamJitter));
                        seamNode.Nodes.Add(string.Format(Trans.T("N_SEAM_ALIGN"), TaskTime.TaskParams.SeamAlignment));
                        seamNode.Nodes.Add(string.Format(Trans.T("N_SEAM_HIDE"), (TaskTime.TaskParams.SeamHide) ? Trans.T("N_SEAM_HIDE_YES") : Trans.T("N_SEAM_HIDE_NO")));
                    }

                    // The nested choice gives one of three texts: support off, simple support, or
                    // soluble support with the optimum marker added when Optimum is set.
                    TreeNode supportNode = node.Nodes.Add(string.Format(Trans.T("N_SUPPORT"), TaskTime.TaskParams.Support ? TaskTime.TaskParams.Soluble ? string.Format(Trans.T("N_SUPPORT_SOLUBLE"), TaskTime.TaskParams.Optimum ? Trans.T("N_SUPPORT_OPTIMUM") : string.Empty) : Trans.T("N_SUPPORT_SIMPLE") : Trans.T("N_SUPPORT_OFF")));
                    if (TaskTime.TaskParams.Support && TaskTime.TaskParams.TaskType == 1)
                    {
                        supportNode.Nodes.Add(string.Format(Trans.T("N_SUPPORT_DENSITY"), TaskTime.TaskParams.SupportDensity));
                        supportNode.Nodes.Add(string.Format(Trans.T("N_SUPPORT_ANGLE"), TaskTime.TaskParams.SupportAngle));

                        if (TaskTime.TaskParams.CustomSupport)
                        {
                            supportNode.Nodes.Add(string.Format(Main.main.provider, Trans.T("N_SUPPORT_Z_GAP"), TaskTime.TaskParams.ZGap));
                            supportNode.Nodes.Add(string.Format(Main.main.provider, Trans.T("N_SUPPORT_MAIN_XY"), TaskTime.TaskParams.MainXYGap));
                            supportNode.Nodes.Add(string.Format(Main.main.provider, Trans.T("N_SUPPORT_Z_BAND"), TaskTime.TaskParams.ZBand));
                            supportNode.Nodes.Add(string.Format(Main.main.provider, Trans.T("N_SUPPORT_INFLATE"), TaskTime.TaskParams.SupportInflate));
                            supportNode.Nodes.Add(string.Format(Trans.T("N_SUPPORT_ILA"), TaskTime.TaskParams.InterfaceLinesAngle));
                            supportNode.Nodes.Add(string.Format(Main.main.provider, Trans.T("N_SUPPORT_ILW"), TaskTime.TaskParams.InterfaceLinesWidth));
                            supportNode.Nodes.Add(string.Format(Main.main.provider, Trans.T("N_SUPPORT_ILG"), TaskTime.TaskParams.InterfaceLinesGap));
                            supportNode.Nodes.Add(string.Format(Main.main.provider, Trans.T("N_SUPPORT_XY"), TaskTime.TaskParams.XYGap));                            
                        }
                    }
                    TreeNode raftNode = node.Nodes.Add(string.Format(Trans.T("N_SUPPORT_RAFT"), TaskTime.TaskParams.Raft ? Trans.T("N_SEAM_HIDE_YES") : Trans.T("N_SEAM_HIDE_NO")));
                    // The support nozzle number folds modes 3 and 4 down to 1 and 2, so 1→1, 2→2,
                    // 3→1 and 4→2.
                    if (TaskTime.TaskParams.Support || TaskTime.TaskParams.Raft)
                        node.Nodes.Add(string.Format(Trans.T("N_SUPPORT_NOZZLE"), TaskTime.TaskParams.ActiveSoplo > 2 ? TaskTime.TaskParams.ActiveSoplo - 2 : TaskTime.TaskParams.ActiveSoplo));

                    if (TaskTime.TaskParams.TaskType == 1)
                    {
                        // AdhesionType 0 lists no detail, 1 adds the brim value and 2 adds the
                        // gap.
                        TreeNode adhesionNode = node.Nodes.Add(string.Format(Trans.T("N_BRIM"), brimNames[TaskTime.TaskParams.AdhesionType]));
                        if (TaskTime.TaskParams.AdhesionType == 1)
                            adhesionNode.Nodes.Add(string.Format(Main.main.provider, Trans.T("N_BRIM_DIA"), TaskTime.TaskParams.BrimDia));
                        if (TaskTime.TaskParams.AdhesionType == 2)
                            adhesionNode.Nodes.Add(string.Format(Main.main.provider, Trans.T("N_BRIM_GAP"), TaskTime.TaskParams.BrimGap));                           
                    }

                    if (TaskTime.TaskParams.TaskType == 1)
                    {
                        TreeNode shellNode = node.Nodes.Add(Trans.T("N_SHELL"));
                        shellNode.Nodes.Add(string.Format(Main.main.provider, Trans.T("N_SHELL_WIDTH"), TaskTime.TaskParams.SkinWidth));
                        shellNode.Nodes.Add(string.Format(Main.main.provider, Trans.T("N_PERIM_COUNT"), TaskTime.TaskParams.PerimetersCount));
                        shellNode.Nodes.Add(string.Format(Trans.T("N_INFILL_PATTERN"), infillNames[TaskTime.TaskParams.InfillPattern]));
                    }

                    TreeNode statisticsNode = node.Nodes.Add(Trans.T("N_TASK_STAT"));

                    // For these printers a time is estimated for each of the four SpeedPresets
                    // rows. A row's five columns feed GetTaskTime's five speeds in order: support
                    // interface, support, perimeter, loop, infill.
                    if (TaskTime.TaskParams.PrinterType == PrinterType.DesignerClassic || TaskTime.TaskParams.PrinterType == PrinterType.DesignerX
                        || TaskTime.TaskParams.PrinterType == PrinterType.DesignerXL || TaskTime.TaskParams.PrinterType == PrinterType.DesignerXLPro || TaskTime.TaskParams.PrinterType == PrinterType.None)
                    {
                        TreeNode printTimeNode = statisticsNode.Nodes.Add(Trans.T("N_PRINT_TIME"));
                        for (int i = 0; i < 4; i++)
                        {
                            int time = GetTaskTime(TaskTime, SpeedPresets[i, 0], SpeedPresets[i, 1], SpeedPresets[i, 2], SpeedPresets[i, 3], SpeedPresets[i, 4]);
                            switch (i)
                            {
                                case 0:
                                    // Row 0 is labeled quality and row 3 draft, the reverse of the
                                    // speed combo's order. The time is split as time / 60 and time
                                    // % 60, so 126 shows as 2 and 6.
                                    printTimeNode.Nodes.Add(string.Format(Trans.T("N_PRINT_TIME_QUALITY"), time / 60, time % 60));
                                    break;
                                case 1:
                                    printTimeNode.Nodes.Add(string.Format(Trans.T("N_PRINT_TIME_STANDART"), time / 60, time % 60));
                                    break;
                                case 2:
                                    printTimeNode.Nodes.Add(string.Format(Trans.T("N_PRINT_TIME_FAST"), time / 60, time % 60));
                                    break;
                                case 3:
                                    printTimeNode.Nodes.Add(string.Format(Trans.T("N_PRINT_TIME_DRAFT"), time / 60, time % 60));
                                    break;
                            }
                        }
                    }
                    if (TaskTime.TaskParams.PrinterType == PrinterType.Designer || TaskTime.TaskParams.PrinterType == PrinterType.DesignerPRO250)
                    {
                        // The Designer printers get one estimate at the base feedrate, where every
                        // scaling factor in GetTaskTime equals 1.
                        int time = GetTaskTime(TaskTime, Main.BasicFeedrate, Main.BasicFeedrate, Main.BasicFeedrate, Main.BasicFeedrate, Main.BasicFeedrate);
                        TreeNode printTimeNode = statisticsNode.Nodes.Add(string.Format(Trans.T("N_PRINT_TIME_OLD"), time / 60, time % 60));
                    }

                    // Bit mask of the extruders that use filament. Extruder 1 adds 1 and extruder
                    // 2 adds 2, giving 1, 2 or 3, or 0 when neither is used.
                    int extruderUse = 0;
                    for (int i = 0; i < 2; i++)
                        if (TaskTime.FilamentLength[i] > 0)
                        {
                            TreeNode filamentNode = statisticsNode.Nodes.Add(string.Format(Trans.T("N_FILAMENT"), i + 1));
                            filamentNode.Nodes.Add(string.Format(Main.main.provider, Trans.T("N_LENGTH"), TaskTime.FilamentLength[i]));
                            filamentNode.Nodes.Add(string.Format(Main.main.provider, Trans.T("N_VOLUME"), TaskTime.FilamentVolume[i]));

                            extruderUse += i + 1;
                        }

                    // Shows only the material boxes for the extruders this task uses.
                    SetFilamentBoxesPos(extruderUse);

                    statisticsNode.ExpandAll();

                    node.Expand();
                }
                else
                {
                    node.Nodes.Add(Trans.T("N_OLD_FORMAT"));
                    node.Expand();
                }
            }
            catch (OutOfMemoryException)
            {
                MessageBox.Show(Trans.T("MB_MEMORY_ALLOCATION_ERROR"), Trans.T("MB_ERROR_CAPTION"), MessageBoxButtons.OK, MessageBoxIcon.Error);
            }

            // Set on the field directly so that the single Changed call below decides once whether
            // to raise the event. At 4,000,000 lines or more the model stays hidden and no event
            // is raised.
            hiddenModel = (lines.Count >= 4000000);
            Changed();
      
            // Forgets the layer view of the previous task, so the visual tab does not restore it.
            savedShowMode = -1;
            savedShowMaxLayer = -1;

            Main.main.saveButton.Enabled = true;
            buttonSave.Enabled = true;
            buttonAddQueue.Enabled = true;

            // Designer printers use no recommended materials or pauses, so those controls are
            // collapsed and disabled.
            if (TaskTime.TaskParams.PrinterType == PrinterType.Designer || TaskTime.TaskParams.PrinterType == PrinterType.DesignerPRO250)
            {
                Collapsed = true;
                taskRecMaterialsCheckBox.Enabled = false;

                editorVUC.setPauseButton.Enabled = false;
                editorVUC.setPauseLabel.Enabled = false;
            } else {
                taskRecMaterialsCheckBox.Enabled = true;
                
                editorVUC.setPauseButton.Enabled = true;
                editorVUC.setPauseLabel.Enabled = true;
            }

            editorVUC.showMode.Enabled = true;
            editorVUC.layerIndexLabel.Enabled = true;
            editorVUC.numericShowMaxLayer.Enabled = true;

            editorVUC.FillPauseList();

            SetButtonState(Main.conn.connected);

            // Switches the printer settings to the task's printer first, because the camera and
            // G-code limits below read from Main.printerSettings.
            Main.SetPrintVolume(TaskTime.TaskParams.PrinterType);
            if (Main.main.jobPreview != null)
            {
                var printerSettings = Main.printerSettings;

                // Places the camera on the front axis at 1.6 times the print volume's diagonal,
                // with X and Z at 0. Example: a 200 × 200 × 200 volume has a diagonal of √120000 ≈
                // 346.4, so Y ≈ -554.3.
                Main.main.jobPreview.userPosition = new Vector3((0 - 0.0f) * printerSettings.PrintAreaWidth,
                            -1.6f * (float)Math.Sqrt(printerSettings.PrintAreaDepth * printerSettings.PrintAreaDepth +
                            printerSettings.PrintAreaWidth * printerSettings.PrintAreaWidth +
                            printerSettings.PrintAreaHeight * printerSettings.PrintAreaHeight),
                            (0 - 0.0f) * printerSettings.PrintAreaHeight);
            }

            // Copies bed size and offsets so the G-code view matches the new printer before
            // Update3D redraws.
            Main.gcodeSettings.XMax = Main.printerSettings.XMax;
            Main.gcodeSettings.YMax = Main.printerSettings.YMax;

            Main.gcodeSettings.BedLeft = Main.printerSettings.BedLeft;
            Main.gcodeSettings.BedFront = Main.printerSettings.BedFront;

            Main.gcodeSettings.PrintAreaDepth = Main.printerSettings.PrintAreaDepth;
            Main.gcodeSettings.PrintAreaWidth = Main.printerSettings.PrintAreaWidth;
            Main.gcodeSettings.PrintAreaHeight = Main.printerSettings.PrintAreaHeight;

            Main.main.Update3D();

            Main.main.IsUserProjectName = false;

            // IsUserProjectName is cleared first, so SetAutoProjectName may replace the project
            // name.
            Main.main.stlComposer1.SetAutoProjectName();
        }
        #endregion

        /// <summary>
        /// Estimates print time from the path totals in time. Travel, pillar, retract, prime
        /// pillar, pause and warm-up totals are added unchanged. Each printed path kind is scaled
        /// by Main.BasicFeedrate / its speed: a speed equal to the base feedrate leaves it
        /// unchanged, and half of it doubles it. Each tool switch adds 5. The sum is divided by 60
        /// and rounded half up, so a total of 7,530 returns (int)(0.5 + 125.5) = 126. All five
        /// speeds must be nonzero.
        /// </summary>
        public static int GetTaskTime(PathTimeElapsedClass time, int supportIntfPathSpeed, int supportPathSpeed, int perimeterPathSpeed, int loopPathSpeed, int infillPathSpeed)
        {
            float printTime = 0;

            printTime += time.JumpPath;
            printTime += time.PillarPath;
            // Raft paths use the support speed. Further down, crown paths use the infill speed.
            printTime += time.RaftPath * Main.BasicFeedrate / supportPathSpeed;
            printTime += time.SupportInrfPath * Main.BasicFeedrate / supportIntfPathSpeed;
            printTime += time.SupportPath * Main.BasicFeedrate / supportPathSpeed;
            printTime += time.PerimeterPath * Main.BasicFeedrate / perimeterPathSpeed;
            printTime += time.LoopPath * Main.BasicFeedrate / loopPathSpeed;
            printTime += time.SolidPath * Main.BasicFeedrate / infillPathSpeed;
            printTime += time.SparseInfillPath * Main.BasicFeedrate / infillPathSpeed;
            printTime += time.StackedSparseInfillPath * Main.BasicFeedrate / infillPathSpeed;
            printTime += time.RetractPath;
            printTime += time.CrownPath * Main.BasicFeedrate / infillPathSpeed;
            printTime += time.PrimePillarPath;
            printTime += time.PausePoint;
            printTime += time.ExtruderWarmUp;
            printTime += time.SwitchCount * 5;

            return (int)(0.5 + printTime / 60);

        }


        public void SetButtonState(bool state)
        {
        }

        /// <summary>
        /// Single gate for contentChangedEvent, which stays silent while hiddenModel is true.
        /// </summary>
        private void Changed()
        {
            if(!hiddenModel)
                if (contentChangedEvent != null)
                {
                    contentChangedEvent();
                }
        }

        /// <summary>
        /// Returns the live list, not a copy. SetLines and ClearLines clear and refill this same
        /// object.
        /// </summary>
        public List<GCodeShort> getContentArray()
        {
            return lines;
        }

        private void button2_Click(object sender, EventArgs e)
        {
            Main.main.StartPrintJob();
        }

        /// <summary>
        /// Offers a copy effect for dropped files and refuses anything else.
        /// </summary>
        private void ParamsTree_DragEnter(object sender, DragEventArgs e)
        {
            if (e.Data.GetDataPresent(DataFormats.FileDrop))
                e.Effect = DragDropEffects.Copy;
            else
                e.Effect = DragDropEffects.None;
        }

        /// <summary>
        /// Opens each dropped file whose extension is a G-code or task type, compared without
        /// regard to case. The try wraps the whole loop, so the first failure shows its message and
        /// the remaining files are skipped.
        /// </summary>
        private void ParamsTree_DragDrop(object sender, DragEventArgs e)
        {
            if (e.Data.GetDataPresent(DataFormats.FileDrop))
            {
                string[] files = (string[])e.Data.GetData(DataFormats.FileDrop);
                try
                {
                    foreach (string tmp in files)
                    {
                        if (tmp.ToLower().EndsWith(".gcode") || 
                            tmp.ToLower().EndsWith(".plgx") ||
                            tmp.ToLower().EndsWith(".plg") || 
                            tmp.ToLower().EndsWith(".g") ||
                            tmp.ToLower().EndsWith(".gco"))
                            Main.main.LoadGCodeOrSTL(tmp);
                    }
                }
                catch (Exception ex)
                {
                    MessageBox.Show(ex.Message);
                }
            }
        }

        /// <summary>
        /// Expands the root of a parameter tree that was built before the control was first shown.
        /// </summary>
        private void RepetierEditor_Load(object sender, EventArgs e)
        {
            if (editorTUC.ParamsTree.Nodes.Count > 0)
                editorTUC.ParamsTree.Nodes[0].Expand();
        }


        private void sliderShowFirstLayer_ValueChanged(object sender, EventArgs e)
        {

        }

        private void sliderShowMaxLayer_ValueChanged(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Swaps the hover image on a button. The sender must be a ButtonWithCustomAlignmentClass.
        /// </summary>
        private void button1_MouseEnter(object sender, EventArgs e)
        {
            (sender as RalriFen.view.utils.ButtonWithCustomAlignmentClass).BackgroundImage = global::RalriFen.Properties.Resources.verhnie_navedenie;
        }

        private void button1_MouseLeave(object sender, EventArgs e)
        {
            (sender as RalriFen.view.utils.ButtonWithCustomAlignmentClass).BackgroundImage = global::RalriFen.Properties.Resources.verhnie_normal;
        }

        private void button1_EnabledChanged(object sender, EventArgs e)
        {

        }

        private void pictureBox1_Click(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Saves the layer view, then resets to mode 0 with all layers before switching to the task
        /// pane, so the 3D view shows the whole model there.
        /// </summary>
        private void taskButton_Click(object sender, EventArgs e)
        {
            savedShowMode = ShowMode;
            savedShowMaxLayer = ShowMaxLayer;
            ShowMode = 0;
            ShowMaxLayer = MaxLayer;
            IsVisualEditor = false;
        }

        /// <summary>
        /// Restores the saved view only if taskButton_Click saved one since the last SetLines.
        /// </summary>
        private void visualButton_Click(object sender, EventArgs e)
        {
            if (savedShowMode != -1 && savedShowMaxLayer != -1)
            {
                ShowMode = savedShowMode;
                ShowMaxLayer = savedShowMaxLayer;

            }
            IsVisualEditor = true;
        }

        /// <summary>
        /// Tooltip for the hovered queue cell. mainTimer_Tick creates it, and it is disposed when
        /// the pointer moves to another cell, leaves the tree, or the selection changes.
        /// </summary>
        private ToolTip tt;
        /// <summary>
        /// Screen snapshot of the area the tooltip will cover. Tt_Popup takes it and Tt_Draw paints
        /// it as the background.
        /// </summary>
        private Bitmap transparentToolTipBackground;
        /// <summary>
        /// Runs before the tooltip appears. For task nodes with an icon, it picks the large size
        /// for pro users or the smaller user size. It then copies the screen under toolTipLocation
        /// into transparentToolTipBackground, so Tt_Draw can paint the tip as if it were
        /// see-through. On Windows it also clears the drop-shadow class style.
        /// </summary>
        void Tt_Popup(object sender, PopupEventArgs e)
        {
            FileQueueNodeParams nodeParams = (FileQueueNodeParams)selectedSubItem.Parent.Tag;
            if (nodeParams.NodeType != FileQueueNodeType.PrintListNode && nodeParams.TaskParams.Icon != null)
            {
                if (nodeParams.TaskParams.IsProUser)
                    e.ToolTipSize = new Size(Utils.AdvToolTipWidth, Utils.AdvToolTipHeight);
                else
                    e.ToolTipSize = new Size(Utils.AdvToolTipWidth, Utils.AdvToolTipHeightUser);

                transparentToolTipBackground = new Bitmap(e.ToolTipSize.Width, e.ToolTipSize.Height);

                using (Graphics gr = Graphics.FromImage(transparentToolTipBackground))
                {
                    // The snapshot is taken before the tooltip is shown, so it holds what lies
                    // underneath.
                    gr.CopyFromScreen(treeTaskQueue.PointToScreen(toolTipLocation), new Point(0, 0), e.ToolTipSize);
                }

                // Window classes and their drop shadow are Windows only; Mono has neither.
                if (!Main.IsMono)
                {
                    // ToolTip's window handle is not public, so it is read by reflection.
                    IntPtr toolTipHandle = (IntPtr)typeof(ToolTip).GetProperty("Handle", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).GetValue(tt, null);

                    int classStyle = GetClassLong(toolTipHandle, GCL_STYLE);

                    // The bit is cleared only when it is set. The change applies to the whole
                    // tooltip window class.
                    if ((classStyle & CS_DROPSHADOW) == CS_DROPSHADOW)
                    {
                        classStyle &= ~CS_DROPSHADOW;
                        SetClassLong(toolTipHandle, GCL_STYLE, classStyle);
                    }
                }
            }
        }

        /// <summary>
        /// Called only for tooltips whose OwnerDraw was set in mainTimer_Tick, which are task nodes
        /// with an icon. Rendering is left to Utils.CoolToolTipDraw, using the snapshot from
        /// Tt_Popup.
        /// </summary>
        void Tt_Draw(object sender, DrawToolTipEventArgs e)
        {

            ShortTaskParamsClass taskParams = ((FileQueueNodeParams)selectedSubItem.Parent.Tag).TaskParams;

            Utils.CoolToolTipDraw(e, taskParams, transparentToolTipBackground);
        }

        #region Task queue methods

        /// <summary>
        /// Local queue view. Its node tree is kept identical to
        /// Main.main.netControl.ncPolygonTasks.treeNetTaskQueue. A node's twin is found by Index at
        /// level 0, and by Parent.Index then Index at level 1.
        /// </summary>
        public TreeListView treeTaskQueue;

        /// <summary>
        /// Narrows column 0 by the scroll bar width when the bar appears, and widens it back when
        /// the bar goes. Example with a 17-pixel bar: 224 becomes 207, then 224 again.
        /// </summary>
        private void treeTaskQueue_ScrollBarVisibilityChanged(object sender, EventArgs e)
        {
            TreeListView treeListView = sender as TreeListView;

            treeListView.SuspendUpdate();
            if (!scrollBarVisible && treeListView.IsVScrollVisible())
            {
                scrollBarVisible = true;
                treeListView.Columns[0].Width = treeListView.Columns[0].Width - SystemInformation.VerticalScrollBarWidth;
            }
            else if (scrollBarVisible && !treeListView.IsVScrollVisible())
            {
                scrollBarVisible = false;
                treeListView.Columns[0].Width = treeListView.Columns[0].Width + SystemInformation.VerticalScrollBarWidth;
            }
            treeListView.ResumeUpdate();
        }

        /// <summary>
        /// Column 2 cell whose delete cross is currently shown highlighted. At most one cell is
        /// highlighted at a time.
        /// </summary>
        private TreeListViewSubItem imageSubItem = null;

        /// <summary>
        /// Resets all hover state: the pending tooltip timer, any open tooltip and the highlighted
        /// cross.
        /// </summary>
        private void treeTaskQueue_MouseLeave(object sender, EventArgs e)
        {
            mainTimer.Stop();

            if (tt != null)
            {
                tt.Dispose();
                tt = null;
            }

            selectedSubItem = null;

            if (imageSubItem != null)
            {
                imageSubItem.Image = global::RalriFen.Properties.Resources._28_Menu_krestik;
                imageSubItem = null;
            }
        }

        /// <summary>
        /// Cell the tooltip refers to. mainTimer_Tick and the Tt_ handlers read the
        /// FileQueueNodeParams of its parent node.
        /// </summary>
        private TreeListViewSubItem selectedSubItem = null;
        /// <summary>
        /// Point in the tree's client area where the tooltip opens, set in treeTaskQueue_MouseMove.
        /// </summary>
        private Point toolTipLocation;
        private string toolTipText;

        /// <summary>
        /// Tracks the pointer over the queue for two purposes: highlighting the 14 × 14 delete
        /// cross in column 2, and scheduling a tooltip for cells that carry a Tag. Moving off a
        /// node, off a cell, or onto an untagged cell cancels the timer and closes any tooltip.
        /// </summary>
        private void treeTaskQueue_MouseMove(object sender, MouseEventArgs e)
        {
            TreeListViewNode node = treeTaskQueue.GetNodeAt(e.Location);

            if (node != null)
            {
                TreeListViewSubItem subItem = treeTaskQueue.GetSubItem(node, e.Location);

                if (subItem != null)
                {
                    // Column 2 holds the delete cross. A cross highlighted in another row is reset
                    // first.
                    if (subItem.Index == 2)
                    {
                        if (imageSubItem != null && imageSubItem != subItem)
                        {
                            imageSubItem.Image = global::RalriFen.Properties.Resources._28_Menu_krestik;
                            imageSubItem = null;
                        }

                        int w = 14;
                        int h = 14;
                        int x = subItem.Bounds.X;
                        // The cross box is left-aligned and vertically centered in the cell.
                        // Example: with bounds Y = 40 and height 24, y = 40 + (24 − 14) / 2 = 45,
                        // so the box spans 45 up to 59.
                        int y = subItem.Bounds.Y + (subItem.Bounds.Height - h) / 2;
                        Rectangle r = new Rectangle(x, y, w, h);

                        if (r.Contains(e.Location))
                        {
                            if (imageSubItem != subItem)
                            {
                                subItem.Image = global::RalriFen.Properties.Resources._28_Menu_krestik_select1;
                                imageSubItem = subItem;
                            }
                        }
                        else
                        {
                            if (imageSubItem != null)
                            {
                                subItem.Image = global::RalriFen.Properties.Resources._28_Menu_krestik;
                                imageSubItem = null;
                            }
                        }
                    }
                    else
                    {
                        if (imageSubItem != null)
                        {
                            imageSubItem.Image = global::RalriFen.Properties.Resources._28_Menu_krestik;

                            imageSubItem = null;
                        }
                    }

                    // Tag holds the cell's display text, and only tagged cells get tooltips.
                    if (subItem.Tag != null)
                    {
                        // Moving within the same cell keeps the timer running, so the tooltip
                        // delay restarts only when the pointer enters a new cell.
                        if (selectedSubItem != subItem)
                        {
                            mainTimer.Stop();

                            if (tt != null)
                            {
                                tt.Dispose();
                                tt = null;
                            }

                            selectedSubItem = subItem;

                            toolTipText = selectedSubItem.Tag.ToString();

                            FileQueueNodeParams taskParam = (FileQueueNodeParams)selectedSubItem.Parent.Tag;
                            if (taskParam.TaskParams.Icon != null)
                            {
                                // A tooltip that would run past the bottom of the tree opens above
                                // the node instead. Example: node bottom 130, tip height 60 and
                                // tree height 150 give 190 > 150, so the tip opens at the node's
                                // top minus 60.
                                int toolTipHeight = taskParam.TaskParams.IsProUser ? Utils.AdvToolTipHeight : Utils.AdvToolTipHeightUser;
                                if (node.Bounds.Bottom + toolTipHeight > treeTaskQueue.Bounds.Height)
                                    toolTipLocation = new Point(node.Bounds.Left, node.Bounds.Top - toolTipHeight);
                                else
                                    toolTipLocation = new Point(node.Bounds.Left, node.Bounds.Bottom);
                            }
                            else
                            {
                                toolTipLocation = new Point(node.Bounds.Left, node.Bounds.Bottom);
                            }

                            // mainTimer (500 ms) fires once, and mainTimer_Tick decides whether to
                            // show the tip.
                            mainTimer.Start();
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
        /// A right click on empty space offers print list creation. A left click re-enables
        /// dragging, arms or schedules renaming, and handles clicks on the delete cross.
        /// </summary>
        private void treeTaskQueue_MouseClick(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Right && treeTaskQueue.GetNodeAt(e.Location) == null)
            {
                contextMenuPrintList.Show(treeTaskQueue, e.Location);
            }
            else if (e.Button == MouseButtons.Left)
            {
                // BeforeExpand and BeforeCollapse turn dragging off, and the next left click turns
                // it back on.
                if (!treeTaskQueue.AllowDrag)
                    treeTaskQueue.AllowDrag = true;

                TreeListViewNode node = treeTaskQueue.GetNodeAt(e.Location);

                if (node != null)
                {
                    TreeListViewSubItem subItem = treeTaskQueue.GetSubItem(node, e.Location);

                    if (subItem != null)
                    {
                        // Columns 0 and 1 take part in renaming. BeforeSelect clears canNameEdit,
                        // so the click that selects a node only arms it. A later click on column 0
                        // starts DoubleClickTimer, and DoubleClickTimer_Tick begins the edit
                        // unless a double-click cancels it first.
                        if (node.Tag != null && ((subItem.Index == 0) || (subItem.Index == 1)))
                        {                            
                            if (!canNameEdit)
                                canNameEdit = true;
                            else if (subItem.Index == 0)                            
                            {
                                SelectedNode = node;
                                DoubleClickTimer.Start();
                            }
                        }

                        if (subItem.Index == 2)
                        {
                            // Same cross box test as in treeTaskQueue_MouseMove.
                            int w = 14;
                            int h = 14;
                            int x = subItem.Bounds.X;
                            int y = subItem.Bounds.Y + (subItem.Bounds.Height - h) / 2;
                            Rectangle r = new Rectangle(x, y, w, h);

                            if (r.Contains(e.Location))
                            {
                                FileQueueNodeParams nparams = (FileQueueNodeParams)node.Tag;

                                if (nparams.NodeType == FileQueueNodeType.PrintListNode)
                                {
                                    DialogResult res = DialogResult.Yes;

                                    // An empty print list is removed without asking.
                                    if (node.Nodes.Count > 0)
                                        res = MessageBox.Show(Trans.T("MB_DELETE_PRINTLIST_FROM_QUEUE"), Trans.T("MB_WARNING_CAPTION"), MessageBoxButtons.YesNo, MessageBoxIcon.Question);

                                    if (res == DialogResult.Yes)
                                    {
                                        // Position data is read before removal, because it is sent
                                        // with the delete message afterwards.
                                        int idx1 = node.Index;
                                        int tempLevel = node.Level;
                                        int tempIndex = node.Parent.Index;

                                        treeTaskQueue.Nodes.RemoveAt(idx1);
                                        // Removing the same index from the mirror tree keeps both
                                        // queues identical.
                                        Main.main.netControl.ncPolygonTasks.treeNetTaskQueue.Nodes.RemoveAt(idx1);

                                        try
                                        {
                                            // Each child's file is deleted only if no remaining
                                            // queue node refers to the same task. The list node is
                                            // already removed, so its own children are not
                                            // counted. File errors are ignored, and the delete
                                            // message is sent in finally in every case.
                                            foreach (TreeListViewNode nd in node.Nodes)
                                            {
                                                FileQueueNodeParams childParams = (FileQueueNodeParams)nd.Tag;
                                                if (Utils.GetTaskCopyFileName(childParams.TaskParams, treeTaskQueue.Nodes) == null)
                                                {
                                                        string path = Path.Combine(Main.main.tasksPath, childParams.FileName);
                                                        File.Delete(path);
                                                }
                                            }
                                        }
                                        catch { }
                                        finally
                                        {
                                            Main.SendQueueNodeChangerMessage(QueueNodeChangerMode.qncmDeleteNode, null, idx1, 0, tempIndex, tempLevel);
                                        }
                                    }
                                }
                                else
                                {
                                    DialogResult res = MessageBox.Show(Trans.T("MB_DELETE_TASK_FROM_QUEUE"), Trans.T("MB_WARNING_CAPTION"), MessageBoxButtons.YesNo, MessageBoxIcon.Question);

                                    if (res == DialogResult.Yes)
                                    {
                                        int idx1 = node.Index;
                                        int tempLevel = node.Level;
                                        int tempIndex = node.Parent.Index;

                                        // Root tasks are removed from the root collections. Print
                                        // list items are removed from the same-indexed list in
                                        // both trees.
                                        if (nparams.NodeType == FileQueueNodeType.TaskFileNode)
                                        {
                                            treeTaskQueue.Nodes.RemoveAt(idx1);
                                            Main.main.netControl.ncPolygonTasks.treeNetTaskQueue.Nodes.RemoveAt(idx1);
                                        }
                                        else
                                        {
                                            TreeListViewNode localList = treeTaskQueue.Nodes[node.Parent.Index];
                                            TreeListViewNode netList = Main.main.netControl.ncPolygonTasks.treeNetTaskQueue.Nodes[node.Parent.Index];

                                            localList.Nodes.RemoveAt(idx1);
                                            netList.Nodes.RemoveAt(idx1);
                                        }

                                        try
                                        {
                                            // The task file is kept while another queue node, such
                                            // as a copy inside a print list, still uses it.
                                            if (Utils.GetTaskCopyFileName(nparams.TaskParams, treeTaskQueue.Nodes) == null)
                                            {

                                                string path = Path.Combine(Main.main.tasksPath, nparams.FileName);
                                                File.Delete(path);


                                            }
                                        }
                                        catch { }
                                        finally
                                        {
                                            Main.SendQueueNodeChangerMessage(QueueNodeChangerMode.qncmDeleteNode, null, idx1, 0, tempIndex, tempLevel);
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Double-clicking a task opens it; print list headers are ignored. It also cancels the
        /// rename that the first click may have scheduled.
        /// </summary>
        private void treeTaskQueue_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            if (e.Button != MouseButtons.Left)
                return;

            TreeListViewNode node = treeTaskQueue.GetNodeAt(e.Location);
            if (node != null && node.Tag != null)
            {
                DoubleClickTimer.Stop();
                SelectedNode = null;

                FileQueueNodeParams nparams = (FileQueueNodeParams)node.Tag;

                if (nparams.NodeType != FileQueueNodeType.PrintListNode)
                {
                    // If the task's file is gone, the task is removed from both trees and the
                    // deletion is broadcast, instead of opening it.
                    if (!File.Exists(Path.Combine(Main.main.tasksPath, nparams.FileName)))
                    {
                        MessageBox.Show(Trans.T("MB_DELETED_TASK_FROM_QUEUE_ERROR"), Trans.T("MB_INFORMATION_CAPTION"), MessageBoxButtons.OK, MessageBoxIcon.Information);
                        TreeListViewNode nd = (node.Level == 0) ? Main.main.netControl.ncPolygonTasks.treeNetTaskQueue.Nodes[node.Index] : Main.main.netControl.ncPolygonTasks.treeNetTaskQueue.Nodes[node.Parent.Index].Nodes[node.Index];

                        int idx = node.Index;
                        int tempLevel = node.Level;
                        int tempIndex = node.Parent.Index;

                        node.Parent.Nodes.RemoveAt(idx);
                        nd.Parent.Nodes.RemoveAt(idx);

                        Main.SendQueueNodeChangerMessage(QueueNodeChangerMode.qncmDeleteNode, null, idx, 0, tempIndex, tempLevel);
                    }
                    else
                    {
                        // The display name passed on is the task name plus the file's extension,
                        // for example Bracket.plgx.
                        Main.main.LoadGCodeOrSTL(Path.Combine(Main.main.tasksPath, nparams.FileName), nparams.TaskName + Path.GetExtension(nparams.FileName));
                    }
                }
            }
        }

        /// <summary>
        /// The drag offers every effect, and treeTaskQueue_DragEnter narrows it to move or copy.
        /// </summary>
        private void treeTaskQueue_ItemDrag(object sender, ItemDragEventArgs e)
        {
            if (e.Button == MouseButtons.Left)
                treeTaskQueue.DoDragDrop(e.Item, DragDropEffects.All);
        }

        /// <summary>
        /// Handles two sources. Queue nodes are moved with Ctrl or copied with a plain drag, and
        /// the mirror tree is changed in step. Dropped files are checked and copied asynchronously
        /// into the tasks folder. canExpand is restored first, because DragEnter cleared it.
        /// </summary>
        private void treeTaskQueue_DragDrop(object sender, DragEventArgs e)
        {
            canExpand = true;
            Point p = treeTaskQueue.PointToClient(new Point(e.X, e.Y));

            if (e.Data.GetDataPresent(typeof(TreeListViewNode)))
            {
                int realDropPos = -1;
                int realTakePos = -1;
                int realTakeIdt = -1;
                int realTakeLvl = -1;

                TreeListViewNode draggingNode = (TreeListViewNode)e.Data.GetData(typeof(TreeListViewNode));
                TreeListViewNode dropNode = treeTaskQueue.GetNodeAt(p);

                // A move keeps nodes on their own level. A root node dropped on empty space goes
                // to the end. A node dropped on a node of the same level is inserted at
                // GetDropPos, or at the target's index when that result is negative. Any other
                // combination changes nothing and reports -1 as the drop position.
                if (e.Effect == DragDropEffects.Move)
                {
                    treeTaskQueue.SuspendUpdate();
                    Main.main.netControl.ncPolygonTasks.treeNetTaskQueue.SuspendUpdate();

                    realTakePos = draggingNode.Index;
                    realTakeIdt = draggingNode.Parent.Index;
                    realTakeLvl = draggingNode.Level;

                    // The mirror node is found by the same indices before anything is removed.
                    TreeListViewNode tempNode = (draggingNode.Level == 0) ? Main.main.netControl.ncPolygonTasks.treeNetTaskQueue.Nodes[draggingNode.Index] : Main.main.netControl.ncPolygonTasks.treeNetTaskQueue.Nodes[draggingNode.Parent.Index].Nodes[draggingNode.Index];

                    if (dropNode == null)
                    {
                        if (draggingNode.Level == 0)
                        {
                            tempNode.Remove();
                            draggingNode.Remove();

                            realDropPos = treeTaskQueue.Nodes.Add(draggingNode);

                            Main.main.netControl.ncPolygonTasks.treeNetTaskQueue.Nodes.Add(tempNode);
                        }
                    }
                    else if ((draggingNode.Level == 0 && dropNode.Level == 0) || (draggingNode.Level == 1 && dropNode.Level == 1))
                    {
                        TreeListViewNode parentNode = draggingNode.Parent;
                        TreeListViewNode parentOtherNode = tempNode.Parent;

                        int tempPos = treeTaskQueue.GetDropPos(dropNode, p);

                        if (tempPos >= 0)
                        {
                            realDropPos = tempPos;

                            // Removal comes before insertion, so the index refers to the list
                            // without the dragged node. A level-1 node is always reinserted into
                            // its own parent, whichever list the target is in.
                            tempNode.Remove();
                            draggingNode.Remove();

                            parentNode.Nodes.Insert(tempPos, draggingNode);
                            parentOtherNode.Nodes.Insert(tempPos, tempNode);
                        }
                        else
                        {
                            int tempIndex = dropNode.Index;
                            realDropPos = tempIndex;

                            tempNode.Remove();
                            draggingNode.Remove();

                            parentNode.Nodes.Insert(tempIndex, draggingNode);
                            parentOtherNode.Nodes.Insert(tempIndex, tempNode);
                        }
                    }

                    treeTaskQueue.ResumeUpdate();
                    Main.main.netControl.ncPolygonTasks.treeNetTaskQueue.ResumeUpdate();

                    Main.SendQueueNodeChangerMessage(QueueNodeChangerMode.qncmRearrangeNode, null, realTakePos, realDropPos, realTakeIdt, realTakeLvl);
                }
                else if (e.Effect == DragDropEffects.Copy)
                {
                    // Mirror nodes for the source and the target, looked up by the same indices.
                    TreeListViewNode srcNode = (draggingNode.Level == 0) ? Main.main.netControl.ncPolygonTasks.treeNetTaskQueue.Nodes[draggingNode.Index] : Main.main.netControl.ncPolygonTasks.treeNetTaskQueue.Nodes[draggingNode.Parent.Index].Nodes[draggingNode.Index];
                    TreeListViewNode dstNode = (dropNode == null) ? null : (dropNode.Level == 0) ? Main.main.netControl.ncPolygonTasks.treeNetTaskQueue.Nodes[dropNode.Index] : Main.main.netControl.ncPolygonTasks.treeNetTaskQueue.Nodes[dropNode.Parent.Index].Nodes[dropNode.Index];

                    FileQueueNodeParams dragParams = (FileQueueNodeParams)draggingNode.Tag;
                    FileQueueNodeParams dropParams = (dropNode == null) ? null : (FileQueueNodeParams)dropNode.Tag;

                    // A print list item dropped on empty space or on a plain task becomes a
                    // standalone queued task. If a root copy of it already exists, that copy is
                    // selected and reported instead.
                    if ((dropNode == null && dragParams.NodeType == FileQueueNodeType.PrintListItemNode) ||
                        (dropNode != null && dropParams.NodeType == FileQueueNodeType.TaskFileNode && dragParams.NodeType == FileQueueNodeType.PrintListItemNode))
                    {
                        TreeListViewNode taskCopyNode = Utils.GetRootTaskCopyFileName(dragParams.TaskParams, treeTaskQueue.Nodes);
                        if (taskCopyNode != null)
                        {
                            taskCopyNode.Selected = true;
                            MessageBox.Show(string.Format(Trans.T("MB_QUEUE_ITEM_EXIST"), ((FileQueueNodeParams)taskCopyNode.Tag).TaskName), Trans.T("MB_INFORMATION_CAPTION"), MessageBoxButtons.OK, MessageBoxIcon.Information);
                        }
                        else
                        {
                            treeTaskQueue.SuspendUpdate();
                            Main.main.netControl.ncPolygonTasks.treeNetTaskQueue.SuspendUpdate();

                            FileInfo fi = new FileInfo(Path.Combine(Main.main.tasksPath, dragParams.FileName));
                            // Both trees receive a node built from the same file and name.
                            Main.InsertFileNameToTreeListView(treeTaskQueue, fi, dragParams.TaskName);
                            Main.InsertFileNameToTreeListView(Main.main.netControl.ncPolygonTasks.treeNetTaskQueue, fi, dragParams.TaskName);

                            treeTaskQueue.ResumeUpdate();
                            Main.main.netControl.ncPolygonTasks.treeNetTaskQueue.ResumeUpdate();
                        }
                    }
                    else
                    {
                        if (dropNode != null)
                        {
                            treeTaskQueue.SuspendUpdate();
                            Main.main.netControl.ncPolygonTasks.treeNetTaskQueue.SuspendUpdate();

                            // One Guid is shared so the new print list item has the same id in
                            // both trees. The mirror is changed only if the local add succeeded.
                            Guid uid = Guid.NewGuid();

                            if (Main.PrintListItemAdd(treeTaskQueue, draggingNode, dropNode, uid))
                                Main.PrintListItemAdd(Main.main.netControl.ncPolygonTasks.treeNetTaskQueue, srcNode, dstNode, uid);

                            treeTaskQueue.ResumeUpdate();
                            Main.main.netControl.ncPolygonTasks.treeNetTaskQueue.ResumeUpdate();
                        }
                    }
                    // Every copy operation ends by broadcasting the full queue list.
                    Main.SendQueueNodeChangerMessage(QueueNodeChangerMode.qncmPrintListOperation, CommonUtil.GetString(Main.GetQueueListBasic()), 0, 0, 0, 0);
                }
            }
            else if (e.Data.GetDataPresent(DataFormats.FileDrop))
            {
                string[] files = (string[])e.Data.GetData(DataFormats.FileDrop);
                foreach (string str in files)
                {
                    string lowerName = str.ToLower();
                    // Only .plg, .plgx and .gcode files join the queue; other dropped files are
                    // skipped.
                    if (lowerName.EndsWith(".plg") || lowerName.EndsWith(".plgx") || lowerName.EndsWith(".gcode"))
                    {
                        if (!Directory.Exists(Main.main.tasksPath))
                            Directory.CreateDirectory(Main.main.tasksPath);

                        FileInfo fi;
                        if (File.Exists(str))
                        {
                            fi = new FileInfo(str);

                            string pathRoot = Path.GetPathRoot(str);
                            // A copy needs the file size plus 10 MiB (10,485,760 bytes) free on
                            // the source file's drive, so a 50 MiB file needs 60 MiB free. If
                            // space is short or the file is missing, the whole drop stops,
                            // including files not yet handled.
                            long spareBytes = 10 * 1024 * 1024;
                            long FileSize = fi.Length;
                            long FreeSpaceDisk = Main.GetTotalFreeSpace(pathRoot);
                            if (FreeSpaceDisk < FileSize + spareBytes)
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

                        bool isConfigExists = false;

                        RalriFen.view.utils.ShortTaskParamsClass taskParamsShort = Main.GetGCodeParams(str);

                        if (taskParamsShort != null)
                        {
                            // Files that carry a Guid are checked against the queue. If a node
                            // with the same task exists, it is selected, its print list is
                            // expanded and the file is not copied again.
                            if (taskParamsShort.Guid != Guid.Empty)
                            {
                                TreeListViewNode nd = Utils.GetTaskCopyFileName(taskParamsShort, treeTaskQueue.Nodes);
                                if (nd != null)
                                {
                                    isConfigExists = true;

                                    nd.Selected = true;
                                    FileQueueNodeParams itemParams = (FileQueueNodeParams)nd.Tag;
                                    if (itemParams.NodeType == FileQueueNodeType.PrintListItemNode)
                                        nd.Parent.Expand();

                                    MessageBox.Show(string.Format(Trans.T("MB_QUEUE_ITEM_EXIST"), itemParams.TaskName), Trans.T("MB_INFORMATION_CAPTION"), MessageBoxButtons.OK, MessageBoxIcon.Information);
                                }
                            }
                        }

                        if (!isConfigExists)
                        {
                            // Picks a free name in the tasks folder: part.plgx, then part(1).plgx,
                            // part(2).plgx and so on.
                            string dstPath = Path.Combine(Main.main.tasksPath, Path.GetFileName(str));
                            int idx = 1;
                            while (true)
                            {
                                if (!File.Exists(dstPath))
                                    break;
                                else
                                {
                                    dstPath = Path.Combine(Main.main.tasksPath, string.Format("{0}({1}){2}", Path.GetFileNameWithoutExtension(str), idx, Path.GetExtension(str)));
                                    idx++;
                                }
                            }

                            // The copy runs asynchronously. The writer is listed in
                            // DelayedDeleteTaskList until Fw_FileSaveAsyncProgress reports the
                            // end, and only then are queue nodes added.
                            FileWriteAsyncClass fw = new FileWriteAsyncClass(dstPath, str, false, null, null, null, false);
                            Main.main.DelayedDeleteTaskList.Add(fw);
                            fw.FileSaveAsyncProgress += new FileSaveAsyncEventHandler(Fw_FileSaveAsyncProgress);
                            Main.main.animatedPP.SetInfoLabelText(string.Format(Trans.T("INFO_FILE_WRITING"), Path.GetFileName(dstPath)), 
                                                                  ProgressID.PLG_FILE_WRITE, fw.UUID);
                            fw.StartFileWriteAsync();
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Marks a drag in progress so nodes do not expand under the pointer, and picks the effect.
        /// </summary>
        private void treeTaskQueue_DragEnter(object sender, DragEventArgs e)
        {
            canExpand = false;

            if (e.Data.GetDataPresent(typeof(TreeListViewNode)))
            {
                // Bit 8 of KeyState is the Ctrl key (Mono leaves it out, so the modifier keys count
                // too). A Ctrl-drag moves nodes; a plain drag copies, which adds an item to a print
                // list or lifts it out as a task.
                if (((e.KeyState & 8) == 8 || (Control.ModifierKeys & Keys.Control) == Keys.Control) && ((e.AllowedEffect & DragDropEffects.Move) == DragDropEffects.Move))
                    e.Effect = DragDropEffects.Move;
                else
                    e.Effect = DragDropEffects.Copy;
            }
            else if (e.Data.GetDataPresent(DataFormats.FileDrop))
                e.Effect = DragDropEffects.Copy;
        }
        
        /// <summary>
        /// Re-allows expansion after the drag leaves and sets the main window's Mode to pmPrint.
        /// </summary>
        private void treeTaskQueue_DragLeave(object sender, EventArgs e)
        {
            canExpand = true;
            Main.main.Mode = PolygonMode.pmPrint;
        }

        private void treeTaskQueue_BeforeSelect(object sender, ObjectCancelEventArgs e)
        {
            canNameEdit = false;
        }

        /// <summary>
        /// Applies a finished rename to the node's params, its text and its Tag, which is the
        /// tooltip text. It then does the same for the matching cell of the mirror node and
        /// broadcasts the new name with the node's position.
        /// </summary>
        private void treeTaskQueue_AfterLabelEdit(object sender, ObjectEditEventArgs e)
        {
            if (e.Object != null)
            {
                string newName = e.Label;

                TreeListViewSubItem subitm = e.Object as TreeListViewSubItem;
                TreeListViewNode node = subitm.Parent;

                FileQueueNodeParams nparams = (FileQueueNodeParams)node.Tag;
                nparams.TaskName = newName;

                subitm.Text = newName;
                subitm.Tag = newName;

                TreeListViewNode nd = (node.Level == 0) ? Main.main.netControl.ncPolygonTasks.treeNetTaskQueue.Nodes[node.Index] : Main.main.netControl.ncPolygonTasks.treeNetTaskQueue.Nodes[node.Parent.Index].Nodes[node.Index];
                TreeListViewSubItem subitm1 = nd.SubItems[subitm.Index];

                FileQueueNodeParams nparams1 = (FileQueueNodeParams)nd.Tag;
                nparams1.TaskName = newName;

                subitm1.Text = newName;
                subitm1.Tag = newName;

                Main.SendQueueNodeChangerMessage(QueueNodeChangerMode.qncmRenameNode, newName, node.Index, 0, node.Parent.Index, node.Level);
            }
        }


        /// <summary>
        /// Expansion is refused during a drag. Any expand or collapse also disarms renaming and
        /// turns dragging off until the next left click.
        /// </summary>
        private void treeTaskQueue_BeforeExpand(object sender, ObjectCancelEventArgs e)
        {
            e.Cancel = !canExpand;
       
            canNameEdit = false;
            treeTaskQueue.AllowDrag = false;
        }

        private void treeTaskQueue_BeforeCollapse(object sender, ObjectCancelEventArgs e)
        {
            canNameEdit = false;
            treeTaskQueue.AllowDrag = false;
        }

        /// <summary>
        /// Closes any open tooltip when the selection changes.
        /// </summary>
        private void treeTaskQueue_ItemSelectionChanged(object sender, ObjectEventArgs e)
        {
            if (tt != null)
            {
                tt.Dispose();
                tt = null;
            }
        }


        #endregion Task queue methods

        /// <summary>
        /// One-shot: the timer stops itself, then shows a tooltip only if the hovered cell has
        /// something to add. That is an icon card for task nodes, any cell past column 0, or column
        /// 0 text that is cut off (TextRect narrower than TextSize). Only the icon card is
        /// owner-drawn; the others are plain text tips.
        /// </summary>
        private void mainTimer_Tick(object sender, System.EventArgs e)
        {
            mainTimer.Stop();

            FileQueueNodeParams taskParam = (FileQueueNodeParams)selectedSubItem.Parent.Tag;

            if (taskParam.NodeType != FileQueueNodeType.PrintListNode && taskParam.TaskParams.Icon != null ||
                selectedSubItem.Index > 0 || selectedSubItem.TextRect.Width < selectedSubItem.TextSize.Width)
            {
                tt = new ToolTip();
                tt.OwnerDraw = taskParam.NodeType != FileQueueNodeType.PrintListNode && taskParam.TaskParams.Icon != null;
                tt.Popup += new PopupEventHandler(Tt_Popup);
                tt.Draw += new DrawToolTipEventHandler(Tt_Draw);
                tt.Show(toolTipText, treeTaskQueue, toolTipLocation);
            }
        }

        /// <summary>
        /// Fires when no double-click followed the second click, and starts the rename of
        /// SelectedNode.
        /// </summary>
        private void DoubleClickTimer_Tick(object sender, EventArgs e)
        {
            canNameEdit = false;

            DoubleClickTimer.Stop();

            SelectedNode.BeginEdit();
        }

        /// <summary>
        /// Creates an empty print list in both trees under one shared Guid, then broadcasts the
        /// full queue list.
        /// </summary>
        private void printListCreateToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Guid uid = Guid.NewGuid();

            Main.CreateEmptyPrintList(treeTaskQueue, uid);
            Main.CreateEmptyPrintList(Main.main.netControl.ncPolygonTasks.treeNetTaskQueue, uid);

            List<string> fileNameArray = Main.GetQueueListBasic();

            Main.SendQueueNodeChangerMessage(QueueNodeChangerMode.qncmPrintListOperation, CommonUtil.GetString(fileNameArray), 0, 0, 0, 0);
        }

        /// <summary>
        /// Clicking the header toggles the recommended-materials block.
        /// </summary>
        private void headPanel_Click(object sender, EventArgs e)
        {
            Collapsed = !Collapsed;
        }

        private void taskRecMaterialsCheckBox_CheckedChanged(object sender, EventArgs e)
        {
            Collapsed = !taskRecMaterialsCheckBox.Checked;
        }

        /// <summary>
        /// Progress callback of a queue file copy. 0xffff and 0xfffe end the copy: the writer
        /// leaves DelayedDeleteTaskList, DeleteSourceFile is called and the progress text is
        /// hidden. On 0xffff, a file that is not a rewrite gets a node in both trees and a new-node
        /// broadcast. On 0xfffe an error message is shown. Any other value goes to the progress
        /// display.
        /// </summary>
        void Fw_FileSaveAsyncProgress(object sender, int e)
        {
            FileWriteAsyncClass fw = sender as FileWriteAsyncClass;

            if (e == 0xffff || e == 0xfffe)
            {
                Main.main.DelayedDeleteTaskList.Remove(fw);                
                fw.DeleteSourceFile();
                Main.main.animatedPP.HideInfoText(ProgressID.PLG_FILE_WRITE, fw.UUID);
                if (e == 0xffff)
                {
                    if (!fw.Rewriting)
                    {
                        FileInfo fi = new FileInfo(fw.FileName);

                        treeTaskQueue.SuspendUpdate();
                        Main.main.netControl.ncPolygonTasks.treeNetTaskQueue.SuspendUpdate();

                        Main.InsertFileNameToTreeListView(treeTaskQueue, fi, "");
                        Main.InsertFileNameToTreeListView(Main.main.netControl.ncPolygonTasks.treeNetTaskQueue, fi, "");

                        treeTaskQueue.ResumeUpdate();
                        Main.main.netControl.ncPolygonTasks.treeNetTaskQueue.ResumeUpdate();

                        Main.SendQueueNodeChangerMessage(QueueNodeChangerMode.qncmNewNode, fi.FullName, 0, 0, 0, 0);
                    }
                }
                else
                {
                    MessageBox.Show(Trans.T("MB_FILE_SAVE_ERROR"), Trans.T("MB_ERROR_CAPTION"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
            else
            {
                Main.main.animatedPP.SetInfoProgress(e, ProgressID.PLG_FILE_WRITE, fw.UUID);
            }
        }

        private void buttonSave_MouseEnter(object sender, EventArgs e)
        {
            (sender as RalriFen.view.utils.ButtonWithCustomAlignmentClass).BackgroundImage = global::RalriFen.Properties.Resources.button_save_select;
        }

        private void buttonSave_MouseLeave(object sender, EventArgs e)
        {
            (sender as RalriFen.view.utils.ButtonWithCustomAlignmentClass).BackgroundImage = global::RalriFen.Properties.Resources.button_save_image;
        }

        /// <summary>
        /// Stores the recommended settings into taskParams before handing over to
        /// Main.main.saveButton_Click. UseRecParams is true only when the block is expanded.
        /// </summary>
        private void buttonSave_Click(object sender, EventArgs e)
        {
            taskParams.UseRecParams = !Collapsed;
            taskParams.RecFil1 = Main.main.filament_list.GetFilament(filament1Combo.Text);
            taskParams.RecFil2 = Main.main.filament_list.GetFilament(filament2Combo.Text);
            taskParams.RecSpeed = printSpeedCombo.SelectedIndex;

            Main.main.saveButton_Click(null, null);
        }

        private void buttonAddQueue_MouseEnter(object sender, EventArgs e)
        {
            (sender as RalriFen.view.utils.ButtonWithCustomAlignmentClass).BackgroundImage = global::RalriFen.Properties.Resources.button_add_stl_select;
        }

        private void buttonAddQueue_MouseLeave(object sender, EventArgs e)
        {
            (sender as RalriFen.view.utils.ButtonWithCustomAlignmentClass).BackgroundImage = global::RalriFen.Properties.Resources.button_add_stl_image;
        }

        /// <summary>
        /// Adds the current task file to the queue. It stores the recommended settings as
        /// buttonSave_Click does, checks that the G-code file exists and that its drive has the
        /// file size plus 10 MiB free, and skips tasks already queued. It then copies the file
        /// asynchronously under a free name derived from the task name, and
        /// Fw_FileSaveAsyncProgress adds the nodes when the copy ends.
        /// </summary>
        private void buttonAddQueue_Click(object sender, EventArgs e)
        {
            taskParams.UseRecParams = !Collapsed;
            taskParams.RecFil1 = Main.main.filament_list.GetFilament(filament1Combo.Text);
            taskParams.RecFil2 = Main.main.filament_list.GetFilament(filament2Combo.Text);
            taskParams.RecSpeed = printSpeedCombo.SelectedIndex;

            if (!Directory.Exists(Main.main.tasksPath))
                Directory.CreateDirectory(Main.main.tasksPath);

            if (File.Exists(Main.main.gCode_filename))
            {
                var fi = new FileInfo(Main.main.gCode_filename);

                var pathRoot = Path.GetPathRoot(Main.main.gCode_filename);
                var spareBytes = 10 * 1024 * 1024;
                var FileSize = fi.Length;
                var FreeSpaceDisk = Main.GetTotalFreeSpace(pathRoot);
                if( FreeSpaceDisk < FileSize + spareBytes )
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

            bool isConfigExists = false;

            // Duplicate detection needs the new params format and a non-empty Guid; other tasks
            // are always copied.
            if (taskParams.NewParamsType && taskParams.Guid != Guid.Empty)
            {
                TreeListViewNode nd = Utils.GetTaskCopyFileName(taskParams, treeTaskQueue.Nodes);
                if (nd != null)
                {
                    isConfigExists = true;

                    nd.Selected = true;
                    FileQueueNodeParams itemParams = (FileQueueNodeParams)nd.Tag;
                    if (itemParams.NodeType == FileQueueNodeType.PrintListItemNode)
                        nd.Parent.Expand();

                    MessageBox.Show(string.Format(Trans.T("MB_QUEUE_ITEM_EXIST"), itemParams.TaskName), Trans.T("MB_INFORMATION_CAPTION"), MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
            }

            if (!isConfigExists)
            {
                string dstPath = Path.Combine(Main.main.tasksPath, Main.main.TaskName);
                int idx = 1;
                while (true)
                {
                    if (!File.Exists(dstPath))
                        break;
                    else
                    {
                        // Same numbering as for dropped files, for example Bracket.plgx, then
                        // Bracket(1).plgx.
                        dstPath = Path.Combine(Main.main.tasksPath, string.Format("{0}({1}){2}", Path.GetFileNameWithoutExtension(Main.main.TaskName), idx, Path.GetExtension(Main.main.TaskName)));
                        idx++;
                    }
                }

                // Unlike a dropped file, this copy is given the task statistics, the recommended
                // settings and the pause list.
                FileWriteAsyncClass fw = new FileWriteAsyncClass(dstPath, Main.main.gCode_filename, false, Main.main.editor.TaskTime, TaskParams, Main.main.pauseList, false);
                Main.main.DelayedDeleteTaskList.Add(fw);
                fw.FileSaveAsyncProgress += new FileSaveAsyncEventHandler(Fw_FileSaveAsyncProgress);
                Main.main.animatedPP.SetInfoLabelText(string.Format(Trans.T("INFO_FILE_WRITING"), Path.GetFileName(dstPath)),
                                                      ProgressID.PLG_FILE_WRITE, fw.UUID);
                fw.StartFileWriteAsync();

                // The task is marked saved as soon as the copy starts, not when it finishes.
                Main.main.GCodeSaved = true;
            }
        }

        #region Component Designer generated code

        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Releases the components created by InitializeComponent, including the two timers and the
        /// context menu.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #endregion
    }

}
