namespace RalriFen.view
{
    public partial class STLSlicerXPRO_PRO
    {
        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(STLSlicerXPRO_PRO));
            this.formCaptionLabel = new System.Windows.Forms.Label();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.background9 = new RalriFen.view.utils.Background();
            this.infillPatternLabel = new System.Windows.Forms.Label();
            this.perimetersCountLabel = new System.Windows.Forms.Label();
            this.shellWidthLabel = new System.Windows.Forms.Label();
            this.infillPattern = new RalriFen.view.utils.CustomComboBoxBN();
            this.perimetersCount = new RalriFen.view.utils.MyTextBox();
            this.skinWidth = new RalriFen.view.utils.MyTextBox();
            this.pictureBox11 = new System.Windows.Forms.PictureBox();
            this.pictureBox12 = new System.Windows.Forms.PictureBox();
            this.shellLabel = new System.Windows.Forms.Label();
            this.background8 = new RalriFen.view.utils.Background();
            this.seamAlignLabel = new System.Windows.Forms.Label();
            this.seamJitterLabel = new System.Windows.Forms.Label();
            this.seamGapLabel = new System.Windows.Forms.Label();
            this.seamDepthLabel = new System.Windows.Forms.Label();
            this.seamAlignment = new RalriFen.view.utils.RoundSwitchControl();
            this.hideSeamInCorners = new RalriFen.view.utils.CustomCheckBox();
            this.seamJitter = new RalriFen.view.utils.HorizontalSlider();
            this.seamGap = new RalriFen.view.utils.HorizontalSlider();
            this.seamDepth = new RalriFen.view.utils.HorizontalSlider();
            this.pictureBox6 = new System.Windows.Forms.PictureBox();
            this.pictureBox8 = new System.Windows.Forms.PictureBox();
            this.seamLabel = new System.Windows.Forms.Label();
            this.mainBack = new RalriFen.view.utils.Background();
            this.infillMultiplyLabel = new System.Windows.Forms.Label();
            this.firstLayerHeightLabel = new System.Windows.Forms.Label();
            this.layerHeightLabel = new System.Windows.Forms.Label();
            this.infillLabel = new System.Windows.Forms.Label();
            this.sparseInfill = new RalriFen.view.utils.MyTextBox();
            this.firstLayerHeight = new RalriFen.view.utils.MyTextBox();
            this.layerHeight = new RalriFen.view.utils.MyTextBox();
            this.infill = new RalriFen.view.utils.HorizontalSlider();
            this.pictureBox4 = new System.Windows.Forms.PictureBox();
            this.pictureBox5 = new System.Windows.Forms.PictureBox();
            this.mainSettingsLabel = new System.Windows.Forms.Label();
            this.soplaBack = new RalriFen.view.utils.Background();
            this.selectNozzle2Label = new System.Windows.Forms.Label();
            this.selectNozzle1Label = new System.Windows.Forms.Label();
            this.soplo2Combo = new RalriFen.view.utils.CustomComboBoxBN();
            this.soplo1Combo = new RalriFen.view.utils.CustomComboBoxBN();
            this.pictureBox2 = new System.Windows.Forms.PictureBox();
            this.pictureBox3 = new System.Windows.Forms.PictureBox();
            this.soplaLabel = new System.Windows.Forms.Label();
            this.adhesionPanel = new RalriFen.view.utils.Background();
            this.brimDiaLabel = new System.Windows.Forms.Label();
            this.brimGapLabel = new System.Windows.Forms.Label();
            this.skirt = new RalriFen.view.utils.CustomRadioButton();
            this.brim = new RalriFen.view.utils.CustomRadioButton();
            this.noBrimSkirt = new RalriFen.view.utils.CustomRadioButton();
            this.brimDia = new RalriFen.view.utils.MyTextBox();
            this.brimGap = new RalriFen.view.utils.MyTextBox();
            this.pictureBox13 = new System.Windows.Forms.PictureBox();
            this.pictureBox14 = new System.Windows.Forms.PictureBox();
            this.brimLabel = new System.Windows.Forms.Label();
            this.supportBack = new RalriFen.view.utils.Background();
            this.customCheckBox = new RalriFen.view.utils.CustomCheckBox();
            this.sheatheCheckBox = new RalriFen.view.utils.CustomCheckBox();
            this.optimumCheckBox = new RalriFen.view.utils.CustomCheckBox();
            this.mainxyGapLabel = new System.Windows.Forms.Label();
            this.mainxyGap = new RalriFen.view.utils.MyTextBox();
            this.supportInflateLabel = new System.Windows.Forms.Label();
            this.interfaceLinesGapLabel = new System.Windows.Forms.Label();
            this.interfaceLineWidthLabel = new System.Windows.Forms.Label();
            this.interfaceLinesAngleLabel = new System.Windows.Forms.Label();
            this.zBandLabel = new System.Windows.Forms.Label();
            this.xyGapLabel = new System.Windows.Forms.Label();
            this.zGapLabel = new System.Windows.Forms.Label();
            this.supportAngleLabel = new System.Windows.Forms.Label();
            this.supportDensityLabel = new System.Windows.Forms.Label();
            this.xyGap = new RalriFen.view.utils.MyTextBox();
            this.soplosSelectLabel = new System.Windows.Forms.Label();
            this.raft = new RalriFen.view.utils.CustomCheckBox();
            this.soluble = new RalriFen.view.utils.CustomCheckBox();
            this.support = new RalriFen.view.utils.CustomCheckBox();
            this.switchPanel = new RalriFen.view.utils.PanelWithDoubleBuffer();
            this.supportSwitch = new RalriFen.view.utils.CustomSwitch();
            this.nozzle2Label = new System.Windows.Forms.Label();
            this.nozzle1Label = new System.Windows.Forms.Label();
            this.supportInflate = new RalriFen.view.utils.MyTextBox();
            this.interfaceLinesGap = new RalriFen.view.utils.MyTextBox();
            this.interfaceLineWidth = new RalriFen.view.utils.MyTextBox();
            this.zBand = new RalriFen.view.utils.MyTextBox();
            this.zGap = new RalriFen.view.utils.MyTextBox();
            this.interfaceLinesAngle = new RalriFen.view.utils.HorizontalSlider();
            this.supportAngle = new RalriFen.view.utils.HorizontalSlider();
            this.supportDensity = new RalriFen.view.utils.HorizontalSlider();
            this.pictureBox9 = new System.Windows.Forms.PictureBox();
            this.pictureBox10 = new System.Windows.Forms.PictureBox();
            this.supportLabel = new System.Windows.Forms.Label();
            this.background1 = new RalriFen.view.utils.Background();
            this.infillWidthLabel = new System.Windows.Forms.Label();
            this.perimetersWidthLabel = new System.Windows.Forms.Label();
            this.infillWidth = new RalriFen.view.utils.MyTextBox();
            this.perimWidth = new RalriFen.view.utils.MyTextBox();
            this.pictureBox7 = new System.Windows.Forms.PictureBox();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.extrusionWidthLabel = new System.Windows.Forms.Label();
            this.background2 = new RalriFen.view.utils.Background();
            this.removeButton = new RalriFen.view.utils.ButtonWithCustomAlignmentClass();
            this.addButton = new RalriFen.view.utils.ButtonWithCustomAlignmentClass();
            this.presetLabel = new System.Windows.Forms.Label();
            this.presetBox = new RalriFen.view.utils.CustomComboBoxBN();
            this.settingsType = new RalriFen.view.utils.CustomComboBoxBN();
            this.settingsTypeLabel = new System.Windows.Forms.Label();
            this.closeBtn = new RalriFen.view.utils.ButtonWithCustomAlignmentClass();
            this.startSliceBtn = new RalriFen.view.utils.ButtonWithCustomAlignmentClass();
            this.background9.WorkingArea.SuspendLayout();
            this.background9.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox11)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox12)).BeginInit();
            this.background8.WorkingArea.SuspendLayout();
            this.background8.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox6)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox8)).BeginInit();
            this.mainBack.WorkingArea.SuspendLayout();
            this.mainBack.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox4)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox5)).BeginInit();
            this.soplaBack.WorkingArea.SuspendLayout();
            this.soplaBack.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox3)).BeginInit();
            this.adhesionPanel.WorkingArea.SuspendLayout();
            this.adhesionPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox13)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox14)).BeginInit();
            this.supportBack.WorkingArea.SuspendLayout();
            this.supportBack.SuspendLayout();
            this.switchPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox9)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox10)).BeginInit();
            this.background1.WorkingArea.SuspendLayout();
            this.background1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox7)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            this.background2.WorkingArea.SuspendLayout();
            this.background2.SuspendLayout();
            this.SuspendLayout();
            // 
            // formCaptionLabel
            // 
            this.formCaptionLabel.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.formCaptionLabel.AutoSize = true;
            this.formCaptionLabel.Font = new System.Drawing.Font("Trebuchet MS", 21.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.formCaptionLabel.Location = new System.Drawing.Point(34, 30);
            this.formCaptionLabel.Name = "formCaptionLabel";
            this.formCaptionLabel.Size = new System.Drawing.Size(304, 37);
            this.formCaptionLabel.TabIndex = 0;
            this.formCaptionLabel.Text = "Подготовить задание";
            // 
            // background9
            // 
            this.background9.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.background9.BackColor = System.Drawing.Color.Transparent;
            this.background9.BottomImage = global::RalriFen.Properties.Resources._6_nastroiki_vibrannogo_profilya__fon_niz;
            this.background9.CenterImage = global::RalriFen.Properties.Resources._7_nastroiki_vibrannogo_profilya__fon_centr;
            this.background9.Location = new System.Drawing.Point(869, 346);
            this.background9.Name = "background9";
            this.background9.Size = new System.Drawing.Size(270, 205);
            this.background9.TabIndex = 7;
            this.background9.TopImage = global::RalriFen.Properties.Resources._5_nastroiki_vibrannogo_profilya__fon_verx;
            // 
            // background9.WorkingArea
            // 
            this.background9.WorkingArea.BackgroundImage = global::RalriFen.Properties.Resources._7_nastroiki_vibrannogo_profilya__fon_centr;
            this.background9.WorkingArea.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.background9.WorkingArea.Controls.Add(this.infillPatternLabel);
            this.background9.WorkingArea.Controls.Add(this.perimetersCountLabel);
            this.background9.WorkingArea.Controls.Add(this.shellWidthLabel);
            this.background9.WorkingArea.Controls.Add(this.infillPattern);
            this.background9.WorkingArea.Controls.Add(this.perimetersCount);
            this.background9.WorkingArea.Controls.Add(this.skinWidth);
            this.background9.WorkingArea.Controls.Add(this.pictureBox11);
            this.background9.WorkingArea.Controls.Add(this.pictureBox12);
            this.background9.WorkingArea.Controls.Add(this.shellLabel);
            this.background9.WorkingArea.Dock = System.Windows.Forms.DockStyle.Fill;
            this.background9.WorkingArea.DoubleBuffer = true;
            this.background9.WorkingArea.IsMyBackgroundDraw = false;
            this.background9.WorkingArea.LeftBottomImage = null;
            this.background9.WorkingArea.Location = new System.Drawing.Point(0, 5);
            this.background9.WorkingArea.Name = "WorkingArea";
            this.background9.WorkingArea.RightBottomImage = null;
            this.background9.WorkingArea.Size = new System.Drawing.Size(270, 195);
            this.background9.WorkingArea.TabIndex = 2;
            // 
            // infillPatternLabel
            // 
            this.infillPatternLabel.AutoSize = true;
            this.infillPatternLabel.BackColor = System.Drawing.Color.Transparent;
            this.infillPatternLabel.Font = new System.Drawing.Font("Trebuchet MS", 13F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(204)));
            this.infillPatternLabel.ForeColor = System.Drawing.Color.Gray;
            this.infillPatternLabel.Location = new System.Drawing.Point(22, 131);
            this.infillPatternLabel.Name = "infillPatternLabel";
            this.infillPatternLabel.Size = new System.Drawing.Size(179, 18);
            this.infillPatternLabel.TabIndex = 77;
            this.infillPatternLabel.Text = "Шаблон заполнения детали:";
            // 
            // perimetersCountLabel
            // 
            this.perimetersCountLabel.BackColor = System.Drawing.Color.Transparent;
            this.perimetersCountLabel.Font = new System.Drawing.Font("Trebuchet MS", 13F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(204)));
            this.perimetersCountLabel.ForeColor = System.Drawing.Color.Gray;
            this.perimetersCountLabel.Location = new System.Drawing.Point(146, 44);
            this.perimetersCountLabel.Name = "perimetersCountLabel";
            this.perimetersCountLabel.Size = new System.Drawing.Size(84, 36);
            this.perimetersCountLabel.TabIndex = 76;
            this.perimetersCountLabel.Text = "Количество периметров:";
            // 
            // shellWidthLabel
            // 
            this.shellWidthLabel.BackColor = System.Drawing.Color.Transparent;
            this.shellWidthLabel.Font = new System.Drawing.Font("Trebuchet MS", 13F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(204)));
            this.shellWidthLabel.ForeColor = System.Drawing.Color.Gray;
            this.shellWidthLabel.Location = new System.Drawing.Point(22, 44);
            this.shellWidthLabel.Name = "shellWidthLabel";
            this.shellWidthLabel.Size = new System.Drawing.Size(69, 36);
            this.shellWidthLabel.TabIndex = 75;
            this.shellWidthLabel.Text = "Толщина оболочки:";
            // 
            // infillPattern
            // 
            this.infillPattern.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.infillPattern.BackColor = System.Drawing.Color.Transparent;
            this.infillPattern.DrawMode = System.Windows.Forms.DrawMode.Normal;
            this.infillPattern.DropDownHeight = 200;
            this.infillPattern.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.infillPattern.DropDownWidth = 180;
            this.infillPattern.Font = new System.Drawing.Font("Trebuchet MS", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.infillPattern.IsDroppedDown = false;
            this.infillPattern.ItemsArray = new string[] {
        "Линии",
        "Октагоны",
        "Скругленные октагоны",
        "Соты"};
            this.infillPattern.Location = new System.Drawing.Point(21, 152);
            this.infillPattern.MaxDropDownItems = 8;
            this.infillPattern.MaxLength = 0;
            this.infillPattern.Name = "infillPattern";
            this.infillPattern.Padding = new System.Windows.Forms.Padding(5);
            this.infillPattern.SelectedIndex = -1;
            this.infillPattern.SelectedItem = null;
            this.infillPattern.Size = new System.Drawing.Size(180, 34);
            this.infillPattern.Sorted = false;
            this.infillPattern.TabIndex = 2;
            this.infillPattern.TransparentImage = null;
            this.infillPattern.SelectedIndexChanged += new System.EventHandler(this.infillPattern_SelectedIndexChanged);
            // 
            // perimetersCount
            // 
            this.perimetersCount.BackColor = System.Drawing.Color.Transparent;
            this.perimetersCount.DecimalPlaces = 1;
            this.perimetersCount.FixedColor = System.Drawing.Color.Gray;
            this.perimetersCount.FixedFont = new System.Drawing.Font("Trebuchet MS", 13F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(204)));
            this.perimetersCount.FixedText = "";
            this.perimetersCount.Font = new System.Drawing.Font("Trebuchet MS", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(204)));
            this.perimetersCount.Increment = new decimal(new int[] {
            5,
            0,
            0,
            65536});
            this.perimetersCount.IsValueBox = true;
            this.perimetersCount.Location = new System.Drawing.Point(148, 81);
            this.perimetersCount.Maximum = new decimal(new int[] {
            100,
            0,
            0,
            0});
            this.perimetersCount.MaximumSize = new System.Drawing.Size(0, 34);
            this.perimetersCount.Minimum = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.perimetersCount.MinimumSize = new System.Drawing.Size(0, 34);
            this.perimetersCount.Name = "perimetersCount";
            this.perimetersCount.Size = new System.Drawing.Size(98, 34);
            this.perimetersCount.TabIndex = 1;
            this.perimetersCount.TextString = "2.0";
            this.perimetersCount.Value = new decimal(new int[] {
            2,
            0,
            0,
            0});
            this.perimetersCount.ValueChanged += new System.EventHandler(this.perimetersCount_ValueChanged);
            // 
            // skinWidth
            // 
            this.skinWidth.BackColor = System.Drawing.Color.Transparent;
            this.skinWidth.DecimalPlaces = 2;
            this.skinWidth.FixedColor = System.Drawing.Color.Gray;
            this.skinWidth.FixedFont = new System.Drawing.Font("Trebuchet MS", 13F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(204)));
            this.skinWidth.FixedText = "мм";
            this.skinWidth.Font = new System.Drawing.Font("Trebuchet MS", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(204)));
            this.skinWidth.Increment = new decimal(new int[] {
            1,
            0,
            0,
            131072});
            this.skinWidth.IsValueBox = true;
            this.skinWidth.Location = new System.Drawing.Point(24, 81);
            this.skinWidth.Maximum = new decimal(new int[] {
            100,
            0,
            0,
            0});
            this.skinWidth.MaximumSize = new System.Drawing.Size(0, 34);
            this.skinWidth.Minimum = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.skinWidth.MinimumSize = new System.Drawing.Size(0, 34);
            this.skinWidth.Name = "skinWidth";
            this.skinWidth.Size = new System.Drawing.Size(98, 34);
            this.skinWidth.TabIndex = 0;
            this.skinWidth.TextString = "1.00";
            this.skinWidth.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.skinWidth.ValueChanged += new System.EventHandler(this.skinWidth_ValueChanged);
            // 
            // pictureBox11
            // 
            this.pictureBox11.BackColor = System.Drawing.Color.Transparent;
            this.pictureBox11.Image = global::RalriFen.Properties.Resources._8_nastroiki_vibrannogo_profilya__fon_liniya;
            this.pictureBox11.Location = new System.Drawing.Point(0, 32);
            this.pictureBox11.Name = "pictureBox11";
            this.pictureBox11.Size = new System.Drawing.Size(270, 1);
            this.pictureBox11.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.pictureBox11.TabIndex = 55;
            this.pictureBox11.TabStop = false;
            // 
            // pictureBox12
            // 
            this.pictureBox12.BackColor = System.Drawing.Color.Transparent;
            this.pictureBox12.Image = global::RalriFen.Properties.Resources._37_obolochka;
            this.pictureBox12.Location = new System.Drawing.Point(26, 2);
            this.pictureBox12.Name = "pictureBox12";
            this.pictureBox12.Size = new System.Drawing.Size(17, 23);
            this.pictureBox12.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.pictureBox12.TabIndex = 54;
            this.pictureBox12.TabStop = false;
            // 
            // shellLabel
            // 
            this.shellLabel.AutoSize = true;
            this.shellLabel.BackColor = System.Drawing.Color.Transparent;
            this.shellLabel.Font = new System.Drawing.Font("Trebuchet MS", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(204)));
            this.shellLabel.ForeColor = System.Drawing.Color.Black;
            this.shellLabel.Location = new System.Drawing.Point(47, 5);
            this.shellLabel.Name = "shellLabel";
            this.shellLabel.Size = new System.Drawing.Size(163, 18);
            this.shellLabel.TabIndex = 53;
            this.shellLabel.Text = "Оболочка и заполнение";
            // 
            // background8
            // 
            this.background8.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.background8.BackColor = System.Drawing.Color.Transparent;
            this.background8.BottomImage = global::RalriFen.Properties.Resources._6_nastroiki_vibrannogo_profilya__fon_niz;
            this.background8.CenterImage = global::RalriFen.Properties.Resources._7_nastroiki_vibrannogo_profilya__fon_centr;
            this.background8.Location = new System.Drawing.Point(317, 252);
            this.background8.Name = "background8";
            this.background8.Size = new System.Drawing.Size(270, 317);
            this.background8.TabIndex = 4;
            this.background8.TopImage = global::RalriFen.Properties.Resources._5_nastroiki_vibrannogo_profilya__fon_verx;
            // 
            // background8.WorkingArea
            // 
            this.background8.WorkingArea.BackgroundImage = global::RalriFen.Properties.Resources._7_nastroiki_vibrannogo_profilya__fon_centr;
            this.background8.WorkingArea.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.background8.WorkingArea.Controls.Add(this.seamAlignLabel);
            this.background8.WorkingArea.Controls.Add(this.seamJitterLabel);
            this.background8.WorkingArea.Controls.Add(this.seamGapLabel);
            this.background8.WorkingArea.Controls.Add(this.seamDepthLabel);
            this.background8.WorkingArea.Controls.Add(this.seamAlignment);
            this.background8.WorkingArea.Controls.Add(this.hideSeamInCorners);
            this.background8.WorkingArea.Controls.Add(this.seamJitter);
            this.background8.WorkingArea.Controls.Add(this.seamGap);
            this.background8.WorkingArea.Controls.Add(this.seamDepth);
            this.background8.WorkingArea.Controls.Add(this.pictureBox6);
            this.background8.WorkingArea.Controls.Add(this.pictureBox8);
            this.background8.WorkingArea.Controls.Add(this.seamLabel);
            this.background8.WorkingArea.Dock = System.Windows.Forms.DockStyle.Fill;
            this.background8.WorkingArea.DoubleBuffer = true;
            this.background8.WorkingArea.IsMyBackgroundDraw = false;
            this.background8.WorkingArea.LeftBottomImage = null;
            this.background8.WorkingArea.Location = new System.Drawing.Point(0, 5);
            this.background8.WorkingArea.Name = "WorkingArea";
            this.background8.WorkingArea.RightBottomImage = null;
            this.background8.WorkingArea.Size = new System.Drawing.Size(270, 307);
            this.background8.WorkingArea.TabIndex = 2;
            // 
            // seamAlignLabel
            // 
            this.seamAlignLabel.AutoSize = true;
            this.seamAlignLabel.BackColor = System.Drawing.Color.Transparent;
            this.seamAlignLabel.Font = new System.Drawing.Font("Trebuchet MS", 13F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(204)));
            this.seamAlignLabel.ForeColor = System.Drawing.Color.Gray;
            this.seamAlignLabel.Location = new System.Drawing.Point(22, 221);
            this.seamAlignLabel.Name = "seamAlignLabel";
            this.seamAlignLabel.Size = new System.Drawing.Size(127, 18);
            this.seamAlignLabel.TabIndex = 66;
            this.seamAlignLabel.Text = "Расположение шва:";
            // 
            // seamJitterLabel
            // 
            this.seamJitterLabel.AutoSize = true;
            this.seamJitterLabel.BackColor = System.Drawing.Color.Transparent;
            this.seamJitterLabel.Font = new System.Drawing.Font("Trebuchet MS", 13F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(204)));
            this.seamJitterLabel.ForeColor = System.Drawing.Color.Gray;
            this.seamJitterLabel.Location = new System.Drawing.Point(22, 140);
            this.seamJitterLabel.Name = "seamJitterLabel";
            this.seamJitterLabel.Size = new System.Drawing.Size(99, 18);
            this.seamJitterLabel.TabIndex = 65;
            this.seamJitterLabel.Text = "Угол разброса:";
            // 
            // seamGapLabel
            // 
            this.seamGapLabel.AutoSize = true;
            this.seamGapLabel.BackColor = System.Drawing.Color.Transparent;
            this.seamGapLabel.Font = new System.Drawing.Font("Trebuchet MS", 13F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(204)));
            this.seamGapLabel.ForeColor = System.Drawing.Color.Gray;
            this.seamGapLabel.Location = new System.Drawing.Point(22, 91);
            this.seamGapLabel.Name = "seamGapLabel";
            this.seamGapLabel.Size = new System.Drawing.Size(150, 18);
            this.seamGapLabel.TabIndex = 64;
            this.seamGapLabel.Text = "Принудительный зазор:";
            // 
            // seamDepthLabel
            // 
            this.seamDepthLabel.AutoSize = true;
            this.seamDepthLabel.BackColor = System.Drawing.Color.Transparent;
            this.seamDepthLabel.Font = new System.Drawing.Font("Trebuchet MS", 13F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(204)));
            this.seamDepthLabel.ForeColor = System.Drawing.Color.Gray;
            this.seamDepthLabel.Location = new System.Drawing.Point(22, 42);
            this.seamDepthLabel.Name = "seamDepthLabel";
            this.seamDepthLabel.Size = new System.Drawing.Size(114, 18);
            this.seamDepthLabel.TabIndex = 63;
            this.seamDepthLabel.Text = "Глубина скрытия:";
            // 
            // seamAlignment
            // 
            this.seamAlignment.BackColor = System.Drawing.Color.Transparent;
            this.seamAlignment.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("seamAlignment.BackgroundImage")));
            this.seamAlignment.Location = new System.Drawing.Point(170, 194);
            this.seamAlignment.Name = "seamAlignment";
            this.seamAlignment.Selected = false;
            this.seamAlignment.ShowToolTip = false;
            this.seamAlignment.Size = new System.Drawing.Size(50, 67);
            this.seamAlignment.TabIndex = 3;
            this.seamAlignment.ToolTipHint = "";
            this.seamAlignment.Value = 90;
            this.seamAlignment.ValueChanged += new System.EventHandler(this.seamAlignment_ValueChanged);
            // 
            // hideSeamInCorners
            // 
            this.hideSeamInCorners.BackColor = System.Drawing.Color.Transparent;
            this.hideSeamInCorners.Checked = true;
            this.hideSeamInCorners.CheckState = System.Windows.Forms.CheckState.Checked;
            this.hideSeamInCorners.FlatAppearance.BorderSize = 0;
            this.hideSeamInCorners.Font = new System.Drawing.Font("Trebuchet MS", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(204)));
            this.hideSeamInCorners.Location = new System.Drawing.Point(22, 276);
            this.hideSeamInCorners.Name = "hideSeamInCorners";
            this.hideSeamInCorners.Size = new System.Drawing.Size(173, 19);
            this.hideSeamInCorners.TabIndex = 4;
            this.hideSeamInCorners.Text = "Использование углов";
            this.hideSeamInCorners.UseVisualStyleBackColor = false;
            this.hideSeamInCorners.CheckedChanged += new System.EventHandler(this.hideSeamInCorners_CheckedChanged);
            // 
            // seamJitter
            // 
            this.seamJitter.BackColor = System.Drawing.Color.Transparent;
            this.seamJitter.DecimalPlaces = 0;
            this.seamJitter.EdIzm = "°";
            this.seamJitter.EdIzmVisible = true;
            this.seamJitter.Increment = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.seamJitter.Location = new System.Drawing.Point(20, 161);
            this.seamJitter.Maximum = new decimal(new int[] {
            360,
            0,
            0,
            0});
            this.seamJitter.MaximumSize = new System.Drawing.Size(0, 18);
            this.seamJitter.Minimum = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.seamJitter.MinimumSize = new System.Drawing.Size(60, 18);
            this.seamJitter.Name = "seamJitter";
            this.seamJitter.Selected = false;
            this.seamJitter.ShowToolTip = false;
            this.seamJitter.Size = new System.Drawing.Size(250, 18);
            this.seamJitter.SkipValueChangeOnScroll = false;
            this.seamJitter.TabIndex = 2;
            this.seamJitter.ToolTipHint = "";
            this.seamJitter.TransparentImage = null;
            this.seamJitter.Value = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.seamJitter.WheelIncrement = new decimal(new int[] {
            3,
            0,
            0,
            0});
            this.seamJitter.ValueChanged += new System.EventHandler(this.seamJitter_ValueChanged);
            // 
            // seamGap
            // 
            this.seamGap.BackColor = System.Drawing.Color.Transparent;
            this.seamGap.DecimalPlaces = 1;
            this.seamGap.EdIzm = "";
            this.seamGap.EdIzmVisible = true;
            this.seamGap.Increment = new decimal(new int[] {
            1,
            0,
            0,
            65536});
            this.seamGap.Location = new System.Drawing.Point(20, 112);
            this.seamGap.Maximum = new decimal(new int[] {
            4,
            0,
            0,
            0});
            this.seamGap.MaximumSize = new System.Drawing.Size(0, 18);
            this.seamGap.Minimum = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.seamGap.MinimumSize = new System.Drawing.Size(60, 18);
            this.seamGap.Name = "seamGap";
            this.seamGap.Selected = false;
            this.seamGap.ShowToolTip = false;
            this.seamGap.Size = new System.Drawing.Size(250, 18);
            this.seamGap.SkipValueChangeOnScroll = false;
            this.seamGap.TabIndex = 1;
            this.seamGap.ToolTipHint = "";
            this.seamGap.TransparentImage = null;
            this.seamGap.Value = new decimal(new int[] {
            0,
            0,
            0,
            65536});
            this.seamGap.WheelIncrement = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.seamGap.ValueChanged += new System.EventHandler(this.seamGap_ValueChanged);
            // 
            // seamDepth
            // 
            this.seamDepth.BackColor = System.Drawing.Color.Transparent;
            this.seamDepth.DecimalPlaces = 1;
            this.seamDepth.EdIzm = "";
            this.seamDepth.EdIzmVisible = true;
            this.seamDepth.Increment = new decimal(new int[] {
            1,
            0,
            0,
            65536});
            this.seamDepth.Location = new System.Drawing.Point(20, 63);
            this.seamDepth.Maximum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.seamDepth.MaximumSize = new System.Drawing.Size(0, 18);
            this.seamDepth.Minimum = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.seamDepth.MinimumSize = new System.Drawing.Size(60, 18);
            this.seamDepth.Name = "seamDepth";
            this.seamDepth.Selected = false;
            this.seamDepth.ShowToolTip = false;
            this.seamDepth.Size = new System.Drawing.Size(250, 18);
            this.seamDepth.SkipValueChangeOnScroll = false;
            this.seamDepth.TabIndex = 0;
            this.seamDepth.ToolTipHint = "";
            this.seamDepth.TransparentImage = null;
            this.seamDepth.Value = new decimal(new int[] {
            10,
            0,
            0,
            65536});
            this.seamDepth.WheelIncrement = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.seamDepth.ValueChanged += new System.EventHandler(this.seamDepth_ValueChanged);
            // 
            // pictureBox6
            // 
            this.pictureBox6.BackColor = System.Drawing.Color.Transparent;
            this.pictureBox6.Image = global::RalriFen.Properties.Resources._8_nastroiki_vibrannogo_profilya__fon_liniya;
            this.pictureBox6.Location = new System.Drawing.Point(0, 32);
            this.pictureBox6.Name = "pictureBox6";
            this.pictureBox6.Size = new System.Drawing.Size(270, 1);
            this.pictureBox6.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.pictureBox6.TabIndex = 55;
            this.pictureBox6.TabStop = false;
            // 
            // pictureBox8
            // 
            this.pictureBox8.BackColor = System.Drawing.Color.Transparent;
            this.pictureBox8.Image = global::RalriFen.Properties.Resources._1_shov;
            this.pictureBox8.Location = new System.Drawing.Point(28, 5);
            this.pictureBox8.Name = "pictureBox8";
            this.pictureBox8.Size = new System.Drawing.Size(13, 17);
            this.pictureBox8.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.pictureBox8.TabIndex = 54;
            this.pictureBox8.TabStop = false;
            // 
            // seamLabel
            // 
            this.seamLabel.AutoSize = true;
            this.seamLabel.BackColor = System.Drawing.Color.Transparent;
            this.seamLabel.Font = new System.Drawing.Font("Trebuchet MS", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(204)));
            this.seamLabel.ForeColor = System.Drawing.Color.Black;
            this.seamLabel.Location = new System.Drawing.Point(47, 5);
            this.seamLabel.Name = "seamLabel";
            this.seamLabel.Size = new System.Drawing.Size(36, 18);
            this.seamLabel.TabIndex = 53;
            this.seamLabel.Text = "Шов";
            // 
            // mainBack
            // 
            this.mainBack.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.mainBack.BackColor = System.Drawing.Color.Transparent;
            this.mainBack.BottomImage = global::RalriFen.Properties.Resources._6_nastroiki_vibrannogo_profilya__fon_niz;
            this.mainBack.CenterImage = global::RalriFen.Properties.Resources._7_nastroiki_vibrannogo_profilya__fon_centr;
            this.mainBack.Location = new System.Drawing.Point(41, 482);
            this.mainBack.Name = "mainBack";
            this.mainBack.Size = new System.Drawing.Size(270, 275);
            this.mainBack.TabIndex = 2;
            this.mainBack.TopImage = global::RalriFen.Properties.Resources._5_nastroiki_vibrannogo_profilya__fon_verx;
            // 
            // mainBack.WorkingArea
            // 
            this.mainBack.WorkingArea.BackgroundImage = global::RalriFen.Properties.Resources._7_nastroiki_vibrannogo_profilya__fon_centr;
            this.mainBack.WorkingArea.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.mainBack.WorkingArea.Controls.Add(this.infillMultiplyLabel);
            this.mainBack.WorkingArea.Controls.Add(this.firstLayerHeightLabel);
            this.mainBack.WorkingArea.Controls.Add(this.layerHeightLabel);
            this.mainBack.WorkingArea.Controls.Add(this.infillLabel);
            this.mainBack.WorkingArea.Controls.Add(this.sparseInfill);
            this.mainBack.WorkingArea.Controls.Add(this.firstLayerHeight);
            this.mainBack.WorkingArea.Controls.Add(this.layerHeight);
            this.mainBack.WorkingArea.Controls.Add(this.infill);
            this.mainBack.WorkingArea.Controls.Add(this.pictureBox4);
            this.mainBack.WorkingArea.Controls.Add(this.pictureBox5);
            this.mainBack.WorkingArea.Controls.Add(this.mainSettingsLabel);
            this.mainBack.WorkingArea.Dock = System.Windows.Forms.DockStyle.Fill;
            this.mainBack.WorkingArea.DoubleBuffer = true;
            this.mainBack.WorkingArea.IsMyBackgroundDraw = false;
            this.mainBack.WorkingArea.LeftBottomImage = null;
            this.mainBack.WorkingArea.Location = new System.Drawing.Point(0, 5);
            this.mainBack.WorkingArea.Name = "WorkingArea";
            this.mainBack.WorkingArea.RightBottomImage = null;
            this.mainBack.WorkingArea.Size = new System.Drawing.Size(270, 265);
            this.mainBack.WorkingArea.TabIndex = 2;
            // 
            // infillMultiplyLabel
            // 
            this.infillMultiplyLabel.BackColor = System.Drawing.Color.Transparent;
            this.infillMultiplyLabel.Font = new System.Drawing.Font("Trebuchet MS", 13F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(204)));
            this.infillMultiplyLabel.ForeColor = System.Drawing.Color.Gray;
            this.infillMultiplyLabel.Location = new System.Drawing.Point(22, 127);
            this.infillMultiplyLabel.Name = "infillMultiplyLabel";
            this.infillMultiplyLabel.Size = new System.Drawing.Size(125, 36);
            this.infillMultiplyLabel.TabIndex = 65;
            this.infillMultiplyLabel.Text = "Кратность слоёв заливки:";
            // 
            // firstLayerHeightLabel
            // 
            this.firstLayerHeightLabel.BackColor = System.Drawing.Color.Transparent;
            this.firstLayerHeightLabel.Font = new System.Drawing.Font("Trebuchet MS", 13F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(204)));
            this.firstLayerHeightLabel.ForeColor = System.Drawing.Color.Gray;
            this.firstLayerHeightLabel.Location = new System.Drawing.Point(146, 44);
            this.firstLayerHeightLabel.Name = "firstLayerHeightLabel";
            this.firstLayerHeightLabel.Size = new System.Drawing.Size(112, 36);
            this.firstLayerHeightLabel.TabIndex = 64;
            this.firstLayerHeightLabel.Text = "Высота первого слоя:";
            // 
            // layerHeightLabel
            // 
            this.layerHeightLabel.BackColor = System.Drawing.Color.Transparent;
            this.layerHeightLabel.Font = new System.Drawing.Font("Trebuchet MS", 13F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(204)));
            this.layerHeightLabel.ForeColor = System.Drawing.Color.Gray;
            this.layerHeightLabel.Location = new System.Drawing.Point(22, 44);
            this.layerHeightLabel.Name = "layerHeightLabel";
            this.layerHeightLabel.Size = new System.Drawing.Size(54, 36);
            this.layerHeightLabel.TabIndex = 63;
            this.layerHeightLabel.Text = "Высота слоя:";
            // 
            // infillLabel
            // 
            this.infillLabel.AutoSize = true;
            this.infillLabel.BackColor = System.Drawing.Color.Transparent;
            this.infillLabel.Font = new System.Drawing.Font("Trebuchet MS", 13F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(204)));
            this.infillLabel.ForeColor = System.Drawing.Color.Gray;
            this.infillLabel.Location = new System.Drawing.Point(22, 213);
            this.infillLabel.Name = "infillLabel";
            this.infillLabel.Size = new System.Drawing.Size(193, 18);
            this.infillLabel.TabIndex = 62;
            this.infillLabel.Text = "Плотность заполнения детали:";
            // 
            // sparseInfill
            // 
            this.sparseInfill.BackColor = System.Drawing.Color.Transparent;
            this.sparseInfill.DecimalPlaces = 0;
            this.sparseInfill.FixedColor = System.Drawing.Color.Gray;
            this.sparseInfill.FixedFont = new System.Drawing.Font("Trebuchet MS", 13F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(204)));
            this.sparseInfill.FixedText = "";
            this.sparseInfill.Font = new System.Drawing.Font("Trebuchet MS", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(204)));
            this.sparseInfill.Increment = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.sparseInfill.IsValueBox = true;
            this.sparseInfill.Location = new System.Drawing.Point(24, 164);
            this.sparseInfill.Maximum = new decimal(new int[] {
            10,
            0,
            0,
            0});
            this.sparseInfill.MaximumSize = new System.Drawing.Size(0, 34);
            this.sparseInfill.Minimum = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.sparseInfill.MinimumSize = new System.Drawing.Size(0, 34);
            this.sparseInfill.Name = "sparseInfill";
            this.sparseInfill.Size = new System.Drawing.Size(98, 34);
            this.sparseInfill.TabIndex = 2;
            this.sparseInfill.TextString = "1";
            this.sparseInfill.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.sparseInfill.ValueChanged += new System.EventHandler(this.sparseInfill_ValueChanged);
            // 
            // firstLayerHeight
            // 
            this.firstLayerHeight.BackColor = System.Drawing.Color.Transparent;
            this.firstLayerHeight.DecimalPlaces = 2;
            this.firstLayerHeight.FixedColor = System.Drawing.Color.Gray;
            this.firstLayerHeight.FixedFont = new System.Drawing.Font("Trebuchet MS", 13F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(204)));
            this.firstLayerHeight.FixedText = "мм";
            this.firstLayerHeight.Font = new System.Drawing.Font("Trebuchet MS", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(204)));
            this.firstLayerHeight.Increment = new decimal(new int[] {
            1,
            0,
            0,
            131072});
            this.firstLayerHeight.IsValueBox = true;
            this.firstLayerHeight.Location = new System.Drawing.Point(148, 81);
            this.firstLayerHeight.Maximum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.firstLayerHeight.MaximumSize = new System.Drawing.Size(0, 34);
            this.firstLayerHeight.Minimum = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.firstLayerHeight.MinimumSize = new System.Drawing.Size(0, 34);
            this.firstLayerHeight.Name = "firstLayerHeight";
            this.firstLayerHeight.Size = new System.Drawing.Size(98, 34);
            this.firstLayerHeight.TabIndex = 1;
            this.firstLayerHeight.TextString = "0.25";
            this.firstLayerHeight.Value = new decimal(new int[] {
            25,
            0,
            0,
            131072});
            this.firstLayerHeight.ValueChanged += new System.EventHandler(this.firstLayerHeight_ValueChanged);
            // 
            // layerHeight
            // 
            this.layerHeight.BackColor = System.Drawing.Color.Transparent;
            this.layerHeight.DecimalPlaces = 2;
            this.layerHeight.FixedColor = System.Drawing.Color.Gray;
            this.layerHeight.FixedFont = new System.Drawing.Font("Trebuchet MS", 13F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(204)));
            this.layerHeight.FixedText = "мм";
            this.layerHeight.Font = new System.Drawing.Font("Trebuchet MS", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(204)));
            this.layerHeight.Increment = new decimal(new int[] {
            1,
            0,
            0,
            131072});
            this.layerHeight.IsValueBox = true;
            this.layerHeight.Location = new System.Drawing.Point(24, 81);
            this.layerHeight.Maximum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.layerHeight.MaximumSize = new System.Drawing.Size(0, 34);
            this.layerHeight.Minimum = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.layerHeight.MinimumSize = new System.Drawing.Size(0, 34);
            this.layerHeight.Name = "layerHeight";
            this.layerHeight.Size = new System.Drawing.Size(98, 34);
            this.layerHeight.TabIndex = 0;
            this.layerHeight.TextString = "0.25";
            this.layerHeight.Value = new decimal(new int[] {
            25,
            0,
            0,
            131072});
            this.layerHeight.ValueChanged += new System.EventHandler(this.layerHeight_ValueChanged);
            // 
            // infill
            // 
            this.infill.BackColor = System.Drawing.Color.Transparent;
            this.infill.DecimalPlaces = 0;
            this.infill.EdIzm = "%";
            this.infill.EdIzmVisible = true;
            this.infill.Increment = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.infill.Location = new System.Drawing.Point(19, 234);
            this.infill.Maximum = new decimal(new int[] {
            100,
            0,
            0,
            0});
            this.infill.MaximumSize = new System.Drawing.Size(0, 18);
            this.infill.Minimum = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.infill.MinimumSize = new System.Drawing.Size(60, 18);
            this.infill.Name = "infill";
            this.infill.Selected = false;
            this.infill.ShowToolTip = false;
            this.infill.Size = new System.Drawing.Size(250, 18);
            this.infill.SkipValueChangeOnScroll = true;
            this.infill.TabIndex = 3;
            this.infill.ToolTipHint = "";
            this.infill.TransparentImage = null;
            this.infill.Value = new decimal(new int[] {
            10,
            0,
            0,
            0});
            this.infill.WheelIncrement = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.infill.ValueChanged += new System.EventHandler(this.infill_ValueChanged);
            this.infill.KeyDown += new System.Windows.Forms.KeyEventHandler(this.infill_KeyDown);
            // 
            // pictureBox4
            // 
            this.pictureBox4.BackColor = System.Drawing.Color.Transparent;
            this.pictureBox4.Image = global::RalriFen.Properties.Resources._8_nastroiki_vibrannogo_profilya__fon_liniya;
            this.pictureBox4.Location = new System.Drawing.Point(0, 32);
            this.pictureBox4.Name = "pictureBox4";
            this.pictureBox4.Size = new System.Drawing.Size(270, 1);
            this.pictureBox4.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.pictureBox4.TabIndex = 55;
            this.pictureBox4.TabStop = false;
            // 
            // pictureBox5
            // 
            this.pictureBox5.BackColor = System.Drawing.Color.Transparent;
            this.pictureBox5.Image = global::RalriFen.Properties.Resources._34_osnovnie_nastroiki;
            this.pictureBox5.Location = new System.Drawing.Point(25, 6);
            this.pictureBox5.Name = "pictureBox5";
            this.pictureBox5.Size = new System.Drawing.Size(17, 17);
            this.pictureBox5.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.pictureBox5.TabIndex = 54;
            this.pictureBox5.TabStop = false;
            // 
            // mainSettingsLabel
            // 
            this.mainSettingsLabel.AutoSize = true;
            this.mainSettingsLabel.BackColor = System.Drawing.Color.Transparent;
            this.mainSettingsLabel.Font = new System.Drawing.Font("Trebuchet MS", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(204)));
            this.mainSettingsLabel.ForeColor = System.Drawing.Color.Black;
            this.mainSettingsLabel.Location = new System.Drawing.Point(47, 5);
            this.mainSettingsLabel.Name = "mainSettingsLabel";
            this.mainSettingsLabel.Size = new System.Drawing.Size(144, 18);
            this.mainSettingsLabel.TabIndex = 53;
            this.mainSettingsLabel.Text = "Основные настройки";
            // 
            // soplaBack
            // 
            this.soplaBack.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.soplaBack.BackColor = System.Drawing.Color.Transparent;
            this.soplaBack.BottomImage = global::RalriFen.Properties.Resources._6_nastroiki_vibrannogo_profilya__fon_niz;
            this.soplaBack.CenterImage = global::RalriFen.Properties.Resources._7_nastroiki_vibrannogo_profilya__fon_centr;
            this.soplaBack.Location = new System.Drawing.Point(41, 280);
            this.soplaBack.Name = "soplaBack";
            this.soplaBack.Size = new System.Drawing.Size(270, 196);
            this.soplaBack.TabIndex = 1;
            this.soplaBack.TopImage = global::RalriFen.Properties.Resources._5_nastroiki_vibrannogo_profilya__fon_verx;
            // 
            // soplaBack.WorkingArea
            // 
            this.soplaBack.WorkingArea.BackgroundImage = global::RalriFen.Properties.Resources._7_nastroiki_vibrannogo_profilya__fon_centr;
            this.soplaBack.WorkingArea.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.soplaBack.WorkingArea.Controls.Add(this.selectNozzle2Label);
            this.soplaBack.WorkingArea.Controls.Add(this.selectNozzle1Label);
            this.soplaBack.WorkingArea.Controls.Add(this.soplo2Combo);
            this.soplaBack.WorkingArea.Controls.Add(this.soplo1Combo);
            this.soplaBack.WorkingArea.Controls.Add(this.pictureBox2);
            this.soplaBack.WorkingArea.Controls.Add(this.pictureBox3);
            this.soplaBack.WorkingArea.Controls.Add(this.soplaLabel);
            this.soplaBack.WorkingArea.Dock = System.Windows.Forms.DockStyle.Fill;
            this.soplaBack.WorkingArea.DoubleBuffer = true;
            this.soplaBack.WorkingArea.IsMyBackgroundDraw = false;
            this.soplaBack.WorkingArea.LeftBottomImage = null;
            this.soplaBack.WorkingArea.Location = new System.Drawing.Point(0, 5);
            this.soplaBack.WorkingArea.Name = "WorkingArea";
            this.soplaBack.WorkingArea.RightBottomImage = null;
            this.soplaBack.WorkingArea.Size = new System.Drawing.Size(270, 186);
            this.soplaBack.WorkingArea.TabIndex = 2;
            // 
            // selectNozzle2Label
            // 
            this.selectNozzle2Label.AutoSize = true;
            this.selectNozzle2Label.BackColor = System.Drawing.Color.Transparent;
            this.selectNozzle2Label.Font = new System.Drawing.Font("Trebuchet MS", 13F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(204)));
            this.selectNozzle2Label.ForeColor = System.Drawing.Color.Gray;
            this.selectNozzle2Label.Location = new System.Drawing.Point(22, 117);
            this.selectNozzle2Label.Name = "selectNozzle2Label";
            this.selectNozzle2Label.Size = new System.Drawing.Size(99, 18);
            this.selectNozzle2Label.TabIndex = 62;
            this.selectNozzle2Label.Text = "Выбор сопла 2:";
            // 
            // selectNozzle1Label
            // 
            this.selectNozzle1Label.AutoSize = true;
            this.selectNozzle1Label.BackColor = System.Drawing.Color.Transparent;
            this.selectNozzle1Label.Font = new System.Drawing.Font("Trebuchet MS", 13F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(204)));
            this.selectNozzle1Label.ForeColor = System.Drawing.Color.Gray;
            this.selectNozzle1Label.Location = new System.Drawing.Point(22, 46);
            this.selectNozzle1Label.Name = "selectNozzle1Label";
            this.selectNozzle1Label.Size = new System.Drawing.Size(99, 18);
            this.selectNozzle1Label.TabIndex = 61;
            this.selectNozzle1Label.Text = "Выбор сопла 1:";
            // 
            // soplo2Combo
            // 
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
            this.soplo2Combo.Location = new System.Drawing.Point(25, 138);
            this.soplo2Combo.MaxDropDownItems = 8;
            this.soplo2Combo.MaxLength = 0;
            this.soplo2Combo.Name = "soplo2Combo";
            this.soplo2Combo.Padding = new System.Windows.Forms.Padding(5);
            this.soplo2Combo.SelectedIndex = -1;
            this.soplo2Combo.SelectedItem = null;
            this.soplo2Combo.Size = new System.Drawing.Size(150, 34);
            this.soplo2Combo.Sorted = false;
            this.soplo2Combo.TabIndex = 1;
            this.soplo2Combo.TransparentImage = null;
            this.soplo2Combo.SelectedIndexChanged += new System.EventHandler(this.soplo2Combo_SelectedIndexChanged);
            // 
            // soplo1Combo
            // 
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
            this.soplo1Combo.Location = new System.Drawing.Point(25, 66);
            this.soplo1Combo.MaxDropDownItems = 8;
            this.soplo1Combo.MaxLength = 0;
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
            // pictureBox2
            // 
            this.pictureBox2.BackColor = System.Drawing.Color.Transparent;
            this.pictureBox2.Image = global::RalriFen.Properties.Resources._8_nastroiki_vibrannogo_profilya__fon_liniya;
            this.pictureBox2.Location = new System.Drawing.Point(0, 32);
            this.pictureBox2.Name = "pictureBox2";
            this.pictureBox2.Size = new System.Drawing.Size(270, 1);
            this.pictureBox2.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.pictureBox2.TabIndex = 55;
            this.pictureBox2.TabStop = false;
            // 
            // pictureBox3
            // 
            this.pictureBox3.BackColor = System.Drawing.Color.Transparent;
            this.pictureBox3.Image = global::RalriFen.Properties.Resources._33_sopla;
            this.pictureBox3.Location = new System.Drawing.Point(28, 4);
            this.pictureBox3.Name = "pictureBox3";
            this.pictureBox3.Size = new System.Drawing.Size(14, 19);
            this.pictureBox3.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.pictureBox3.TabIndex = 54;
            this.pictureBox3.TabStop = false;
            // 
            // soplaLabel
            // 
            this.soplaLabel.AutoSize = true;
            this.soplaLabel.BackColor = System.Drawing.Color.Transparent;
            this.soplaLabel.Font = new System.Drawing.Font("Trebuchet MS", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(204)));
            this.soplaLabel.ForeColor = System.Drawing.Color.Black;
            this.soplaLabel.Location = new System.Drawing.Point(47, 5);
            this.soplaLabel.Name = "soplaLabel";
            this.soplaLabel.Size = new System.Drawing.Size(47, 18);
            this.soplaLabel.TabIndex = 53;
            this.soplaLabel.Text = "Сопла";
            // 
            // adhesionPanel
            // 
            this.adhesionPanel.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.adhesionPanel.BackColor = System.Drawing.Color.Transparent;
            this.adhesionPanel.BottomImage = global::RalriFen.Properties.Resources._6_nastroiki_vibrannogo_profilya__fon_niz;
            this.adhesionPanel.CenterImage = global::RalriFen.Properties.Resources._7_nastroiki_vibrannogo_profilya__fon_centr;
            this.adhesionPanel.Location = new System.Drawing.Point(869, 110);
            this.adhesionPanel.Name = "adhesionPanel";
            this.adhesionPanel.Size = new System.Drawing.Size(270, 230);
            this.adhesionPanel.TabIndex = 6;
            this.adhesionPanel.TopImage = global::RalriFen.Properties.Resources._5_nastroiki_vibrannogo_profilya__fon_verx;
            // 
            // adhesionPanel.WorkingArea
            // 
            this.adhesionPanel.WorkingArea.BackgroundImage = global::RalriFen.Properties.Resources._7_nastroiki_vibrannogo_profilya__fon_centr;
            this.adhesionPanel.WorkingArea.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.adhesionPanel.WorkingArea.Controls.Add(this.brimDiaLabel);
            this.adhesionPanel.WorkingArea.Controls.Add(this.brimGapLabel);
            this.adhesionPanel.WorkingArea.Controls.Add(this.skirt);
            this.adhesionPanel.WorkingArea.Controls.Add(this.brim);
            this.adhesionPanel.WorkingArea.Controls.Add(this.noBrimSkirt);
            this.adhesionPanel.WorkingArea.Controls.Add(this.brimDia);
            this.adhesionPanel.WorkingArea.Controls.Add(this.brimGap);
            this.adhesionPanel.WorkingArea.Controls.Add(this.pictureBox13);
            this.adhesionPanel.WorkingArea.Controls.Add(this.pictureBox14);
            this.adhesionPanel.WorkingArea.Controls.Add(this.brimLabel);
            this.adhesionPanel.WorkingArea.Dock = System.Windows.Forms.DockStyle.Fill;
            this.adhesionPanel.WorkingArea.DoubleBuffer = true;
            this.adhesionPanel.WorkingArea.IsMyBackgroundDraw = false;
            this.adhesionPanel.WorkingArea.LeftBottomImage = null;
            this.adhesionPanel.WorkingArea.Location = new System.Drawing.Point(0, 5);
            this.adhesionPanel.WorkingArea.Name = "WorkingArea";
            this.adhesionPanel.WorkingArea.RightBottomImage = null;
            this.adhesionPanel.WorkingArea.Size = new System.Drawing.Size(270, 220);
            this.adhesionPanel.WorkingArea.TabIndex = 2;
            // 
            // brimDiaLabel
            // 
            this.brimDiaLabel.BackColor = System.Drawing.Color.Transparent;
            this.brimDiaLabel.Font = new System.Drawing.Font("Trebuchet MS", 13F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(204)));
            this.brimDiaLabel.ForeColor = System.Drawing.Color.Gray;
            this.brimDiaLabel.Location = new System.Drawing.Point(146, 135);
            this.brimDiaLabel.Name = "brimDiaLabel";
            this.brimDiaLabel.Size = new System.Drawing.Size(84, 36);
            this.brimDiaLabel.TabIndex = 76;
            this.brimDiaLabel.Text = "Ширина усиления:";
            // 
            // brimGapLabel
            // 
            this.brimGapLabel.BackColor = System.Drawing.Color.Transparent;
            this.brimGapLabel.Font = new System.Drawing.Font("Trebuchet MS", 13F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(204)));
            this.brimGapLabel.ForeColor = System.Drawing.Color.Gray;
            this.brimGapLabel.Location = new System.Drawing.Point(22, 135);
            this.brimGapLabel.Name = "brimGapLabel";
            this.brimGapLabel.Size = new System.Drawing.Size(82, 36);
            this.brimGapLabel.TabIndex = 75;
            this.brimGapLabel.Text = "Расстояние до детали:";
            // 
            // skirt
            // 
            this.skirt.AutoSize = true;
            this.skirt.Checked = true;
            this.skirt.Font = new System.Drawing.Font("Trebuchet MS", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.skirt.Location = new System.Drawing.Point(24, 98);
            this.skirt.Name = "skirt";
            this.skirt.Size = new System.Drawing.Size(157, 22);
            this.skirt.TabIndex = 2;
            this.skirt.TabStop = true;
            this.skirt.Tag = "2";
            this.skirt.Text = "Обрамление детали";
            this.skirt.UseVisualStyleBackColor = true;
            this.skirt.CheckedChanged += new System.EventHandler(this.noBrimSkirt_CheckedChanged);
            // 
            // brim
            // 
            this.brim.AutoSize = true;
            this.brim.Font = new System.Drawing.Font("Trebuchet MS", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.brim.Location = new System.Drawing.Point(24, 74);
            this.brim.Name = "brim";
            this.brim.Size = new System.Drawing.Size(198, 22);
            this.brim.TabIndex = 1;
            this.brim.Tag = "1";
            this.brim.Text = "Усиление контакта детали";
            this.brim.UseVisualStyleBackColor = true;
            this.brim.CheckedChanged += new System.EventHandler(this.noBrimSkirt_CheckedChanged);
            // 
            // noBrimSkirt
            // 
            this.noBrimSkirt.AutoSize = true;
            this.noBrimSkirt.Font = new System.Drawing.Font("Trebuchet MS", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.noBrimSkirt.Location = new System.Drawing.Point(24, 49);
            this.noBrimSkirt.Name = "noBrimSkirt";
            this.noBrimSkirt.Size = new System.Drawing.Size(72, 22);
            this.noBrimSkirt.TabIndex = 0;
            this.noBrimSkirt.Tag = "0";
            this.noBrimSkirt.Text = "Ничего";
            this.noBrimSkirt.UseVisualStyleBackColor = true;
            this.noBrimSkirt.CheckedChanged += new System.EventHandler(this.noBrimSkirt_CheckedChanged);
            // 
            // brimDia
            // 
            this.brimDia.BackColor = System.Drawing.Color.Transparent;
            this.brimDia.DecimalPlaces = 2;
            this.brimDia.Enabled = false;
            this.brimDia.FixedColor = System.Drawing.Color.Gray;
            this.brimDia.FixedFont = new System.Drawing.Font("Trebuchet MS", 13F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(204)));
            this.brimDia.FixedText = "мм";
            this.brimDia.Font = new System.Drawing.Font("Trebuchet MS", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(204)));
            this.brimDia.Increment = new decimal(new int[] {
            1,
            0,
            0,
            131072});
            this.brimDia.IsValueBox = true;
            this.brimDia.Location = new System.Drawing.Point(148, 172);
            this.brimDia.Maximum = new decimal(new int[] {
            100,
            0,
            0,
            0});
            this.brimDia.MaximumSize = new System.Drawing.Size(0, 34);
            this.brimDia.Minimum = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.brimDia.MinimumSize = new System.Drawing.Size(0, 34);
            this.brimDia.Name = "brimDia";
            this.brimDia.Size = new System.Drawing.Size(98, 34);
            this.brimDia.TabIndex = 4;
            this.brimDia.TextString = "5.00";
            this.brimDia.Value = new decimal(new int[] {
            5,
            0,
            0,
            0});
            this.brimDia.ValueChanged += new System.EventHandler(this.brimDia_ValueChanged);
            // 
            // brimGap
            // 
            this.brimGap.BackColor = System.Drawing.Color.Transparent;
            this.brimGap.DecimalPlaces = 2;
            this.brimGap.FixedColor = System.Drawing.Color.Gray;
            this.brimGap.FixedFont = new System.Drawing.Font("Trebuchet MS", 13F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(204)));
            this.brimGap.FixedText = "мм";
            this.brimGap.Font = new System.Drawing.Font("Trebuchet MS", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(204)));
            this.brimGap.Increment = new decimal(new int[] {
            1,
            0,
            0,
            131072});
            this.brimGap.IsValueBox = true;
            this.brimGap.Location = new System.Drawing.Point(24, 172);
            this.brimGap.Maximum = new decimal(new int[] {
            100,
            0,
            0,
            0});
            this.brimGap.MaximumSize = new System.Drawing.Size(0, 34);
            this.brimGap.Minimum = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.brimGap.MinimumSize = new System.Drawing.Size(0, 34);
            this.brimGap.Name = "brimGap";
            this.brimGap.Size = new System.Drawing.Size(98, 34);
            this.brimGap.TabIndex = 3;
            this.brimGap.TextString = "2.00";
            this.brimGap.Value = new decimal(new int[] {
            2,
            0,
            0,
            0});
            this.brimGap.ValueChanged += new System.EventHandler(this.brimGap_ValueChanged);
            // 
            // pictureBox13
            // 
            this.pictureBox13.BackColor = System.Drawing.Color.Transparent;
            this.pictureBox13.Image = global::RalriFen.Properties.Resources._8_nastroiki_vibrannogo_profilya__fon_liniya;
            this.pictureBox13.Location = new System.Drawing.Point(0, 32);
            this.pictureBox13.Name = "pictureBox13";
            this.pictureBox13.Size = new System.Drawing.Size(270, 1);
            this.pictureBox13.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.pictureBox13.TabIndex = 55;
            this.pictureBox13.TabStop = false;
            // 
            // pictureBox14
            // 
            this.pictureBox14.BackColor = System.Drawing.Color.Transparent;
            this.pictureBox14.Image = global::RalriFen.Properties.Resources._36_adgeziya;
            this.pictureBox14.Location = new System.Drawing.Point(21, 3);
            this.pictureBox14.Name = "pictureBox14";
            this.pictureBox14.Size = new System.Drawing.Size(24, 23);
            this.pictureBox14.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.pictureBox14.TabIndex = 54;
            this.pictureBox14.TabStop = false;
            // 
            // brimLabel
            // 
            this.brimLabel.AutoSize = true;
            this.brimLabel.BackColor = System.Drawing.Color.Transparent;
            this.brimLabel.Font = new System.Drawing.Font("Trebuchet MS", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(204)));
            this.brimLabel.ForeColor = System.Drawing.Color.Black;
            this.brimLabel.Location = new System.Drawing.Point(47, 5);
            this.brimLabel.Name = "brimLabel";
            this.brimLabel.Size = new System.Drawing.Size(148, 18);
            this.brimLabel.TabIndex = 53;
            this.brimLabel.Text = "Адгезия к платформе";
            // 
            // supportBack
            // 
            this.supportBack.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.supportBack.BackColor = System.Drawing.Color.Transparent;
            this.supportBack.BottomImage = global::RalriFen.Properties.Resources._6_nastroiki_vibrannogo_profilya__fon_niz;
            this.supportBack.CenterImage = global::RalriFen.Properties.Resources._7_nastroiki_vibrannogo_profilya__fon_centr;
            this.supportBack.Location = new System.Drawing.Point(593, 110);
            this.supportBack.Name = "supportBack";
            this.supportBack.Size = new System.Drawing.Size(270, 670);
            this.supportBack.TabIndex = 5;
            this.supportBack.TopImage = global::RalriFen.Properties.Resources._5_nastroiki_vibrannogo_profilya__fon_verx;
            // 
            // supportBack.WorkingArea
            // 
            this.supportBack.WorkingArea.BackgroundImage = global::RalriFen.Properties.Resources._7_nastroiki_vibrannogo_profilya__fon_centr;
            this.supportBack.WorkingArea.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.supportBack.WorkingArea.Controls.Add(this.customCheckBox);
            this.supportBack.WorkingArea.Controls.Add(this.sheatheCheckBox);
            this.supportBack.WorkingArea.Controls.Add(this.optimumCheckBox);
            this.supportBack.WorkingArea.Controls.Add(this.mainxyGapLabel);
            this.supportBack.WorkingArea.Controls.Add(this.mainxyGap);
            this.supportBack.WorkingArea.Controls.Add(this.supportInflateLabel);
            this.supportBack.WorkingArea.Controls.Add(this.interfaceLinesGapLabel);
            this.supportBack.WorkingArea.Controls.Add(this.interfaceLineWidthLabel);
            this.supportBack.WorkingArea.Controls.Add(this.interfaceLinesAngleLabel);
            this.supportBack.WorkingArea.Controls.Add(this.zBandLabel);
            this.supportBack.WorkingArea.Controls.Add(this.xyGapLabel);
            this.supportBack.WorkingArea.Controls.Add(this.zGapLabel);
            this.supportBack.WorkingArea.Controls.Add(this.supportAngleLabel);
            this.supportBack.WorkingArea.Controls.Add(this.supportDensityLabel);
            this.supportBack.WorkingArea.Controls.Add(this.xyGap);
            this.supportBack.WorkingArea.Controls.Add(this.soplosSelectLabel);
            this.supportBack.WorkingArea.Controls.Add(this.raft);
            this.supportBack.WorkingArea.Controls.Add(this.soluble);
            this.supportBack.WorkingArea.Controls.Add(this.support);
            this.supportBack.WorkingArea.Controls.Add(this.switchPanel);
            this.supportBack.WorkingArea.Controls.Add(this.supportInflate);
            this.supportBack.WorkingArea.Controls.Add(this.interfaceLinesGap);
            this.supportBack.WorkingArea.Controls.Add(this.interfaceLineWidth);
            this.supportBack.WorkingArea.Controls.Add(this.zBand);
            this.supportBack.WorkingArea.Controls.Add(this.zGap);
            this.supportBack.WorkingArea.Controls.Add(this.interfaceLinesAngle);
            this.supportBack.WorkingArea.Controls.Add(this.supportAngle);
            this.supportBack.WorkingArea.Controls.Add(this.supportDensity);
            this.supportBack.WorkingArea.Controls.Add(this.pictureBox9);
            this.supportBack.WorkingArea.Controls.Add(this.pictureBox10);
            this.supportBack.WorkingArea.Controls.Add(this.supportLabel);
            this.supportBack.WorkingArea.Dock = System.Windows.Forms.DockStyle.Fill;
            this.supportBack.WorkingArea.DoubleBuffer = true;
            this.supportBack.WorkingArea.IsMyBackgroundDraw = false;
            this.supportBack.WorkingArea.LeftBottomImage = null;
            this.supportBack.WorkingArea.Location = new System.Drawing.Point(0, 5);
            this.supportBack.WorkingArea.Name = "WorkingArea";
            this.supportBack.WorkingArea.RightBottomImage = null;
            this.supportBack.WorkingArea.Size = new System.Drawing.Size(270, 660);
            this.supportBack.WorkingArea.TabIndex = 2;
            // 
            // customCheckBox
            // 
            this.customCheckBox.BackColor = System.Drawing.Color.Transparent;
            this.customCheckBox.Enabled = false;
            this.customCheckBox.FlatAppearance.BorderSize = 0;
            this.customCheckBox.Font = new System.Drawing.Font("Trebuchet MS", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(204)));
            this.customCheckBox.Location = new System.Drawing.Point(24, 110);
            this.customCheckBox.Name = "customCheckBox";
            this.customCheckBox.Size = new System.Drawing.Size(111, 19);
            this.customCheckBox.TabIndex = 4;
            this.customCheckBox.Text = "Вручную";
            this.customCheckBox.UseVisualStyleBackColor = false;
            this.customCheckBox.CheckedChanged += new System.EventHandler(this.customCheckBox_CheckedChanged);
            // 
            // sheatheCheckBox
            // 
            this.sheatheCheckBox.BackColor = System.Drawing.Color.Transparent;
            this.sheatheCheckBox.FlatAppearance.BorderSize = 0;
            this.sheatheCheckBox.Font = new System.Drawing.Font("Trebuchet MS", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(204)));
            this.sheatheCheckBox.Location = new System.Drawing.Point(141, 110);
            this.sheatheCheckBox.Name = "sheatheCheckBox";
            this.sheatheCheckBox.Size = new System.Drawing.Size(111, 19);
            this.sheatheCheckBox.TabIndex = 5;
            this.sheatheCheckBox.Text = "Усиление";
            this.sheatheCheckBox.UseVisualStyleBackColor = false;
            this.sheatheCheckBox.CheckedChanged += new System.EventHandler(this.sheatheCheckBox_CheckedChanged);
            // 
            // optimumCheckBox
            // 
            this.optimumCheckBox.BackColor = System.Drawing.Color.Transparent;
            this.optimumCheckBox.FlatAppearance.BorderSize = 0;
            this.optimumCheckBox.Font = new System.Drawing.Font("Trebuchet MS", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(204)));
            this.optimumCheckBox.Location = new System.Drawing.Point(141, 80);
            this.optimumCheckBox.Name = "optimumCheckBox";
            this.optimumCheckBox.Size = new System.Drawing.Size(111, 19);
            this.optimumCheckBox.TabIndex = 3;
            this.optimumCheckBox.Text = "Оптимизация";
            this.optimumCheckBox.UseVisualStyleBackColor = false;
            this.optimumCheckBox.CheckedChanged += new System.EventHandler(this.optimumCheckBox_CheckedChanged);
            // 
            // mainxyGapLabel
            // 
            this.mainxyGapLabel.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
            this.mainxyGapLabel.AutoSize = true;
            this.mainxyGapLabel.BackColor = System.Drawing.Color.Transparent;
            this.mainxyGapLabel.Font = new System.Drawing.Font("Trebuchet MS", 13F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(204)));
            this.mainxyGapLabel.ForeColor = System.Drawing.Color.Gray;
            this.mainxyGapLabel.Location = new System.Drawing.Point(146, 306);
            this.mainxyGapLabel.Name = "mainxyGapLabel";
            this.mainxyGapLabel.Size = new System.Drawing.Size(71, 18);
            this.mainxyGapLabel.TabIndex = 83;
            this.mainxyGapLabel.Text = "X/Y зазор:";
            // 
            // mainxyGap
            // 
            this.mainxyGap.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
            this.mainxyGap.BackColor = System.Drawing.Color.Transparent;
            this.mainxyGap.DecimalPlaces = 2;
            this.mainxyGap.FixedColor = System.Drawing.Color.Gray;
            this.mainxyGap.FixedFont = new System.Drawing.Font("Trebuchet MS", 13F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(204)));
            this.mainxyGap.FixedText = "мм";
            this.mainxyGap.Font = new System.Drawing.Font("Trebuchet MS", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(204)));
            this.mainxyGap.Increment = new decimal(new int[] {
            1,
            0,
            0,
            131072});
            this.mainxyGap.IsValueBox = true;
            this.mainxyGap.Location = new System.Drawing.Point(148, 327);
            this.mainxyGap.Maximum = new decimal(new int[] {
            100,
            0,
            0,
            0});
            this.mainxyGap.MaximumSize = new System.Drawing.Size(0, 34);
            this.mainxyGap.Minimum = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.mainxyGap.MinimumSize = new System.Drawing.Size(0, 34);
            this.mainxyGap.Name = "mainxyGap";
            this.mainxyGap.Size = new System.Drawing.Size(98, 34);
            this.mainxyGap.TabIndex = 10;
            this.mainxyGap.TextString = "0.10";
            this.mainxyGap.Value = new decimal(new int[] {
            1,
            0,
            0,
            65536});
            this.mainxyGap.ValueChanged += new System.EventHandler(this.mainxyGap_ValueChanged);
            // 
            // supportInflateLabel
            // 
            this.supportInflateLabel.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
            this.supportInflateLabel.BackColor = System.Drawing.Color.Transparent;
            this.supportInflateLabel.Font = new System.Drawing.Font("Trebuchet MS", 13F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(204)));
            this.supportInflateLabel.ForeColor = System.Drawing.Color.Gray;
            this.supportInflateLabel.Location = new System.Drawing.Point(22, 579);
            this.supportInflateLabel.Name = "supportInflateLabel";
            this.supportInflateLabel.Size = new System.Drawing.Size(86, 36);
            this.supportInflateLabel.TabIndex = 81;
            this.supportInflateLabel.Text = "Расширение поддержки:";
            // 
            // interfaceLinesGapLabel
            // 
            this.interfaceLinesGapLabel.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
            this.interfaceLinesGapLabel.BackColor = System.Drawing.Color.Transparent;
            this.interfaceLinesGapLabel.Font = new System.Drawing.Font("Trebuchet MS", 13F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(204)));
            this.interfaceLinesGapLabel.ForeColor = System.Drawing.Color.Gray;
            this.interfaceLinesGapLabel.Location = new System.Drawing.Point(146, 498);
            this.interfaceLinesGapLabel.Name = "interfaceLinesGapLabel";
            this.interfaceLinesGapLabel.Size = new System.Drawing.Size(117, 36);
            this.interfaceLinesGapLabel.TabIndex = 79;
            this.interfaceLinesGapLabel.Text = "Зазор между интерф. линиями:";
            // 
            // interfaceLineWidthLabel
            // 
            this.interfaceLineWidthLabel.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
            this.interfaceLineWidthLabel.BackColor = System.Drawing.Color.Transparent;
            this.interfaceLineWidthLabel.Font = new System.Drawing.Font("Trebuchet MS", 13F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(204)));
            this.interfaceLineWidthLabel.ForeColor = System.Drawing.Color.Gray;
            this.interfaceLineWidthLabel.Location = new System.Drawing.Point(22, 498);
            this.interfaceLineWidthLabel.Name = "interfaceLineWidthLabel";
            this.interfaceLineWidthLabel.Size = new System.Drawing.Size(101, 36);
            this.interfaceLineWidthLabel.TabIndex = 78;
            this.interfaceLineWidthLabel.Text = "Ширина интерф. линий:";
            // 
            // interfaceLinesAngleLabel
            // 
            this.interfaceLinesAngleLabel.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
            this.interfaceLinesAngleLabel.AutoSize = true;
            this.interfaceLinesAngleLabel.BackColor = System.Drawing.Color.Transparent;
            this.interfaceLinesAngleLabel.Font = new System.Drawing.Font("Trebuchet MS", 13F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(204)));
            this.interfaceLinesAngleLabel.ForeColor = System.Drawing.Color.Gray;
            this.interfaceLinesAngleLabel.Location = new System.Drawing.Point(22, 450);
            this.interfaceLinesAngleLabel.Name = "interfaceLinesAngleLabel";
            this.interfaceLinesAngleLabel.Size = new System.Drawing.Size(243, 18);
            this.interfaceLinesAngleLabel.TabIndex = 77;
            this.interfaceLinesAngleLabel.Text = "Угол заполнения интерфейсных слоёв:";
            // 
            // zBandLabel
            // 
            this.zBandLabel.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
            this.zBandLabel.BackColor = System.Drawing.Color.Transparent;
            this.zBandLabel.Font = new System.Drawing.Font("Trebuchet MS", 13F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(204)));
            this.zBandLabel.ForeColor = System.Drawing.Color.Gray;
            this.zBandLabel.Location = new System.Drawing.Point(22, 366);
            this.zBandLabel.Name = "zBandLabel";
            this.zBandLabel.Size = new System.Drawing.Size(100, 36);
            this.zBandLabel.TabIndex = 76;
            this.zBandLabel.Text = "Толщина интерф. слоёв:";
            // 
            // xyGapLabel
            // 
            this.xyGapLabel.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
            this.xyGapLabel.BackColor = System.Drawing.Color.Transparent;
            this.xyGapLabel.Font = new System.Drawing.Font("Trebuchet MS", 13F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(204)));
            this.xyGapLabel.ForeColor = System.Drawing.Color.Gray;
            this.xyGapLabel.Location = new System.Drawing.Point(146, 366);
            this.xyGapLabel.Name = "xyGapLabel";
            this.xyGapLabel.Size = new System.Drawing.Size(101, 36);
            this.xyGapLabel.TabIndex = 75;
            this.xyGapLabel.Text = "Зазор X/Y интерф. слоёв:";
            // 
            // zGapLabel
            // 
            this.zGapLabel.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
            this.zGapLabel.AutoSize = true;
            this.zGapLabel.BackColor = System.Drawing.Color.Transparent;
            this.zGapLabel.Font = new System.Drawing.Font("Trebuchet MS", 13F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(204)));
            this.zGapLabel.ForeColor = System.Drawing.Color.Gray;
            this.zGapLabel.Location = new System.Drawing.Point(22, 306);
            this.zGapLabel.Name = "zGapLabel";
            this.zGapLabel.Size = new System.Drawing.Size(57, 18);
            this.zGapLabel.TabIndex = 74;
            this.zGapLabel.Text = "Z зазор:";
            // 
            // supportAngleLabel
            // 
            this.supportAngleLabel.AutoSize = true;
            this.supportAngleLabel.BackColor = System.Drawing.Color.Transparent;
            this.supportAngleLabel.Font = new System.Drawing.Font("Trebuchet MS", 13F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(204)));
            this.supportAngleLabel.ForeColor = System.Drawing.Color.Gray;
            this.supportAngleLabel.Location = new System.Drawing.Point(22, 255);
            this.supportAngleLabel.Name = "supportAngleLabel";
            this.supportAngleLabel.Size = new System.Drawing.Size(179, 18);
            this.supportAngleLabel.TabIndex = 73;
            this.supportAngleLabel.Text = "Угол активации поддержки:";
            // 
            // supportDensityLabel
            // 
            this.supportDensityLabel.AutoSize = true;
            this.supportDensityLabel.BackColor = System.Drawing.Color.Transparent;
            this.supportDensityLabel.Font = new System.Drawing.Font("Trebuchet MS", 13F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(204)));
            this.supportDensityLabel.ForeColor = System.Drawing.Color.Gray;
            this.supportDensityLabel.Location = new System.Drawing.Point(22, 203);
            this.supportDensityLabel.Name = "supportDensityLabel";
            this.supportDensityLabel.Size = new System.Drawing.Size(146, 18);
            this.supportDensityLabel.TabIndex = 72;
            this.supportDensityLabel.Text = "Плотность поддержки:";
            // 
            // xyGap
            // 
            this.xyGap.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
            this.xyGap.BackColor = System.Drawing.Color.Transparent;
            this.xyGap.DecimalPlaces = 2;
            this.xyGap.FixedColor = System.Drawing.Color.Gray;
            this.xyGap.FixedFont = new System.Drawing.Font("Trebuchet MS", 13F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(204)));
            this.xyGap.FixedText = "мм";
            this.xyGap.Font = new System.Drawing.Font("Trebuchet MS", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(204)));
            this.xyGap.Increment = new decimal(new int[] {
            1,
            0,
            0,
            131072});
            this.xyGap.IsValueBox = true;
            this.xyGap.Location = new System.Drawing.Point(148, 403);
            this.xyGap.Maximum = new decimal(new int[] {
            100,
            0,
            0,
            0});
            this.xyGap.MaximumSize = new System.Drawing.Size(0, 34);
            this.xyGap.Minimum = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.xyGap.MinimumSize = new System.Drawing.Size(0, 34);
            this.xyGap.Name = "xyGap";
            this.xyGap.Size = new System.Drawing.Size(98, 34);
            this.xyGap.TabIndex = 12;
            this.xyGap.TextString = "0.10";
            this.xyGap.Value = new decimal(new int[] {
            1,
            0,
            0,
            65536});
            this.xyGap.ValueChanged += new System.EventHandler(this.xyGap_ValueChanged);
            // 
            // soplosSelectLabel
            // 
            this.soplosSelectLabel.AutoSize = true;
            this.soplosSelectLabel.BackColor = System.Drawing.Color.Transparent;
            this.soplosSelectLabel.Font = new System.Drawing.Font("Trebuchet MS", 13F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(204)));
            this.soplosSelectLabel.ForeColor = System.Drawing.Color.Gray;
            this.soplosSelectLabel.Location = new System.Drawing.Point(22, 136);
            this.soplosSelectLabel.Name = "soplosSelectLabel";
            this.soplosSelectLabel.Size = new System.Drawing.Size(222, 18);
            this.soplosSelectLabel.TabIndex = 71;
            this.soplosSelectLabel.Text = "Сопло для поддержки и подложки:";
            // 
            // raft
            // 
            this.raft.BackColor = System.Drawing.Color.Transparent;
            this.raft.FlatAppearance.BorderSize = 0;
            this.raft.Font = new System.Drawing.Font("Trebuchet MS", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(204)));
            this.raft.Location = new System.Drawing.Point(24, 80);
            this.raft.Name = "raft";
            this.raft.Size = new System.Drawing.Size(111, 19);
            this.raft.TabIndex = 2;
            this.raft.Text = "Подложка";
            this.raft.UseVisualStyleBackColor = false;
            this.raft.CheckedChanged += new System.EventHandler(this.raft_CheckedChanged);
            // 
            // soluble
            // 
            this.soluble.BackColor = System.Drawing.Color.Transparent;
            this.soluble.FlatAppearance.BorderSize = 0;
            this.soluble.Font = new System.Drawing.Font("Trebuchet MS", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(204)));
            this.soluble.Location = new System.Drawing.Point(141, 50);
            this.soluble.Name = "soluble";
            this.soluble.Size = new System.Drawing.Size(111, 19);
            this.soluble.TabIndex = 1;
            this.soluble.Text = "Растворимая";
            this.soluble.UseVisualStyleBackColor = false;
            this.soluble.CheckedChanged += new System.EventHandler(this.soluble_CheckedChanged);
            // 
            // support
            // 
            this.support.BackColor = System.Drawing.Color.Transparent;
            this.support.FlatAppearance.BorderSize = 0;
            this.support.Font = new System.Drawing.Font("Trebuchet MS", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(204)));
            this.support.Location = new System.Drawing.Point(24, 50);
            this.support.Name = "support";
            this.support.Size = new System.Drawing.Size(111, 19);
            this.support.TabIndex = 0;
            this.support.Text = "Поддержка";
            this.support.UseVisualStyleBackColor = false;
            this.support.CheckedChanged += new System.EventHandler(this.support_CheckedChanged);
            // 
            // switchPanel
            // 
            this.switchPanel.BackColor = System.Drawing.Color.Transparent;
            this.switchPanel.BackgroundImage = global::RalriFen.Properties.Resources._22_switch_bar_fon;
            this.switchPanel.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.switchPanel.Controls.Add(this.supportSwitch);
            this.switchPanel.Controls.Add(this.nozzle2Label);
            this.switchPanel.Controls.Add(this.nozzle1Label);
            this.switchPanel.DoubleBuffer = true;
            this.switchPanel.Enabled = false;
            this.switchPanel.IsMyBackgroundDraw = false;
            this.switchPanel.LeftBottomImage = null;
            this.switchPanel.Location = new System.Drawing.Point(24, 160);
            this.switchPanel.Name = "switchPanel";
            this.switchPanel.RightBottomImage = null;
            this.switchPanel.Size = new System.Drawing.Size(179, 29);
            this.switchPanel.TabIndex = 6;
            // 
            // supportSwitch
            // 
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
            this.nozzle1Label.AutoSize = true;
            this.nozzle1Label.BackColor = System.Drawing.Color.Transparent;
            this.nozzle1Label.Font = new System.Drawing.Font("Trebuchet MS", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(204)));
            this.nozzle1Label.Location = new System.Drawing.Point(9, 5);
            this.nozzle1Label.Name = "nozzle1Label";
            this.nozzle1Label.Size = new System.Drawing.Size(59, 18);
            this.nozzle1Label.TabIndex = 37;
            this.nozzle1Label.Text = "Сопло 1";
            // 
            // supportInflate
            // 
            this.supportInflate.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
            this.supportInflate.BackColor = System.Drawing.Color.Transparent;
            this.supportInflate.DecimalPlaces = 2;
            this.supportInflate.FixedColor = System.Drawing.Color.Gray;
            this.supportInflate.FixedFont = new System.Drawing.Font("Trebuchet MS", 13F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(204)));
            this.supportInflate.FixedText = "мм";
            this.supportInflate.Font = new System.Drawing.Font("Trebuchet MS", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(204)));
            this.supportInflate.Increment = new decimal(new int[] {
            1,
            0,
            0,
            131072});
            this.supportInflate.IsValueBox = true;
            this.supportInflate.Location = new System.Drawing.Point(24, 616);
            this.supportInflate.Maximum = new decimal(new int[] {
            100,
            0,
            0,
            0});
            this.supportInflate.MaximumSize = new System.Drawing.Size(0, 34);
            this.supportInflate.Minimum = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.supportInflate.MinimumSize = new System.Drawing.Size(0, 34);
            this.supportInflate.Name = "supportInflate";
            this.supportInflate.Size = new System.Drawing.Size(98, 34);
            this.supportInflate.TabIndex = 16;
            this.supportInflate.TextString = "1.00";
            this.supportInflate.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.supportInflate.ValueChanged += new System.EventHandler(this.supportInflate_ValueChanged);
            // 
            // interfaceLinesGap
            // 
            this.interfaceLinesGap.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
            this.interfaceLinesGap.BackColor = System.Drawing.Color.Transparent;
            this.interfaceLinesGap.DecimalPlaces = 2;
            this.interfaceLinesGap.FixedColor = System.Drawing.Color.Gray;
            this.interfaceLinesGap.FixedFont = new System.Drawing.Font("Trebuchet MS", 13F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(204)));
            this.interfaceLinesGap.FixedText = "мм";
            this.interfaceLinesGap.Font = new System.Drawing.Font("Trebuchet MS", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(204)));
            this.interfaceLinesGap.Increment = new decimal(new int[] {
            1,
            0,
            0,
            131072});
            this.interfaceLinesGap.IsValueBox = true;
            this.interfaceLinesGap.Location = new System.Drawing.Point(148, 535);
            this.interfaceLinesGap.Maximum = new decimal(new int[] {
            100,
            0,
            0,
            0});
            this.interfaceLinesGap.MaximumSize = new System.Drawing.Size(0, 34);
            this.interfaceLinesGap.Minimum = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.interfaceLinesGap.MinimumSize = new System.Drawing.Size(0, 34);
            this.interfaceLinesGap.Name = "interfaceLinesGap";
            this.interfaceLinesGap.Size = new System.Drawing.Size(98, 34);
            this.interfaceLinesGap.TabIndex = 15;
            this.interfaceLinesGap.TextString = "0.40";
            this.interfaceLinesGap.Value = new decimal(new int[] {
            4,
            0,
            0,
            65536});
            this.interfaceLinesGap.ValueChanged += new System.EventHandler(this.interfaceLinesGap_ValueChanged);
            // 
            // interfaceLineWidth
            // 
            this.interfaceLineWidth.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
            this.interfaceLineWidth.BackColor = System.Drawing.Color.Transparent;
            this.interfaceLineWidth.DecimalPlaces = 2;
            this.interfaceLineWidth.FixedColor = System.Drawing.Color.Gray;
            this.interfaceLineWidth.FixedFont = new System.Drawing.Font("Trebuchet MS", 13F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(204)));
            this.interfaceLineWidth.FixedText = "мм";
            this.interfaceLineWidth.Font = new System.Drawing.Font("Trebuchet MS", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(204)));
            this.interfaceLineWidth.Increment = new decimal(new int[] {
            1,
            0,
            0,
            131072});
            this.interfaceLineWidth.IsValueBox = true;
            this.interfaceLineWidth.Location = new System.Drawing.Point(24, 535);
            this.interfaceLineWidth.Maximum = new decimal(new int[] {
            100,
            0,
            0,
            0});
            this.interfaceLineWidth.MaximumSize = new System.Drawing.Size(0, 34);
            this.interfaceLineWidth.Minimum = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.interfaceLineWidth.MinimumSize = new System.Drawing.Size(0, 34);
            this.interfaceLineWidth.Name = "interfaceLineWidth";
            this.interfaceLineWidth.Size = new System.Drawing.Size(98, 34);
            this.interfaceLineWidth.TabIndex = 14;
            this.interfaceLineWidth.TextString = "0.30";
            this.interfaceLineWidth.Value = new decimal(new int[] {
            3,
            0,
            0,
            65536});
            this.interfaceLineWidth.ValueChanged += new System.EventHandler(this.interfaceLineWidth_ValueChanged);
            // 
            // zBand
            // 
            this.zBand.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
            this.zBand.BackColor = System.Drawing.Color.Transparent;
            this.zBand.DecimalPlaces = 2;
            this.zBand.FixedColor = System.Drawing.Color.Gray;
            this.zBand.FixedFont = new System.Drawing.Font("Trebuchet MS", 13F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(204)));
            this.zBand.FixedText = "мм";
            this.zBand.Font = new System.Drawing.Font("Trebuchet MS", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(204)));
            this.zBand.Increment = new decimal(new int[] {
            1,
            0,
            0,
            131072});
            this.zBand.IsValueBox = true;
            this.zBand.Location = new System.Drawing.Point(24, 403);
            this.zBand.Maximum = new decimal(new int[] {
            100,
            0,
            0,
            0});
            this.zBand.MaximumSize = new System.Drawing.Size(0, 34);
            this.zBand.Minimum = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.zBand.MinimumSize = new System.Drawing.Size(0, 34);
            this.zBand.Name = "zBand";
            this.zBand.Size = new System.Drawing.Size(98, 34);
            this.zBand.TabIndex = 11;
            this.zBand.TextString = "1.00";
            this.zBand.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.zBand.ValueChanged += new System.EventHandler(this.zBand_ValueChanged);
            // 
            // zGap
            // 
            this.zGap.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
            this.zGap.BackColor = System.Drawing.Color.Transparent;
            this.zGap.DecimalPlaces = 2;
            this.zGap.FixedColor = System.Drawing.Color.Gray;
            this.zGap.FixedFont = new System.Drawing.Font("Trebuchet MS", 13F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(204)));
            this.zGap.FixedText = "мм";
            this.zGap.Font = new System.Drawing.Font("Trebuchet MS", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(204)));
            this.zGap.Increment = new decimal(new int[] {
            1,
            0,
            0,
            131072});
            this.zGap.IsValueBox = true;
            this.zGap.Location = new System.Drawing.Point(24, 327);
            this.zGap.Maximum = new decimal(new int[] {
            100,
            0,
            0,
            0});
            this.zGap.MaximumSize = new System.Drawing.Size(0, 34);
            this.zGap.Minimum = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.zGap.MinimumSize = new System.Drawing.Size(0, 34);
            this.zGap.Name = "zGap";
            this.zGap.Size = new System.Drawing.Size(98, 34);
            this.zGap.TabIndex = 9;
            this.zGap.TextString = "0.03";
            this.zGap.Value = new decimal(new int[] {
            3,
            0,
            0,
            131072});
            this.zGap.ValueChanged += new System.EventHandler(this.zGap_ValueChanged);
            // 
            // interfaceLinesAngle
            // 
            this.interfaceLinesAngle.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
            this.interfaceLinesAngle.BackColor = System.Drawing.Color.Transparent;
            this.interfaceLinesAngle.DecimalPlaces = 0;
            this.interfaceLinesAngle.EdIzm = "°";
            this.interfaceLinesAngle.EdIzmVisible = true;
            this.interfaceLinesAngle.Increment = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.interfaceLinesAngle.Location = new System.Drawing.Point(20, 471);
            this.interfaceLinesAngle.Maximum = new decimal(new int[] {
            90,
            0,
            0,
            0});
            this.interfaceLinesAngle.MaximumSize = new System.Drawing.Size(0, 18);
            this.interfaceLinesAngle.Minimum = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.interfaceLinesAngle.MinimumSize = new System.Drawing.Size(60, 18);
            this.interfaceLinesAngle.Name = "interfaceLinesAngle";
            this.interfaceLinesAngle.Selected = false;
            this.interfaceLinesAngle.ShowToolTip = false;
            this.interfaceLinesAngle.Size = new System.Drawing.Size(250, 18);
            this.interfaceLinesAngle.SkipValueChangeOnScroll = false;
            this.interfaceLinesAngle.TabIndex = 13;
            this.interfaceLinesAngle.ToolTipHint = "";
            this.interfaceLinesAngle.TransparentImage = null;
            this.interfaceLinesAngle.Value = new decimal(new int[] {
            30,
            0,
            0,
            0});
            this.interfaceLinesAngle.WheelIncrement = new decimal(new int[] {
            3,
            0,
            0,
            0});
            this.interfaceLinesAngle.ValueChanged += new System.EventHandler(this.interfaceLinesAngle_ValueChanged);
            // 
            // supportAngle
            // 
            this.supportAngle.BackColor = System.Drawing.Color.Transparent;
            this.supportAngle.DecimalPlaces = 0;
            this.supportAngle.EdIzm = "°";
            this.supportAngle.EdIzmVisible = true;
            this.supportAngle.Increment = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.supportAngle.Location = new System.Drawing.Point(20, 276);
            this.supportAngle.Maximum = new decimal(new int[] {
            90,
            0,
            0,
            0});
            this.supportAngle.MaximumSize = new System.Drawing.Size(0, 18);
            this.supportAngle.Minimum = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.supportAngle.MinimumSize = new System.Drawing.Size(60, 18);
            this.supportAngle.Name = "supportAngle";
            this.supportAngle.Selected = false;
            this.supportAngle.ShowToolTip = false;
            this.supportAngle.Size = new System.Drawing.Size(250, 18);
            this.supportAngle.SkipValueChangeOnScroll = false;
            this.supportAngle.TabIndex = 8;
            this.supportAngle.ToolTipHint = "";
            this.supportAngle.TransparentImage = null;
            this.supportAngle.Value = new decimal(new int[] {
            45,
            0,
            0,
            0});
            this.supportAngle.WheelIncrement = new decimal(new int[] {
            3,
            0,
            0,
            0});
            this.supportAngle.ValueChanged += new System.EventHandler(this.supportAngle_ValueChanged);
            // 
            // supportDensity
            // 
            this.supportDensity.BackColor = System.Drawing.Color.Transparent;
            this.supportDensity.DecimalPlaces = 0;
            this.supportDensity.EdIzm = "%";
            this.supportDensity.EdIzmVisible = true;
            this.supportDensity.Increment = new decimal(new int[] {
            20,
            0,
            0,
            0});
            this.supportDensity.Location = new System.Drawing.Point(20, 224);
            this.supportDensity.Maximum = new decimal(new int[] {
            100,
            0,
            0,
            0});
            this.supportDensity.MaximumSize = new System.Drawing.Size(0, 18);
            this.supportDensity.Minimum = new decimal(new int[] {
            20,
            0,
            0,
            0});
            this.supportDensity.MinimumSize = new System.Drawing.Size(60, 18);
            this.supportDensity.Name = "supportDensity";
            this.supportDensity.Selected = false;
            this.supportDensity.ShowToolTip = false;
            this.supportDensity.Size = new System.Drawing.Size(250, 18);
            this.supportDensity.SkipValueChangeOnScroll = false;
            this.supportDensity.TabIndex = 7;
            this.supportDensity.ToolTipHint = "";
            this.supportDensity.TransparentImage = null;
            this.supportDensity.Value = new decimal(new int[] {
            60,
            0,
            0,
            0});
            this.supportDensity.WheelIncrement = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.supportDensity.ValueChanged += new System.EventHandler(this.supportDensity_ValueChanged);
            // 
            // pictureBox9
            // 
            this.pictureBox9.BackColor = System.Drawing.Color.Transparent;
            this.pictureBox9.Image = global::RalriFen.Properties.Resources._8_nastroiki_vibrannogo_profilya__fon_liniya;
            this.pictureBox9.Location = new System.Drawing.Point(0, 32);
            this.pictureBox9.Name = "pictureBox9";
            this.pictureBox9.Size = new System.Drawing.Size(270, 1);
            this.pictureBox9.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.pictureBox9.TabIndex = 55;
            this.pictureBox9.TabStop = false;
            // 
            // pictureBox10
            // 
            this.pictureBox10.BackColor = System.Drawing.Color.Transparent;
            this.pictureBox10.Image = global::RalriFen.Properties.Resources._29_podderjka;
            this.pictureBox10.Location = new System.Drawing.Point(25, 3);
            this.pictureBox10.Name = "pictureBox10";
            this.pictureBox10.Size = new System.Drawing.Size(16, 22);
            this.pictureBox10.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.pictureBox10.TabIndex = 54;
            this.pictureBox10.TabStop = false;
            // 
            // supportLabel
            // 
            this.supportLabel.AutoSize = true;
            this.supportLabel.BackColor = System.Drawing.Color.Transparent;
            this.supportLabel.Font = new System.Drawing.Font("Trebuchet MS", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(204)));
            this.supportLabel.ForeColor = System.Drawing.Color.Black;
            this.supportLabel.Location = new System.Drawing.Point(47, 5);
            this.supportLabel.Name = "supportLabel";
            this.supportLabel.Size = new System.Drawing.Size(81, 18);
            this.supportLabel.TabIndex = 53;
            this.supportLabel.Text = "Поддержка";
            // 
            // background1
            // 
            this.background1.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.background1.BackColor = System.Drawing.Color.Transparent;
            this.background1.BottomImage = global::RalriFen.Properties.Resources._6_nastroiki_vibrannogo_profilya__fon_niz;
            this.background1.CenterImage = global::RalriFen.Properties.Resources._7_nastroiki_vibrannogo_profilya__fon_centr;
            this.background1.Location = new System.Drawing.Point(317, 110);
            this.background1.Name = "background1";
            this.background1.Size = new System.Drawing.Size(270, 136);
            this.background1.TabIndex = 3;
            this.background1.TopImage = global::RalriFen.Properties.Resources._5_nastroiki_vibrannogo_profilya__fon_verx;
            // 
            // background1.WorkingArea
            // 
            this.background1.WorkingArea.BackgroundImage = global::RalriFen.Properties.Resources._7_nastroiki_vibrannogo_profilya__fon_centr;
            this.background1.WorkingArea.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.background1.WorkingArea.Controls.Add(this.infillWidthLabel);
            this.background1.WorkingArea.Controls.Add(this.perimetersWidthLabel);
            this.background1.WorkingArea.Controls.Add(this.infillWidth);
            this.background1.WorkingArea.Controls.Add(this.perimWidth);
            this.background1.WorkingArea.Controls.Add(this.pictureBox7);
            this.background1.WorkingArea.Controls.Add(this.pictureBox1);
            this.background1.WorkingArea.Controls.Add(this.extrusionWidthLabel);
            this.background1.WorkingArea.Dock = System.Windows.Forms.DockStyle.Fill;
            this.background1.WorkingArea.DoubleBuffer = true;
            this.background1.WorkingArea.IsMyBackgroundDraw = false;
            this.background1.WorkingArea.LeftBottomImage = null;
            this.background1.WorkingArea.Location = new System.Drawing.Point(0, 5);
            this.background1.WorkingArea.Name = "WorkingArea";
            this.background1.WorkingArea.RightBottomImage = null;
            this.background1.WorkingArea.Size = new System.Drawing.Size(270, 126);
            this.background1.WorkingArea.TabIndex = 2;
            // 
            // infillWidthLabel
            // 
            this.infillWidthLabel.BackColor = System.Drawing.Color.Transparent;
            this.infillWidthLabel.Font = new System.Drawing.Font("Trebuchet MS", 13F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(204)));
            this.infillWidthLabel.ForeColor = System.Drawing.Color.Gray;
            this.infillWidthLabel.Location = new System.Drawing.Point(146, 44);
            this.infillWidthLabel.Name = "infillWidthLabel";
            this.infillWidthLabel.Size = new System.Drawing.Size(120, 36);
            this.infillWidthLabel.TabIndex = 65;
            this.infillWidthLabel.Text = "Ширина линий заполнения:";
            // 
            // perimetersWidthLabel
            // 
            this.perimetersWidthLabel.BackColor = System.Drawing.Color.Transparent;
            this.perimetersWidthLabel.Font = new System.Drawing.Font("Trebuchet MS", 13F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(204)));
            this.perimetersWidthLabel.ForeColor = System.Drawing.Color.Gray;
            this.perimetersWidthLabel.Location = new System.Drawing.Point(22, 44);
            this.perimetersWidthLabel.Name = "perimetersWidthLabel";
            this.perimetersWidthLabel.Size = new System.Drawing.Size(111, 36);
            this.perimetersWidthLabel.TabIndex = 64;
            this.perimetersWidthLabel.Text = "Ширина линий периметров:";
            // 
            // infillWidth
            // 
            this.infillWidth.BackColor = System.Drawing.Color.Transparent;
            this.infillWidth.DecimalPlaces = 2;
            this.infillWidth.FixedColor = System.Drawing.Color.Gray;
            this.infillWidth.FixedFont = new System.Drawing.Font("Trebuchet MS", 13F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(204)));
            this.infillWidth.FixedText = "мм";
            this.infillWidth.Font = new System.Drawing.Font("Trebuchet MS", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(204)));
            this.infillWidth.Increment = new decimal(new int[] {
            1,
            0,
            0,
            131072});
            this.infillWidth.IsValueBox = true;
            this.infillWidth.Location = new System.Drawing.Point(148, 81);
            this.infillWidth.Maximum = new decimal(new int[] {
            2,
            0,
            0,
            0});
            this.infillWidth.MaximumSize = new System.Drawing.Size(0, 34);
            this.infillWidth.Minimum = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.infillWidth.MinimumSize = new System.Drawing.Size(0, 34);
            this.infillWidth.Name = "infillWidth";
            this.infillWidth.Size = new System.Drawing.Size(98, 34);
            this.infillWidth.TabIndex = 1;
            this.infillWidth.TextString = "0.45";
            this.infillWidth.Value = new decimal(new int[] {
            45,
            0,
            0,
            131072});
            this.infillWidth.ValueChanged += new System.EventHandler(this.infillWidth_ValueChanged);
            // 
            // perimWidth
            // 
            this.perimWidth.BackColor = System.Drawing.Color.Transparent;
            this.perimWidth.DecimalPlaces = 2;
            this.perimWidth.FixedColor = System.Drawing.Color.Gray;
            this.perimWidth.FixedFont = new System.Drawing.Font("Trebuchet MS", 13F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(204)));
            this.perimWidth.FixedText = "мм";
            this.perimWidth.Font = new System.Drawing.Font("Trebuchet MS", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(204)));
            this.perimWidth.Increment = new decimal(new int[] {
            1,
            0,
            0,
            131072});
            this.perimWidth.IsValueBox = true;
            this.perimWidth.Location = new System.Drawing.Point(24, 81);
            this.perimWidth.Maximum = new decimal(new int[] {
            2,
            0,
            0,
            0});
            this.perimWidth.MaximumSize = new System.Drawing.Size(0, 34);
            this.perimWidth.Minimum = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.perimWidth.MinimumSize = new System.Drawing.Size(0, 34);
            this.perimWidth.Name = "perimWidth";
            this.perimWidth.Size = new System.Drawing.Size(98, 34);
            this.perimWidth.TabIndex = 0;
            this.perimWidth.TextString = "0.45";
            this.perimWidth.Value = new decimal(new int[] {
            45,
            0,
            0,
            131072});
            this.perimWidth.ValueChanged += new System.EventHandler(this.perimWidth_ValueChanged);
            // 
            // pictureBox7
            // 
            this.pictureBox7.BackColor = System.Drawing.Color.Transparent;
            this.pictureBox7.Image = global::RalriFen.Properties.Resources._8_nastroiki_vibrannogo_profilya__fon_liniya;
            this.pictureBox7.Location = new System.Drawing.Point(0, 32);
            this.pictureBox7.Name = "pictureBox7";
            this.pictureBox7.Size = new System.Drawing.Size(270, 1);
            this.pictureBox7.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.pictureBox7.TabIndex = 52;
            this.pictureBox7.TabStop = false;
            // 
            // pictureBox1
            // 
            this.pictureBox1.BackColor = System.Drawing.Color.Transparent;
            this.pictureBox1.Image = global::RalriFen.Properties.Resources._35_shirina_extruzii;
            this.pictureBox1.Location = new System.Drawing.Point(22, 3);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(23, 23);
            this.pictureBox1.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.pictureBox1.TabIndex = 51;
            this.pictureBox1.TabStop = false;
            // 
            // extrusionWidthLabel
            // 
            this.extrusionWidthLabel.AutoSize = true;
            this.extrusionWidthLabel.BackColor = System.Drawing.Color.Transparent;
            this.extrusionWidthLabel.Font = new System.Drawing.Font("Trebuchet MS", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(204)));
            this.extrusionWidthLabel.ForeColor = System.Drawing.Color.Black;
            this.extrusionWidthLabel.Location = new System.Drawing.Point(47, 5);
            this.extrusionWidthLabel.Name = "extrusionWidthLabel";
            this.extrusionWidthLabel.Size = new System.Drawing.Size(128, 18);
            this.extrusionWidthLabel.TabIndex = 50;
            this.extrusionWidthLabel.Text = "Ширина экструзии";
            // 
            // background2
            // 
            this.background2.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.background2.BackColor = System.Drawing.Color.Transparent;
            this.background2.BottomImage = global::RalriFen.Properties.Resources._6_nastroiki_vibrannogo_profilya__fon_niz;
            this.background2.CenterImage = global::RalriFen.Properties.Resources._7_nastroiki_vibrannogo_profilya__fon_centr;
            this.background2.Location = new System.Drawing.Point(41, 110);
            this.background2.Name = "background2";
            this.background2.Size = new System.Drawing.Size(270, 164);
            this.background2.TabIndex = 0;
            this.background2.TopImage = global::RalriFen.Properties.Resources._5_nastroiki_vibrannogo_profilya__fon_verx;
            // 
            // background2.WorkingArea
            // 
            this.background2.WorkingArea.BackgroundImage = global::RalriFen.Properties.Resources._7_nastroiki_vibrannogo_profilya__fon_centr;
            this.background2.WorkingArea.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.background2.WorkingArea.Controls.Add(this.removeButton);
            this.background2.WorkingArea.Controls.Add(this.addButton);
            this.background2.WorkingArea.Controls.Add(this.presetLabel);
            this.background2.WorkingArea.Controls.Add(this.presetBox);
            this.background2.WorkingArea.Controls.Add(this.settingsType);
            this.background2.WorkingArea.Controls.Add(this.settingsTypeLabel);
            this.background2.WorkingArea.Dock = System.Windows.Forms.DockStyle.Fill;
            this.background2.WorkingArea.DoubleBuffer = true;
            this.background2.WorkingArea.IsMyBackgroundDraw = false;
            this.background2.WorkingArea.LeftBottomImage = null;
            this.background2.WorkingArea.Location = new System.Drawing.Point(0, 5);
            this.background2.WorkingArea.Name = "WorkingArea";
            this.background2.WorkingArea.RightBottomImage = null;
            this.background2.WorkingArea.Size = new System.Drawing.Size(270, 154);
            this.background2.WorkingArea.TabIndex = 2;
            // 
            // removeButton
            // 
            this.removeButton.Active = false;
            this.removeButton.BackColor = System.Drawing.Color.FromArgb(235, 235, 235);
            this.removeButton.BackgroundImage = global::RalriFen.Properties.Resources._1_udalit_profil;
            this.removeButton.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.removeButton.FlatAppearance.BorderSize = 0;
            this.removeButton.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            this.removeButton.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            this.removeButton.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.removeButton.Font = new System.Drawing.Font("Trebuchet MS", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.removeButton.ForeColor = System.Drawing.Color.White;
            this.removeButton.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.removeButton.Location = new System.Drawing.Point(228, 111);
            this.removeButton.Margin = new System.Windows.Forms.Padding(0);
            this.removeButton.Name = "removeButton";
            this.removeButton.Padding = new System.Windows.Forms.Padding(3, 0, 0, 0);
            this.removeButton.Size = new System.Drawing.Size(29, 29);
            this.removeButton.TabIndex = 64;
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
            this.addButton.BackColor = System.Drawing.Color.FromArgb(235, 235, 235);
            this.addButton.BackgroundImage = global::RalriFen.Properties.Resources._13_knopka__;
            this.addButton.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.addButton.FlatAppearance.BorderSize = 0;
            this.addButton.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            this.addButton.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            this.addButton.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.addButton.Font = new System.Drawing.Font("Trebuchet MS", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.addButton.ForeColor = System.Drawing.Color.White;
            this.addButton.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.addButton.Location = new System.Drawing.Point(195, 111);
            this.addButton.Margin = new System.Windows.Forms.Padding(0);
            this.addButton.Name = "addButton";
            this.addButton.Padding = new System.Windows.Forms.Padding(3, 0, 0, 0);
            this.addButton.Size = new System.Drawing.Size(29, 29);
            this.addButton.TabIndex = 63;
            this.addButton.TextAndImageAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.addButton.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.addButton.TransparentImage = null;
            this.addButton.UseVisualStyleBackColor = false;
            this.addButton.Click += new System.EventHandler(this.addButton_Click);
            this.addButton.MouseEnter += new System.EventHandler(this.addButton_MouseEnter);
            this.addButton.MouseLeave += new System.EventHandler(this.addButton_MouseLeave);
            // 
            // presetLabel
            // 
            this.presetLabel.AutoSize = true;
            this.presetLabel.BackColor = System.Drawing.Color.Transparent;
            this.presetLabel.Font = new System.Drawing.Font("Trebuchet MS", 13F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(204)));
            this.presetLabel.ForeColor = System.Drawing.Color.Gray;
            this.presetLabel.Location = new System.Drawing.Point(22, 88);
            this.presetLabel.Name = "presetLabel";
            this.presetLabel.Size = new System.Drawing.Size(103, 18);
            this.presetLabel.TabIndex = 62;
            this.presetLabel.Text = "Предустановка:";
            // 
            // presetBox
            // 
            this.presetBox.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.presetBox.BackColor = System.Drawing.Color.Transparent;
            this.presetBox.DrawMode = System.Windows.Forms.DrawMode.Normal;
            this.presetBox.DropDownHeight = 200;
            this.presetBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDown;
            this.presetBox.DropDownWidth = 160;
            this.presetBox.Font = new System.Drawing.Font("Trebuchet MS", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.presetBox.IsDroppedDown = false;
            this.presetBox.ItemsArray = new string[] {
        "Черновик",
        "Стандарт",
        "Качество",
        "Прочность"};
            this.presetBox.Location = new System.Drawing.Point(25, 109);
            this.presetBox.MaxDropDownItems = 8;
            this.presetBox.MaxLength = 0;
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
            this.settingsType.Location = new System.Drawing.Point(25, 35);
            this.settingsType.MaxDropDownItems = 8;
            this.settingsType.MaxLength = 0;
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
            // settingsTypeLabel
            // 
            this.settingsTypeLabel.AutoSize = true;
            this.settingsTypeLabel.BackColor = System.Drawing.Color.Transparent;
            this.settingsTypeLabel.Font = new System.Drawing.Font("Trebuchet MS", 13F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(204)));
            this.settingsTypeLabel.ForeColor = System.Drawing.Color.Gray;
            this.settingsTypeLabel.Location = new System.Drawing.Point(22, 12);
            this.settingsTypeLabel.Name = "settingsTypeLabel";
            this.settingsTypeLabel.Size = new System.Drawing.Size(93, 18);
            this.settingsTypeLabel.TabIndex = 59;
            this.settingsTypeLabel.Text = "Тип настроек:";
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
            this.closeBtn.Location = new System.Drawing.Point(1075, 30);
            this.closeBtn.Margin = new System.Windows.Forms.Padding(0);
            this.closeBtn.Name = "closeBtn";
            this.closeBtn.Size = new System.Drawing.Size(79, 23);
            this.closeBtn.TabIndex = 9;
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
            this.startSliceBtn.Location = new System.Drawing.Point(913, 704);
            this.startSliceBtn.Margin = new System.Windows.Forms.Padding(0);
            this.startSliceBtn.Name = "startSliceBtn";
            this.startSliceBtn.Padding = new System.Windows.Forms.Padding(3, 0, 0, 0);
            this.startSliceBtn.Size = new System.Drawing.Size(226, 51);
            this.startSliceBtn.TabIndex = 8;
            this.startSliceBtn.Text = "  Подготовить";
            this.startSliceBtn.TextAndImageAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.startSliceBtn.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.startSliceBtn.TransparentImage = null;
            this.startSliceBtn.UseVisualStyleBackColor = false;
            this.startSliceBtn.Click += new System.EventHandler(this.startSliceBtn_Click);
            this.startSliceBtn.MouseEnter += new System.EventHandler(this.startSliceBtn_MouseEnter);
            this.startSliceBtn.MouseLeave += new System.EventHandler(this.startSliceBtn_MouseLeave);
            // 
            // STLSlicerXPRO_PRO
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.Color.Transparent;
            this.Controls.Add(this.background9);
            this.Controls.Add(this.background8);
            this.Controls.Add(this.mainBack);
            this.Controls.Add(this.soplaBack);
            this.Controls.Add(this.adhesionPanel);
            this.Controls.Add(this.supportBack);
            this.Controls.Add(this.background1);
            this.Controls.Add(this.background2);
            this.Controls.Add(this.formCaptionLabel);
            this.Controls.Add(this.closeBtn);
            this.Controls.Add(this.startSliceBtn);
            this.Name = "STLSlicerXPRO_PRO";
            this.Size = new System.Drawing.Size(1180, 794);
            this.background9.WorkingArea.ResumeLayout(false);
            this.background9.WorkingArea.PerformLayout();
            this.background9.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox11)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox12)).EndInit();
            this.background8.WorkingArea.ResumeLayout(false);
            this.background8.WorkingArea.PerformLayout();
            this.background8.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox6)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox8)).EndInit();
            this.mainBack.WorkingArea.ResumeLayout(false);
            this.mainBack.WorkingArea.PerformLayout();
            this.mainBack.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox4)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox5)).EndInit();
            this.soplaBack.WorkingArea.ResumeLayout(false);
            this.soplaBack.WorkingArea.PerformLayout();
            this.soplaBack.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox3)).EndInit();
            this.adhesionPanel.WorkingArea.ResumeLayout(false);
            this.adhesionPanel.WorkingArea.PerformLayout();
            this.adhesionPanel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox13)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox14)).EndInit();
            this.supportBack.WorkingArea.ResumeLayout(false);
            this.supportBack.WorkingArea.PerformLayout();
            this.supportBack.ResumeLayout(false);
            this.switchPanel.ResumeLayout(false);
            this.switchPanel.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox9)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox10)).EndInit();
            this.background1.WorkingArea.ResumeLayout(false);
            this.background1.WorkingArea.PerformLayout();
            this.background1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox7)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            this.background2.WorkingArea.ResumeLayout(false);
            this.background2.WorkingArea.PerformLayout();
            this.background2.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion
    }
}
