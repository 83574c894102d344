namespace RalriFen.view
{
    partial class NetworkSettingsUC
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(NetworkSettingsUC));
            this.networkSettingsLabel = new System.Windows.Forms.Label();
            this.prListLabel = new System.Windows.Forms.Label();
            this.printerNetSettingsLabel = new System.Windows.Forms.Label();
            this.trickImageList = new System.Windows.Forms.ImageList(this.components);
            this.mainTimer = new System.Windows.Forms.Timer(this.components);
            this.netPrinterToolTip = new System.Windows.Forms.ToolTip(this.components);
            this.searchTimer = new System.Windows.Forms.Timer(this.components);
            this.searchButton = new RalriFen.view.utils.ButtonWithCustomAlignmentClass();
            this.fil2Panel = new RalriFen.view.utils.PanelWithDoubleBuffer();
            this.soplo2Size = new System.Windows.Forms.Label();
            this.filament2 = new System.Windows.Forms.Label();
            this.panelWithDoubleBuffer7 = new RalriFen.view.utils.PanelWithDoubleBuffer();
            this.panelWithDoubleBuffer8 = new RalriFen.view.utils.PanelWithDoubleBuffer();
            this.fil1Panel = new RalriFen.view.utils.PanelWithDoubleBuffer();
            this.filament1 = new System.Windows.Forms.Label();
            this.soplo1Size = new System.Windows.Forms.Label();
            this.panelWithDoubleBuffer5 = new RalriFen.view.utils.PanelWithDoubleBuffer();
            this.panelWithDoubleBuffer6 = new RalriFen.view.utils.PanelWithDoubleBuffer();
            this.panelWithDoubleBuffer2 = new RalriFen.view.utils.PanelWithDoubleBuffer();
            this.typeLabel = new System.Windows.Forms.Label();
            this.StatusBox = new RalriFen.view.utils.NetPrinterStatusBox();
            this.fixedTypeLabel = new System.Windows.Forms.Label();
            this.paramsPanel = new RalriFen.view.utils.PanelWithDoubleBuffer();
            this.nameLabel = new RalriFen.view.utils.MyTextBox();
            this.serialLabel = new System.Windows.Forms.Label();
            this.fixedSerialLabel = new System.Windows.Forms.Label();
            this.versionLabel = new System.Windows.Forms.Label();
            this.fixedVersionLabel = new System.Windows.Forms.Label();
            this.MACLabel = new System.Windows.Forms.Label();
            this.fixedMACLabel = new System.Windows.Forms.Label();
            this.connTypeLabel = new System.Windows.Forms.Label();
            this.fixedConnTypeLabel = new System.Windows.Forms.Label();
            this.IPLabel = new System.Windows.Forms.Label();
            this.fixedIPLabel = new System.Windows.Forms.Label();
            this.fixedNameLabel = new System.Windows.Forms.Label();
            this.background1 = new RalriFen.view.utils.Background();
            this.printerSearchButton = new RalriFen.view.utils.ButtonWithCustomAlignmentClass();
            this.listFilaments = new ListViewNF();
            this.columnHeader1 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader2 = new System.Windows.Forms.ColumnHeader();
            this.removeButton = new RalriFen.view.utils.ButtonWithCustomAlignmentClass();
            this.addButton = new RalriFen.view.utils.ButtonWithCustomAlignmentClass();
            this.fil2Panel.SuspendLayout();
            this.fil1Panel.SuspendLayout();
            this.panelWithDoubleBuffer2.SuspendLayout();
            this.paramsPanel.SuspendLayout();
            this.background1.WorkingArea.SuspendLayout();
            this.background1.SuspendLayout();
            this.SuspendLayout();
            // 
            // networkSettingsLabel
            // 
            this.networkSettingsLabel.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.networkSettingsLabel.AutoSize = true;
            this.networkSettingsLabel.Font = new System.Drawing.Font("Trebuchet MS", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.networkSettingsLabel.ForeColor = System.Drawing.Color.Gray;
            this.networkSettingsLabel.Location = new System.Drawing.Point(560, 6);
            this.networkSettingsLabel.Name = "networkSettingsLabel";
            this.networkSettingsLabel.Size = new System.Drawing.Size(181, 24);
            this.networkSettingsLabel.TabIndex = 16;
            this.networkSettingsLabel.Text = "Сетевые настройки";
            // 
            // prListLabel
            // 
            this.prListLabel.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.prListLabel.AutoSize = true;
            this.prListLabel.Font = new System.Drawing.Font("Trebuchet MS", 13F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(204)));
            this.prListLabel.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(150)))), ((int)(((byte)(150)))), ((int)(((byte)(150)))));
            this.prListLabel.Location = new System.Drawing.Point(107, 40);
            this.prListLabel.Name = "prListLabel";
            this.prListLabel.Size = new System.Drawing.Size(142, 18);
            this.prListLabel.TabIndex = 29;
            this.prListLabel.Text = "Найденные принтеры:";
            // 
            // printerNetSettingsLabel
            // 
            this.printerNetSettingsLabel.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.printerNetSettingsLabel.AutoSize = true;
            this.printerNetSettingsLabel.Font = new System.Drawing.Font("Trebuchet MS", 13F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(204)));
            this.printerNetSettingsLabel.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(150)))), ((int)(((byte)(150)))), ((int)(((byte)(150)))));
            this.printerNetSettingsLabel.Location = new System.Drawing.Point(365, 40);
            this.printerNetSettingsLabel.Name = "printerNetSettingsLabel";
            this.printerNetSettingsLabel.Size = new System.Drawing.Size(214, 18);
            this.printerNetSettingsLabel.TabIndex = 30;
            this.printerNetSettingsLabel.Text = "Параметры выбранного принтера:";
            // 
            // trickImageList
            // 
            this.trickImageList.ColorDepth = System.Windows.Forms.ColorDepth.Depth32Bit;
            this.trickImageList.ImageSize = new System.Drawing.Size(17, 17);
            this.trickImageList.TransparentColor = System.Drawing.Color.Transparent;
            // 
            // mainTimer
            // 
            this.mainTimer.Interval = 500;
            this.mainTimer.Tick += new System.EventHandler(this.mainTimer_Tick);
            // 
            // searchTimer
            // 
            this.searchTimer.Interval = 500;
            this.searchTimer.Tick += new System.EventHandler(this.searchTimer_Tick);
            // 
            // searchButton
            // 
            this.searchButton.Active = false;
            this.searchButton.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.searchButton.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(235)))), ((int)(((byte)(235)))), ((int)(((byte)(235)))));
            this.searchButton.BackgroundImage = global::RalriFen.Properties.Resources.indicator2;
            this.searchButton.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.searchButton.Enabled = false;
            this.searchButton.FlatAppearance.BorderSize = 0;
            this.searchButton.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            this.searchButton.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            this.searchButton.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.searchButton.Font = new System.Drawing.Font("Trebuchet MS", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.searchButton.ForeColor = System.Drawing.Color.White;
            this.searchButton.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.searchButton.Location = new System.Drawing.Point(845, 60);
            this.searchButton.Margin = new System.Windows.Forms.Padding(0);
            this.searchButton.Name = "searchButton";
            this.searchButton.Padding = new System.Windows.Forms.Padding(3, 0, 0, 0);
            this.searchButton.Size = new System.Drawing.Size(51, 51);
            this.searchButton.TabIndex = 31;
            this.searchButton.TextAndImageAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.searchButton.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.searchButton.TransparentImage = null;
            this.searchButton.UseVisualStyleBackColor = false;
            this.searchButton.EnabledChanged += new System.EventHandler(this.searchButton_EnabledChanged);
            this.searchButton.Click += new System.EventHandler(this.searchButton_Click);
            this.searchButton.MouseEnter += new System.EventHandler(this.searchButton_MouseEnter);
            this.searchButton.MouseLeave += new System.EventHandler(this.searchButton_MouseLeave);
            // 
            // fil2Panel
            // 
            this.fil2Panel.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.fil2Panel.BackColor = System.Drawing.Color.Transparent;
            this.fil2Panel.BackgroundImage = global::RalriFen.Properties.Resources._15_okno_printera_plastik;
            this.fil2Panel.Controls.Add(this.soplo2Size);
            this.fil2Panel.Controls.Add(this.filament2);
            this.fil2Panel.Controls.Add(this.panelWithDoubleBuffer7);
            this.fil2Panel.Controls.Add(this.panelWithDoubleBuffer8);
            this.fil2Panel.DoubleBuffer = true;
            this.fil2Panel.IsMyBackgroundDraw = false;
            this.fil2Panel.LeftBottomImage = null;
            this.fil2Panel.Location = new System.Drawing.Point(643, 166);
            this.fil2Panel.Name = "fil2Panel";
            this.fil2Panel.RightBottomImage = null;
            this.fil2Panel.Size = new System.Drawing.Size(196, 43);
            this.fil2Panel.TabIndex = 21;
            this.fil2Panel.Visible = false;
            // 
            // soplo2Size
            // 
            this.soplo2Size.AutoSize = true;
            this.soplo2Size.Font = new System.Drawing.Font("Trebuchet MS", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.soplo2Size.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(38)))), ((int)(((byte)(38)))), ((int)(((byte)(38)))));
            this.soplo2Size.Location = new System.Drawing.Point(4, 25);
            this.soplo2Size.Name = "soplo2Size";
            this.soplo2Size.Size = new System.Drawing.Size(0, 16);
            this.soplo2Size.TabIndex = 32;
            // 
            // filament2
            // 
            this.filament2.Dock = System.Windows.Forms.DockStyle.Right;
            this.filament2.Font = new System.Drawing.Font("Trebuchet MS", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.filament2.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(38)))), ((int)(((byte)(38)))), ((int)(((byte)(38)))));
            this.filament2.Location = new System.Drawing.Point(49, 0);
            this.filament2.Name = "filament2";
            this.filament2.Size = new System.Drawing.Size(147, 43);
            this.filament2.TabIndex = 31;
            this.filament2.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // panelWithDoubleBuffer7
            // 
            this.panelWithDoubleBuffer7.BackgroundImage = global::RalriFen.Properties.Resources._32_icon_plastik;
            this.panelWithDoubleBuffer7.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.panelWithDoubleBuffer7.DoubleBuffer = true;
            this.panelWithDoubleBuffer7.IsMyBackgroundDraw = false;
            this.panelWithDoubleBuffer7.LeftBottomImage = null;
            this.panelWithDoubleBuffer7.Location = new System.Drawing.Point(32, 15);
            this.panelWithDoubleBuffer7.Name = "panelWithDoubleBuffer7";
            this.panelWithDoubleBuffer7.RightBottomImage = null;
            this.panelWithDoubleBuffer7.Size = new System.Drawing.Size(14, 13);
            this.panelWithDoubleBuffer7.TabIndex = 30;
            // 
            // panelWithDoubleBuffer8
            // 
            this.panelWithDoubleBuffer8.BackgroundImage = global::RalriFen.Properties.Resources._34_icon_soplo2;
            this.panelWithDoubleBuffer8.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.panelWithDoubleBuffer8.DoubleBuffer = true;
            this.panelWithDoubleBuffer8.IsMyBackgroundDraw = false;
            this.panelWithDoubleBuffer8.LeftBottomImage = null;
            this.panelWithDoubleBuffer8.Location = new System.Drawing.Point(7, 4);
            this.panelWithDoubleBuffer8.Name = "panelWithDoubleBuffer8";
            this.panelWithDoubleBuffer8.RightBottomImage = null;
            this.panelWithDoubleBuffer8.Size = new System.Drawing.Size(14, 19);
            this.panelWithDoubleBuffer8.TabIndex = 29;
            // 
            // fil1Panel
            // 
            this.fil1Panel.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.fil1Panel.BackColor = System.Drawing.Color.Transparent;
            this.fil1Panel.BackgroundImage = global::RalriFen.Properties.Resources._15_okno_printera_plastik;
            this.fil1Panel.Controls.Add(this.filament1);
            this.fil1Panel.Controls.Add(this.soplo1Size);
            this.fil1Panel.Controls.Add(this.panelWithDoubleBuffer5);
            this.fil1Panel.Controls.Add(this.panelWithDoubleBuffer6);
            this.fil1Panel.DoubleBuffer = true;
            this.fil1Panel.IsMyBackgroundDraw = false;
            this.fil1Panel.LeftBottomImage = null;
            this.fil1Panel.Location = new System.Drawing.Point(643, 117);
            this.fil1Panel.Name = "fil1Panel";
            this.fil1Panel.RightBottomImage = null;
            this.fil1Panel.Size = new System.Drawing.Size(196, 43);
            this.fil1Panel.TabIndex = 20;
            // 
            // filament1
            // 
            this.filament1.Dock = System.Windows.Forms.DockStyle.Right;
            this.filament1.Font = new System.Drawing.Font("Trebuchet MS", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.filament1.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(38)))), ((int)(((byte)(38)))), ((int)(((byte)(38)))));
            this.filament1.Location = new System.Drawing.Point(49, 0);
            this.filament1.Name = "filament1";
            this.filament1.Size = new System.Drawing.Size(147, 43);
            this.filament1.TabIndex = 32;
            this.filament1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // soplo1Size
            // 
            this.soplo1Size.AutoSize = true;
            this.soplo1Size.Font = new System.Drawing.Font("Trebuchet MS", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.soplo1Size.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(38)))), ((int)(((byte)(38)))), ((int)(((byte)(38)))));
            this.soplo1Size.Location = new System.Drawing.Point(4, 25);
            this.soplo1Size.Name = "soplo1Size";
            this.soplo1Size.Size = new System.Drawing.Size(0, 16);
            this.soplo1Size.TabIndex = 31;
            // 
            // panelWithDoubleBuffer5
            // 
            this.panelWithDoubleBuffer5.BackgroundImage = global::RalriFen.Properties.Resources._32_icon_plastik;
            this.panelWithDoubleBuffer5.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.panelWithDoubleBuffer5.DoubleBuffer = true;
            this.panelWithDoubleBuffer5.IsMyBackgroundDraw = false;
            this.panelWithDoubleBuffer5.LeftBottomImage = null;
            this.panelWithDoubleBuffer5.Location = new System.Drawing.Point(32, 15);
            this.panelWithDoubleBuffer5.Name = "panelWithDoubleBuffer5";
            this.panelWithDoubleBuffer5.RightBottomImage = null;
            this.panelWithDoubleBuffer5.Size = new System.Drawing.Size(14, 13);
            this.panelWithDoubleBuffer5.TabIndex = 30;
            // 
            // panelWithDoubleBuffer6
            // 
            this.panelWithDoubleBuffer6.BackgroundImage = global::RalriFen.Properties.Resources._33_icon_soplo1;
            this.panelWithDoubleBuffer6.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.panelWithDoubleBuffer6.DoubleBuffer = true;
            this.panelWithDoubleBuffer6.IsMyBackgroundDraw = false;
            this.panelWithDoubleBuffer6.LeftBottomImage = null;
            this.panelWithDoubleBuffer6.Location = new System.Drawing.Point(7, 4);
            this.panelWithDoubleBuffer6.Name = "panelWithDoubleBuffer6";
            this.panelWithDoubleBuffer6.RightBottomImage = null;
            this.panelWithDoubleBuffer6.Size = new System.Drawing.Size(14, 19);
            this.panelWithDoubleBuffer6.TabIndex = 29;
            // 
            // panelWithDoubleBuffer2
            // 
            this.panelWithDoubleBuffer2.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.panelWithDoubleBuffer2.BackColor = System.Drawing.Color.Transparent;
            this.panelWithDoubleBuffer2.BackgroundImage = global::RalriFen.Properties.Resources.printerTypePanel;
            this.panelWithDoubleBuffer2.Controls.Add(this.typeLabel);
            this.panelWithDoubleBuffer2.Controls.Add(this.StatusBox);
            this.panelWithDoubleBuffer2.Controls.Add(this.fixedTypeLabel);
            this.panelWithDoubleBuffer2.DoubleBuffer = true;
            this.panelWithDoubleBuffer2.IsMyBackgroundDraw = false;
            this.panelWithDoubleBuffer2.LeftBottomImage = null;
            this.panelWithDoubleBuffer2.Location = new System.Drawing.Point(643, 60);
            this.panelWithDoubleBuffer2.Name = "panelWithDoubleBuffer2";
            this.panelWithDoubleBuffer2.RightBottomImage = null;
            this.panelWithDoubleBuffer2.Size = new System.Drawing.Size(196, 51);
            this.panelWithDoubleBuffer2.TabIndex = 19;
            // 
            // typeLabel
            // 
            this.typeLabel.Font = new System.Drawing.Font("Trebuchet MS", 13F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(204)));
            this.typeLabel.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(38)))), ((int)(((byte)(38)))), ((int)(((byte)(38)))));
            this.typeLabel.Location = new System.Drawing.Point(55, 28);
            this.typeLabel.Name = "typeLabel";
            this.typeLabel.Size = new System.Drawing.Size(144, 18);
            this.typeLabel.TabIndex = 38;
            // 
            // StatusBox
            // 
            this.StatusBox.Active = false;
            this.StatusBox.BackColor = System.Drawing.Color.Transparent;
            this.StatusBox.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("StatusBox.BackgroundImage")));
            this.StatusBox.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.StatusBox.Location = new System.Drawing.Point(0, 0);
            this.StatusBox.Name = "StatusBox";
            this.StatusBox.Size = new System.Drawing.Size(51, 51);
            this.StatusBox.Status = RalriFen.view.utils.NetPrinterStatus.npsInitialState;
            this.StatusBox.TabIndex = 37;
            this.StatusBox.Type = RalriFen.view.utils.PrinterType.DesignerX;
            // 
            // fixedTypeLabel
            // 
            this.fixedTypeLabel.AutoSize = true;
            this.fixedTypeLabel.Font = new System.Drawing.Font("Trebuchet MS", 13F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(204)));
            this.fixedTypeLabel.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(150)))), ((int)(((byte)(150)))), ((int)(((byte)(150)))));
            this.fixedTypeLabel.Location = new System.Drawing.Point(55, 7);
            this.fixedTypeLabel.Name = "fixedTypeLabel";
            this.fixedTypeLabel.Size = new System.Drawing.Size(94, 18);
            this.fixedTypeLabel.TabIndex = 30;
            this.fixedTypeLabel.Text = "Тип принтера:";
            // 
            // paramsPanel
            // 
            this.paramsPanel.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.paramsPanel.BackColor = System.Drawing.Color.Transparent;
            this.paramsPanel.BackgroundImage = global::RalriFen.Properties.Resources.printerSettingsPanel;
            this.paramsPanel.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.paramsPanel.Controls.Add(this.nameLabel);
            this.paramsPanel.Controls.Add(this.serialLabel);
            this.paramsPanel.Controls.Add(this.fixedSerialLabel);
            this.paramsPanel.Controls.Add(this.versionLabel);
            this.paramsPanel.Controls.Add(this.fixedVersionLabel);
            this.paramsPanel.Controls.Add(this.MACLabel);
            this.paramsPanel.Controls.Add(this.fixedMACLabel);
            this.paramsPanel.Controls.Add(this.connTypeLabel);
            this.paramsPanel.Controls.Add(this.fixedConnTypeLabel);
            this.paramsPanel.Controls.Add(this.IPLabel);
            this.paramsPanel.Controls.Add(this.fixedIPLabel);
            this.paramsPanel.Controls.Add(this.fixedNameLabel);
            this.paramsPanel.DoubleBuffer = true;
            this.paramsPanel.IsMyBackgroundDraw = false;
            this.paramsPanel.LeftBottomImage = null;
            this.paramsPanel.Location = new System.Drawing.Point(368, 60);
            this.paramsPanel.Name = "paramsPanel";
            this.paramsPanel.RightBottomImage = null;
            this.paramsPanel.Size = new System.Drawing.Size(270, 315);
            this.paramsPanel.TabIndex = 18;
            // 
            // nameLabel
            // 
            this.nameLabel.BackColor = System.Drawing.Color.Transparent;
            this.nameLabel.DecimalPlaces = 0;
            this.nameLabel.FixedColor = System.Drawing.Color.Gray;
            this.nameLabel.FixedFont = new System.Drawing.Font("Trebuchet MS", 13F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(204)));
            this.nameLabel.FixedText = "°С";
            this.nameLabel.Font = new System.Drawing.Font("Trebuchet MS", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(204)));
            this.nameLabel.Increment = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.nameLabel.IsValueBox = false;
            this.nameLabel.Location = new System.Drawing.Point(20, 35);
            this.nameLabel.Maximum = new decimal(new int[] {
            400,
            0,
            0,
            0});
            this.nameLabel.MaximumSize = new System.Drawing.Size(0, 34);
            this.nameLabel.Minimum = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.nameLabel.MinimumSize = new System.Drawing.Size(0, 34);
            this.nameLabel.Name = "nameLabel";
            this.nameLabel.Size = new System.Drawing.Size(226, 34);
            this.nameLabel.TabIndex = 51;
            this.nameLabel.TextString = "";
            this.nameLabel.Value = new decimal(new int[] {
            200,
            0,
            0,
            0});
            this.nameLabel.KeyUp += new System.Windows.Forms.KeyEventHandler(this.nameLabel_KeyUp);
            this.nameLabel.Validated += new System.EventHandler(this.nameLabel_Validated);
            // 
            // serialLabel
            // 
            this.serialLabel.Font = new System.Drawing.Font("Trebuchet MS", 13F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(204)));
            this.serialLabel.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(38)))), ((int)(((byte)(38)))), ((int)(((byte)(38)))));
            this.serialLabel.Location = new System.Drawing.Point(20, 155);
            this.serialLabel.Name = "serialLabel";
            this.serialLabel.Size = new System.Drawing.Size(226, 18);
            this.serialLabel.TabIndex = 50;
            // 
            // fixedSerialLabel
            // 
            this.fixedSerialLabel.AutoSize = true;
            this.fixedSerialLabel.Font = new System.Drawing.Font("Trebuchet MS", 13F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(204)));
            this.fixedSerialLabel.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(150)))), ((int)(((byte)(150)))), ((int)(((byte)(150)))));
            this.fixedSerialLabel.Location = new System.Drawing.Point(20, 135);
            this.fixedSerialLabel.Name = "fixedSerialLabel";
            this.fixedSerialLabel.Size = new System.Drawing.Size(113, 18);
            this.fixedSerialLabel.TabIndex = 49;
            this.fixedSerialLabel.Text = "Серийный номер:";
            // 
            // versionLabel
            // 
            this.versionLabel.Font = new System.Drawing.Font("Trebuchet MS", 13F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(204)));
            this.versionLabel.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(38)))), ((int)(((byte)(38)))), ((int)(((byte)(38)))));
            this.versionLabel.Location = new System.Drawing.Point(20, 95);
            this.versionLabel.Name = "versionLabel";
            this.versionLabel.Size = new System.Drawing.Size(226, 18);
            this.versionLabel.TabIndex = 48;
            // 
            // fixedVersionLabel
            // 
            this.fixedVersionLabel.AutoSize = true;
            this.fixedVersionLabel.Font = new System.Drawing.Font("Trebuchet MS", 13F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(204)));
            this.fixedVersionLabel.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(150)))), ((int)(((byte)(150)))), ((int)(((byte)(150)))));
            this.fixedVersionLabel.Location = new System.Drawing.Point(20, 75);
            this.fixedVersionLabel.Name = "fixedVersionLabel";
            this.fixedVersionLabel.Size = new System.Drawing.Size(38, 18);
            this.fixedVersionLabel.TabIndex = 47;
            this.fixedVersionLabel.Text = "Имя:";
            // 
            // MACLabel
            // 
            this.MACLabel.Font = new System.Drawing.Font("Trebuchet MS", 13F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(204)));
            this.MACLabel.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(38)))), ((int)(((byte)(38)))), ((int)(((byte)(38)))));
            this.MACLabel.Location = new System.Drawing.Point(20, 275);
            this.MACLabel.Name = "MACLabel";
            this.MACLabel.Size = new System.Drawing.Size(226, 18);
            this.MACLabel.TabIndex = 38;
            this.MACLabel.Visible = false;
            // 
            // fixedMACLabel
            // 
            this.fixedMACLabel.AutoSize = true;
            this.fixedMACLabel.Font = new System.Drawing.Font("Trebuchet MS", 13F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(204)));
            this.fixedMACLabel.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(150)))), ((int)(((byte)(150)))), ((int)(((byte)(150)))));
            this.fixedMACLabel.Location = new System.Drawing.Point(20, 255);
            this.fixedMACLabel.Name = "fixedMACLabel";
            this.fixedMACLabel.Size = new System.Drawing.Size(79, 18);
            this.fixedMACLabel.TabIndex = 37;
            this.fixedMACLabel.Text = "MAC-адрес:";
            this.fixedMACLabel.Visible = false;
            // 
            // connTypeLabel
            // 
            this.connTypeLabel.AutoSize = true;
            this.connTypeLabel.Font = new System.Drawing.Font("Trebuchet MS", 13F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(204)));
            this.connTypeLabel.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(38)))), ((int)(((byte)(38)))), ((int)(((byte)(38)))));
            this.connTypeLabel.Location = new System.Drawing.Point(20, 275);
            this.connTypeLabel.Name = "connTypeLabel";
            this.connTypeLabel.Size = new System.Drawing.Size(0, 18);
            this.connTypeLabel.TabIndex = 36;
            // 
            // fixedConnTypeLabel
            // 
            this.fixedConnTypeLabel.AutoSize = true;
            this.fixedConnTypeLabel.Font = new System.Drawing.Font("Trebuchet MS", 13F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(204)));
            this.fixedConnTypeLabel.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(150)))), ((int)(((byte)(150)))), ((int)(((byte)(150)))));
            this.fixedConnTypeLabel.Location = new System.Drawing.Point(20, 255);
            this.fixedConnTypeLabel.Name = "fixedConnTypeLabel";
            this.fixedConnTypeLabel.Size = new System.Drawing.Size(119, 18);
            this.fixedConnTypeLabel.TabIndex = 35;
            this.fixedConnTypeLabel.Text = "Тип подключения:";
            // 
            // IPLabel
            // 
            this.IPLabel.Font = new System.Drawing.Font("Trebuchet MS", 13F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(204)));
            this.IPLabel.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(38)))), ((int)(((byte)(38)))), ((int)(((byte)(38)))));
            this.IPLabel.Location = new System.Drawing.Point(20, 215);
            this.IPLabel.Name = "IPLabel";
            this.IPLabel.Size = new System.Drawing.Size(226, 18);
            this.IPLabel.TabIndex = 34;
            // 
            // fixedIPLabel
            // 
            this.fixedIPLabel.AutoSize = true;
            this.fixedIPLabel.Font = new System.Drawing.Font("Trebuchet MS", 13F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(204)));
            this.fixedIPLabel.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(150)))), ((int)(((byte)(150)))), ((int)(((byte)(150)))));
            this.fixedIPLabel.Location = new System.Drawing.Point(20, 195);
            this.fixedIPLabel.Name = "fixedIPLabel";
            this.fixedIPLabel.Size = new System.Drawing.Size(64, 18);
            this.fixedIPLabel.TabIndex = 33;
            this.fixedIPLabel.Text = "IP-адрес:";
            // 
            // fixedNameLabel
            // 
            this.fixedNameLabel.AutoSize = true;
            this.fixedNameLabel.Font = new System.Drawing.Font("Trebuchet MS", 13F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(204)));
            this.fixedNameLabel.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(150)))), ((int)(((byte)(150)))), ((int)(((byte)(150)))));
            this.fixedNameLabel.Location = new System.Drawing.Point(20, 15);
            this.fixedNameLabel.Name = "fixedNameLabel";
            this.fixedNameLabel.Size = new System.Drawing.Size(38, 18);
            this.fixedNameLabel.TabIndex = 31;
            this.fixedNameLabel.Text = "Имя:";
            // 
            // background1
            // 
            this.background1.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.background1.BackColor = System.Drawing.Color.White;
            this.background1.BottomImage = global::RalriFen.Properties.Resources._3_vibor_i_sozdanie_profilya__fon_niz;
            this.background1.CenterImage = global::RalriFen.Properties.Resources._4_vibor_i_sozdanie_profilya__fon_centr;
            this.background1.Location = new System.Drawing.Point(110, 60);
            this.background1.Name = "background1";
            this.background1.Size = new System.Drawing.Size(239, 525);
            this.background1.TabIndex = 17;
            this.background1.TopImage = global::RalriFen.Properties.Resources._2_vibor_i_sozdanie_profilya__fon_verx;
            // 
            // background1.WorkingArea
            // 
            this.background1.WorkingArea.BackgroundImage = global::RalriFen.Properties.Resources._4_vibor_i_sozdanie_profilya__fon_centr;
            this.background1.WorkingArea.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.background1.WorkingArea.Controls.Add(this.printerSearchButton);
            this.background1.WorkingArea.Controls.Add(this.listFilaments);
            this.background1.WorkingArea.Controls.Add(this.removeButton);
            this.background1.WorkingArea.Controls.Add(this.addButton);
            this.background1.WorkingArea.Dock = System.Windows.Forms.DockStyle.Fill;
            this.background1.WorkingArea.DoubleBuffer = true;
            this.background1.WorkingArea.IsMyBackgroundDraw = false;
            this.background1.WorkingArea.LeftBottomImage = null;
            this.background1.WorkingArea.Location = new System.Drawing.Point(0, 5);
            this.background1.WorkingArea.Name = "WorkingArea";
            this.background1.WorkingArea.RightBottomImage = null;
            this.background1.WorkingArea.Size = new System.Drawing.Size(239, 515);
            this.background1.WorkingArea.TabIndex = 2;
            // 
            // printerSearchButton
            // 
            this.printerSearchButton.Active = false;
            this.printerSearchButton.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
            this.printerSearchButton.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(235)))), ((int)(((byte)(235)))), ((int)(((byte)(235)))));
            this.printerSearchButton.BackgroundImage = global::RalriFen.Properties.Resources._11_poisk_printera;
            this.printerSearchButton.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.printerSearchButton.FlatAppearance.BorderSize = 0;
            this.printerSearchButton.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            this.printerSearchButton.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            this.printerSearchButton.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.printerSearchButton.Font = new System.Drawing.Font("Trebuchet MS", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.printerSearchButton.ForeColor = System.Drawing.Color.White;
            this.printerSearchButton.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.printerSearchButton.Location = new System.Drawing.Point(4, 485);
            this.printerSearchButton.Margin = new System.Windows.Forms.Padding(0);
            this.printerSearchButton.Name = "printerSearchButton";
            this.printerSearchButton.Padding = new System.Windows.Forms.Padding(3, 0, 0, 0);
            this.printerSearchButton.Size = new System.Drawing.Size(125, 29);
            this.printerSearchButton.TabIndex = 4;
            this.printerSearchButton.Text = "Поиск принтеров";
            this.printerSearchButton.TextAndImageAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.printerSearchButton.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.printerSearchButton.TransparentImage = null;
            this.printerSearchButton.UseVisualStyleBackColor = false;
            this.printerSearchButton.Click += new System.EventHandler(this.printerSearchButton_Click);
            this.printerSearchButton.MouseEnter += new System.EventHandler(this.printerSearchButton_MouseEnter);
            this.printerSearchButton.MouseLeave += new System.EventHandler(this.printerSearchButton_MouseLeave);
            // 
            // listFilaments
            // 
            this.listFilaments.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.listFilaments.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(235)))), ((int)(((byte)(235)))), ((int)(((byte)(235)))));
            this.listFilaments.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.listFilaments.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeader1,
            this.columnHeader2});
            this.listFilaments.Font = new System.Drawing.Font("Trebuchet MS", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(204)));
            this.listFilaments.FullRowSelect = true;
            this.listFilaments.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.None;
            this.listFilaments.HideSelection = false;
            this.listFilaments.Location = new System.Drawing.Point(0, 10);
            this.listFilaments.MultiSelect = false;
            this.listFilaments.Name = "listFilaments";
            this.listFilaments.OwnerDraw = true;
            this.listFilaments.ShowGroups = false;
            this.listFilaments.Size = new System.Drawing.Size(239, 472);
            this.listFilaments.TabIndex = 0;
            this.listFilaments.UseCompatibleStateImageBehavior = false;
            this.listFilaments.View = System.Windows.Forms.View.Details;
            this.listFilaments.DrawItem += new System.Windows.Forms.DrawListViewItemEventHandler(this.listFilaments_DrawItem);
            this.listFilaments.DrawSubItem += new System.Windows.Forms.DrawListViewSubItemEventHandler(this.listFilaments_DrawSubItem);
            this.listFilaments.SelectedIndexChanged += new System.EventHandler(this.listFilaments_SelectedIndexChanged);
            this.listFilaments.MouseDown += new System.Windows.Forms.MouseEventHandler(this.listFilaments_MouseDown);
            this.listFilaments.MouseMove += new System.Windows.Forms.MouseEventHandler(this.listFilaments_MouseMove);
            this.listFilaments.Resize += new System.EventHandler(this.listFilaments_Resize);
            // 
            // columnHeader1
            // 
            this.columnHeader1.Width = 30;
            // 
            // columnHeader2
            // 
            this.columnHeader2.Width = 209;
            // 
            // removeButton
            // 
            this.removeButton.Active = false;
            this.removeButton.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
            this.removeButton.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(235)))), ((int)(((byte)(235)))), ((int)(((byte)(235)))));
            this.removeButton.BackgroundImage = global::RalriFen.Properties.Resources._1_udalit_profil;
            this.removeButton.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.removeButton.FlatAppearance.BorderSize = 0;
            this.removeButton.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            this.removeButton.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            this.removeButton.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.removeButton.Font = new System.Drawing.Font("Trebuchet MS", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.removeButton.ForeColor = System.Drawing.Color.White;
            this.removeButton.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.removeButton.Location = new System.Drawing.Point(206, 485);
            this.removeButton.Margin = new System.Windows.Forms.Padding(0);
            this.removeButton.Name = "removeButton";
            this.removeButton.Padding = new System.Windows.Forms.Padding(3, 0, 0, 0);
            this.removeButton.Size = new System.Drawing.Size(29, 29);
            this.removeButton.TabIndex = 3;
            this.removeButton.TextAndImageAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.removeButton.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.removeButton.TransparentImage = null;
            this.removeButton.UseVisualStyleBackColor = false;
            this.removeButton.Click += new System.EventHandler(this.removeButton_Click);
            this.removeButton.MouseEnter += new System.EventHandler(this.removeButton_MouseEnter);
            this.removeButton.MouseLeave += new System.EventHandler(this.removeButton_MouseLeave);
            // 
            // addButton
            // 
            this.addButton.Active = false;
            this.addButton.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
            this.addButton.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(235)))), ((int)(((byte)(235)))), ((int)(((byte)(235)))));
            this.addButton.BackgroundImage = global::RalriFen.Properties.Resources._13_knopka__;
            this.addButton.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.addButton.FlatAppearance.BorderSize = 0;
            this.addButton.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            this.addButton.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            this.addButton.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.addButton.Font = new System.Drawing.Font("Trebuchet MS", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.addButton.ForeColor = System.Drawing.Color.White;
            this.addButton.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.addButton.Location = new System.Drawing.Point(173, 485);
            this.addButton.Margin = new System.Windows.Forms.Padding(0);
            this.addButton.Name = "addButton";
            this.addButton.Padding = new System.Windows.Forms.Padding(3, 0, 0, 0);
            this.addButton.Size = new System.Drawing.Size(29, 29);
            this.addButton.TabIndex = 2;
            this.addButton.TextAndImageAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.addButton.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.addButton.TransparentImage = null;
            this.addButton.UseVisualStyleBackColor = false;
            this.addButton.Visible = false;
            this.addButton.MouseEnter += new System.EventHandler(this.addButton_MouseEnter);
            this.addButton.MouseLeave += new System.EventHandler(this.addButton_MouseLeave);
            // 
            // NetworkSettingsUC
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.Color.White;
            this.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.Controls.Add(this.searchButton);
            this.Controls.Add(this.printerNetSettingsLabel);
            this.Controls.Add(this.prListLabel);
            this.Controls.Add(this.fil2Panel);
            this.Controls.Add(this.fil1Panel);
            this.Controls.Add(this.panelWithDoubleBuffer2);
            this.Controls.Add(this.paramsPanel);
            this.Controls.Add(this.background1);
            this.Controls.Add(this.networkSettingsLabel);
            this.DoubleBuffered = true;
            this.Name = "NetworkSettingsUC";
            this.Size = new System.Drawing.Size(1300, 620);
            this.Load += new System.EventHandler(this.NetworkSettingsUC_Load);
            this.MouseMove += new System.Windows.Forms.MouseEventHandler(this.NetworkSettingsUC_MouseMove);
            this.fil2Panel.ResumeLayout(false);
            this.fil2Panel.PerformLayout();
            this.fil1Panel.ResumeLayout(false);
            this.fil1Panel.PerformLayout();
            this.panelWithDoubleBuffer2.ResumeLayout(false);
            this.panelWithDoubleBuffer2.PerformLayout();
            this.paramsPanel.ResumeLayout(false);
            this.paramsPanel.PerformLayout();
            this.background1.WorkingArea.ResumeLayout(false);
            this.background1.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Label networkSettingsLabel;
        private RalriFen.view.utils.Background background1;
        private RalriFen.view.utils.ButtonWithCustomAlignmentClass printerSearchButton;
        private ListViewNF listFilaments;
        private System.Windows.Forms.ColumnHeader columnHeader1;
        private System.Windows.Forms.ColumnHeader columnHeader2;
        private RalriFen.view.utils.ButtonWithCustomAlignmentClass removeButton;
        private RalriFen.view.utils.ButtonWithCustomAlignmentClass addButton;
        private RalriFen.view.utils.PanelWithDoubleBuffer paramsPanel;
        private RalriFen.view.utils.PanelWithDoubleBuffer panelWithDoubleBuffer2;
        private RalriFen.view.utils.PanelWithDoubleBuffer fil1Panel;
        private RalriFen.view.utils.PanelWithDoubleBuffer fil2Panel;
        private System.Windows.Forms.Label fixedTypeLabel;
        private System.Windows.Forms.Label prListLabel;
        private System.Windows.Forms.Label printerNetSettingsLabel;
        private RalriFen.view.utils.NetPrinterStatusBox StatusBox;
        private System.Windows.Forms.Label soplo1Size;
        private RalriFen.view.utils.PanelWithDoubleBuffer panelWithDoubleBuffer5;
        private RalriFen.view.utils.PanelWithDoubleBuffer panelWithDoubleBuffer6;
        private System.Windows.Forms.Label filament1;
        private System.Windows.Forms.Label soplo2Size;
        private System.Windows.Forms.Label filament2;
        private RalriFen.view.utils.PanelWithDoubleBuffer panelWithDoubleBuffer7;
        private RalriFen.view.utils.PanelWithDoubleBuffer panelWithDoubleBuffer8;
        private System.Windows.Forms.ImageList trickImageList;
        private System.Windows.Forms.Label MACLabel;
        private System.Windows.Forms.Label fixedMACLabel;
        private System.Windows.Forms.Label connTypeLabel;
        private System.Windows.Forms.Label fixedConnTypeLabel;
        private System.Windows.Forms.Label IPLabel;
        private System.Windows.Forms.Label fixedIPLabel;
        private System.Windows.Forms.Label fixedNameLabel;
        private System.Windows.Forms.Label typeLabel;
        private System.Windows.Forms.Label versionLabel;
        private System.Windows.Forms.Label fixedVersionLabel;
        private System.Windows.Forms.Timer mainTimer;
        private System.Windows.Forms.ToolTip netPrinterToolTip;
        private System.Windows.Forms.Label serialLabel;
        private System.Windows.Forms.Label fixedSerialLabel;
        private RalriFen.view.utils.ButtonWithCustomAlignmentClass searchButton;
        private System.Windows.Forms.Timer searchTimer;
        private RalriFen.view.utils.MyTextBox nameLabel;
    }
}
