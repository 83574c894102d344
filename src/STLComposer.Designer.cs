using System.ComponentModel;
using System.Windows.Forms;
using LidorSystems.IntegralUI.Lists;
using LidorSystems.IntegralUI.Lists.Style;
using LidorSystems.IntegralUI.Style;
using RalriFen.view.utils;

namespace RalriFen.view
{
    partial class STLComposer
    {
        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(STLComposer));
            LidorSystems.IntegralUI.Style.BackgroundProcessStyle backgroundProcessStyle1 = new LidorSystems.IntegralUI.Style.BackgroundProcessStyle();
            LidorSystems.IntegralUI.Style.BorderCornerShape borderCornerShape1 = new LidorSystems.IntegralUI.Style.BorderCornerShape();
            LidorSystems.IntegralUI.Lists.Style.TreeListViewColorStyle treeListViewColorStyle1 = new LidorSystems.IntegralUI.Lists.Style.TreeListViewColorStyle();
            LidorSystems.IntegralUI.Lists.Style.ListColumnFormatStyle listColumnFormatStyle1 = new LidorSystems.IntegralUI.Lists.Style.ListColumnFormatStyle();
            LidorSystems.IntegralUI.Style.BorderCornerShape borderCornerShape2 = new LidorSystems.IntegralUI.Style.BorderCornerShape();
            LidorSystems.IntegralUI.Lists.TreeListViewColumn treeListViewColumn5 = new LidorSystems.IntegralUI.Lists.TreeListViewColumn();
            LidorSystems.IntegralUI.Lists.Style.ListColumnFormatStyle listColumnFormatStyle2 = new LidorSystems.IntegralUI.Lists.Style.ListColumnFormatStyle();
            LidorSystems.IntegralUI.Lists.TreeListViewColumn treeListViewColumn6 = new LidorSystems.IntegralUI.Lists.TreeListViewColumn();
            LidorSystems.IntegralUI.Lists.Style.ListColumnFormatStyle listColumnFormatStyle3 = new LidorSystems.IntegralUI.Lists.Style.ListColumnFormatStyle();
            LidorSystems.IntegralUI.Lists.TreeListViewColumn treeListViewColumn7 = new LidorSystems.IntegralUI.Lists.TreeListViewColumn();
            LidorSystems.IntegralUI.Lists.Style.ListColumnFormatStyle listColumnFormatStyle4 = new LidorSystems.IntegralUI.Lists.Style.ListColumnFormatStyle();
            LidorSystems.IntegralUI.Lists.TreeListViewColumn treeListViewColumn8 = new LidorSystems.IntegralUI.Lists.TreeListViewColumn();
            LidorSystems.IntegralUI.Lists.Style.ListColumnFormatStyle listColumnFormatStyle5 = new LidorSystems.IntegralUI.Lists.Style.ListColumnFormatStyle();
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
            this.openFileSTL = new System.Windows.Forms.OpenFileDialog();
            this.saveSTL = new System.Windows.Forms.SaveFileDialog();
            this.ClearTableСontextMenu = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.clearAll = new System.Windows.Forms.ToolStripMenuItem();
            this.imageList1 = new System.Windows.Forms.ImageList(this.components);
            this.mainTimer = new System.Windows.Forms.Timer(this.components);
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.nodeContextMenu = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.saveModel = new System.Windows.Forms.ToolStripMenuItem();
            this.clearAllMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.panelControls = new RalriFen.view.utils.PanelWithDoubleBuffer();
            this.panelWithDoubleBuffer1 = new RalriFen.view.utils.PanelWithDoubleBuffer();
            this.screenShot = new RalriFen.view.OvalPictureBox();
            this.objectDimLabel = new System.Windows.Forms.Label();
            this.tableLayoutPanel4 = new System.Windows.Forms.TableLayoutPanel();
            this.sh = new System.Windows.Forms.Label();
            this.g = new System.Windows.Forms.Label();
            this.v = new System.Windows.Forms.Label();
            this.tableLayoutPanel2 = new System.Windows.Forms.TableLayoutPanel();
            this.buttonAddSTL = new RalriFen.view.utils.ButtonWithCustomAlignmentClass();
            this.buttonSave = new RalriFen.view.utils.ButtonWithCustomAlignmentClass();
            this.panelWithDoubleBuffer4 = new RalriFen.view.utils.PanelWithDoubleBuffer();
            this.panelWithDoubleBuffer5 = new RalriFen.view.utils.PanelWithDoubleBuffer();
            this.cancelButton = new RalriFen.view.utils.ButtonWithCustomAlignmentClass();
            this.buttonSlice = new RalriFen.view.utils.ButtonWithCustomAlignmentClass();
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.buttonLand = new RalriFen.view.utils.ButtonWithCustomAlignmentClass();
            this.buttonCenter = new RalriFen.view.utils.ButtonWithCustomAlignmentClass();
            this.buttonCopyObjects = new RalriFen.view.utils.ButtonWithCustomAlignmentClass();
            this.buttonAutoplace = new RalriFen.view.utils.ButtonWithCustomAlignmentClass();
            this.rotate_button = new RalriFen.view.utils.ButtonWithCustomAlignmentClass();
            this.scale_button = new RalriFen.view.utils.ButtonWithCustomAlignmentClass();
            this.filesListLabel = new System.Windows.Forms.Label();
            this.pictureBox2 = new System.Windows.Forms.PictureBox();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.projectLabel = new System.Windows.Forms.Label();
            this.treeSTLObjects = new LidorSystems.IntegralUI.Lists.TreeListView();
            this.projectNameTextBox = new System.Windows.Forms.TextBox();
            this.panelWithDoubleBuffer3 = new RalriFen.view.utils.PanelWithDoubleBuffer();
            this.panelWithDoubleBuffer2 = new RalriFen.view.utils.PanelWithDoubleBuffer();
            this.cancelButtonTimer = new System.Windows.Forms.Timer(this.components);
            this.ClearTableСontextMenu.SuspendLayout();
            this.nodeContextMenu.SuspendLayout();
            this.panelControls.SuspendLayout();
            this.panelWithDoubleBuffer1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.screenShot)).BeginInit();
            this.tableLayoutPanel4.SuspendLayout();
            this.tableLayoutPanel2.SuspendLayout();
            this.panelWithDoubleBuffer4.SuspendLayout();
            this.panelWithDoubleBuffer5.SuspendLayout();
            this.tableLayoutPanel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.treeSTLObjects)).BeginInit();
            this.SuspendLayout();
            // 
            // openFileSTL
            // 
            this.openFileSTL.Filter = "STL,AMF,OBJ,3DS|*.stl;*.amf;*.obj;*.3ds|All files|*.*";
            this.openFileSTL.Multiselect = true;
            this.openFileSTL.Title = "Add STL file";
            // 
            // saveSTL
            // 
            this.saveSTL.Filter = "STL|*.stl|AMF|*.amf|OBJ|*.obj";
            this.saveSTL.Title = "Save composition";
            // 
            // ClearTableСontextMenu
            // 
            this.ClearTableСontextMenu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.clearAll});
            this.ClearTableСontextMenu.Name = "ClearTableСontextMenu";
            this.ClearTableСontextMenu.Size = new System.Drawing.Size(117, 26);
            // 
            // clearAll
            // 
            this.clearAll.Name = "clearAll";
            this.clearAll.Size = new System.Drawing.Size(116, 22);
            this.clearAll.Text = "Clear all";
            this.clearAll.Click += new System.EventHandler(this.очиститьСтолToolStripMenuItem_Click);
            // 
            // imageList1
            // 
            this.imageList1.ColorDepth = System.Windows.Forms.ColorDepth.Depth32Bit;
            this.imageList1.ImageSize = new System.Drawing.Size(14, 19);
            this.imageList1.TransparentColor = System.Drawing.Color.Empty;
            // 
            // mainTimer
            // 
            this.mainTimer.Interval = 500;
            this.mainTimer.Tick += new System.EventHandler(this.mainTimer_Tick);
            // 
            // nodeContextMenu
            // 
            this.nodeContextMenu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.saveModel,
            this.clearAllMenuItem});
            this.nodeContextMenu.Name = "nodeContextMenu";
            this.nodeContextMenu.Size = new System.Drawing.Size(122, 48);
            // 
            // saveModel
            // 
            this.saveModel.Name = "saveModel";
            this.saveModel.Size = new System.Drawing.Size(121, 22);
            this.saveModel.Text = "Save as...";
            this.saveModel.Click += new System.EventHandler(this.saveModel_Click);
            // 
            // clearAllMenuItem
            // 
            this.clearAllMenuItem.Name = "clearAllMenuItem";
            this.clearAllMenuItem.Size = new System.Drawing.Size(121, 22);
            this.clearAllMenuItem.Text = "Clear all";
            this.clearAllMenuItem.Click += new System.EventHandler(this.очиститьСтолToolStripMenuItem_Click);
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
            this.panelControls.TabIndex = 0;
            // 
            // panelWithDoubleBuffer1
            // 
            this.panelWithDoubleBuffer1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.panelWithDoubleBuffer1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(235)))), ((int)(((byte)(235)))), ((int)(((byte)(235)))));
            this.panelWithDoubleBuffer1.Controls.Add(this.screenShot);
            this.panelWithDoubleBuffer1.Controls.Add(this.objectDimLabel);
            this.panelWithDoubleBuffer1.Controls.Add(this.tableLayoutPanel4);
            this.panelWithDoubleBuffer1.Controls.Add(this.tableLayoutPanel2);
            this.panelWithDoubleBuffer1.Controls.Add(this.panelWithDoubleBuffer4);
            this.panelWithDoubleBuffer1.Controls.Add(this.filesListLabel);
            this.panelWithDoubleBuffer1.Controls.Add(this.pictureBox2);
            this.panelWithDoubleBuffer1.Controls.Add(this.pictureBox1);
            this.panelWithDoubleBuffer1.Controls.Add(this.projectLabel);
            this.panelWithDoubleBuffer1.Controls.Add(this.treeSTLObjects);
            this.panelWithDoubleBuffer1.Controls.Add(this.projectNameTextBox);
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
            // screenShot
            // 
            this.screenShot.BackColor = System.Drawing.Color.Gainsboro;
            this.screenShot.Location = new System.Drawing.Point(289, 1);
            this.screenShot.Name = "screenShot";
            this.screenShot.Size = new System.Drawing.Size(37, 37);
            this.screenShot.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.screenShot.TabIndex = 44;
            this.screenShot.TabStop = false;
            // 
            // objectDimLabel
            // 
            this.objectDimLabel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.objectDimLabel.AutoSize = true;
            this.objectDimLabel.Font = new System.Drawing.Font("Trebuchet MS", 9F, System.Drawing.FontStyle.Italic, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.objectDimLabel.ForeColor = System.Drawing.Color.DimGray;
            this.objectDimLabel.Location = new System.Drawing.Point(5, 579);
            this.objectDimLabel.Margin = new System.Windows.Forms.Padding(0);
            this.objectDimLabel.Name = "objectDimLabel";
            this.objectDimLabel.Size = new System.Drawing.Size(126, 18);
            this.objectDimLabel.TabIndex = 41;
            this.objectDimLabel.Text = "Габариты объекта:";
            // 
            // tableLayoutPanel4
            // 
            this.tableLayoutPanel4.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.tableLayoutPanel4.ColumnCount = 3;
            this.tableLayoutPanel4.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 33.33333F));
            this.tableLayoutPanel4.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 33.33333F));
            this.tableLayoutPanel4.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 33.33333F));
            this.tableLayoutPanel4.Controls.Add(this.sh, 0, 0);
            this.tableLayoutPanel4.Controls.Add(this.g, 1, 0);
            this.tableLayoutPanel4.Controls.Add(this.v, 2, 0);
            this.tableLayoutPanel4.ForeColor = System.Drawing.Color.DimGray;
            this.tableLayoutPanel4.Location = new System.Drawing.Point(0, 592);
            this.tableLayoutPanel4.Name = "tableLayoutPanel4";
            this.tableLayoutPanel4.Padding = new System.Windows.Forms.Padding(2);
            this.tableLayoutPanel4.RowCount = 1;
            this.tableLayoutPanel4.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel4.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tableLayoutPanel4.Size = new System.Drawing.Size(339, 30);
            this.tableLayoutPanel4.TabIndex = 42;
            // 
            // sh
            // 
            this.sh.AutoSize = true;
            this.sh.Dock = System.Windows.Forms.DockStyle.Fill;
            this.sh.Font = new System.Drawing.Font("Trebuchet MS", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.sh.ForeColor = System.Drawing.Color.DimGray;
            this.sh.Location = new System.Drawing.Point(5, 2);
            this.sh.Name = "sh";
            this.sh.Size = new System.Drawing.Size(105, 26);
            this.sh.TabIndex = 3;
            this.sh.Text = "Ширина:";
            this.sh.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.sh.Click += new System.EventHandler(this.scale_button_Click);
            // 
            // g
            // 
            this.g.AutoSize = true;
            this.g.Dock = System.Windows.Forms.DockStyle.Fill;
            this.g.Font = new System.Drawing.Font("Trebuchet MS", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.g.ForeColor = System.Drawing.Color.DimGray;
            this.g.Location = new System.Drawing.Point(116, 2);
            this.g.Name = "g";
            this.g.Size = new System.Drawing.Size(105, 26);
            this.g.TabIndex = 4;
            this.g.Text = "Глубина:";
            this.g.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.g.Click += new System.EventHandler(this.scale_button_Click);
            // 
            // v
            // 
            this.v.AutoSize = true;
            this.v.Dock = System.Windows.Forms.DockStyle.Fill;
            this.v.Font = new System.Drawing.Font("Trebuchet MS", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.v.ForeColor = System.Drawing.Color.DimGray;
            this.v.Location = new System.Drawing.Point(227, 2);
            this.v.Name = "v";
            this.v.Size = new System.Drawing.Size(107, 26);
            this.v.TabIndex = 5;
            this.v.Text = "Высота:";
            this.v.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.v.Click += new System.EventHandler(this.scale_button_Click);
            // 
            // tableLayoutPanel2
            // 
            this.tableLayoutPanel2.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.tableLayoutPanel2.ColumnCount = 2;
            this.tableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanel2.Controls.Add(this.buttonAddSTL, 0, 0);
            this.tableLayoutPanel2.Controls.Add(this.buttonSave, 0, 0);
            this.tableLayoutPanel2.Location = new System.Drawing.Point(0, 532);
            this.tableLayoutPanel2.Name = "tableLayoutPanel2";
            this.tableLayoutPanel2.RowCount = 1;
            this.tableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanel2.Size = new System.Drawing.Size(339, 37);
            this.tableLayoutPanel2.TabIndex = 40;
            // 
            // buttonAddSTL
            // 
            this.buttonAddSTL.Active = false;
            this.buttonAddSTL.AutoSize = true;
            this.buttonAddSTL.BackgroundImage = global::RalriFen.Properties.Resources.button_add_stl_image;
            this.buttonAddSTL.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.buttonAddSTL.Dock = System.Windows.Forms.DockStyle.Fill;
            this.buttonAddSTL.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
            this.buttonAddSTL.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.buttonAddSTL.Font = new System.Drawing.Font("Trebuchet MS", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.buttonAddSTL.ForeColor = System.Drawing.Color.White;
            this.buttonAddSTL.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.buttonAddSTL.Location = new System.Drawing.Point(169, 0);
            this.buttonAddSTL.Margin = new System.Windows.Forms.Padding(0);
            this.buttonAddSTL.Name = "buttonAddSTL";
            this.buttonAddSTL.Size = new System.Drawing.Size(170, 37);
            this.buttonAddSTL.TabIndex = 20;
            this.buttonAddSTL.TextAndImageAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.buttonAddSTL.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.buttonAddSTL.TransparentImage = null;
            this.buttonAddSTL.UseVisualStyleBackColor = false;
            this.buttonAddSTL.Click += new System.EventHandler(this.buttonAddSTL_Click);
            this.buttonAddSTL.MouseEnter += new System.EventHandler(this.buttonAddSTL_MouseEnter);
            this.buttonAddSTL.MouseLeave += new System.EventHandler(this.buttonAddSTL_MouseLeave);
            // 
            // buttonSave
            // 
            this.buttonSave.Active = false;
            this.buttonSave.AutoSize = true;
            this.buttonSave.BackgroundImage = global::RalriFen.Properties.Resources.button_save_image;
            this.buttonSave.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.buttonSave.Dock = System.Windows.Forms.DockStyle.Fill;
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
            // panelWithDoubleBuffer4
            // 
            this.panelWithDoubleBuffer4.Controls.Add(this.panelWithDoubleBuffer5);
            this.panelWithDoubleBuffer4.Controls.Add(this.tableLayoutPanel1);
            this.panelWithDoubleBuffer4.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panelWithDoubleBuffer4.DoubleBuffer = true;
            this.panelWithDoubleBuffer4.IsMyBackgroundDraw = false;
            this.panelWithDoubleBuffer4.LeftBottomImage = null;
            this.panelWithDoubleBuffer4.Location = new System.Drawing.Point(0, 630);
            this.panelWithDoubleBuffer4.Name = "panelWithDoubleBuffer4";
            this.panelWithDoubleBuffer4.RightBottomImage = null;
            this.panelWithDoubleBuffer4.Size = new System.Drawing.Size(339, 119);
            this.panelWithDoubleBuffer4.TabIndex = 39;
            // 
            // panelWithDoubleBuffer5
            // 
            this.panelWithDoubleBuffer5.Controls.Add(this.cancelButton);
            this.panelWithDoubleBuffer5.Controls.Add(this.buttonSlice);
            this.panelWithDoubleBuffer5.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelWithDoubleBuffer5.DoubleBuffer = true;
            this.panelWithDoubleBuffer5.IsMyBackgroundDraw = false;
            this.panelWithDoubleBuffer5.LeftBottomImage = null;
            this.panelWithDoubleBuffer5.Location = new System.Drawing.Point(0, 49);
            this.panelWithDoubleBuffer5.Name = "panelWithDoubleBuffer5";
            this.panelWithDoubleBuffer5.Padding = new System.Windows.Forms.Padding(10, 15, 10, 0);
            this.panelWithDoubleBuffer5.RightBottomImage = null;
            this.panelWithDoubleBuffer5.Size = new System.Drawing.Size(339, 70);
            this.panelWithDoubleBuffer5.TabIndex = 1;
            // 
            // cancelButton
            // 
            this.cancelButton.Active = false;
            this.cancelButton.BackColor = System.Drawing.Color.Transparent;
            this.cancelButton.BackgroundImage = global::RalriFen.Properties.Resources.кнопка_отмена_319_51;
            this.cancelButton.Dock = System.Windows.Forms.DockStyle.Fill;
            this.cancelButton.FlatAppearance.BorderColor = System.Drawing.Color.Gainsboro;
            this.cancelButton.FlatAppearance.BorderSize = 0;
            this.cancelButton.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            this.cancelButton.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            this.cancelButton.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.cancelButton.Font = new System.Drawing.Font("Trebuchet MS", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.cancelButton.ForeColor = System.Drawing.Color.White;
            this.cancelButton.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.cancelButton.Location = new System.Drawing.Point(10, 15);
            this.cancelButton.Margin = new System.Windows.Forms.Padding(0);
            this.cancelButton.MaximumSize = new System.Drawing.Size(0, 51);
            this.cancelButton.Name = "cancelButton";
            this.cancelButton.Padding = new System.Windows.Forms.Padding(3, 0, 0, 0);
            this.cancelButton.Size = new System.Drawing.Size(319, 51);
            this.cancelButton.TabIndex = 54;
            this.cancelButton.Text = "   Отменить подготовку";
            this.cancelButton.TextAndImageAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.cancelButton.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.cancelButton.TransparentImage = null;
            this.cancelButton.UseVisualStyleBackColor = false;
            this.cancelButton.Visible = false;
            this.cancelButton.VisibleChanged += new System.EventHandler(this.cancelButton_VisibleChanged);
            this.cancelButton.Click += new System.EventHandler(this.cancelButton_Click);
            this.cancelButton.MouseEnter += new System.EventHandler(this.cancelButton_MouseEnter);
            this.cancelButton.MouseLeave += new System.EventHandler(this.cancelButton_MouseLeave);
            // 
            // buttonSlice
            // 
            this.buttonSlice.Active = false;
            this.buttonSlice.BackColor = System.Drawing.Color.Transparent;
            this.buttonSlice.BackgroundImage = global::RalriFen.Properties.Resources._2_podgotovit_zadanie_aktiv_319_51;
            this.buttonSlice.Dock = System.Windows.Forms.DockStyle.Fill;
            this.buttonSlice.FlatAppearance.BorderColor = System.Drawing.Color.Gainsboro;
            this.buttonSlice.FlatAppearance.BorderSize = 0;
            this.buttonSlice.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            this.buttonSlice.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            this.buttonSlice.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.buttonSlice.Font = new System.Drawing.Font("Trebuchet MS", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.buttonSlice.ForeColor = System.Drawing.Color.White;
            this.buttonSlice.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.buttonSlice.Location = new System.Drawing.Point(10, 15);
            this.buttonSlice.Margin = new System.Windows.Forms.Padding(0);
            this.buttonSlice.MaximumSize = new System.Drawing.Size(0, 51);
            this.buttonSlice.Name = "buttonSlice";
            this.buttonSlice.Padding = new System.Windows.Forms.Padding(3, 0, 0, 0);
            this.buttonSlice.Size = new System.Drawing.Size(319, 51);
            this.buttonSlice.TabIndex = 20;
            this.buttonSlice.Text = "      Подготовить задание";
            this.buttonSlice.TextAndImageAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.buttonSlice.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.buttonSlice.TransparentImage = null;
            this.buttonSlice.UseVisualStyleBackColor = false;
            this.buttonSlice.EnabledChanged += new System.EventHandler(this.buttonSlice_EnabledChanged);
            this.buttonSlice.Click += new System.EventHandler(this.buttonSlice_Click);
            this.buttonSlice.MouseEnter += new System.EventHandler(this.buttonSlice_MouseEnter);
            this.buttonSlice.MouseLeave += new System.EventHandler(this.buttonSlice_MouseLeave);
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.ColumnCount = 6;
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 62F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 54F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 54F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 54F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 54F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 62F));
            this.tableLayoutPanel1.Controls.Add(this.buttonLand, 5, 0);
            this.tableLayoutPanel1.Controls.Add(this.buttonCenter, 4, 0);
            this.tableLayoutPanel1.Controls.Add(this.buttonCopyObjects, 2, 0);
            this.tableLayoutPanel1.Controls.Add(this.buttonAutoplace, 3, 0);
            this.tableLayoutPanel1.Controls.Add(this.rotate_button, 1, 0);
            this.tableLayoutPanel1.Controls.Add(this.scale_button, 0, 0);
            this.tableLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Top;
            this.tableLayoutPanel1.Location = new System.Drawing.Point(0, 0);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.RowCount = 1;
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel1.Size = new System.Drawing.Size(339, 49);
            this.tableLayoutPanel1.TabIndex = 0;
            // 
            // buttonLand
            // 
            this.buttonLand.Active = false;
            this.buttonLand.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("buttonLand.BackgroundImage")));
            this.buttonLand.Dock = System.Windows.Forms.DockStyle.Fill;
            this.buttonLand.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
            this.buttonLand.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.buttonLand.Font = new System.Drawing.Font("Trebuchet MS", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.buttonLand.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(62)))), ((int)(((byte)(62)))), ((int)(((byte)(62)))));
            this.buttonLand.Image = global::RalriFen.Properties.Resources._39_Menu_Deistvie_razbit_object;
            this.buttonLand.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.buttonLand.Location = new System.Drawing.Point(280, 0);
            this.buttonLand.Margin = new System.Windows.Forms.Padding(2, 0, 11, 0);
            this.buttonLand.Name = "buttonLand";
            this.buttonLand.Size = new System.Drawing.Size(49, 49);
            this.buttonLand.TabIndex = 23;
            this.buttonLand.TextAndImageAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.buttonLand.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.buttonLand.TransparentImage = null;
            this.buttonLand.UseVisualStyleBackColor = false;
            this.buttonLand.Click += new System.EventHandler(this.buttonLand_Click);
            this.buttonLand.MouseEnter += new System.EventHandler(this.scale_button_MouseEnter);
            this.buttonLand.MouseLeave += new System.EventHandler(this.scale_button_MouseLeave);
            // 
            // buttonCenter
            // 
            this.buttonCenter.Active = false;
            this.buttonCenter.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("buttonCenter.BackgroundImage")));
            this.buttonCenter.Dock = System.Windows.Forms.DockStyle.Fill;
            this.buttonCenter.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
            this.buttonCenter.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.buttonCenter.Font = new System.Drawing.Font("Trebuchet MS", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.buttonCenter.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(62)))), ((int)(((byte)(62)))), ((int)(((byte)(62)))));
            this.buttonCenter.Image = global::RalriFen.Properties.Resources._38_Menu_Deistvie_centrirovat_object;
            this.buttonCenter.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.buttonCenter.Location = new System.Drawing.Point(226, 0);
            this.buttonCenter.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.buttonCenter.Name = "buttonCenter";
            this.buttonCenter.Size = new System.Drawing.Size(50, 49);
            this.buttonCenter.TabIndex = 22;
            this.buttonCenter.TextAndImageAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.buttonCenter.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.buttonCenter.TransparentImage = null;
            this.buttonCenter.UseVisualStyleBackColor = false;
            this.buttonCenter.Click += new System.EventHandler(this.buttonCenter_Click);
            this.buttonCenter.MouseEnter += new System.EventHandler(this.scale_button_MouseEnter);
            this.buttonCenter.MouseLeave += new System.EventHandler(this.scale_button_MouseLeave);
            // 
            // buttonCopyObjects
            // 
            this.buttonCopyObjects.Active = false;
            this.buttonCopyObjects.AutoSize = true;
            this.buttonCopyObjects.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("buttonCopyObjects.BackgroundImage")));
            this.buttonCopyObjects.Dock = System.Windows.Forms.DockStyle.Fill;
            this.buttonCopyObjects.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
            this.buttonCopyObjects.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.buttonCopyObjects.Font = new System.Drawing.Font("Trebuchet MS", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.buttonCopyObjects.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(62)))), ((int)(((byte)(62)))), ((int)(((byte)(62)))));
            this.buttonCopyObjects.Image = global::RalriFen.Properties.Resources._36_Menu_Deistvie_kopirovat_object;
            this.buttonCopyObjects.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.buttonCopyObjects.Location = new System.Drawing.Point(118, 0);
            this.buttonCopyObjects.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.buttonCopyObjects.Name = "buttonCopyObjects";
            this.buttonCopyObjects.Size = new System.Drawing.Size(50, 49);
            this.buttonCopyObjects.TabIndex = 21;
            this.buttonCopyObjects.TextAndImageAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.buttonCopyObjects.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.buttonCopyObjects.TransparentImage = null;
            this.buttonCopyObjects.UseVisualStyleBackColor = false;
            this.buttonCopyObjects.Click += new System.EventHandler(this.buttonCopyObjects_Click);
            this.buttonCopyObjects.MouseEnter += new System.EventHandler(this.scale_button_MouseEnter);
            this.buttonCopyObjects.MouseLeave += new System.EventHandler(this.scale_button_MouseLeave);
            // 
            // buttonAutoplace
            // 
            this.buttonAutoplace.Active = false;
            this.buttonAutoplace.AutoSize = true;
            this.buttonAutoplace.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("buttonAutoplace.BackgroundImage")));
            this.buttonAutoplace.Dock = System.Windows.Forms.DockStyle.Fill;
            this.buttonAutoplace.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
            this.buttonAutoplace.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.buttonAutoplace.Font = new System.Drawing.Font("Trebuchet MS", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.buttonAutoplace.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(62)))), ((int)(((byte)(62)))), ((int)(((byte)(62)))));
            this.buttonAutoplace.Image = global::RalriFen.Properties.Resources._37_Menu_Deistvie_avtopoziciya;
            this.buttonAutoplace.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.buttonAutoplace.Location = new System.Drawing.Point(172, 0);
            this.buttonAutoplace.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.buttonAutoplace.Name = "buttonAutoplace";
            this.buttonAutoplace.Size = new System.Drawing.Size(50, 49);
            this.buttonAutoplace.TabIndex = 20;
            this.buttonAutoplace.TextAndImageAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.buttonAutoplace.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.buttonAutoplace.TransparentImage = null;
            this.buttonAutoplace.UseVisualStyleBackColor = false;
            this.buttonAutoplace.Click += new System.EventHandler(this.buttonAutoplace_Click);
            this.buttonAutoplace.MouseEnter += new System.EventHandler(this.scale_button_MouseEnter);
            this.buttonAutoplace.MouseLeave += new System.EventHandler(this.scale_button_MouseLeave);
            // 
            // rotate_button
            // 
            this.rotate_button.Active = false;
            this.rotate_button.AutoSize = true;
            this.rotate_button.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("rotate_button.BackgroundImage")));
            this.rotate_button.Dock = System.Windows.Forms.DockStyle.Fill;
            this.rotate_button.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
            this.rotate_button.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.rotate_button.Font = new System.Drawing.Font("Trebuchet MS", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.rotate_button.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(62)))), ((int)(((byte)(62)))), ((int)(((byte)(62)))));
            this.rotate_button.Image = global::RalriFen.Properties.Resources._35_Menu_Deistvie_vrashat_object;
            this.rotate_button.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.rotate_button.Location = new System.Drawing.Point(64, 0);
            this.rotate_button.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.rotate_button.Name = "rotate_button";
            this.rotate_button.Size = new System.Drawing.Size(50, 49);
            this.rotate_button.TabIndex = 19;
            this.rotate_button.TextAndImageAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.rotate_button.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.rotate_button.TransparentImage = null;
            this.rotate_button.UseVisualStyleBackColor = false;
            this.rotate_button.Click += new System.EventHandler(this.rotate_button_Click);
            this.rotate_button.MouseEnter += new System.EventHandler(this.scale_button_MouseEnter);
            this.rotate_button.MouseLeave += new System.EventHandler(this.scale_button_MouseLeave);
            // 
            // scale_button
            // 
            this.scale_button.Active = false;
            this.scale_button.AutoSize = true;
            this.scale_button.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("scale_button.BackgroundImage")));
            this.scale_button.Dock = System.Windows.Forms.DockStyle.Fill;
            this.scale_button.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
            this.scale_button.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.scale_button.Font = new System.Drawing.Font("Trebuchet MS", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.scale_button.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(62)))), ((int)(((byte)(62)))), ((int)(((byte)(62)))));
            this.scale_button.Image = global::RalriFen.Properties.Resources._34_Menu_Deistvie_mashtabirovat_object;
            this.scale_button.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.scale_button.Location = new System.Drawing.Point(10, 0);
            this.scale_button.Margin = new System.Windows.Forms.Padding(10, 0, 2, 0);
            this.scale_button.Name = "scale_button";
            this.scale_button.Size = new System.Drawing.Size(50, 49);
            this.scale_button.TabIndex = 18;
            this.scale_button.TextAndImageAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.scale_button.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.scale_button.TransparentImage = null;
            this.scale_button.UseVisualStyleBackColor = false;
            this.scale_button.Click += new System.EventHandler(this.scale_button_Click);
            this.scale_button.MouseEnter += new System.EventHandler(this.scale_button_MouseEnter);
            this.scale_button.MouseLeave += new System.EventHandler(this.scale_button_MouseLeave);
            // 
            // filesListLabel
            // 
            this.filesListLabel.AutoSize = true;
            this.filesListLabel.ContextMenuStrip = this.ClearTableСontextMenu;
            this.filesListLabel.Font = new System.Drawing.Font("Trebuchet MS", 9F, System.Drawing.FontStyle.Italic, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.filesListLabel.Location = new System.Drawing.Point(17, 55);
            this.filesListLabel.Name = "filesListLabel";
            this.filesListLabel.Size = new System.Drawing.Size(93, 18);
            this.filesListLabel.TabIndex = 38;
            this.filesListLabel.Text = "Список файлов";
            // 
            // pictureBox2
            // 
            this.pictureBox2.Image = global::RalriFen.Properties.Resources.menu_separator;
            this.pictureBox2.Location = new System.Drawing.Point(0, 77);
            this.pictureBox2.Name = "pictureBox2";
            this.pictureBox2.Size = new System.Drawing.Size(339, 1);
            this.pictureBox2.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.pictureBox2.TabIndex = 37;
            this.pictureBox2.TabStop = false;
            // 
            // pictureBox1
            // 
            this.pictureBox1.Image = global::RalriFen.Properties.Resources.menu_separator;
            this.pictureBox1.Location = new System.Drawing.Point(0, 49);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(339, 1);
            this.pictureBox1.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.pictureBox1.TabIndex = 36;
            this.pictureBox1.TabStop = false;
            // 
            // projectLabel
            // 
            this.projectLabel.AutoSize = true;
            this.projectLabel.Font = new System.Drawing.Font("Trebuchet MS", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.projectLabel.Location = new System.Drawing.Point(17, 16);
            this.projectLabel.Name = "projectLabel";
            this.projectLabel.Size = new System.Drawing.Size(55, 18);
            this.projectLabel.TabIndex = 35;
            this.projectLabel.Text = "Проект:";
            // 
            // treeSTLObjects
            // 
            this.treeSTLObjects.AllowDrag = true;
            this.treeSTLObjects.AllowDrop = true;
            this.treeSTLObjects.AllowMouseHover = false;
            this.treeSTLObjects.AllowSubItemSelection = false;
            this.treeSTLObjects.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.treeSTLObjects.ApplyFocusStyle = false;
            backgroundProcessStyle1.BorderCornerRadius = 1;
            borderCornerShape1.BottomLeft = LidorSystems.IntegralUI.Style.CornerShape.Round;
            borderCornerShape1.BottomRight = LidorSystems.IntegralUI.Style.CornerShape.Round;
            borderCornerShape1.TopLeft = LidorSystems.IntegralUI.Style.CornerShape.Round;
            borderCornerShape1.TopRight = LidorSystems.IntegralUI.Style.CornerShape.Round;
            backgroundProcessStyle1.BorderCornerShape = borderCornerShape1;
            backgroundProcessStyle1.Padding = new System.Windows.Forms.Padding(0);
            this.treeSTLObjects.BackgroundProcessStyle = backgroundProcessStyle1;
            treeListViewColorStyle1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(235)))), ((int)(((byte)(235)))), ((int)(((byte)(235)))));
            treeListViewColorStyle1.FillStyle = LidorSystems.IntegralUI.Style.FillStyle.Solid;
            treeListViewColorStyle1.TextColor = System.Drawing.Color.FromArgb(((int)(((byte)(62)))), ((int)(((byte)(62)))), ((int)(((byte)(62)))));
            this.treeSTLObjects.ColorStyle = treeListViewColorStyle1;
            listColumnFormatStyle1.BorderCornerRadius = 1;
            borderCornerShape2.BottomLeft = LidorSystems.IntegralUI.Style.CornerShape.Round;
            borderCornerShape2.BottomRight = LidorSystems.IntegralUI.Style.CornerShape.Round;
            borderCornerShape2.TopLeft = LidorSystems.IntegralUI.Style.CornerShape.Round;
            borderCornerShape2.TopRight = LidorSystems.IntegralUI.Style.CornerShape.Round;
            listColumnFormatStyle1.BorderCornerShape = borderCornerShape2;
            listColumnFormatStyle1.BorderLineStyle = LidorSystems.IntegralUI.Style.LineStyle.Solid;
            listColumnFormatStyle1.BorderVisibility = LidorSystems.IntegralUI.Style.BorderVisibility.Header;
            listColumnFormatStyle1.DataFormatInfo = new System.Globalization.CultureInfo("ru-RU");
            this.treeSTLObjects.ColumnFormatStyle = listColumnFormatStyle1;
            treeListViewColumn5.FooterRect = ((System.Drawing.RectangleF)(resources.GetObject("treeListViewColumn5.FooterRect")));
            treeListViewColumn5.FooterText = "Footer 1";
            listColumnFormatStyle2.DataFormatInfo = new System.Globalization.CultureInfo("ru-RU");
            listColumnFormatStyle2.FooterFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            listColumnFormatStyle2.HeaderFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            treeListViewColumn5.FormatStyle = listColumnFormatStyle2;
            treeListViewColumn5.HeaderRect = ((System.Drawing.RectangleF)(resources.GetObject("treeListViewColumn5.HeaderRect")));
            treeListViewColumn5.HeaderText = "Column 1";
            treeListViewColumn5.Width = 249;
            treeListViewColumn6.ContentControlVisibility = LidorSystems.IntegralUI.Lists.ContentControlVisibility.Node;
            treeListViewColumn6.ContentType = LidorSystems.IntegralUI.Lists.ColumnContentType.ImageIndex;
            treeListViewColumn6.FooterRect = ((System.Drawing.RectangleF)(resources.GetObject("treeListViewColumn6.FooterRect")));
            treeListViewColumn6.FooterText = "Footer 2";
            listColumnFormatStyle3.DataFormatInfo = new System.Globalization.CultureInfo("ru-RU");
            listColumnFormatStyle3.FooterFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            listColumnFormatStyle3.HeaderFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            treeListViewColumn6.FormatStyle = listColumnFormatStyle3;
            treeListViewColumn6.HeaderRect = ((System.Drawing.RectangleF)(resources.GetObject("treeListViewColumn6.HeaderRect")));
            treeListViewColumn6.HeaderText = "Column 2";
            treeListViewColumn6.Width = 30;
            treeListViewColumn7.ContentControlVisibility = LidorSystems.IntegralUI.Lists.ContentControlVisibility.Node;
            treeListViewColumn7.ContentType = LidorSystems.IntegralUI.Lists.ColumnContentType.ImageIndex;
            treeListViewColumn7.FooterRect = ((System.Drawing.RectangleF)(resources.GetObject("treeListViewColumn7.FooterRect")));
            treeListViewColumn7.FooterText = "Footer 4";
            listColumnFormatStyle4.DataFormatInfo = new System.Globalization.CultureInfo("ru-RU");
            listColumnFormatStyle4.FooterFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            listColumnFormatStyle4.HeaderFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            treeListViewColumn7.FormatStyle = listColumnFormatStyle4;
            treeListViewColumn7.HeaderRect = ((System.Drawing.RectangleF)(resources.GetObject("treeListViewColumn7.HeaderRect")));
            treeListViewColumn7.HeaderText = "Column 4";
            treeListViewColumn7.Width = 30;
            treeListViewColumn8.ContentControlVisibility = LidorSystems.IntegralUI.Lists.ContentControlVisibility.Node;
            treeListViewColumn8.ContentType = LidorSystems.IntegralUI.Lists.ColumnContentType.Image;
            treeListViewColumn8.FooterRect = ((System.Drawing.RectangleF)(resources.GetObject("treeListViewColumn8.FooterRect")));
            treeListViewColumn8.FooterText = "Footer 3";
            listColumnFormatStyle5.DataFormatInfo = new System.Globalization.CultureInfo("ru-RU");
            listColumnFormatStyle5.FooterFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            listColumnFormatStyle5.HeaderFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            treeListViewColumn8.FormatStyle = listColumnFormatStyle5;
            treeListViewColumn8.HeaderRect = ((System.Drawing.RectangleF)(resources.GetObject("treeListViewColumn8.HeaderRect")));
            treeListViewColumn8.HeaderText = "Column 3";
            treeListViewColumn8.Width = 26;
            this.treeSTLObjects.Columns.AddRange(new object[] {
            treeListViewColumn5,
            treeListViewColumn6,
            treeListViewColumn7,
            treeListViewColumn8});
            this.treeSTLObjects.ContentPanel.BackColor = System.Drawing.Color.Transparent;
            this.treeSTLObjects.ContentPanel.Location = new System.Drawing.Point(2, 2);
            this.treeSTLObjects.ContentPanel.Name = "";
            this.treeSTLObjects.ContentPanel.Size = new System.Drawing.Size(335, 448);
            this.treeSTLObjects.ContentPanel.TabIndex = 3;
            this.treeSTLObjects.ContentPanel.TabStop = false;
            this.treeSTLObjects.Cursor = System.Windows.Forms.Cursors.Default;
            this.treeSTLObjects.DragDropMode = LidorSystems.IntegralUI.DragDropMode.RemoveSource;
            this.treeSTLObjects.DragDropReorder = false;
            this.treeSTLObjects.ExpandingColumn = treeListViewColumn5;
            listItemColorStyle1.FocusFrameColor = System.Drawing.Color.Transparent;
            this.treeSTLObjects.FocusedNodeStyle = listItemColorStyle1;
            listItemColorStyle2.FocusFrameColor = System.Drawing.Color.Transparent;
            this.treeSTLObjects.FocusedSubItemStyle = listItemColorStyle2;
            this.treeSTLObjects.Footer = false;
            treeListViewFormatStyle1.BorderCornerRadius = 1;
            borderCornerShape3.BottomLeft = LidorSystems.IntegralUI.Style.CornerShape.Round;
            borderCornerShape3.BottomRight = LidorSystems.IntegralUI.Style.CornerShape.Round;
            borderCornerShape3.TopLeft = LidorSystems.IntegralUI.Style.CornerShape.Round;
            borderCornerShape3.TopRight = LidorSystems.IntegralUI.Style.CornerShape.Round;
            treeListViewFormatStyle1.BorderCornerShape = borderCornerShape3;
            treeListViewFormatStyle1.BorderLineStyle = LidorSystems.IntegralUI.Style.LineStyle.Solid;
            treeListViewFormatStyle1.BorderVisibility = LidorSystems.IntegralUI.Style.BorderVisibility.Default;
            treeListViewFormatStyle1.Font = new System.Drawing.Font("Trebuchet MS", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            treeListViewFormatStyle1.Padding = new System.Windows.Forms.Padding(0);
            this.treeSTLObjects.FormatStyle = treeListViewFormatStyle1;
            this.treeSTLObjects.Header = false;
            this.treeSTLObjects.ImageList = this.imageList1;
            this.treeSTLObjects.Location = new System.Drawing.Point(0, 79);
            this.treeSTLObjects.Name = "treeSTLObjects";
            listItemFormatStyle1.BorderCornerRadius = 1;
            borderCornerShape4.BottomLeft = LidorSystems.IntegralUI.Style.CornerShape.Round;
            borderCornerShape4.BottomRight = LidorSystems.IntegralUI.Style.CornerShape.Round;
            borderCornerShape4.TopLeft = LidorSystems.IntegralUI.Style.CornerShape.Round;
            borderCornerShape4.TopRight = LidorSystems.IntegralUI.Style.CornerShape.Round;
            listItemFormatStyle1.BorderCornerShape = borderCornerShape4;
            listItemFormatStyle1.BorderLineStyle = LidorSystems.IntegralUI.Style.LineStyle.Solid;
            listItemFormatStyle1.BorderVisibility = LidorSystems.IntegralUI.Style.BorderVisibility.Default;
            listItemFormatStyle1.ContentSpacing = 0;
            listItemFormatStyle1.Font = new System.Drawing.Font("Trebuchet MS", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            listItemFormatStyle1.Padding = new System.Windows.Forms.Padding(0);
            this.treeSTLObjects.NodeFormatStyle = listItemFormatStyle1;
            this.treeSTLObjects.NodeSpacing = 0;
            listItemColorStyle3.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(200)))), ((int)(((byte)(199)))), ((int)(((byte)(207)))));
            listItemColorStyle3.FillStyle = LidorSystems.IntegralUI.Style.FillStyle.Solid;
            this.treeSTLObjects.SelectedNodeStyle = listItemColorStyle3;
            listItemColorStyle4.FocusFrameColor = System.Drawing.Color.Transparent;
            this.treeSTLObjects.SelectedSubItemStyle = listItemColorStyle4;
            this.treeSTLObjects.Size = new System.Drawing.Size(339, 452);
            listItemFormatStyle2.BorderCornerRadius = 1;
            borderCornerShape5.BottomLeft = LidorSystems.IntegralUI.Style.CornerShape.Round;
            borderCornerShape5.BottomRight = LidorSystems.IntegralUI.Style.CornerShape.Round;
            borderCornerShape5.TopLeft = LidorSystems.IntegralUI.Style.CornerShape.Round;
            borderCornerShape5.TopRight = LidorSystems.IntegralUI.Style.CornerShape.Round;
            listItemFormatStyle2.BorderCornerShape = borderCornerShape5;
            listItemFormatStyle2.BorderLineStyle = LidorSystems.IntegralUI.Style.LineStyle.Solid;
            listItemFormatStyle2.BorderVisibility = LidorSystems.IntegralUI.Style.BorderVisibility.Default;
            listItemFormatStyle2.ContentSpacing = 0;
            listItemFormatStyle2.Font = new System.Drawing.Font("Trebuchet MS", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            listItemFormatStyle2.Padding = new System.Windows.Forms.Padding(0);
            this.treeSTLObjects.SubItemFormatStyle = listItemFormatStyle2;
            this.treeSTLObjects.TabIndex = 34;
            this.treeSTLObjects.Text = "treeListView1";
            this.treeSTLObjects.VisualStyle = LidorSystems.IntegralUI.Style.VisualStyle.Outlook;
            this.treeSTLObjects.NodeAdded += new LidorSystems.IntegralUI.ObjectEventHandler(this.treeSTLObjects_NodeAdded);
            this.treeSTLObjects.NodeRemoved += new LidorSystems.IntegralUI.ObjectEventHandler(this.treeSTLObjects_NodeRemoved);
            this.treeSTLObjects.AfterSelect += new LidorSystems.IntegralUI.ObjectEventHandler(this.treeSTLObjects_AfterSelect);
            this.treeSTLObjects.ItemDrag += new System.Windows.Forms.ItemDragEventHandler(this.treeSTLObjects_ItemDrag);
            this.treeSTLObjects.ItemObjectClicked += new LidorSystems.IntegralUI.ObjectClickEventHandler(this.treeSTLObjects_ItemObjectClicked);
            this.treeSTLObjects.ScrollBarVisibilityChanged += new System.EventHandler(this.treeSTLObjects_ScrollBarVisibilityChanged);
            this.treeSTLObjects.DragDrop += new System.Windows.Forms.DragEventHandler(this.treeSTLObjects_DragDrop);
            this.treeSTLObjects.DragEnter += new System.Windows.Forms.DragEventHandler(this.treeSTLObjects_DragEnter);
            this.treeSTLObjects.MouseClick += new System.Windows.Forms.MouseEventHandler(this.treeSTLObjects_MouseClick);
            this.treeSTLObjects.MouseLeave += new System.EventHandler(this.treeSTLObjects_MouseLeave);
            this.treeSTLObjects.MouseMove += new System.Windows.Forms.MouseEventHandler(this.treeSTLObjects_MouseMove);
            // 
            // projectNameTextBox
            // 
            this.projectNameTextBox.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(235)))), ((int)(((byte)(235)))), ((int)(((byte)(235)))));
            this.projectNameTextBox.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.projectNameTextBox.Font = new System.Drawing.Font("Trebuchet MS", 9.75F, System.Drawing.FontStyle.Italic, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.projectNameTextBox.Location = new System.Drawing.Point(73, 16);
            this.projectNameTextBox.Name = "projectNameTextBox";
            this.projectNameTextBox.Size = new System.Drawing.Size(210, 16);
            this.projectNameTextBox.TabIndex = 45;
            this.projectNameTextBox.TextChanged += new System.EventHandler(this.projectNameTextBox_TextChanged);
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
            // cancelButtonTimer
            // 
            this.cancelButtonTimer.Interval = 1500;
            this.cancelButtonTimer.Tick += new System.EventHandler(this.cancelButtonTimer_Tick);
            // 
            // STLComposer
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.Color.Gainsboro;
            this.Controls.Add(this.panelControls);
            this.Margin = new System.Windows.Forms.Padding(0);
            this.Name = "STLComposer";
            this.Size = new System.Drawing.Size(365, 800);
            this.ClearTableСontextMenu.ResumeLayout(false);
            this.nodeContextMenu.ResumeLayout(false);
            this.panelControls.ResumeLayout(false);
            this.panelWithDoubleBuffer1.ResumeLayout(false);
            this.panelWithDoubleBuffer1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.screenShot)).EndInit();
            this.tableLayoutPanel4.ResumeLayout(false);
            this.tableLayoutPanel4.PerformLayout();
            this.tableLayoutPanel2.ResumeLayout(false);
            this.tableLayoutPanel2.PerformLayout();
            this.panelWithDoubleBuffer4.ResumeLayout(false);
            this.panelWithDoubleBuffer5.ResumeLayout(false);
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.treeSTLObjects)).EndInit();
            this.ResumeLayout(false);

        }
        #endregion
    }
}
