using LidorSystems.IntegralUI;
using LidorSystems.IntegralUI.Style;
using LidorSystems.IntegralUI.Lists.Style;
using RalriFen.view.utils;
using System.Globalization;
using System.Drawing;
using System.Windows.Forms;
using LidorSystems.IntegralUI.Lists;
using System.ComponentModel;

namespace RalriFen.view
{
    partial class RepetierEditor
    {
        public static readonly int[,] SpeedPresets = new[,]
                                                         {
                                                             {20, 20, 20, 20, 20},
                                                             {20, 60, 20, 20, 60},
                                                             {30, 80, 30, 30, 80},
                                                             {60, 80, 60, 60, 80}
                                                         };

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            LidorSystems.IntegralUI.Style.BackgroundProcessStyle backgroundProcessStyle1 = new LidorSystems.IntegralUI.Style.BackgroundProcessStyle();
            LidorSystems.IntegralUI.Style.BorderCornerShape borderCornerShape1 = new LidorSystems.IntegralUI.Style.BorderCornerShape();
            LidorSystems.IntegralUI.Lists.Style.TreeListViewColorStyle treeListViewColorStyle1 = new LidorSystems.IntegralUI.Lists.Style.TreeListViewColorStyle();
            LidorSystems.IntegralUI.Lists.Style.ListColumnFormatStyle listColumnFormatStyle1 = new LidorSystems.IntegralUI.Lists.Style.ListColumnFormatStyle();
            LidorSystems.IntegralUI.Style.BorderCornerShape borderCornerShape2 = new LidorSystems.IntegralUI.Style.BorderCornerShape();
            LidorSystems.IntegralUI.Lists.TreeListViewColumn treeListViewColumn1 = new LidorSystems.IntegralUI.Lists.TreeListViewColumn();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(RepetierEditor));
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
            this.contextMenuPrintList = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.printListCreateToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.DoubleClickTimer = new System.Windows.Forms.Timer(this.components);
            this.mainTimer = new System.Windows.Forms.Timer(this.components);
            this.saveJobDialog = new System.Windows.Forms.SaveFileDialog();
            this.panelControls = new RalriFen.view.utils.PanelWithDoubleBuffer();
            this.panelWithDoubleBuffer1 = new RalriFen.view.utils.PanelWithDoubleBuffer();
            this.gcodePanel = new RalriFen.view.utils.PanelWithDoubleBuffer();
            this.editorSplitContainer = new System.Windows.Forms.SplitContainer();
            this.bottomPanel = new RalriFen.view.utils.PanelWithDoubleBuffer();
            this.queuePanel = new RalriFen.view.utils.PanelWithDoubleBuffer();
            this.treeTaskQueue = new LidorSystems.IntegralUI.Lists.TreeListView();
            this.queueHeaderPanel = new RalriFen.view.utils.PanelWithDoubleBuffer();
            this.queueLabel = new System.Windows.Forms.Label();
            this.pictureBox4 = new System.Windows.Forms.PictureBox();
            this.pictureBox5 = new System.Windows.Forms.PictureBox();
            this.buttonsPanel = new RalriFen.view.utils.PanelWithDoubleBuffer();
            this.tableLayoutPanel2 = new System.Windows.Forms.TableLayoutPanel();
            this.buttonAddQueue = new RalriFen.view.utils.ButtonWithCustomAlignmentClass();
            this.buttonSave = new RalriFen.view.utils.ButtonWithCustomAlignmentClass();
            this.materialsPanel = new RalriFen.view.utils.PanelWithDoubleBuffer();
            this.materialLabel = new System.Windows.Forms.Label();
            this.speedLabel = new System.Windows.Forms.Label();
            this.printSpeedCombo = new RalriFen.view.utils.CustomComboBoxBN();
            this.filament2Combo = new RalriFen.view.utils.CustomComboBoxBN();
            this.filament1Combo = new RalriFen.view.utils.CustomComboBoxBN();
            this.headPanel = new RalriFen.view.utils.PanelWithDoubleBuffer();
            this.taskRecMaterialsCheckBox = new RalriFen.view.utils.CustomCheckBox();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.pictureBox3 = new System.Windows.Forms.PictureBox();
            this.visualButton = new RalriFen.view.utils.ButtonWithCustomAlignmentClass();
            this.taskButton = new RalriFen.view.utils.ButtonWithCustomAlignmentClass();
            this.panelWithDoubleBuffer3 = new RalriFen.view.utils.PanelWithDoubleBuffer();
            this.panelWithDoubleBuffer2 = new RalriFen.view.utils.PanelWithDoubleBuffer();
            this.contextMenuPrintList.SuspendLayout();
            this.panelControls.SuspendLayout();
            this.panelWithDoubleBuffer1.SuspendLayout();
            this.gcodePanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.editorSplitContainer)).BeginInit();
            this.editorSplitContainer.Panel2.SuspendLayout();
            this.editorSplitContainer.SuspendLayout();
            this.bottomPanel.SuspendLayout();
            this.queuePanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.treeTaskQueue)).BeginInit();
            this.queueHeaderPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox4)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox5)).BeginInit();
            this.buttonsPanel.SuspendLayout();
            this.tableLayoutPanel2.SuspendLayout();
            this.materialsPanel.SuspendLayout();
            this.headPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox3)).BeginInit();
            this.SuspendLayout();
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
            // DoubleClickTimer
            // 
            this.DoubleClickTimer.Tick += new System.EventHandler(this.DoubleClickTimer_Tick);
            // 
            // mainTimer
            // 
            this.mainTimer.Interval = 500;
            this.mainTimer.Tick += new System.EventHandler(this.mainTimer_Tick);
            // 
            // saveJobDialog
            // 
            this.saveJobDialog.DefaultExt = "plgx";
            this.saveJobDialog.Filter = "GCode|*.plgx|All files|*.*";
            this.saveJobDialog.Title = "Save G-Code";
            // 
            // panelControls
            // 
            this.panelControls.BackColor = System.Drawing.Color.Gainsboro;
            this.panelControls.Controls.Add(this.panelWithDoubleBuffer1);
            this.panelControls.Controls.Add(this.panelWithDoubleBuffer3);
            this.panelControls.Controls.Add(this.panelWithDoubleBuffer2);
            this.panelControls.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelControls.DoubleBuffer = true;
            this.panelControls.IsMyBackgroundDraw = false;
            this.panelControls.LeftBottomImage = null;
            this.panelControls.Location = new System.Drawing.Point(0, 0);
            this.panelControls.Margin = new System.Windows.Forms.Padding(0);
            this.panelControls.Name = "panelControls";
            this.panelControls.Padding = new System.Windows.Forms.Padding(13, 20, 13, 13);
            this.panelControls.RightBottomImage = null;
            this.panelControls.Size = new System.Drawing.Size(365, 800);
            this.panelControls.TabIndex = 1;
            // 
            // panelWithDoubleBuffer1
            // 
            this.panelWithDoubleBuffer1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.panelWithDoubleBuffer1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(235)))), ((int)(((byte)(235)))), ((int)(((byte)(235)))));
            this.panelWithDoubleBuffer1.Controls.Add(this.gcodePanel);
            this.panelWithDoubleBuffer1.Controls.Add(this.visualButton);
            this.panelWithDoubleBuffer1.Controls.Add(this.taskButton);
            this.panelWithDoubleBuffer1.DoubleBuffer = true;
            this.panelWithDoubleBuffer1.Font = new System.Drawing.Font("Trebuchet MS", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.panelWithDoubleBuffer1.IsMyBackgroundDraw = false;
            this.panelWithDoubleBuffer1.LeftBottomImage = null;
            this.panelWithDoubleBuffer1.Location = new System.Drawing.Point(13, 30);
            this.panelWithDoubleBuffer1.Name = "panelWithDoubleBuffer1";
            this.panelWithDoubleBuffer1.RightBottomImage = null;
            this.panelWithDoubleBuffer1.Size = new System.Drawing.Size(339, 749);
            this.panelWithDoubleBuffer1.TabIndex = 0;
            // 
            // gcodePanel
            // 
            this.gcodePanel.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.gcodePanel.Controls.Add(this.editorSplitContainer);
            this.gcodePanel.DoubleBuffer = true;
            this.gcodePanel.IsMyBackgroundDraw = false;
            this.gcodePanel.LeftBottomImage = null;
            this.gcodePanel.Location = new System.Drawing.Point(0, 54);
            this.gcodePanel.Name = "gcodePanel";
            this.gcodePanel.RightBottomImage = null;
            this.gcodePanel.Size = new System.Drawing.Size(339, 695);
            this.gcodePanel.TabIndex = 41;
            // 
            // editorSplitContainer
            // 
            this.editorSplitContainer.Dock = System.Windows.Forms.DockStyle.Fill;
            this.editorSplitContainer.FixedPanel = System.Windows.Forms.FixedPanel.Panel2;
            this.editorSplitContainer.Location = new System.Drawing.Point(0, 0);
            this.editorSplitContainer.Name = "editorSplitContainer";
            this.editorSplitContainer.Orientation = System.Windows.Forms.Orientation.Horizontal;
            // 
            // editorSplitContainer.Panel2
            // 
            this.editorSplitContainer.Panel2.Controls.Add(this.bottomPanel);
            this.editorSplitContainer.Size = new System.Drawing.Size(339, 695);
            this.editorSplitContainer.SplitterDistance = 350;
            this.editorSplitContainer.TabIndex = 0;
            // 
            // bottomPanel
            // 
            this.bottomPanel.Controls.Add(this.queuePanel);
            this.bottomPanel.Controls.Add(this.queueHeaderPanel);
            this.bottomPanel.Controls.Add(this.buttonsPanel);
            this.bottomPanel.Controls.Add(this.materialsPanel);
            this.bottomPanel.Controls.Add(this.headPanel);
            this.bottomPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.bottomPanel.DoubleBuffer = true;
            this.bottomPanel.IsMyBackgroundDraw = false;
            this.bottomPanel.LeftBottomImage = null;
            this.bottomPanel.Location = new System.Drawing.Point(0, 0);
            this.bottomPanel.Name = "bottomPanel";
            this.bottomPanel.RightBottomImage = null;
            this.bottomPanel.Size = new System.Drawing.Size(339, 341);
            this.bottomPanel.TabIndex = 53;
            // 
            // queuePanel
            // 
            this.queuePanel.Controls.Add(this.treeTaskQueue);
            this.queuePanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.queuePanel.DoubleBuffer = false;
            this.queuePanel.IsMyBackgroundDraw = false;
            this.queuePanel.LeftBottomImage = null;
            this.queuePanel.Location = new System.Drawing.Point(0, 191);
            this.queuePanel.Name = "queuePanel";
            this.queuePanel.RightBottomImage = null;
            this.queuePanel.Size = new System.Drawing.Size(339, 150);
            this.queuePanel.TabIndex = 56;
            // 
            // treeTaskQueue
            // 
            this.treeTaskQueue.AllowDrag = true;
            this.treeTaskQueue.AllowDrop = true;
            this.treeTaskQueue.AllowMouseHover = false;
            this.treeTaskQueue.AllowSubItemSelection = false;
            this.treeTaskQueue.ApplyFocusStyle = false;
            backgroundProcessStyle1.BorderCornerRadius = 1;
            borderCornerShape1.BottomLeft = ((LidorSystems.IntegralUI.Style.CornerShape)(2));
            borderCornerShape1.BottomRight = ((LidorSystems.IntegralUI.Style.CornerShape)(2));
            borderCornerShape1.TopLeft = ((LidorSystems.IntegralUI.Style.CornerShape)(2));
            borderCornerShape1.TopRight = ((LidorSystems.IntegralUI.Style.CornerShape)(2));
            backgroundProcessStyle1.BorderCornerShape = borderCornerShape1;
            backgroundProcessStyle1.Padding = new System.Windows.Forms.Padding(0);
            this.treeTaskQueue.BackgroundProcessStyle = backgroundProcessStyle1;
            treeListViewColorStyle1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(235)))), ((int)(((byte)(235)))), ((int)(((byte)(235)))));
            treeListViewColorStyle1.FillStyle = ((LidorSystems.IntegralUI.Style.FillStyle)(0));
            treeListViewColorStyle1.TextColor = System.Drawing.Color.FromArgb(((int)(((byte)(62)))), ((int)(((byte)(62)))), ((int)(((byte)(62)))));
            this.treeTaskQueue.ColorStyle = treeListViewColorStyle1;
            listColumnFormatStyle1.BorderCornerRadius = 1;
            borderCornerShape2.BottomLeft = ((LidorSystems.IntegralUI.Style.CornerShape)(2));
            borderCornerShape2.BottomRight = ((LidorSystems.IntegralUI.Style.CornerShape)(2));
            borderCornerShape2.TopLeft = ((LidorSystems.IntegralUI.Style.CornerShape)(2));
            borderCornerShape2.TopRight = ((LidorSystems.IntegralUI.Style.CornerShape)(2));
            listColumnFormatStyle1.BorderCornerShape = borderCornerShape2;
            listColumnFormatStyle1.BorderLineStyle = ((LidorSystems.IntegralUI.Style.LineStyle)(0));
            listColumnFormatStyle1.BorderVisibility = ((LidorSystems.IntegralUI.Style.BorderVisibility)(4));
            listColumnFormatStyle1.DataFormatInfo = new System.Globalization.CultureInfo("ru-RU");
            this.treeTaskQueue.ColumnFormatStyle = listColumnFormatStyle1;
            treeListViewColumn1.FooterRect = ((System.Drawing.RectangleF)(resources.GetObject("treeListViewColumn1.FooterRect")));
            treeListViewColumn1.FooterText = "Footer 1";
            listColumnFormatStyle2.DataFormatInfo = new System.Globalization.CultureInfo("ru-RU");
            listColumnFormatStyle2.FooterFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            listColumnFormatStyle2.HeaderFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            treeListViewColumn1.FormatStyle = listColumnFormatStyle2;
            treeListViewColumn1.HeaderRect = ((System.Drawing.RectangleF)(resources.GetObject("treeListViewColumn1.HeaderRect")));
            treeListViewColumn1.HeaderText = "Column 1";
            treeListViewColumn1.Width = 224;
            treeListViewColumn2.ContentControlVisibility = ((LidorSystems.IntegralUI.Lists.ContentControlVisibility)(3));
            treeListViewColumn2.ContentType = ((LidorSystems.IntegralUI.Lists.ColumnContentType)(3));
            treeListViewColumn2.FooterRect = ((System.Drawing.RectangleF)(resources.GetObject("treeListViewColumn2.FooterRect")));
            treeListViewColumn2.FooterText = "Footer 2";
            listColumnFormatStyle3.DataFormatInfo = new System.Globalization.CultureInfo("ru-RU");
            listColumnFormatStyle3.FooterFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            listColumnFormatStyle3.HeaderFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            treeListViewColumn2.FormatStyle = listColumnFormatStyle3;
            treeListViewColumn2.HeaderRect = ((System.Drawing.RectangleF)(resources.GetObject("treeListViewColumn2.HeaderRect")));
            treeListViewColumn2.HeaderText = "Column 2";
            treeListViewColumn2.Width = 85;
            treeListViewColumn3.ContentControlVisibility = ((LidorSystems.IntegralUI.Lists.ContentControlVisibility)(3));
            treeListViewColumn3.ContentType = ((LidorSystems.IntegralUI.Lists.ColumnContentType)(5));
            treeListViewColumn3.FooterRect = ((System.Drawing.RectangleF)(resources.GetObject("treeListViewColumn3.FooterRect")));
            treeListViewColumn3.FooterText = "Footer 3";
            listColumnFormatStyle4.DataFormatInfo = new System.Globalization.CultureInfo("ru-RU");
            listColumnFormatStyle4.FooterFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            listColumnFormatStyle4.HeaderFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            treeListViewColumn3.FormatStyle = listColumnFormatStyle4;
            treeListViewColumn3.HeaderRect = ((System.Drawing.RectangleF)(resources.GetObject("treeListViewColumn3.HeaderRect")));
            treeListViewColumn3.HeaderText = "Column 3";
            treeListViewColumn3.Width = 26;
            this.treeTaskQueue.Columns.AddRange(new object[] {
            treeListViewColumn1,
            treeListViewColumn2,
            treeListViewColumn3});
            // 
            // 
            // 
            this.treeTaskQueue.ContentPanel.BackColor = System.Drawing.Color.Transparent;
            this.treeTaskQueue.ContentPanel.Location = new System.Drawing.Point(2, 2);
            this.treeTaskQueue.ContentPanel.Name = "";
            this.treeTaskQueue.ContentPanel.Size = new System.Drawing.Size(335, 146);
            this.treeTaskQueue.ContentPanel.TabIndex = 3;
            this.treeTaskQueue.ContentPanel.TabStop = false;
            this.treeTaskQueue.Cursor = System.Windows.Forms.Cursors.Default;
            this.treeTaskQueue.Dock = System.Windows.Forms.DockStyle.Fill;
            this.treeTaskQueue.DragDropMode = ((LidorSystems.IntegralUI.DragDropMode)(1));
            this.treeTaskQueue.ExpandingColumn = treeListViewColumn1;
            listItemColorStyle1.FocusFrameColor = System.Drawing.Color.Transparent;
            this.treeTaskQueue.FocusedNodeStyle = listItemColorStyle1;
            listItemColorStyle2.FocusFrameColor = System.Drawing.Color.Transparent;
            this.treeTaskQueue.FocusedSubItemStyle = listItemColorStyle2;
            this.treeTaskQueue.Footer = false;
            treeListViewFormatStyle1.BorderCornerRadius = 1;
            borderCornerShape3.BottomLeft = ((LidorSystems.IntegralUI.Style.CornerShape)(2));
            borderCornerShape3.BottomRight = ((LidorSystems.IntegralUI.Style.CornerShape)(2));
            borderCornerShape3.TopLeft = ((LidorSystems.IntegralUI.Style.CornerShape)(2));
            borderCornerShape3.TopRight = ((LidorSystems.IntegralUI.Style.CornerShape)(2));
            treeListViewFormatStyle1.BorderCornerShape = borderCornerShape3;
            treeListViewFormatStyle1.BorderLineStyle = ((LidorSystems.IntegralUI.Style.LineStyle)(0));
            treeListViewFormatStyle1.BorderVisibility = ((LidorSystems.IntegralUI.Style.BorderVisibility)(0));
            treeListViewFormatStyle1.Font = new System.Drawing.Font("Trebuchet MS", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            treeListViewFormatStyle1.Padding = new System.Windows.Forms.Padding(0);
            this.treeTaskQueue.FormatStyle = treeListViewFormatStyle1;
            this.treeTaskQueue.Header = false;
            this.treeTaskQueue.Location = new System.Drawing.Point(0, 0);
            this.treeTaskQueue.Name = "treeTaskQueue";
            listItemFormatStyle1.BorderCornerRadius = 1;
            borderCornerShape4.BottomLeft = ((LidorSystems.IntegralUI.Style.CornerShape)(2));
            borderCornerShape4.BottomRight = ((LidorSystems.IntegralUI.Style.CornerShape)(2));
            borderCornerShape4.TopLeft = ((LidorSystems.IntegralUI.Style.CornerShape)(2));
            borderCornerShape4.TopRight = ((LidorSystems.IntegralUI.Style.CornerShape)(2));
            listItemFormatStyle1.BorderCornerShape = borderCornerShape4;
            listItemFormatStyle1.BorderLineStyle = ((LidorSystems.IntegralUI.Style.LineStyle)(0));
            listItemFormatStyle1.BorderVisibility = ((LidorSystems.IntegralUI.Style.BorderVisibility)(0));
            listItemFormatStyle1.ContentSpacing = 0;
            listItemFormatStyle1.Font = new System.Drawing.Font("Trebuchet MS", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            listItemFormatStyle1.Padding = new System.Windows.Forms.Padding(0);
            this.treeTaskQueue.NodeFormatStyle = listItemFormatStyle1;
            this.treeTaskQueue.NodeSpacing = 0;
            listItemColorStyle3.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(200)))), ((int)(((byte)(199)))), ((int)(((byte)(207)))));
            listItemColorStyle3.FillStyle = ((LidorSystems.IntegralUI.Style.FillStyle)(0));
            this.treeTaskQueue.SelectedNodeStyle = listItemColorStyle3;
            listItemColorStyle4.FocusFrameColor = System.Drawing.Color.Transparent;
            this.treeTaskQueue.SelectedSubItemStyle = listItemColorStyle4;
            this.treeTaskQueue.ShowDropMarker = false;
            this.treeTaskQueue.Size = new System.Drawing.Size(339, 150);
            listItemFormatStyle2.BorderCornerRadius = 1;
            borderCornerShape5.BottomLeft = ((LidorSystems.IntegralUI.Style.CornerShape)(2));
            borderCornerShape5.BottomRight = ((LidorSystems.IntegralUI.Style.CornerShape)(2));
            borderCornerShape5.TopLeft = ((LidorSystems.IntegralUI.Style.CornerShape)(2));
            borderCornerShape5.TopRight = ((LidorSystems.IntegralUI.Style.CornerShape)(2));
            listItemFormatStyle2.BorderCornerShape = borderCornerShape5;
            listItemFormatStyle2.BorderLineStyle = ((LidorSystems.IntegralUI.Style.LineStyle)(0));
            listItemFormatStyle2.BorderVisibility = ((LidorSystems.IntegralUI.Style.BorderVisibility)(0));
            listItemFormatStyle2.ContentSpacing = 0;
            listItemFormatStyle2.Font = new System.Drawing.Font("Trebuchet MS", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            listItemFormatStyle2.Padding = new System.Windows.Forms.Padding(0);
            this.treeTaskQueue.SubItemFormatStyle = listItemFormatStyle2;
            this.treeTaskQueue.TabIndex = 35;
            this.treeTaskQueue.Text = "treeListView1";
            this.treeTaskQueue.VisualStyle = ((LidorSystems.IntegralUI.Style.VisualStyle)(1));
            this.treeTaskQueue.BeforeCollapse += new LidorSystems.IntegralUI.ObjectCancelEventHandler(this.treeTaskQueue_BeforeCollapse);
            this.treeTaskQueue.BeforeExpand += new LidorSystems.IntegralUI.ObjectCancelEventHandler(this.treeTaskQueue_BeforeExpand);
            this.treeTaskQueue.ItemSelectionChanged += new LidorSystems.IntegralUI.ObjectEventHandler(this.treeTaskQueue_ItemSelectionChanged);
            this.treeTaskQueue.AfterLabelEdit += new LidorSystems.IntegralUI.ObjectEditEventHandler(this.treeTaskQueue_AfterLabelEdit);
            this.treeTaskQueue.BeforeSelect += new LidorSystems.IntegralUI.ObjectCancelEventHandler(this.treeTaskQueue_BeforeSelect);
            this.treeTaskQueue.ItemDrag += new System.Windows.Forms.ItemDragEventHandler(this.treeTaskQueue_ItemDrag);
            this.treeTaskQueue.ScrollBarVisibilityChanged += new System.EventHandler(this.treeTaskQueue_ScrollBarVisibilityChanged);
            this.treeTaskQueue.DragDrop += new System.Windows.Forms.DragEventHandler(this.treeTaskQueue_DragDrop);
            this.treeTaskQueue.DragEnter += new System.Windows.Forms.DragEventHandler(this.treeTaskQueue_DragEnter);
            this.treeTaskQueue.DragLeave += new System.EventHandler(this.treeTaskQueue_DragLeave);
            this.treeTaskQueue.MouseClick += new System.Windows.Forms.MouseEventHandler(this.treeTaskQueue_MouseClick);
            this.treeTaskQueue.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.treeTaskQueue_MouseDoubleClick);
            this.treeTaskQueue.MouseLeave += new System.EventHandler(this.treeTaskQueue_MouseLeave);
            this.treeTaskQueue.MouseMove += new System.Windows.Forms.MouseEventHandler(this.treeTaskQueue_MouseMove);
            // 
            // queueHeaderPanel
            // 
            this.queueHeaderPanel.Controls.Add(this.queueLabel);
            this.queueHeaderPanel.Controls.Add(this.pictureBox4);
            this.queueHeaderPanel.Controls.Add(this.pictureBox5);
            this.queueHeaderPanel.Dock = System.Windows.Forms.DockStyle.Top;
            this.queueHeaderPanel.DoubleBuffer = false;
            this.queueHeaderPanel.IsMyBackgroundDraw = false;
            this.queueHeaderPanel.LeftBottomImage = null;
            this.queueHeaderPanel.Location = new System.Drawing.Point(0, 161);
            this.queueHeaderPanel.Name = "queueHeaderPanel";
            this.queueHeaderPanel.RightBottomImage = null;
            this.queueHeaderPanel.Size = new System.Drawing.Size(339, 30);
            this.queueHeaderPanel.TabIndex = 57;
            // 
            // queueLabel
            // 
            this.queueLabel.AutoSize = true;
            this.queueLabel.Font = new System.Drawing.Font("Trebuchet MS", 9F, System.Drawing.FontStyle.Italic, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.queueLabel.Location = new System.Drawing.Point(15, 6);
            this.queueLabel.Name = "queueLabel";
            this.queueLabel.Size = new System.Drawing.Size(104, 18);
            this.queueLabel.TabIndex = 49;
            this.queueLabel.Text = "Очередь заданий";
            // 
            // pictureBox4
            // 
            this.pictureBox4.Dock = System.Windows.Forms.DockStyle.Top;
            this.pictureBox4.Image = global::RalriFen.Properties.Resources.menu_separator;
            this.pictureBox4.Location = new System.Drawing.Point(0, 0);
            this.pictureBox4.Name = "pictureBox4";
            this.pictureBox4.Size = new System.Drawing.Size(339, 1);
            this.pictureBox4.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.pictureBox4.TabIndex = 45;
            this.pictureBox4.TabStop = false;
            // 
            // pictureBox5
            // 
            this.pictureBox5.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.pictureBox5.Image = global::RalriFen.Properties.Resources.menu_separator;
            this.pictureBox5.Location = new System.Drawing.Point(0, 29);
            this.pictureBox5.Name = "pictureBox5";
            this.pictureBox5.Size = new System.Drawing.Size(339, 1);
            this.pictureBox5.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.pictureBox5.TabIndex = 48;
            this.pictureBox5.TabStop = false;
            // 
            // buttonsPanel
            // 
            this.buttonsPanel.Controls.Add(this.tableLayoutPanel2);
            this.buttonsPanel.Dock = System.Windows.Forms.DockStyle.Top;
            this.buttonsPanel.DoubleBuffer = false;
            this.buttonsPanel.IsMyBackgroundDraw = false;
            this.buttonsPanel.LeftBottomImage = null;
            this.buttonsPanel.Location = new System.Drawing.Point(0, 124);
            this.buttonsPanel.Name = "buttonsPanel";
            this.buttonsPanel.RightBottomImage = null;
            this.buttonsPanel.Size = new System.Drawing.Size(339, 37);
            this.buttonsPanel.TabIndex = 55;
            // 
            // tableLayoutPanel2
            // 
            this.tableLayoutPanel2.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.tableLayoutPanel2.ColumnCount = 2;
            this.tableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanel2.Controls.Add(this.buttonAddQueue, 0, 0);
            this.tableLayoutPanel2.Controls.Add(this.buttonSave, 0, 0);
            this.tableLayoutPanel2.Location = new System.Drawing.Point(0, 0);
            this.tableLayoutPanel2.Name = "tableLayoutPanel2";
            this.tableLayoutPanel2.RowCount = 1;
            this.tableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanel2.Size = new System.Drawing.Size(339, 37);
            this.tableLayoutPanel2.TabIndex = 41;
            // 
            // buttonAddQueue
            // 
            this.buttonAddQueue.Active = false;
            this.buttonAddQueue.AutoSize = true;
            this.buttonAddQueue.BackgroundImage = global::RalriFen.Properties.Resources.button_add_stl_image;
            this.buttonAddQueue.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.buttonAddQueue.Dock = System.Windows.Forms.DockStyle.Fill;
            this.buttonAddQueue.Enabled = false;
            this.buttonAddQueue.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
            this.buttonAddQueue.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.buttonAddQueue.Font = new System.Drawing.Font("Trebuchet MS", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.buttonAddQueue.ForeColor = System.Drawing.Color.White;
            this.buttonAddQueue.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.buttonAddQueue.Location = new System.Drawing.Point(169, 0);
            this.buttonAddQueue.Margin = new System.Windows.Forms.Padding(0);
            this.buttonAddQueue.Name = "buttonAddQueue";
            this.buttonAddQueue.Size = new System.Drawing.Size(170, 37);
            this.buttonAddQueue.TabIndex = 20;
            this.buttonAddQueue.TextAndImageAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.buttonAddQueue.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.buttonAddQueue.TransparentImage = null;
            this.buttonAddQueue.UseVisualStyleBackColor = false;
            this.buttonAddQueue.Click += new System.EventHandler(this.buttonAddQueue_Click);
            this.buttonAddQueue.MouseEnter += new System.EventHandler(this.buttonAddQueue_MouseEnter);
            this.buttonAddQueue.MouseLeave += new System.EventHandler(this.buttonAddQueue_MouseLeave);
            // 
            // buttonSave
            // 
            this.buttonSave.Active = false;
            this.buttonSave.AutoSize = true;
            this.buttonSave.BackgroundImage = global::RalriFen.Properties.Resources.button_save_image;
            this.buttonSave.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.buttonSave.Dock = System.Windows.Forms.DockStyle.Fill;
            this.buttonSave.Enabled = false;
            this.buttonSave.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
            this.buttonSave.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.buttonSave.Font = new System.Drawing.Font("Trebuchet MS", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.buttonSave.ForeColor = System.Drawing.Color.White;
            this.buttonSave.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.buttonSave.Location = new System.Drawing.Point(0, 0);
            this.buttonSave.Margin = new System.Windows.Forms.Padding(0);
            this.buttonSave.Name = "buttonSave";
            this.buttonSave.Size = new System.Drawing.Size(169, 37);
            this.buttonSave.TabIndex = 19;
            this.buttonSave.TextAndImageAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.buttonSave.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.buttonSave.TransparentImage = null;
            this.buttonSave.UseVisualStyleBackColor = false;
            this.buttonSave.Click += new System.EventHandler(this.buttonSave_Click);
            this.buttonSave.MouseEnter += new System.EventHandler(this.buttonSave_MouseEnter);
            this.buttonSave.MouseLeave += new System.EventHandler(this.buttonSave_MouseLeave);
            // 
            // materialsPanel
            // 
            this.materialsPanel.Controls.Add(this.materialLabel);
            this.materialsPanel.Controls.Add(this.speedLabel);
            this.materialsPanel.Controls.Add(this.printSpeedCombo);
            this.materialsPanel.Controls.Add(this.filament2Combo);
            this.materialsPanel.Controls.Add(this.filament1Combo);
            this.materialsPanel.Dock = System.Windows.Forms.DockStyle.Top;
            this.materialsPanel.DoubleBuffer = false;
            this.materialsPanel.IsMyBackgroundDraw = false;
            this.materialsPanel.LeftBottomImage = null;
            this.materialsPanel.Location = new System.Drawing.Point(0, 30);
            this.materialsPanel.Name = "materialsPanel";
            this.materialsPanel.RightBottomImage = null;
            this.materialsPanel.Size = new System.Drawing.Size(339, 94);
            this.materialsPanel.TabIndex = 54;
            // 
            // materialLabel
            // 
            this.materialLabel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.materialLabel.Font = new System.Drawing.Font("Trebuchet MS", 9F, System.Drawing.FontStyle.Italic, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.materialLabel.Location = new System.Drawing.Point(3, 17);
            this.materialLabel.Name = "materialLabel";
            this.materialLabel.Size = new System.Drawing.Size(166, 18);
            this.materialLabel.TabIndex = 51;
            this.materialLabel.Text = "Материал 1:";
            this.materialLabel.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.materialLabel.Visible = false;
            // 
            // speedLabel
            // 
            this.speedLabel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.speedLabel.Font = new System.Drawing.Font("Trebuchet MS", 9F, System.Drawing.FontStyle.Italic, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.speedLabel.Location = new System.Drawing.Point(5, 58);
            this.speedLabel.Name = "speedLabel";
            this.speedLabel.Size = new System.Drawing.Size(166, 18);
            this.speedLabel.TabIndex = 50;
            this.speedLabel.Text = "Скорость печати:";
            this.speedLabel.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // printSpeedCombo
            // 
            this.printSpeedCombo.BackColor = System.Drawing.Color.Transparent;
            this.printSpeedCombo.DrawMode = System.Windows.Forms.DrawMode.Normal;
            this.printSpeedCombo.DropDownHeight = 200;
            this.printSpeedCombo.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.printSpeedCombo.DropDownWidth = 160;
            this.printSpeedCombo.Font = new System.Drawing.Font("Trebuchet MS", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.printSpeedCombo.IsDroppedDown = false;
            this.printSpeedCombo.ItemsArray = new string[0];
            this.printSpeedCombo.Location = new System.Drawing.Point(174, 51);
            this.printSpeedCombo.MaxDropDownItems = 8;
            this.printSpeedCombo.MaxLength = 0;
            this.printSpeedCombo.Name = "printSpeedCombo";
            this.printSpeedCombo.Padding = new System.Windows.Forms.Padding(5);
            this.printSpeedCombo.SelectedIndex = -1;
            this.printSpeedCombo.SelectedItem = null;
            this.printSpeedCombo.Size = new System.Drawing.Size(160, 34);
            this.printSpeedCombo.Sorted = false;
            this.printSpeedCombo.TabIndex = 3;
            this.printSpeedCombo.TransparentImage = null;
            // 
            // filament2Combo
            // 
            this.filament2Combo.BackColor = System.Drawing.Color.Transparent;
            this.filament2Combo.DrawMode = System.Windows.Forms.DrawMode.Normal;
            this.filament2Combo.DropDownHeight = 200;
            this.filament2Combo.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.filament2Combo.DropDownWidth = 160;
            this.filament2Combo.Font = new System.Drawing.Font("Trebuchet MS", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.filament2Combo.IsDroppedDown = false;
            this.filament2Combo.ItemsArray = new string[0];
            this.filament2Combo.Location = new System.Drawing.Point(174, 9);
            this.filament2Combo.MaxDropDownItems = 8;
            this.filament2Combo.MaxLength = 0;
            this.filament2Combo.Name = "filament2Combo";
            this.filament2Combo.Padding = new System.Windows.Forms.Padding(5);
            this.filament2Combo.SelectedIndex = -1;
            this.filament2Combo.SelectedItem = null;
            this.filament2Combo.Size = new System.Drawing.Size(160, 34);
            this.filament2Combo.Sorted = false;
            this.filament2Combo.TabIndex = 2;
            this.filament2Combo.TransparentImage = null;
            // 
            // filament1Combo
            // 
            this.filament1Combo.BackColor = System.Drawing.Color.Transparent;
            this.filament1Combo.DrawMode = System.Windows.Forms.DrawMode.Normal;
            this.filament1Combo.DropDownHeight = 200;
            this.filament1Combo.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.filament1Combo.DropDownWidth = 160;
            this.filament1Combo.Font = new System.Drawing.Font("Trebuchet MS", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.filament1Combo.IsDroppedDown = false;
            this.filament1Combo.ItemsArray = new string[0];
            this.filament1Combo.Location = new System.Drawing.Point(5, 9);
            this.filament1Combo.MaxDropDownItems = 8;
            this.filament1Combo.MaxLength = 0;
            this.filament1Combo.Name = "filament1Combo";
            this.filament1Combo.Padding = new System.Windows.Forms.Padding(5);
            this.filament1Combo.SelectedIndex = -1;
            this.filament1Combo.SelectedItem = null;
            this.filament1Combo.Size = new System.Drawing.Size(160, 34);
            this.filament1Combo.Sorted = false;
            this.filament1Combo.TabIndex = 1;
            this.filament1Combo.TransparentImage = null;
            // 
            // headPanel
            // 
            this.headPanel.Controls.Add(this.taskRecMaterialsCheckBox);
            this.headPanel.Controls.Add(this.pictureBox1);
            this.headPanel.Controls.Add(this.pictureBox3);
            this.headPanel.Dock = System.Windows.Forms.DockStyle.Top;
            this.headPanel.DoubleBuffer = false;
            this.headPanel.IsMyBackgroundDraw = false;
            this.headPanel.LeftBottomImage = null;
            this.headPanel.Location = new System.Drawing.Point(0, 0);
            this.headPanel.Name = "headPanel";
            this.headPanel.RightBottomImage = null;
            this.headPanel.Size = new System.Drawing.Size(339, 30);
            this.headPanel.TabIndex = 53;
            this.headPanel.Click += new System.EventHandler(this.headPanel_Click);
            // 
            // taskRecMaterialsCheckBox
            // 
            this.taskRecMaterialsCheckBox.Checked = true;
            this.taskRecMaterialsCheckBox.CheckState = System.Windows.Forms.CheckState.Checked;
            this.taskRecMaterialsCheckBox.Font = new System.Drawing.Font("Trebuchet MS", 9F, System.Drawing.FontStyle.Italic);
            this.taskRecMaterialsCheckBox.Location = new System.Drawing.Point(15, 6);
            this.taskRecMaterialsCheckBox.Name = "taskRecMaterialsCheckBox";
            this.taskRecMaterialsCheckBox.Size = new System.Drawing.Size(279, 19);
            this.taskRecMaterialsCheckBox.TabIndex = 60;
            this.taskRecMaterialsCheckBox.Text = " Задать рекомендуемые материалы";
            this.taskRecMaterialsCheckBox.UseVisualStyleBackColor = false;
            this.taskRecMaterialsCheckBox.Visible = false;
            this.taskRecMaterialsCheckBox.CheckedChanged += new System.EventHandler(this.taskRecMaterialsCheckBox_CheckedChanged);
            // 
            // pictureBox1
            // 
            this.pictureBox1.Dock = System.Windows.Forms.DockStyle.Top;
            this.pictureBox1.Image = global::RalriFen.Properties.Resources.menu_separator;
            this.pictureBox1.Location = new System.Drawing.Point(0, 0);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(339, 1);
            this.pictureBox1.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.pictureBox1.TabIndex = 45;
            this.pictureBox1.TabStop = false;
            // 
            // pictureBox3
            // 
            this.pictureBox3.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.pictureBox3.Image = global::RalriFen.Properties.Resources.menu_separator;
            this.pictureBox3.Location = new System.Drawing.Point(0, 29);
            this.pictureBox3.Name = "pictureBox3";
            this.pictureBox3.Size = new System.Drawing.Size(339, 1);
            this.pictureBox3.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.pictureBox3.TabIndex = 48;
            this.pictureBox3.TabStop = false;
            // 
            // visualButton
            // 
            this.visualButton.Active = false;
            this.visualButton.BackgroundImage = global::RalriFen.Properties.Resources._18_Menu_Knopka_neaktiv;
            this.visualButton.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.visualButton.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
            this.visualButton.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.visualButton.Font = new System.Drawing.Font("Trebuchet MS", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.visualButton.ForeColor = System.Drawing.Color.Black;
            this.visualButton.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.visualButton.Location = new System.Drawing.Point(172, 0);
            this.visualButton.Margin = new System.Windows.Forms.Padding(0);
            this.visualButton.Name = "visualButton";
            this.visualButton.Size = new System.Drawing.Size(161, 49);
            this.visualButton.TabIndex = 40;
            this.visualButton.Text = "Визуализация";
            this.visualButton.TextAndImageAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.visualButton.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.visualButton.TransparentImage = null;
            this.visualButton.UseVisualStyleBackColor = false;
            this.visualButton.Click += new System.EventHandler(this.visualButton_Click);
            // 
            // taskButton
            // 
            this.taskButton.Active = false;
            this.taskButton.BackgroundImage = global::RalriFen.Properties.Resources._19_Menu_knopka_aktiv;
            this.taskButton.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.taskButton.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
            this.taskButton.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.taskButton.Font = new System.Drawing.Font("Trebuchet MS", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.taskButton.ForeColor = System.Drawing.Color.Black;
            this.taskButton.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.taskButton.Location = new System.Drawing.Point(6, 0);
            this.taskButton.Margin = new System.Windows.Forms.Padding(0);
            this.taskButton.Name = "taskButton";
            this.taskButton.Size = new System.Drawing.Size(161, 49);
            this.taskButton.TabIndex = 39;
            this.taskButton.Text = "Обзор задания";
            this.taskButton.TextAndImageAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.taskButton.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.taskButton.TransparentImage = null;
            this.taskButton.UseVisualStyleBackColor = false;
            this.taskButton.Click += new System.EventHandler(this.taskButton_Click);
            // 
            // panelWithDoubleBuffer3
            // 
            this.panelWithDoubleBuffer3.BackgroundImage = global::RalriFen.Properties.Resources.menu_bottom;
            this.panelWithDoubleBuffer3.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.panelWithDoubleBuffer3.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panelWithDoubleBuffer3.DoubleBuffer = true;
            this.panelWithDoubleBuffer3.IsMyBackgroundDraw = false;
            this.panelWithDoubleBuffer3.LeftBottomImage = null;
            this.panelWithDoubleBuffer3.Location = new System.Drawing.Point(13, 777);
            this.panelWithDoubleBuffer3.Name = "panelWithDoubleBuffer3";
            this.panelWithDoubleBuffer3.RightBottomImage = null;
            this.panelWithDoubleBuffer3.Size = new System.Drawing.Size(339, 10);
            this.panelWithDoubleBuffer3.TabIndex = 2;
            // 
            // panelWithDoubleBuffer2
            // 
            this.panelWithDoubleBuffer2.BackgroundImage = global::RalriFen.Properties.Resources.menu_top;
            this.panelWithDoubleBuffer2.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.panelWithDoubleBuffer2.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelWithDoubleBuffer2.DoubleBuffer = true;
            this.panelWithDoubleBuffer2.IsMyBackgroundDraw = false;
            this.panelWithDoubleBuffer2.LeftBottomImage = null;
            this.panelWithDoubleBuffer2.Location = new System.Drawing.Point(13, 20);
            this.panelWithDoubleBuffer2.Name = "panelWithDoubleBuffer2";
            this.panelWithDoubleBuffer2.RightBottomImage = null;
            this.panelWithDoubleBuffer2.Size = new System.Drawing.Size(339, 10);
            this.panelWithDoubleBuffer2.TabIndex = 1;
            // 
            // RepetierEditor
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.Color.Gainsboro;
            this.Controls.Add(this.panelControls);
            this.DoubleBuffered = true;
            this.Font = new System.Drawing.Font("Trebuchet MS", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.MinimumSize = new System.Drawing.Size(150, 140);
            this.Name = "RepetierEditor";
            this.Size = new System.Drawing.Size(365, 800);
            this.Load += new System.EventHandler(this.RepetierEditor_Load);
            this.contextMenuPrintList.ResumeLayout(false);
            this.panelControls.ResumeLayout(false);
            this.panelWithDoubleBuffer1.ResumeLayout(false);
            this.gcodePanel.ResumeLayout(false);
            this.editorSplitContainer.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.editorSplitContainer)).EndInit();
            this.editorSplitContainer.ResumeLayout(false);
            this.bottomPanel.ResumeLayout(false);
            this.queuePanel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.treeTaskQueue)).EndInit();
            this.queueHeaderPanel.ResumeLayout(false);
            this.queueHeaderPanel.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox4)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox5)).EndInit();
            this.buttonsPanel.ResumeLayout(false);
            this.tableLayoutPanel2.ResumeLayout(false);
            this.tableLayoutPanel2.PerformLayout();
            this.materialsPanel.ResumeLayout(false);
            this.headPanel.ResumeLayout(false);
            this.headPanel.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox3)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
