namespace RalriFen.view
{
    partial class STLSlicerDesigner_USER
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

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.formCaptionLabel = new System.Windows.Forms.Label();
            this.background8 = new RalriFen.view.utils.Background();
            this.infillDensityProgress = new RalriFen.view.utils.HorizontalSlider();
            this.infillLabel = new System.Windows.Forms.Label();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.pictureBox13 = new System.Windows.Forms.PictureBox();
            this.background7 = new RalriFen.view.utils.Background();
            this.speedLabel = new System.Windows.Forms.Label();
            this.speedCaptionLabel = new System.Windows.Forms.Label();
            this.speedProgress = new RalriFen.view.utils.HorizontalSlider();
            this.pictureBox12 = new System.Windows.Forms.PictureBox();
            this.supportPanel = new RalriFen.view.utils.Background();
            this.sheatheCheckBox = new RalriFen.view.utils.CustomCheckBox();
            this.optimumCheckBox = new RalriFen.view.utils.CustomCheckBox();
            this.raftCheckBox = new RalriFen.view.utils.CustomCheckBox();
            this.switchPanel = new RalriFen.view.utils.PanelWithDoubleBuffer();
            this.supportSwitch = new RalriFen.view.utils.CustomSwitch();
            this.nozzle2Label = new System.Windows.Forms.Label();
            this.nozzle1Label = new System.Windows.Forms.Label();
            this.pictureBox8 = new System.Windows.Forms.PictureBox();
            this.pictureBox2 = new System.Windows.Forms.PictureBox();
            this.supportCheckBox = new RalriFen.view.utils.CustomCheckBox();
            this.solubleCheckBox = new RalriFen.view.utils.CustomCheckBox();
            this.background2 = new RalriFen.view.utils.Background();
            this.filament1Button = new RalriFen.view.utils.ButtonWithCustomAlignmentClass();
            this.selectProfile1Label = new System.Windows.Forms.Label();
            this.selectNozzle1Label = new System.Windows.Forms.Label();
            this.pictureBox10 = new System.Windows.Forms.PictureBox();
            this.pictureBox5 = new System.Windows.Forms.PictureBox();
            this.soplo1Combo = new RalriFen.view.utils.CustomComboBoxBN();
            this.soplo2 = new RalriFen.view.utils.Background();
            this.filament2Button = new RalriFen.view.utils.ButtonWithCustomAlignmentClass();
            this.selectProfile2Label = new System.Windows.Forms.Label();
            this.selectNozzle2Label = new System.Windows.Forms.Label();
            this.pictureBox11 = new System.Windows.Forms.PictureBox();
            this.pictureBox4 = new System.Windows.Forms.PictureBox();
            this.soplo2Combo = new RalriFen.view.utils.CustomComboBoxBN();
            this.background5 = new RalriFen.view.utils.Background();
            this.layerHeightCombo = new RalriFen.view.utils.CustomComboBoxBN();
            this.layerHeightLabel = new System.Windows.Forms.Label();
            this.pictureBox7 = new System.Windows.Forms.PictureBox();
            this.pictureBox6 = new System.Windows.Forms.PictureBox();
            this.background6 = new RalriFen.view.utils.Background();
            this.presetLabel = new System.Windows.Forms.Label();
            this.settingsTypeLabel = new System.Windows.Forms.Label();
            this.presetBox = new RalriFen.view.utils.CustomComboBoxBN();
            this.settingsType = new RalriFen.view.utils.CustomComboBoxBN();
            this.closeBtn = new RalriFen.view.utils.ButtonWithCustomAlignmentClass();
            this.startSliceBtn = new RalriFen.view.utils.ButtonWithCustomAlignmentClass();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.background8.WorkingArea.SuspendLayout();
            this.background8.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox13)).BeginInit();
            this.background7.WorkingArea.SuspendLayout();
            this.background7.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox12)).BeginInit();
            this.supportPanel.WorkingArea.SuspendLayout();
            this.supportPanel.SuspendLayout();
            this.switchPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox8)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox2)).BeginInit();
            this.background2.WorkingArea.SuspendLayout();
            this.background2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox10)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox5)).BeginInit();
            this.soplo2.WorkingArea.SuspendLayout();
            this.soplo2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox11)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox4)).BeginInit();
            this.background5.WorkingArea.SuspendLayout();
            this.background5.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox7)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox6)).BeginInit();
            this.background6.WorkingArea.SuspendLayout();
            this.background6.SuspendLayout();
            this.SuspendLayout();
            // 
            // formCaptionLabel
            // 
            this.formCaptionLabel.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.formCaptionLabel.AutoSize = true;
            this.formCaptionLabel.Font = new System.Drawing.Font("Trebuchet MS", 21.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.formCaptionLabel.Location = new System.Drawing.Point(38, 67);
            this.formCaptionLabel.Name = "formCaptionLabel";
            this.formCaptionLabel.Size = new System.Drawing.Size(304, 37);
            this.formCaptionLabel.TabIndex = 0;
            this.formCaptionLabel.Text = "Подготовить задание";
            // 
            // background8
            // 
            this.background8.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.background8.BackColor = System.Drawing.Color.Transparent;
            this.background8.BottomImage = global::RalriFen.Properties.Resources._3_Fon1_niz;
            this.background8.CenterImage = global::RalriFen.Properties.Resources._4_Fon1_centr;
            this.background8.Location = new System.Drawing.Point(41, 327);
            this.background8.Name = "background8";
            this.background8.Size = new System.Drawing.Size(370, 95);
            this.background8.TabIndex = 10;
            this.background8.TopImage = global::RalriFen.Properties.Resources._2_Fon1_verx;
            // 
            // background8.WorkingArea
            // 
            this.background8.WorkingArea.BackgroundImage = global::RalriFen.Properties.Resources._4_Fon1_centr;
            this.background8.WorkingArea.Controls.Add(this.infillDensityProgress);
            this.background8.WorkingArea.Controls.Add(this.infillLabel);
            this.background8.WorkingArea.Controls.Add(this.pictureBox1);
            this.background8.WorkingArea.Controls.Add(this.pictureBox13);
            this.background8.WorkingArea.Dock = System.Windows.Forms.DockStyle.Fill;
            this.background8.WorkingArea.DoubleBuffer = true;
            this.background8.WorkingArea.IsMyBackgroundDraw = false;
            this.background8.WorkingArea.LeftBottomImage = null;
            this.background8.WorkingArea.Location = new System.Drawing.Point(0, 5);
            this.background8.WorkingArea.Name = "WorkingArea";
            this.background8.WorkingArea.RightBottomImage = null;
            this.background8.WorkingArea.Size = new System.Drawing.Size(370, 85);
            this.background8.WorkingArea.TabIndex = 2;
            // 
            // infillDensityProgress
            // 
            this.infillDensityProgress.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.infillDensityProgress.BackColor = System.Drawing.Color.Transparent;
            this.infillDensityProgress.DecimalPlaces = 0;
            this.infillDensityProgress.EdIzm = "%";
            this.infillDensityProgress.EdIzmVisible = true;
            this.infillDensityProgress.Increment = new decimal(new int[] { 1, 0, 0, 0 });
            this.infillDensityProgress.Location = new System.Drawing.Point(18, 53);
            this.infillDensityProgress.Maximum = new decimal(new int[] { 100, 0, 0, 0 });
            this.infillDensityProgress.MaximumSize = new System.Drawing.Size(0, 18);
            this.infillDensityProgress.Minimum = new decimal(new int[] { 0, 0, 0, 0 });
            this.infillDensityProgress.MinimumSize = new System.Drawing.Size(60, 18);
            this.infillDensityProgress.Name = "infillDensityProgress";
            this.infillDensityProgress.Selected = false;
            this.infillDensityProgress.ShowToolTip = false;
            this.infillDensityProgress.Size = new System.Drawing.Size(347, 18);
            this.infillDensityProgress.SkipValueChangeOnScroll = true;
            this.infillDensityProgress.TabIndex = 35;
            this.infillDensityProgress.ToolTipHint = "";
            this.infillDensityProgress.TransparentImage = null;
            this.infillDensityProgress.Value = new decimal(new int[] { 10, 0, 0, 0 });
            this.infillDensityProgress.WheelIncrement = new decimal(new int[] { 1, 0, 0, 0 });
            this.infillDensityProgress.ValueChanged += new System.EventHandler(this.infillDensityProgress_ValueChanged);
            this.infillDensityProgress.KeyDown += new System.Windows.Forms.KeyEventHandler(this.infillDensityProgress_KeyDown);
            // 
            // infillLabel
            // 
            this.infillLabel.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.infillLabel.AutoSize = true;
            this.infillLabel.BackColor = System.Drawing.Color.Transparent;
            this.infillLabel.Font = new System.Drawing.Font("Trebuchet MS", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(204)));
            this.infillLabel.Location = new System.Drawing.Point(44, 17);
            this.infillLabel.Name = "infillLabel";
            this.infillLabel.Size = new System.Drawing.Size(160, 18);
            this.infillLabel.TabIndex = 37;
            this.infillLabel.Text = "Плотность заполнения:";
            // 
            // pictureBox1
            // 
            this.pictureBox1.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.pictureBox1.BackColor = System.Drawing.Color.Transparent;
            this.pictureBox1.Image = global::RalriFen.Properties.Resources._32_zapolnenie;
            this.pictureBox1.Location = new System.Drawing.Point(21, 13);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(18, 22);
            this.pictureBox1.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.pictureBox1.TabIndex = 36;
            this.pictureBox1.TabStop = false;
            // 
            // pictureBox13
            // 
            this.pictureBox13.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.pictureBox13.BackColor = System.Drawing.Color.Transparent;
            this.pictureBox13.Image = global::RalriFen.Properties.Resources._19_podskazka_ikonka;
            this.pictureBox13.Location = new System.Drawing.Point(353, 0);
            this.pictureBox13.Name = "pictureBox13";
            this.pictureBox13.Size = new System.Drawing.Size(12, 12);
            this.pictureBox13.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.pictureBox13.TabIndex = 30;
            this.pictureBox13.TabStop = false;
            this.pictureBox13.Visible = false;
            // 
            // background7
            // 
            this.background7.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.background7.BackColor = System.Drawing.Color.Transparent;
            this.background7.BottomImage = global::RalriFen.Properties.Resources._9_Fon3_niz;
            this.background7.CenterImage = global::RalriFen.Properties.Resources._10_Fon3_centr;
            this.background7.Location = new System.Drawing.Point(425, 327);
            this.background7.Name = "background7";
            this.background7.Size = new System.Drawing.Size(504, 95);
            this.background7.TabIndex = 9;
            this.background7.TopImage = global::RalriFen.Properties.Resources._8_Fon3_verx;
            // 
            // background7.WorkingArea
            // 
            this.background7.WorkingArea.BackgroundImage = global::RalriFen.Properties.Resources._10_Fon3_centr;
            this.background7.WorkingArea.Controls.Add(this.speedLabel);
            this.background7.WorkingArea.Controls.Add(this.speedCaptionLabel);
            this.background7.WorkingArea.Controls.Add(this.speedProgress);
            this.background7.WorkingArea.Controls.Add(this.pictureBox12);
            this.background7.WorkingArea.Dock = System.Windows.Forms.DockStyle.Fill;
            this.background7.WorkingArea.DoubleBuffer = true;
            this.background7.WorkingArea.IsMyBackgroundDraw = false;
            this.background7.WorkingArea.LeftBottomImage = null;
            this.background7.WorkingArea.Location = new System.Drawing.Point(0, 5);
            this.background7.WorkingArea.Name = "WorkingArea";
            this.background7.WorkingArea.RightBottomImage = null;
            this.background7.WorkingArea.Size = new System.Drawing.Size(504, 85);
            this.background7.WorkingArea.TabIndex = 5;
            // 
            // speedLabel
            // 
            this.speedLabel.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.speedLabel.AutoSize = true;
            this.speedLabel.BackColor = System.Drawing.Color.Transparent;
            this.speedLabel.Font = new System.Drawing.Font("Trebuchet MS", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(204)));
            this.speedLabel.Location = new System.Drawing.Point(413, 52);
            this.speedLabel.Name = "speedLabel";
            this.speedLabel.Size = new System.Drawing.Size(75, 18);
            this.speedLabel.TabIndex = 38;
            this.speedLabel.Text = "15 мм/сек";
            // 
            // speedCaptionLabel
            // 
            this.speedCaptionLabel.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.speedCaptionLabel.AutoSize = true;
            this.speedCaptionLabel.BackColor = System.Drawing.Color.Transparent;
            this.speedCaptionLabel.Font = new System.Drawing.Font("Trebuchet MS", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(204)));
            this.speedCaptionLabel.Location = new System.Drawing.Point(46, 15);
            this.speedCaptionLabel.Name = "speedCaptionLabel";
            this.speedCaptionLabel.Size = new System.Drawing.Size(120, 18);
            this.speedCaptionLabel.TabIndex = 37;
            this.speedCaptionLabel.Text = "Скорость печати:";
            // 
            // speedProgress
            // 
            this.speedProgress.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.speedProgress.BackColor = System.Drawing.Color.Transparent;
            this.speedProgress.DecimalPlaces = 0;
            this.speedProgress.EdIzm = "";
            this.speedProgress.EdIzmVisible = false;
            this.speedProgress.Increment = new decimal(new int[] { 1, 0, 0, 0 });
            this.speedProgress.Location = new System.Drawing.Point(16, 53);
            this.speedProgress.Maximum = new decimal(new int[] { 4, 0, 0, 0 });
            this.speedProgress.MaximumSize = new System.Drawing.Size(0, 18);
            this.speedProgress.Minimum = new decimal(new int[] { 0, 0, 0, 0 });
            this.speedProgress.MinimumSize = new System.Drawing.Size(60, 18);
            this.speedProgress.Name = "speedProgress";
            this.speedProgress.Selected = false;
            this.speedProgress.ShowToolTip = false;
            this.speedProgress.Size = new System.Drawing.Size(391, 18);
            this.speedProgress.SkipValueChangeOnScroll = false;
            this.speedProgress.TabIndex = 0;
            this.speedProgress.ToolTipHint = "";
            this.speedProgress.TransparentImage = null;
            this.speedProgress.Value = new decimal(new int[] { 0, 0, 0, 0 });
            this.speedProgress.WheelIncrement = new decimal(new int[] { 1, 0, 0, 0 });
            this.speedProgress.ValueChanged += new System.EventHandler(this.speedProgress_ValueChanged);
            // 
            // pictureBox12
            // 
            this.pictureBox12.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.pictureBox12.BackColor = System.Drawing.Color.Transparent;
            this.pictureBox12.Image = global::RalriFen.Properties.Resources._19_podskazka_ikonka;
            this.pictureBox12.Location = new System.Drawing.Point(487, 0);
            this.pictureBox12.Name = "pictureBox12";
            this.pictureBox12.Size = new System.Drawing.Size(12, 12);
            this.pictureBox12.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.pictureBox12.TabIndex = 31;
            this.pictureBox12.TabStop = false;
            this.pictureBox12.Visible = false;
            // 
            // supportPanel
            // 
            this.supportPanel.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.supportPanel.BackColor = System.Drawing.Color.Transparent;
            this.supportPanel.BottomImage = global::RalriFen.Properties.Resources._3_Fon1_niz;
            this.supportPanel.CenterImage = global::RalriFen.Properties.Resources._4_Fon1_centr;
            this.supportPanel.Location = new System.Drawing.Point(41, 428);
            this.supportPanel.Name = "supportPanel";
            this.supportPanel.Size = new System.Drawing.Size(370, 129);
            this.supportPanel.TabIndex = 3;
            this.supportPanel.TopImage = global::RalriFen.Properties.Resources._2_Fon1_verx;
            // 
            // supportPanel.WorkingArea
            // 
            this.supportPanel.WorkingArea.BackgroundImage = global::RalriFen.Properties.Resources._4_Fon1_centr;
            this.supportPanel.WorkingArea.Controls.Add(this.sheatheCheckBox);
            this.supportPanel.WorkingArea.Controls.Add(this.optimumCheckBox);
            this.supportPanel.WorkingArea.Controls.Add(this.raftCheckBox);
            this.supportPanel.WorkingArea.Controls.Add(this.switchPanel);
            this.supportPanel.WorkingArea.Controls.Add(this.pictureBox8);
            this.supportPanel.WorkingArea.Controls.Add(this.pictureBox2);
            this.supportPanel.WorkingArea.Controls.Add(this.supportCheckBox);
            this.supportPanel.WorkingArea.Controls.Add(this.solubleCheckBox);
            this.supportPanel.WorkingArea.Dock = System.Windows.Forms.DockStyle.Fill;
            this.supportPanel.WorkingArea.DoubleBuffer = true;
            this.supportPanel.WorkingArea.IsMyBackgroundDraw = false;
            this.supportPanel.WorkingArea.LeftBottomImage = null;
            this.supportPanel.WorkingArea.Location = new System.Drawing.Point(0, 5);
            this.supportPanel.WorkingArea.Name = "WorkingArea";
            this.supportPanel.WorkingArea.RightBottomImage = null;
            this.supportPanel.WorkingArea.Size = new System.Drawing.Size(370, 119);
            this.supportPanel.WorkingArea.TabIndex = 2;
            // 
            // sheatheCheckBox
            // 
            this.sheatheCheckBox.BackColor = System.Drawing.Color.Transparent;
            this.sheatheCheckBox.FlatAppearance.BorderSize = 0;
            this.sheatheCheckBox.Font = new System.Drawing.Font("Trebuchet MS", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(204)));
            this.sheatheCheckBox.Location = new System.Drawing.Point(63, 83);
            this.sheatheCheckBox.Name = "sheatheCheckBox";
            this.sheatheCheckBox.Size = new System.Drawing.Size(111, 19);
            this.sheatheCheckBox.TabIndex = 87;
            this.sheatheCheckBox.Text = "Усиление";
            this.sheatheCheckBox.UseVisualStyleBackColor = false;
            this.sheatheCheckBox.CheckedChanged += new System.EventHandler(this.sheatheCheckBox_CheckedChanged);
            // 
            // optimumCheckBox
            // 
            this.optimumCheckBox.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.optimumCheckBox.BackColor = System.Drawing.Color.Transparent;
            this.optimumCheckBox.Enabled = false;
            this.optimumCheckBox.FlatAppearance.BorderSize = 0;
            this.optimumCheckBox.Font = new System.Drawing.Font("Trebuchet MS", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(204)));
            this.optimumCheckBox.Location = new System.Drawing.Point(220, 49);
            this.optimumCheckBox.Name = "optimumCheckBox";
            this.optimumCheckBox.Size = new System.Drawing.Size(117, 19);
            this.optimumCheckBox.TabIndex = 35;
            this.optimumCheckBox.Text = "Оптимизация";
            this.optimumCheckBox.UseVisualStyleBackColor = false;
            this.optimumCheckBox.CheckedChanged += new System.EventHandler(this.optimumCheckBox_CheckedChanged);
            // 
            // raftCheckBox
            // 
            this.raftCheckBox.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.raftCheckBox.BackColor = System.Drawing.Color.Transparent;
            this.raftCheckBox.FlatAppearance.BorderSize = 0;
            this.raftCheckBox.Font = new System.Drawing.Font("Trebuchet MS", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(204)));
            this.raftCheckBox.Location = new System.Drawing.Point(220, 15);
            this.raftCheckBox.Name = "raftCheckBox";
            this.raftCheckBox.Size = new System.Drawing.Size(96, 19);
            this.raftCheckBox.TabIndex = 1;
            this.raftCheckBox.Text = "Подложка";
            this.raftCheckBox.UseVisualStyleBackColor = false;
            this.raftCheckBox.CheckedChanged += new System.EventHandler(this.raftCheckBox_CheckedChanged);
            // 
            // switchPanel
            // 
            this.switchPanel.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.switchPanel.BackColor = System.Drawing.Color.Transparent;
            this.switchPanel.BackgroundImage = global::RalriFen.Properties.Resources._22_switch_bar_fon;
            this.switchPanel.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.switchPanel.Controls.Add(this.supportSwitch);
            this.switchPanel.Controls.Add(this.nozzle2Label);
            this.switchPanel.Controls.Add(this.nozzle1Label);
            this.switchPanel.DoubleBuffer = true;
            this.switchPanel.IsMyBackgroundDraw = false;
            this.switchPanel.LeftBottomImage = null;
            this.switchPanel.Location = new System.Drawing.Point(178, 78);
            this.switchPanel.Name = "switchPanel";
            this.switchPanel.RightBottomImage = null;
            this.switchPanel.Size = new System.Drawing.Size(179, 29);
            this.switchPanel.TabIndex = 3;
            // 
            // supportSwitch
            // 
            this.supportSwitch.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.supportSwitch.BackColor = System.Drawing.Color.Transparent;
            this.supportSwitch.Location = new System.Drawing.Point(67, 4);
            this.supportSwitch.Name = "supportSwitch";
            this.supportSwitch.Size = new System.Drawing.Size(44, 22);
            this.supportSwitch.SwitchPosition = RalriFen.view.utils.SwitchPos.spRight;
            this.supportSwitch.TabIndex = 0;
            this.supportSwitch.ValueChanged += new System.EventHandler(this.supportSwitch_ValueChanged);
            // 
            // nozzle2Label
            // 
            this.nozzle2Label.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.nozzle2Label.AutoSize = true;
            this.nozzle2Label.BackColor = System.Drawing.Color.Transparent;
            this.nozzle2Label.Font = new System.Drawing.Font("Trebuchet MS", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(204)));
            this.nozzle2Label.Location = new System.Drawing.Point(111, 5);
            this.nozzle2Label.Name = "nozzle2Label";
            this.nozzle2Label.Size = new System.Drawing.Size(59, 18);
            this.nozzle2Label.TabIndex = 38;
            this.nozzle2Label.Text = "Сопло 2";
            // 
            // nozzle1Label
            // 
            this.nozzle1Label.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.nozzle1Label.AutoSize = true;
            this.nozzle1Label.BackColor = System.Drawing.Color.Transparent;
            this.nozzle1Label.Font = new System.Drawing.Font("Trebuchet MS", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(204)));
            this.nozzle1Label.Location = new System.Drawing.Point(9, 5);
            this.nozzle1Label.Name = "nozzle1Label";
            this.nozzle1Label.Size = new System.Drawing.Size(59, 18);
            this.nozzle1Label.TabIndex = 37;
            this.nozzle1Label.Text = "Сопло 1";
            // 
            // pictureBox8
            // 
            this.pictureBox8.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.pictureBox8.BackColor = System.Drawing.Color.Transparent;
            this.pictureBox8.Image = global::RalriFen.Properties.Resources._29_podderjka;
            this.pictureBox8.Location = new System.Drawing.Point(22, 13);
            this.pictureBox8.Name = "pictureBox8";
            this.pictureBox8.Size = new System.Drawing.Size(16, 22);
            this.pictureBox8.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.pictureBox8.TabIndex = 33;
            this.pictureBox8.TabStop = false;
            // 
            // pictureBox2
            // 
            this.pictureBox2.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.pictureBox2.BackColor = System.Drawing.Color.Transparent;
            this.pictureBox2.Image = global::RalriFen.Properties.Resources._19_podskazka_ikonka;
            this.pictureBox2.Location = new System.Drawing.Point(353, 0);
            this.pictureBox2.Name = "pictureBox2";
            this.pictureBox2.Size = new System.Drawing.Size(12, 12);
            this.pictureBox2.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.pictureBox2.TabIndex = 30;
            this.pictureBox2.TabStop = false;
            this.pictureBox2.Visible = false;
            // 
            // supportCheckBox
            // 
            this.supportCheckBox.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.supportCheckBox.BackColor = System.Drawing.Color.Transparent;
            this.supportCheckBox.FlatAppearance.BorderSize = 0;
            this.supportCheckBox.Font = new System.Drawing.Font("Trebuchet MS", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(204)));
            this.supportCheckBox.Location = new System.Drawing.Point(63, 15);
            this.supportCheckBox.Name = "supportCheckBox";
            this.supportCheckBox.Size = new System.Drawing.Size(96, 19);
            this.supportCheckBox.TabIndex = 0;
            this.supportCheckBox.Text = "Поддержка";
            this.supportCheckBox.UseVisualStyleBackColor = false;
            this.supportCheckBox.CheckedChanged += new System.EventHandler(this.supportCheckBox_CheckedChanged);
            // 
            // solubleCheckBox
            // 
            this.solubleCheckBox.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.solubleCheckBox.BackColor = System.Drawing.Color.Transparent;
            this.solubleCheckBox.Enabled = false;
            this.solubleCheckBox.FlatAppearance.BorderSize = 0;
            this.solubleCheckBox.Font = new System.Drawing.Font("Trebuchet MS", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(204)));
            this.solubleCheckBox.Location = new System.Drawing.Point(63, 49);
            this.solubleCheckBox.Name = "solubleCheckBox";
            this.solubleCheckBox.Size = new System.Drawing.Size(104, 19);
            this.solubleCheckBox.TabIndex = 2;
            this.solubleCheckBox.Text = "Растворимая";
            this.solubleCheckBox.UseVisualStyleBackColor = false;
            this.solubleCheckBox.CheckedChanged += new System.EventHandler(this.solubleCheckBox_CheckedChanged);
            // 
            // background2
            // 
            this.background2.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.background2.BackColor = System.Drawing.Color.Transparent;
            this.background2.BottomImage = global::RalriFen.Properties.Resources._6_Fon2_niz;
            this.background2.CenterImage = global::RalriFen.Properties.Resources._6_Fon2_centr;
            this.background2.Location = new System.Drawing.Point(425, 147);
            this.background2.Name = "background2";
            this.background2.Size = new System.Drawing.Size(245, 173);
            this.background2.TabIndex = 4;
            this.background2.TopImage = global::RalriFen.Properties.Resources._5_Fon2_verx;
            // 
            // background2.WorkingArea
            // 
            this.background2.WorkingArea.BackgroundImage = global::RalriFen.Properties.Resources._6_Fon2_centr;
            this.background2.WorkingArea.Controls.Add(this.filament1Button);
            this.background2.WorkingArea.Controls.Add(this.selectProfile1Label);
            this.background2.WorkingArea.Controls.Add(this.selectNozzle1Label);
            this.background2.WorkingArea.Controls.Add(this.pictureBox10);
            this.background2.WorkingArea.Controls.Add(this.pictureBox5);
            this.background2.WorkingArea.Controls.Add(this.soplo1Combo);
            this.background2.WorkingArea.Dock = System.Windows.Forms.DockStyle.Fill;
            this.background2.WorkingArea.DoubleBuffer = true;
            this.background2.WorkingArea.IsMyBackgroundDraw = false;
            this.background2.WorkingArea.LeftBottomImage = null;
            this.background2.WorkingArea.Location = new System.Drawing.Point(0, 5);
            this.background2.WorkingArea.Name = "WorkingArea";
            this.background2.WorkingArea.RightBottomImage = null;
            this.background2.WorkingArea.Size = new System.Drawing.Size(245, 163);
            this.background2.WorkingArea.TabIndex = 3;
            // 
            // filament1Button
            // 
            this.filament1Button.Active = false;
            this.filament1Button.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.filament1Button.BackColor = System.Drawing.Color.Transparent;
            this.filament1Button.BackgroundImage = global::RalriFen.Properties.Resources.fil;
            this.filament1Button.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.filament1Button.FlatAppearance.BorderSize = 0;
            this.filament1Button.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            this.filament1Button.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            this.filament1Button.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.filament1Button.Font = new System.Drawing.Font("Trebuchet MS", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.filament1Button.ForeColor = System.Drawing.Color.White;
            this.filament1Button.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.filament1Button.Location = new System.Drawing.Point(42, 118);
            this.filament1Button.Margin = new System.Windows.Forms.Padding(0);
            this.filament1Button.Name = "filament1Button";
            this.filament1Button.Padding = new System.Windows.Forms.Padding(3, 0, 0, 0);
            this.filament1Button.Size = new System.Drawing.Size(161, 34);
            this.filament1Button.TabIndex = 37;
            this.filament1Button.TextAndImageAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.filament1Button.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.filament1Button.TransparentImage = null;
            this.filament1Button.UseVisualStyleBackColor = false;
            this.filament1Button.EnabledChanged += new System.EventHandler(this.filament1Button_EnabledChanged);
            this.filament1Button.Click += new System.EventHandler(this.filament1Button_Click);
            this.filament1Button.MouseEnter += new System.EventHandler(this.filament1Button_MouseEnter);
            this.filament1Button.MouseLeave += new System.EventHandler(this.filament1Button_MouseLeave);
            // 
            // selectProfile1Label
            // 
            this.selectProfile1Label.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.selectProfile1Label.AutoSize = true;
            this.selectProfile1Label.BackColor = System.Drawing.Color.Transparent;
            this.selectProfile1Label.Font = new System.Drawing.Font("Trebuchet MS", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(204)));
            this.selectProfile1Label.Location = new System.Drawing.Point(46, 97);
            this.selectProfile1Label.Name = "selectProfile1Label";
            this.selectProfile1Label.Size = new System.Drawing.Size(125, 18);
            this.selectProfile1Label.TabIndex = 36;
            this.selectProfile1Label.Text = "Профиль сопла 1:";
            // 
            // selectNozzle1Label
            // 
            this.selectNozzle1Label.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.selectNozzle1Label.AutoSize = true;
            this.selectNozzle1Label.BackColor = System.Drawing.Color.Transparent;
            this.selectNozzle1Label.Font = new System.Drawing.Font("Trebuchet MS", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(204)));
            this.selectNozzle1Label.Location = new System.Drawing.Point(46, 4);
            this.selectNozzle1Label.Name = "selectNozzle1Label";
            this.selectNozzle1Label.Size = new System.Drawing.Size(108, 18);
            this.selectNozzle1Label.TabIndex = 35;
            this.selectNozzle1Label.Text = "Выбор сопла 1:";
            // 
            // pictureBox10
            // 
            this.pictureBox10.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.pictureBox10.BackColor = System.Drawing.Color.Transparent;
            this.pictureBox10.Image = global::RalriFen.Properties.Resources._30_soplo1;
            this.pictureBox10.Location = new System.Drawing.Point(10, 6);
            this.pictureBox10.Name = "pictureBox10";
            this.pictureBox10.Size = new System.Drawing.Size(14, 19);
            this.pictureBox10.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.pictureBox10.TabIndex = 33;
            this.pictureBox10.TabStop = false;
            // 
            // pictureBox5
            // 
            this.pictureBox5.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.pictureBox5.BackColor = System.Drawing.Color.Transparent;
            this.pictureBox5.Image = global::RalriFen.Properties.Resources._19_podskazka_ikonka;
            this.pictureBox5.Location = new System.Drawing.Point(228, 0);
            this.pictureBox5.Name = "pictureBox5";
            this.pictureBox5.Size = new System.Drawing.Size(12, 12);
            this.pictureBox5.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.pictureBox5.TabIndex = 31;
            this.pictureBox5.TabStop = false;
            this.pictureBox5.Visible = false;
            // 
            // soplo1Combo
            // 
            this.soplo1Combo.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.soplo1Combo.BackColor = System.Drawing.Color.Transparent;
            this.soplo1Combo.DrawMode = System.Windows.Forms.DrawMode.Normal;
            this.soplo1Combo.DropDownHeight = 200;
            this.soplo1Combo.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.soplo1Combo.DropDownWidth = 150;
            this.soplo1Combo.Font = new System.Drawing.Font("Trebuchet MS", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.soplo1Combo.IsDroppedDown = false;
            this.soplo1Combo.ItemsArray = new string[] {
        "0.30 мм",
        "0.50 мм"};
            this.soplo1Combo.Location = new System.Drawing.Point(47, 25);
            this.soplo1Combo.MaxDropDownItems = 8;
            this.soplo1Combo.Name = "soplo1Combo";
            this.soplo1Combo.Padding = new System.Windows.Forms.Padding(5);
            this.soplo1Combo.SelectedIndex = -1;
            this.soplo1Combo.SelectedItem = null;
            this.soplo1Combo.Size = new System.Drawing.Size(150, 34);
            this.soplo1Combo.Sorted = false;
            this.soplo1Combo.TabIndex = 0;
            this.soplo1Combo.TransparentImage = null;
            this.soplo1Combo.SelectedIndexChanged += new System.EventHandler(this.soplo1Combo_SelectedIndexChanged);
            // 
            // soplo2
            // 
            this.soplo2.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.soplo2.BackColor = System.Drawing.Color.Transparent;
            this.soplo2.BottomImage = global::RalriFen.Properties.Resources._6_Fon2_niz;
            this.soplo2.CenterImage = global::RalriFen.Properties.Resources._6_Fon2_centr;
            this.soplo2.Location = new System.Drawing.Point(684, 147);
            this.soplo2.Name = "soplo2";
            this.soplo2.Size = new System.Drawing.Size(245, 173);
            this.soplo2.TabIndex = 5;
            this.soplo2.TopImage = global::RalriFen.Properties.Resources._5_Fon2_verx;
            // 
            // soplo2.WorkingArea
            // 
            this.soplo2.WorkingArea.BackgroundImage = global::RalriFen.Properties.Resources._6_Fon2_centr;
            this.soplo2.WorkingArea.Controls.Add(this.filament2Button);
            this.soplo2.WorkingArea.Controls.Add(this.selectProfile2Label);
            this.soplo2.WorkingArea.Controls.Add(this.selectNozzle2Label);
            this.soplo2.WorkingArea.Controls.Add(this.pictureBox11);
            this.soplo2.WorkingArea.Controls.Add(this.pictureBox4);
            this.soplo2.WorkingArea.Controls.Add(this.soplo2Combo);
            this.soplo2.WorkingArea.Dock = System.Windows.Forms.DockStyle.Fill;
            this.soplo2.WorkingArea.DoubleBuffer = true;
            this.soplo2.WorkingArea.IsMyBackgroundDraw = false;
            this.soplo2.WorkingArea.LeftBottomImage = null;
            this.soplo2.WorkingArea.Location = new System.Drawing.Point(0, 5);
            this.soplo2.WorkingArea.Name = "WorkingArea";
            this.soplo2.WorkingArea.RightBottomImage = null;
            this.soplo2.WorkingArea.Size = new System.Drawing.Size(245, 163);
            this.soplo2.WorkingArea.TabIndex = 4;
            // 
            // filament2Button
            // 
            this.filament2Button.Active = false;
            this.filament2Button.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.filament2Button.BackColor = System.Drawing.Color.Transparent;
            this.filament2Button.BackgroundImage = global::RalriFen.Properties.Resources.fil;
            this.filament2Button.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.filament2Button.FlatAppearance.BorderSize = 0;
            this.filament2Button.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            this.filament2Button.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            this.filament2Button.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.filament2Button.Font = new System.Drawing.Font("Trebuchet MS", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.filament2Button.ForeColor = System.Drawing.Color.White;
            this.filament2Button.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.filament2Button.Location = new System.Drawing.Point(42, 118);
            this.filament2Button.Margin = new System.Windows.Forms.Padding(0);
            this.filament2Button.Name = "filament2Button";
            this.filament2Button.Padding = new System.Windows.Forms.Padding(3, 0, 0, 0);
            this.filament2Button.Size = new System.Drawing.Size(161, 34);
            this.filament2Button.TabIndex = 38;
            this.filament2Button.TextAndImageAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.filament2Button.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.filament2Button.TransparentImage = null;
            this.filament2Button.UseVisualStyleBackColor = false;
            this.filament2Button.EnabledChanged += new System.EventHandler(this.filament1Button_EnabledChanged);
            this.filament2Button.Click += new System.EventHandler(this.filament2Button_Click);
            this.filament2Button.MouseEnter += new System.EventHandler(this.filament1Button_MouseEnter);
            this.filament2Button.MouseLeave += new System.EventHandler(this.filament1Button_MouseLeave);
            // 
            // selectProfile2Label
            // 
            this.selectProfile2Label.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.selectProfile2Label.AutoSize = true;
            this.selectProfile2Label.BackColor = System.Drawing.Color.Transparent;
            this.selectProfile2Label.Font = new System.Drawing.Font("Trebuchet MS", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(204)));
            this.selectProfile2Label.Location = new System.Drawing.Point(44, 97);
            this.selectProfile2Label.Name = "selectProfile2Label";
            this.selectProfile2Label.Size = new System.Drawing.Size(125, 18);
            this.selectProfile2Label.TabIndex = 36;
            this.selectProfile2Label.Text = "Профиль сопла 2:";
            // 
            // selectNozzle2Label
            // 
            this.selectNozzle2Label.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.selectNozzle2Label.AutoSize = true;
            this.selectNozzle2Label.BackColor = System.Drawing.Color.Transparent;
            this.selectNozzle2Label.Font = new System.Drawing.Font("Trebuchet MS", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(204)));
            this.selectNozzle2Label.Location = new System.Drawing.Point(44, 4);
            this.selectNozzle2Label.Name = "selectNozzle2Label";
            this.selectNozzle2Label.Size = new System.Drawing.Size(108, 18);
            this.selectNozzle2Label.TabIndex = 35;
            this.selectNozzle2Label.Text = "Выбор сопла 2:";
            // 
            // pictureBox11
            // 
            this.pictureBox11.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.pictureBox11.BackColor = System.Drawing.Color.Transparent;
            this.pictureBox11.Image = global::RalriFen.Properties.Resources._31_soplo2;
            this.pictureBox11.Location = new System.Drawing.Point(10, 6);
            this.pictureBox11.Name = "pictureBox11";
            this.pictureBox11.Size = new System.Drawing.Size(14, 19);
            this.pictureBox11.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.pictureBox11.TabIndex = 34;
            this.pictureBox11.TabStop = false;
            // 
            // pictureBox4
            // 
            this.pictureBox4.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.pictureBox4.BackColor = System.Drawing.Color.Transparent;
            this.pictureBox4.Image = global::RalriFen.Properties.Resources._19_podskazka_ikonka;
            this.pictureBox4.Location = new System.Drawing.Point(228, 0);
            this.pictureBox4.Name = "pictureBox4";
            this.pictureBox4.Size = new System.Drawing.Size(12, 12);
            this.pictureBox4.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.pictureBox4.TabIndex = 31;
            this.pictureBox4.TabStop = false;
            this.pictureBox4.Visible = false;
            // 
            // soplo2Combo
            // 
            this.soplo2Combo.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.soplo2Combo.BackColor = System.Drawing.Color.Transparent;
            this.soplo2Combo.DrawMode = System.Windows.Forms.DrawMode.Normal;
            this.soplo2Combo.DropDownHeight = 200;
            this.soplo2Combo.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.soplo2Combo.DropDownWidth = 150;
            this.soplo2Combo.Font = new System.Drawing.Font("Trebuchet MS", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.soplo2Combo.IsDroppedDown = false;
            this.soplo2Combo.ItemsArray = new string[] {
        "0.30 мм",
        "0.50 мм"};
            this.soplo2Combo.Location = new System.Drawing.Point(47, 25);
            this.soplo2Combo.MaxDropDownItems = 8;
            this.soplo2Combo.Name = "soplo2Combo";
            this.soplo2Combo.Padding = new System.Windows.Forms.Padding(5);
            this.soplo2Combo.SelectedIndex = -1;
            this.soplo2Combo.SelectedItem = null;
            this.soplo2Combo.Size = new System.Drawing.Size(150, 34);
            this.soplo2Combo.Sorted = false;
            this.soplo2Combo.TabIndex = 0;
            this.soplo2Combo.TransparentImage = null;
            this.soplo2Combo.SelectedIndexChanged += new System.EventHandler(this.soplo2Combo_SelectedIndexChanged);
            // 
            // background5
            // 
            this.background5.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.background5.BackColor = System.Drawing.Color.Transparent;
            this.background5.BottomImage = global::RalriFen.Properties.Resources._3_Fon1_niz;
            this.background5.CenterImage = global::RalriFen.Properties.Resources._4_Fon1_centr;
            this.background5.Location = new System.Drawing.Point(41, 255);
            this.background5.Name = "background5";
            this.background5.Size = new System.Drawing.Size(370, 65);
            this.background5.TabIndex = 2;
            this.background5.TopImage = global::RalriFen.Properties.Resources._2_Fon1_verx;
            // 
            // background5.WorkingArea
            // 
            this.background5.WorkingArea.BackgroundImage = global::RalriFen.Properties.Resources._4_Fon1_centr;
            this.background5.WorkingArea.Controls.Add(this.layerHeightCombo);
            this.background5.WorkingArea.Controls.Add(this.layerHeightLabel);
            this.background5.WorkingArea.Controls.Add(this.pictureBox7);
            this.background5.WorkingArea.Controls.Add(this.pictureBox6);
            this.background5.WorkingArea.Dock = System.Windows.Forms.DockStyle.Fill;
            this.background5.WorkingArea.DoubleBuffer = true;
            this.background5.WorkingArea.IsMyBackgroundDraw = false;
            this.background5.WorkingArea.LeftBottomImage = null;
            this.background5.WorkingArea.Location = new System.Drawing.Point(0, 5);
            this.background5.WorkingArea.Name = "WorkingArea";
            this.background5.WorkingArea.RightBottomImage = null;
            this.background5.WorkingArea.Size = new System.Drawing.Size(370, 55);
            this.background5.WorkingArea.TabIndex = 1;
            // 
            // layerHeightCombo
            // 
            this.layerHeightCombo.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.layerHeightCombo.BackColor = System.Drawing.Color.Transparent;
            this.layerHeightCombo.DrawMode = System.Windows.Forms.DrawMode.Normal;
            this.layerHeightCombo.DropDownHeight = 200;
            this.layerHeightCombo.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.layerHeightCombo.DropDownWidth = 150;
            this.layerHeightCombo.Font = new System.Drawing.Font("Trebuchet MS", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.layerHeightCombo.IsDroppedDown = false;
            this.layerHeightCombo.ItemsArray = new string[] {
        "0.05 мм",
        "0.10 мм",
        "0.15 мм",
        "0.20 мм",
        "0.25 мм"};
            this.layerHeightCombo.Location = new System.Drawing.Point(142, 10);
            this.layerHeightCombo.MaxDropDownItems = 8;
            this.layerHeightCombo.Name = "layerHeightCombo";
            this.layerHeightCombo.Padding = new System.Windows.Forms.Padding(5);
            this.layerHeightCombo.SelectedIndex = -1;
            this.layerHeightCombo.SelectedItem = null;
            this.layerHeightCombo.Size = new System.Drawing.Size(150, 34);
            this.layerHeightCombo.Sorted = false;
            this.layerHeightCombo.TabIndex = 0;
            this.layerHeightCombo.TransparentImage = null;
            this.layerHeightCombo.SelectedIndexChanged += new System.EventHandler(this.layerHeightCombo_SelectedIndexChanged);
            // 
            // layerHeightLabel
            // 
            this.layerHeightLabel.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.layerHeightLabel.AutoSize = true;
            this.layerHeightLabel.BackColor = System.Drawing.Color.Transparent;
            this.layerHeightLabel.Font = new System.Drawing.Font("Trebuchet MS", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(204)));
            this.layerHeightLabel.Location = new System.Drawing.Point(44, 19);
            this.layerHeightLabel.Name = "layerHeightLabel";
            this.layerHeightLabel.Size = new System.Drawing.Size(93, 18);
            this.layerHeightLabel.TabIndex = 36;
            this.layerHeightLabel.Text = "Высота слоя:";
            // 
            // pictureBox7
            // 
            this.pictureBox7.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.pictureBox7.BackColor = System.Drawing.Color.Transparent;
            this.pictureBox7.Image = global::RalriFen.Properties.Resources._28_visota_sloya;
            this.pictureBox7.Location = new System.Drawing.Point(18, 17);
            this.pictureBox7.Name = "pictureBox7";
            this.pictureBox7.Size = new System.Drawing.Size(23, 21);
            this.pictureBox7.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.pictureBox7.TabIndex = 32;
            this.pictureBox7.TabStop = false;
            // 
            // pictureBox6
            // 
            this.pictureBox6.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.pictureBox6.BackColor = System.Drawing.Color.Transparent;
            this.pictureBox6.Image = global::RalriFen.Properties.Resources._19_podskazka_ikonka;
            this.pictureBox6.Location = new System.Drawing.Point(353, 0);
            this.pictureBox6.Name = "pictureBox6";
            this.pictureBox6.Size = new System.Drawing.Size(12, 12);
            this.pictureBox6.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.pictureBox6.TabIndex = 31;
            this.pictureBox6.TabStop = false;
            this.pictureBox6.Visible = false;
            // 
            // background6
            // 
            this.background6.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.background6.BackColor = System.Drawing.Color.Transparent;
            this.background6.BottomImage = global::RalriFen.Properties.Resources._3_Fon1_niz;
            this.background6.CenterImage = global::RalriFen.Properties.Resources._4_Fon1_centr;
            this.background6.Location = new System.Drawing.Point(41, 147);
            this.background6.Name = "background6";
            this.background6.Size = new System.Drawing.Size(370, 95);
            this.background6.TabIndex = 1;
            this.background6.TopImage = global::RalriFen.Properties.Resources._2_Fon1_verx;
            // 
            // background6.WorkingArea
            // 
            this.background6.WorkingArea.BackgroundImage = global::RalriFen.Properties.Resources._4_Fon1_centr;
            this.background6.WorkingArea.Controls.Add(this.presetLabel);
            this.background6.WorkingArea.Controls.Add(this.settingsTypeLabel);
            this.background6.WorkingArea.Controls.Add(this.presetBox);
            this.background6.WorkingArea.Controls.Add(this.settingsType);
            this.background6.WorkingArea.Dock = System.Windows.Forms.DockStyle.Fill;
            this.background6.WorkingArea.DoubleBuffer = true;
            this.background6.WorkingArea.IsMyBackgroundDraw = false;
            this.background6.WorkingArea.LeftBottomImage = null;
            this.background6.WorkingArea.Location = new System.Drawing.Point(0, 5);
            this.background6.WorkingArea.Name = "WorkingArea";
            this.background6.WorkingArea.RightBottomImage = null;
            this.background6.WorkingArea.Size = new System.Drawing.Size(370, 85);
            this.background6.WorkingArea.TabIndex = 0;
            // 
            // presetLabel
            // 
            this.presetLabel.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.presetLabel.AutoSize = true;
            this.presetLabel.BackColor = System.Drawing.Color.Transparent;
            this.presetLabel.Font = new System.Drawing.Font("Trebuchet MS", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(204)));
            this.presetLabel.Location = new System.Drawing.Point(190, 4);
            this.presetLabel.Name = "presetLabel";
            this.presetLabel.Size = new System.Drawing.Size(110, 18);
            this.presetLabel.TabIndex = 38;
            this.presetLabel.Text = "Предустановка:";
            // 
            // settingsTypeLabel
            // 
            this.settingsTypeLabel.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.settingsTypeLabel.AutoSize = true;
            this.settingsTypeLabel.BackColor = System.Drawing.Color.Transparent;
            this.settingsTypeLabel.Font = new System.Drawing.Font("Trebuchet MS", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(204)));
            this.settingsTypeLabel.Location = new System.Drawing.Point(15, 4);
            this.settingsTypeLabel.Name = "settingsTypeLabel";
            this.settingsTypeLabel.Size = new System.Drawing.Size(101, 18);
            this.settingsTypeLabel.TabIndex = 37;
            this.settingsTypeLabel.Text = "Тип настроек:";
            // 
            // presetBox
            // 
            this.presetBox.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.presetBox.BackColor = System.Drawing.Color.Transparent;
            this.presetBox.DrawMode = System.Windows.Forms.DrawMode.Normal;
            this.presetBox.DropDownHeight = 200;
            this.presetBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.presetBox.DropDownWidth = 160;
            this.presetBox.Font = new System.Drawing.Font("Trebuchet MS", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.presetBox.IsDroppedDown = false;
            this.presetBox.ItemsArray = new string[] {
        "Черновик",
        "Стандарт",
        "Качество",
        "Прочность",
        "Пользователь"};
            this.presetBox.Location = new System.Drawing.Point(193, 25);
            this.presetBox.MaxDropDownItems = 8;
            this.presetBox.Name = "presetBox";
            this.presetBox.Padding = new System.Windows.Forms.Padding(5);
            this.presetBox.SelectedIndex = -1;
            this.presetBox.SelectedItem = null;
            this.presetBox.Size = new System.Drawing.Size(160, 34);
            this.presetBox.Sorted = false;
            this.presetBox.TabIndex = 1;
            this.presetBox.TransparentImage = null;
            this.presetBox.SelectedIndexChanged += new System.EventHandler(this.presetBox_SelectedIndexChanged);
            this.presetBox.MouseDown += new System.Windows.Forms.MouseEventHandler(this.presetBox_MouseDown);
            // 
            // settingsType
            // 
            this.settingsType.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.settingsType.BackColor = System.Drawing.Color.Transparent;
            this.settingsType.DrawMode = System.Windows.Forms.DrawMode.Normal;
            this.settingsType.DropDownHeight = 200;
            this.settingsType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.settingsType.DropDownWidth = 160;
            this.settingsType.Font = new System.Drawing.Font("Trebuchet MS", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.settingsType.IsDroppedDown = false;
            this.settingsType.ItemsArray = new string[] {
        "Быстрый",
        "Расширенный"};
            this.settingsType.Location = new System.Drawing.Point(18, 25);
            this.settingsType.MaxDropDownItems = 8;
            this.settingsType.Name = "settingsType";
            this.settingsType.Padding = new System.Windows.Forms.Padding(5);
            this.settingsType.SelectedIndex = -1;
            this.settingsType.SelectedItem = null;
            this.settingsType.Size = new System.Drawing.Size(160, 34);
            this.settingsType.Sorted = false;
            this.settingsType.TabIndex = 0;
            this.settingsType.TransparentImage = null;
            this.settingsType.SelectedIndexChanged += new System.EventHandler(this.settingsType_SelectedIndexChanged);
            // 
            // closeBtn
            // 
            this.closeBtn.Active = false;
            this.closeBtn.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.closeBtn.BackColor = System.Drawing.Color.Transparent;
            this.closeBtn.BackgroundImage = global::RalriFen.Properties.Resources._11_knopka_zakrit;
            this.closeBtn.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.closeBtn.FlatAppearance.BorderSize = 0;
            this.closeBtn.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            this.closeBtn.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            this.closeBtn.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.closeBtn.Font = new System.Drawing.Font("Trebuchet MS", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.closeBtn.ForeColor = System.Drawing.Color.White;
            this.closeBtn.Location = new System.Drawing.Point(850, 67);
            this.closeBtn.Margin = new System.Windows.Forms.Padding(0);
            this.closeBtn.Name = "closeBtn";
            this.closeBtn.Size = new System.Drawing.Size(79, 23);
            this.closeBtn.TabIndex = 8;
            this.closeBtn.Text = "Закрыть";
            this.closeBtn.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.closeBtn.TextAndImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.closeBtn.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.closeBtn.TransparentImage = null;
            this.closeBtn.UseVisualStyleBackColor = false;
            this.closeBtn.Click += new System.EventHandler(this.closeBtn_Click);
            this.closeBtn.MouseEnter += new System.EventHandler(this.closeBtn_MouseEnter);
            this.closeBtn.MouseLeave += new System.EventHandler(this.closeBtn_MouseLeave);
            // 
            // startSliceBtn
            // 
            this.startSliceBtn.Active = false;
            this.startSliceBtn.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.startSliceBtn.BackColor = System.Drawing.Color.Transparent;
            this.startSliceBtn.BackgroundImage = global::RalriFen.Properties.Resources._24_knopka_podgotovit_;
            this.startSliceBtn.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.startSliceBtn.FlatAppearance.BorderSize = 0;
            this.startSliceBtn.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            this.startSliceBtn.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            this.startSliceBtn.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.startSliceBtn.Font = new System.Drawing.Font("Trebuchet MS", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.startSliceBtn.ForeColor = System.Drawing.Color.White;
            this.startSliceBtn.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.startSliceBtn.Location = new System.Drawing.Point(703, 499);
            this.startSliceBtn.Margin = new System.Windows.Forms.Padding(0);
            this.startSliceBtn.Name = "startSliceBtn";
            this.startSliceBtn.Padding = new System.Windows.Forms.Padding(3, 0, 0, 0);
            this.startSliceBtn.Size = new System.Drawing.Size(226, 51);
            this.startSliceBtn.TabIndex = 7;
            this.startSliceBtn.Text = "  Подготовить";
            this.startSliceBtn.TextAndImageAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.startSliceBtn.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.startSliceBtn.TransparentImage = null;
            this.startSliceBtn.UseVisualStyleBackColor = false;
            this.startSliceBtn.Click += new System.EventHandler(this.startSliceBtn_Click);
            this.startSliceBtn.MouseEnter += new System.EventHandler(this.startSliceBtn_MouseEnter);
            this.startSliceBtn.MouseLeave += new System.EventHandler(this.startSliceBtn_MouseLeave);
            // 
            // STLSlicerDesigner_USER
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.Color.Transparent;
            this.Controls.Add(this.background8);
            this.Controls.Add(this.background7);
            this.Controls.Add(this.supportPanel);
            this.Controls.Add(this.background2);
            this.Controls.Add(this.soplo2);
            this.Controls.Add(this.background5);
            this.Controls.Add(this.background6);
            this.Controls.Add(this.formCaptionLabel);
            this.Controls.Add(this.closeBtn);
            this.Controls.Add(this.startSliceBtn);
            this.Name = "STLSlicerDesigner_USER";
            this.Size = new System.Drawing.Size(967, 614);
            this.background8.WorkingArea.ResumeLayout(false);
            this.background8.WorkingArea.PerformLayout();
            this.background8.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox13)).EndInit();
            this.background7.WorkingArea.ResumeLayout(false);
            this.background7.WorkingArea.PerformLayout();
            this.background7.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox12)).EndInit();
            this.supportPanel.WorkingArea.ResumeLayout(false);
            this.supportPanel.WorkingArea.PerformLayout();
            this.supportPanel.ResumeLayout(false);
            this.switchPanel.ResumeLayout(false);
            this.switchPanel.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox8)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox2)).EndInit();
            this.background2.WorkingArea.ResumeLayout(false);
            this.background2.WorkingArea.PerformLayout();
            this.background2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox10)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox5)).EndInit();
            this.soplo2.WorkingArea.ResumeLayout(false);
            this.soplo2.WorkingArea.PerformLayout();
            this.soplo2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox11)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox4)).EndInit();
            this.background5.WorkingArea.ResumeLayout(false);
            this.background5.WorkingArea.PerformLayout();
            this.background5.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox7)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox6)).EndInit();
            this.background6.WorkingArea.ResumeLayout(false);
            this.background6.WorkingArea.PerformLayout();
            this.background6.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private RalriFen.view.utils.Background supportPanel;
        private RalriFen.view.utils.PanelWithDoubleBuffer switchPanel;
        private RalriFen.view.utils.CustomSwitch supportSwitch;
        private System.Windows.Forms.Label nozzle2Label;
        private System.Windows.Forms.Label nozzle1Label;
        private System.Windows.Forms.PictureBox pictureBox8;
        private System.Windows.Forms.PictureBox pictureBox2;
        private RalriFen.view.utils.CustomCheckBox supportCheckBox;
        private RalriFen.view.utils.CustomCheckBox solubleCheckBox;
        private RalriFen.view.utils.Background background2;
        private System.Windows.Forms.Label selectNozzle1Label;
        private System.Windows.Forms.PictureBox pictureBox10;
        private System.Windows.Forms.PictureBox pictureBox5;
        private RalriFen.view.utils.CustomComboBoxBN soplo1Combo;
        private RalriFen.view.utils.Background soplo2;
        private System.Windows.Forms.Label selectNozzle2Label;
        private System.Windows.Forms.PictureBox pictureBox11;
        private System.Windows.Forms.PictureBox pictureBox4;
        private RalriFen.view.utils.CustomComboBoxBN soplo2Combo;
        private RalriFen.view.utils.Background background5;
        private RalriFen.view.utils.CustomComboBoxBN layerHeightCombo;
        private System.Windows.Forms.Label layerHeightLabel;
        private System.Windows.Forms.PictureBox pictureBox7;
        private System.Windows.Forms.PictureBox pictureBox6;
        private RalriFen.view.utils.Background background6;
        private System.Windows.Forms.Label presetLabel;
        private System.Windows.Forms.Label settingsTypeLabel;
        private RalriFen.view.utils.CustomComboBoxBN presetBox;
        private RalriFen.view.utils.CustomComboBoxBN settingsType;
        private System.Windows.Forms.Label formCaptionLabel;
        private RalriFen.view.utils.ButtonWithCustomAlignmentClass closeBtn;
        private RalriFen.view.utils.ButtonWithCustomAlignmentClass startSliceBtn;
        private RalriFen.view.utils.CustomCheckBox raftCheckBox;
        private System.Windows.Forms.Label selectProfile1Label;
        private System.Windows.Forms.Label selectProfile2Label;
        private RalriFen.view.utils.Background background7;
        private System.Windows.Forms.Label speedCaptionLabel;
        private RalriFen.view.utils.HorizontalSlider speedProgress;
        private System.Windows.Forms.PictureBox pictureBox12;
        private RalriFen.view.utils.Background background8;
        private RalriFen.view.utils.HorizontalSlider infillDensityProgress;
        private System.Windows.Forms.Label infillLabel;
        private System.Windows.Forms.PictureBox pictureBox1;
        private System.Windows.Forms.PictureBox pictureBox13;
        private System.Windows.Forms.Label speedLabel;
        private RalriFen.view.utils.ButtonWithCustomAlignmentClass filament1Button;
        private RalriFen.view.utils.ButtonWithCustomAlignmentClass filament2Button;
        private RalriFen.view.utils.CustomCheckBox optimumCheckBox;
        private RalriFen.view.utils.CustomCheckBox sheatheCheckBox;
        private System.Windows.Forms.ToolTip toolTip1;
    }
}
