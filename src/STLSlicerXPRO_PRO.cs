/*
 * Builds a settings panel for slicing and picks its registry storage and visible controls by
 * printer model. The constructor lays out the designer controls and hooks the mouse wheel on the
 * infill slider. It opens a per-model registry subkey and hides the second-nozzle and
 * soluble-support controls on single-nozzle models. It then fills every text, list and tooltip
 * through translate, moves the support density and angle rows up by a per-model offset, and
 * finally hands the subkey to RegToForm. The wheel handler moves the infill slider through entries
 * of STLSlicerXPRO.infillArray, using currentInfillIndex as shared state.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using Microsoft.Win32;

using RalriFen.model;
using RalriFen.view.utils;

namespace RalriFen.view {
    public partial class STLSlicerXPRO_PRO : UserControl {

        /// <summary>
        /// Root key under HKEY_CURRENT_USER, opened or created by CreateSubKey in the constructor.
        /// Every per-model slicerKey is created beneath it.
        /// </summary>
        private RegistryKey repetierKey;
        /// <summary>
        /// Per-model subkey chosen in the constructor's switch. The switch has no default branch,
        /// so a PrinterType value outside the five listed cases leaves this null when RegToForm
        /// receives it.
        /// </summary>
        private RegistryKey slicerKey;
        private bool userMode;

        /// <summary>
        /// Set once in the constructor. It decides which registry subkey is used and which
        /// dual-nozzle controls stay visible. The field shares its name with its enum type.
        /// </summary>
        private PrinterType PrinterType;

        public event EventHandler ControlClosing;
        public event ProStartSliceEventHandler ProSliceStarting;
        public event ChangeSettingsEventHandler SettingsChanging;

        /// <summary>
        /// Pixel distance subtracted from the Top of the support density and angle rows. It is 60
        /// for DesignerX, DesignerClassic and DesignerXL. For DesignerXPro and DesignerXLPro it
        /// keeps the default 0, so those rows stay where the designer put them.
        /// </summary>
        private int supportBackOffset;
        private int Soplo1Index;
        private int Soplo2Index;

        private IContainer components;
        private Label formCaptionLabel;
        private ButtonWithCustomAlignmentClass closeBtn;
        private ButtonWithCustomAlignmentClass startSliceBtn;
        private Background background2;
        private Label settingsTypeLabel;
        private Label presetLabel;
        private CustomComboBoxBN presetBox;
        private CustomComboBoxBN settingsType;
        private Background background1;
        private Background supportBack;
        private Background adhesionPanel;
        private Background soplaBack;
        private Background mainBack;
        private Background background8;
        private Background background9;
        private PictureBox pictureBox7;
        private PictureBox pictureBox1;
        private Label extrusionWidthLabel;
        private PictureBox pictureBox9;
        private PictureBox pictureBox10;
        private Label supportLabel;
        private PictureBox pictureBox13;
        private PictureBox pictureBox14;
        private Label brimLabel;
        private PictureBox pictureBox2;
        private PictureBox pictureBox3;
        private Label soplaLabel;
        private PictureBox pictureBox4;
        private PictureBox pictureBox5;
        private Label mainSettingsLabel;
        private PictureBox pictureBox6;
        private PictureBox pictureBox8;
        private Label seamLabel;
        private PictureBox pictureBox11;
        private PictureBox pictureBox12;
        private Label shellLabel;
        private CustomComboBoxBN soplo2Combo;
        private CustomComboBoxBN soplo1Combo;
        private HorizontalSlider infill;
        private MyTextBox infillWidth;
        private MyTextBox perimWidth;
        private MyTextBox supportInflate;
        private MyTextBox interfaceLinesGap;
        private MyTextBox interfaceLineWidth;
        private MyTextBox zBand;
        private MyTextBox xyGap;
        private MyTextBox zGap;
        private HorizontalSlider interfaceLinesAngle;
        private HorizontalSlider supportAngle;
        private HorizontalSlider supportDensity;
        private MyTextBox brimDia;
        private MyTextBox brimGap;
        private MyTextBox sparseInfill;
        private MyTextBox firstLayerHeight;
        private MyTextBox layerHeight;
        private HorizontalSlider seamJitter;
        private HorizontalSlider seamGap;
        private HorizontalSlider seamDepth;
        private MyTextBox perimetersCount;
        private MyTextBox skinWidth;
        private PanelWithDoubleBuffer switchPanel;
        private CustomSwitch supportSwitch;
        private Label nozzle2Label;
        private Label nozzle1Label;
        private CustomCheckBox raft;
        private CustomCheckBox soluble;
        private CustomCheckBox support;
        private CustomRadioButton skirt;
        private CustomRadioButton brim;
        private CustomRadioButton noBrimSkirt;
        private CustomCheckBox hideSeamInCorners;
        private CustomComboBoxBN infillPattern;
        private RoundSwitchControl seamAlignment;
        private Label selectNozzle2Label;
        private Label selectNozzle1Label;
        private Label infillLabel;
        private Label infillMultiplyLabel;
        private Label firstLayerHeightLabel;
        private Label layerHeightLabel;
        private Label infillWidthLabel;
        private Label perimetersWidthLabel;
        private Label infillPatternLabel;
        private Label perimetersCountLabel;
        private Label shellWidthLabel;
        private Label seamAlignLabel;
        private Label seamJitterLabel;
        private Label seamGapLabel;
        private Label seamDepthLabel;
        private Label brimDiaLabel;
        private Label brimGapLabel;
        private Label supportInflateLabel;
        private Label interfaceLinesGapLabel;
        private Label interfaceLineWidthLabel;
        private Label interfaceLinesAngleLabel;
        private Label zBandLabel;
        private Label xyGapLabel;
        private Label zGapLabel;
        private Label supportAngleLabel;
        private Label supportDensityLabel;
        private Label soplosSelectLabel;
        private Label mainxyGapLabel;
        private MyTextBox mainxyGap;
        private ButtonWithCustomAlignmentClass removeButton;
        private ButtonWithCustomAlignmentClass addButton;
        private CustomCheckBox optimumCheckBox;
        private CustomCheckBox sheatheCheckBox;
        private ToolTip toolTip1;
        private CustomCheckBox customCheckBox;

        /// <summary>
        /// Position in STLSlicerXPRO.infillArray that the mouse wheel steps from. It starts at 7,
        /// and Infill_MouseWheel clamps it to 0..10, so that array needs at least 11 entries.
        /// </summary>
        private int currentInfillIndex = 7;

        public STLSlicerXPRO_PRO(PrinterType printerType) {
            // Must come first, because every control field is null until the designer code creates
            // it, and the next line already subscribes to infill.
            InitializeComponent();
            // Wheel turns over the slider go to Infill_MouseWheel, which sets the value from the
            // preset infill table rather than from the wheel delta itself.
            infill.MouseWheel += Infill_MouseWheel;
            // CreateSubKey opens the key if it exists or creates it if it does not, and the
            // returned key stays open for the per-model subkeys below.
            repetierKey = Registry.CurrentUser.CreateSubKey("SOFTWARE\\Renvera 3D\\Designer X PRO");
            PrinterType = printerType;

            #region DIFFERENT INIT
            // Specify Slicer Key and Translate controls
            switch (PrinterType) {
                // The dual-nozzle model keeps all nozzle and soluble-support controls visible and
                // leaves supportBackOffset at 0.
                case PrinterType.DesignerXPro:
                    slicerKey = repetierKey.CreateSubKey("Slicer");
                    break;
                // DesignerX, DesignerClassic and DesignerXL run the same steps and differ only in
                // subkey name. A layout change for single-nozzle models has to be repeated in all
                // three cases.
                case PrinterType.DesignerX:
                    slicerKey = repetierKey.CreateSubKey("SlicerDesignerX");

                    // These controls belong to dual-nozzle support, so they are hidden rather than
                    // disabled.
                    soplosSelectLabel.Visible = false;
                    soluble.Visible = false;
                    optimumCheckBox.Visible = false;
                    sheatheCheckBox.Visible = false;
                    switchPanel.Visible = false;

                    // The second-nozzle row stays visible but disabled, unlike the hidden support
                    // controls above.
                    selectNozzle2Label.Enabled = false;
                    soplo2Combo.Enabled = false;

                    // Consumed after the switch, where it moves the support density and angle rows
                    // up by 60 pixels.
                    supportBackOffset = 60;
                    break;
                case PrinterType.DesignerClassic:
                    slicerKey = repetierKey.CreateSubKey("SlicerDesignerClassic");

                    soplosSelectLabel.Visible = false;
                    soluble.Visible = false;
                    optimumCheckBox.Visible = false;
                    sheatheCheckBox.Visible = false;
                    switchPanel.Visible = false;

                    selectNozzle2Label.Enabled = false;
                    soplo2Combo.Enabled = false;

                    supportBackOffset = 60;
                    break;
                case PrinterType.DesignerXL:
                    slicerKey = repetierKey.CreateSubKey("SlicerDesignerXL");

                    soplosSelectLabel.Visible = false;
                    soluble.Visible = false;
                    optimumCheckBox.Visible = false;
                    sheatheCheckBox.Visible = false;
                    switchPanel.Visible = false;

                    selectNozzle2Label.Enabled = false;
                    soplo2Combo.Enabled = false;

                    supportBackOffset = 60;
                    break;
                // Handled like DesignerXPro: only the subkey name differs, and no controls are
                // hidden or moved.
                case PrinterType.DesignerXLPro:
                    slicerKey = repetierKey.CreateSubKey("SlicerDesignerXLPro");
                    break;
            }
            #endregion

            // Runs before RegToForm, so the settings, preset, nozzle and infill pattern combo
            // boxes already hold their items when stored values are loaded.
            translate();
            // The single-nozzle models lift the density and angle rows once.
            supportDensityLabel.Top -= supportBackOffset;
            // Applied for every model. With an offset of 0 these four subtractions change nothing.
            // Because the constructor runs once, the rows are never moved twice.
            supportDensity.Top -= supportBackOffset;
            supportAngleLabel.Top -= supportBackOffset;
            supportAngle.Top -= supportBackOffset;
            // Loads the stored settings from the chosen per-model subkey into the controls. It
            // comes last so that the items, texts and row positions set above are already in
            // place.
            RegToForm(slicerKey, false);
        }



        /// <summary>
        /// Sets every caption, unit suffix, list item and tooltip from Trans.T keys. Each combo box
        /// is cleared before it is filled, so a second call replaces its items instead of
        /// duplicating them.
        /// </summary>
        private void translate() {
            formCaptionLabel.Text = Trans.T("L_TASK_PREPARE_CAPTION");

            settingsTypeLabel.Text = Trans.T("L_TASK_SETTINGS");
            // The item order fixes the indexes: 0 is the basic view and 1 is the pro view.
            settingsType.Items.Clear();
            settingsType.Items.Add(Trans.T("CMBX_TASK_SETTINGS_BASIC"));
            settingsType.Items.Add(Trans.T("CMBX_TASK_SETTINGS_PRO"));

            presetLabel.Text = Trans.T("L_TASK_PRESET");
            presetBox.Items.Clear();
            // Preset indexes follow this order: 0 draft, 1 standard, 2 quality, 3 strong.
            // Inserting an item here shifts the meaning of every later index.
            presetBox.Items.Add(Trans.T("CMBX_TASK_PRESET_DRAFT"));
            presetBox.Items.Add(Trans.T("CMBX_TASK_PRESET_STANDART"));
            presetBox.Items.Add(Trans.T("CMBX_TASK_PRESET_QUALITY"));
            presetBox.Items.Add(Trans.T("CMBX_TASK_PRESET_STRONG"));

            soplaLabel.Text = Trans.T("L_TASK_NOZZLES");
            selectNozzle1Label.Text = Trans.T("L_TASK_SELECT_NOZZLE1");
            soplo1Combo.Items.Clear();
            // Only the Value of each NozzlesList entry is shown, in enumeration order. A selected
            // index therefore lines up with the entry at that position, not with its key.
            foreach (var item in STLSliceClass_X_PRO.NozzlesList) {
                soplo1Combo.Items.Add(item.Value);
            }

            selectNozzle2Label.Text = Trans.T("L_TASK_SELECT_NOZZLE2");
            soplo2Combo.Items.Clear();
            // The second nozzle list is built from the same source in the same order, so equal
            // indexes in both combos name the same nozzle.
            foreach (var item in STLSliceClass_X_PRO.NozzlesList) {
                soplo2Combo.Items.Add(item.Value);
            }


            mainSettingsLabel.Text = Trans.T("L_TASK_MAIN_SETTINGS");
            layerHeightLabel.Text = Trans.T("L_TASK_PRO_LAYER_HEIGHT");
            firstLayerHeightLabel.Text = Trans.T("L_TASK_FIRST_LAYER_HEIGHT");
            infillMultiplyLabel.Text = Trans.T("L_TASK_INFILL_MULTIPLY");
            infillLabel.Text = Trans.T("L_TASK_PRO_INFILL");

            // Every measurement box gets the same length unit suffix. sparseInfill and
            // perimetersCount get none, as they are not lengths.
            layerHeight.FixedText = Trans.T("L_TASK_LENGTH_UNIT");
            firstLayerHeight.FixedText = Trans.T("L_TASK_LENGTH_UNIT");
            perimWidth.FixedText = Trans.T("L_TASK_LENGTH_UNIT");
            infillWidth.FixedText = Trans.T("L_TASK_LENGTH_UNIT");
            zGap.FixedText = Trans.T("L_TASK_LENGTH_UNIT");
            mainxyGap.FixedText = Trans.T("L_TASK_LENGTH_UNIT");
            zBand.FixedText = Trans.T("L_TASK_LENGTH_UNIT");
            supportInflate.FixedText = Trans.T("L_TASK_LENGTH_UNIT");
            interfaceLineWidth.FixedText = Trans.T("L_TASK_LENGTH_UNIT");
            interfaceLinesGap.FixedText = Trans.T("L_TASK_LENGTH_UNIT");
            xyGap.FixedText = Trans.T("L_TASK_LENGTH_UNIT");
            brimGap.FixedText = Trans.T("L_TASK_LENGTH_UNIT");
            brimDia.FixedText = Trans.T("L_TASK_LENGTH_UNIT");
            skinWidth.FixedText = Trans.T("L_TASK_LENGTH_UNIT");


            extrusionWidthLabel.Text = Trans.T("L_TASK_EXTRUSION_WIDTH");
            perimetersWidthLabel.Text = Trans.T("L_TASK_PERIM_WIDTH");
            infillWidthLabel.Text = Trans.T("L_TASK_INFILL_WIDTH");

            seamLabel.Text = Trans.T("L_TASK_SEAM");
            seamDepthLabel.Text = Trans.T("L_TASK_SEAM_DEPTH");
            seamGapLabel.Text = Trans.T("L_TASK_SEAM_GAP");
            seamJitterLabel.Text = Trans.T("L_TASK_SEAM_JITTER");
            seamAlignLabel.Text = Trans.T("L_TASK_SEAM_ALIGN");
            hideSeamInCorners.Text = Trans.T("L_TASK_SEAM_HIDE");

            customCheckBox.Text = Trans.T("CHBX_TASK_CUSTOM_SUPPORT");
            supportLabel.Text = Trans.T("L_TASK_SUPPORT");
            support.Text = Trans.T("CHBX_TASK_SUPPORT");
            raft.Text = Trans.T("CHBX_TASK_RAFT");
            soluble.Text = Trans.T("CHBX_TASK_SOLUBLE");
            optimumCheckBox.Text = Trans.T("CHBX_TASK_OPTIMUM");
            sheatheCheckBox.Text = Trans.T("CHBX_TASK_SHEATHE");
            soplosSelectLabel.Text = Trans.T("L_TASK_SUPPORT_SOPLOS_SELECT");
            nozzle1Label.Text = Trans.T("L_TASK_NOZZLE1");
            nozzle2Label.Text = Trans.T("L_TASK_NOZZLE2");
            supportDensityLabel.Text = Trans.T("L_TASK_SUPPORT_DENSITY");
            supportAngleLabel.Text = Trans.T("L_TASK_SUPPORT_ANGLE");
            zGapLabel.Text = Trans.T("L_TASK_SUPPORT_Z_GAP");
            mainxyGapLabel.Text = Trans.T("L_TASK_SUPPORT_MAIN_XY_GAP");
            zBandLabel.Text = Trans.T("L_TASK_SUPPORT_Z_BAND");
            supportInflateLabel.Text = Trans.T("L_TASK_SUPPORT_INFLATE");
            interfaceLinesAngleLabel.Text = Trans.T("L_TASK_SUPPORT_INTERFACE_LINES_ANGLE");
            interfaceLineWidthLabel.Text = Trans.T("L_TASK_SUPPORT_INTERFACE_LINE_WIDTH");
            interfaceLinesGapLabel.Text = Trans.T("L_TASK_SUPPORT_INTERFACE_LINES_GAP");
            xyGapLabel.Text = Trans.T("L_TASK_XY_GAP");

            brimLabel.Text = Trans.T("L_TASK_BRIM");
            noBrimSkirt.Text = Trans.T("RB_TASK_NO_BRIM");
            brim.Text = Trans.T("RB_TASK_BRIM");
            skirt.Text = Trans.T("RB_TASK_SKIRT");
            brimGapLabel.Text = Trans.T("L_TASK_BRIM_GAP");
            brimDiaLabel.Text = Trans.T("L_TASK_BRIM_DIA");

            shellLabel.Text = Trans.T("L_TASK_SHELL");
            shellWidthLabel.Text = Trans.T("L_TASK_SHELL_WIDTH");
            perimetersCountLabel.Text = Trans.T("L_TASK_PERIMETERS_COUNT");
            infillPatternLabel.Text = Trans.T("L_TASK_INFILL_PATTERN");
            // Pattern indexes follow the add order: 0 lines, 1 octagons, 2 the second octagon
            // variant, 3 honeycombs.
            infillPattern.Items.Clear();
            infillPattern.Items.Add(Trans.T("CMBX_TASK_INFILL_PATTERN_LINES"));
            infillPattern.Items.Add(Trans.T("CMBX_TASK_INFILL_PATTERN_OCTAGONS"));
            infillPattern.Items.Add(Trans.T("CMBX_TASK_INFILL_PATTERN_R_OCTAGONS"));
            infillPattern.Items.Add(Trans.T("CMBX_TASK_INFILL_PATTERN_HONEYCOMBS"));

            closeBtn.Text = Trans.T("B_CLOSE");
            startSliceBtn.Text = Trans.T("B_TASK_PREPARE");


            #region TOOLTIP


            // Input controls get their tooltip through Tooltip2.SetToolTipAll with toolTip1.
            // Labels, check boxes, radio buttons and buttons use toolTip1.SetToolTip directly.
            // Each label reuses its control's key, so hovering either one shows the same text.
            Tooltip2.SetToolTipAll(toolTip1, settingsType, Trans.T("TT_FAST_SETTINGS"));
            toolTip1.SetToolTip(settingsTypeLabel, Trans.T("TT_FAST_SETTINGS"));

            Tooltip2.SetToolTipAll(toolTip1, presetBox, Trans.T("TT_PRO_PRESET"));
            toolTip1.SetToolTip(presetLabel, Trans.T("TT_PRO_PRESET"));
            toolTip1.SetToolTip(addButton, Trans.T("TT_PRO_PRESET_ADD"));
            toolTip1.SetToolTip(removeButton, Trans.T("TT_PRO_PRESET_REMOVE"));

            Tooltip2.SetToolTipAll(toolTip1, soplo1Combo, Trans.T("TT_FAST_SOPLO1"));
            toolTip1.SetToolTip(selectNozzle1Label, Trans.T("TT_FAST_SOPLO1"));
            Tooltip2.SetToolTipAll(toolTip1, soplo2Combo, Trans.T("TT_FAST_SOPLO2"));
            toolTip1.SetToolTip(selectNozzle2Label, Trans.T("TT_FAST_SOPLO2"));

            Tooltip2.SetToolTipAll(toolTip1, layerHeight, Trans.T("TT_PRO_LAYER_H"));
            toolTip1.SetToolTip(layerHeightLabel, Trans.T("TT_PRO_LAYER_H"));

            Tooltip2.SetToolTipAll(toolTip1, firstLayerHeight, Trans.T("TT_PRO_FIRST_LAYER_H"));
            toolTip1.SetToolTip(firstLayerHeightLabel, Trans.T("TT_PRO_FIRST_LAYER_H"));

            Tooltip2.SetToolTipAll(toolTip1, sparseInfill, Trans.T("TT_PRO_INFILL_MULTIPLY"));
            toolTip1.SetToolTip(infillMultiplyLabel, Trans.T("TT_PRO_INFILL_MULTIPLY"));

            Tooltip2.SetToolTipAll(toolTip1, infill, Trans.T("TT_PRO_INFILL"));
            toolTip1.SetToolTip(infillLabel, Trans.T("TT_PRO_INFILL"));

            Tooltip2.SetToolTipAll(toolTip1, perimWidth, Trans.T("TT_PRO_PERIM_WIDTH"));
            toolTip1.SetToolTip(perimetersWidthLabel, Trans.T("TT_PRO_PERIM_WIDTH"));

            Tooltip2.SetToolTipAll(toolTip1, infillWidth, Trans.T("TT_PRO_INFILL_WIDTH"));
            toolTip1.SetToolTip(infillWidthLabel, Trans.T("TT_PRO_INFILL_WIDTH"));

            Tooltip2.SetToolTipAll(toolTip1, seamDepth, Trans.T("TT_PRO_SEAM_DEPTH"));
            toolTip1.SetToolTip(seamDepthLabel, Trans.T("TT_PRO_SEAM_DEPTH"));

            Tooltip2.SetToolTipAll(toolTip1, seamGap, Trans.T("TT_PRO_SEAM_GAP"));
            toolTip1.SetToolTip(seamGapLabel, Trans.T("TT_PRO_SEAM_GAP"));

            Tooltip2.SetToolTipAll(toolTip1, seamJitter, Trans.T("TT_PRO_SEAM_JITTER"));
            toolTip1.SetToolTip(seamJitterLabel, Trans.T("TT_PRO_SEAM_JITTER"));

            Tooltip2.SetToolTipAll(toolTip1, seamAlignment, Trans.T("TT_PRO_SEAM_ALIGN"));
            toolTip1.SetToolTip(seamAlignLabel, Trans.T("TT_PRO_SEAM_ALIGN"));

            // Check boxes and radio buttons carry their own caption, so they get a tooltip without
            // a separate label.
            toolTip1.SetToolTip(hideSeamInCorners, Trans.T("TT_PRO_SEAM_HIDE"));


            toolTip1.SetToolTip(support, Trans.T("TT_PRO_SUPPORT"));
            toolTip1.SetToolTip(soluble, Trans.T("TT_PRO_SOLUBLE"));
            toolTip1.SetToolTip(raft, Trans.T("TT_PRO_RAFT"));
            toolTip1.SetToolTip(sheatheCheckBox, Trans.T("TT_PRO_SHEATHE"));
            toolTip1.SetToolTip(optimumCheckBox, Trans.T("TT_PRO_OPTIMUM"));

            // The switch panel and its label get tooltips even on models where the constructor
            // hides them.
            toolTip1.SetToolTip(soplosSelectLabel, Trans.T("TT_PRO_SWITCH"));
            Tooltip2.SetToolTipAll(toolTip1, switchPanel, Trans.T("TT_PRO_SWITCH"));

            toolTip1.SetToolTip(customCheckBox, Trans.T("TT_PRO_CUSTOM_SUPPORT"));

            toolTip1.SetToolTip(supportDensityLabel, Trans.T("TT_PRO_SUPPORT_DENSITY"));
            Tooltip2.SetToolTipAll(toolTip1, supportDensity, Trans.T("TT_PRO_SUPPORT_DENSITY"));

            toolTip1.SetToolTip(supportAngleLabel, Trans.T("TT_PRO_SUPPORT_ANGLE"));
            Tooltip2.SetToolTipAll(toolTip1, supportAngle, Trans.T("TT_PRO_SUPPORT_ANGLE"));

            toolTip1.SetToolTip(zGapLabel, Trans.T("TT_PRO_ZGAP"));
            Tooltip2.SetToolTipAll(toolTip1, zGap, Trans.T("TT_PRO_ZGAP"));

            toolTip1.SetToolTip(mainxyGapLabel, Trans.T("TT_PRO_MAIN_XY"));
            Tooltip2.SetToolTipAll(toolTip1, mainxyGap, Trans.T("TT_PRO_MAIN_XY"));

            toolTip1.SetToolTip(zBandLabel, Trans.T("TT_PRO_ZBAND"));
            Tooltip2.SetToolTipAll(toolTip1, zBand, Trans.T("TT_PRO_ZBAND"));

            toolTip1.SetToolTip(xyGapLabel, Trans.T("TT_PRO_XY"));
            Tooltip2.SetToolTipAll(toolTip1, xyGap, Trans.T("TT_PRO_XY"));

            toolTip1.SetToolTip(interfaceLinesAngleLabel, Trans.T("TT_PRO_ILA"));
            Tooltip2.SetToolTipAll(toolTip1, interfaceLinesAngle, Trans.T("TT_PRO_ILA"));

            toolTip1.SetToolTip(interfaceLineWidthLabel, Trans.T("TT_PRO_ILW"));
            Tooltip2.SetToolTipAll(toolTip1, interfaceLineWidth, Trans.T("TT_PRO_ILW"));

            toolTip1.SetToolTip(interfaceLinesGapLabel, Trans.T("TT_PRO_ILG"));
            Tooltip2.SetToolTipAll(toolTip1, interfaceLinesGap, Trans.T("TT_PRO_ILG"));

            toolTip1.SetToolTip(supportInflateLabel, Trans.T("TT_PRO_SUPPORT_INFLATE"));
            Tooltip2.SetToolTipAll(toolTip1, supportInflate, Trans.T("TT_PRO_SUPPORT_INFLATE"));

            toolTip1.SetToolTip(noBrimSkirt, Trans.T("TT_PRO_NO_BRIM_SKIRT"));
            toolTip1.SetToolTip(brim, Trans.T("TT_PRO_BRIM"));
            toolTip1.SetToolTip(skirt, Trans.T("TT_PRO_SKIRT"));
            toolTip1.SetToolTip(brimGapLabel, Trans.T("TT_PRO_BRIM_GAP"));
            Tooltip2.SetToolTipAll(toolTip1, brimGap, Trans.T("TT_PRO_BRIM_GAP"));
            toolTip1.SetToolTip(brimDiaLabel, Trans.T("TT_PRO_BRIM_DIA"));
            Tooltip2.SetToolTipAll(toolTip1, brimDia, Trans.T("TT_PRO_BRIM_DIA"));

            // The shell width label is paired with the skinWidth box, so both use the skin width
            // tooltip key.
            toolTip1.SetToolTip(shellWidthLabel, Trans.T("TT_PRO_SKIN_WIDTH"));
            Tooltip2.SetToolTipAll(toolTip1, skinWidth, Trans.T("TT_PRO_SKIN_WIDTH"));
            toolTip1.SetToolTip(perimetersCountLabel, Trans.T("TT_PRO_PERIM_COUNT"));
            Tooltip2.SetToolTipAll(toolTip1, perimetersCount, Trans.T("TT_PRO_PERIM_COUNT"));
            toolTip1.SetToolTip(infillPatternLabel, Trans.T("TT_PRO_INFILL_PATTERN"));
            Tooltip2.SetToolTipAll(toolTip1, infillPattern, Trans.T("TT_PRO_INFILL_PATTERN"));
            #endregion
        }

        /// <summary>
        /// Converts wheel notches into steps through STLSlicerXPRO.infillArray and writes the
        /// chosen entry into the slider.
        /// </summary>
        private void Infill_MouseWheel(object sender, MouseEventArgs e) {
            // A standard wheel notch reports a Delta of 120, so each notch moves one step. Turning
            // away from the user gives a positive delta, which lowers the index. For example,
            // index 7 with Delta 240 becomes 5, and Delta -120 makes it 8. Integer division drops
            // partial notches, so a Delta of 60 leaves the index unchanged.
            currentInfillIndex -= e.Delta / 120;
            // Clamps the index to 0..10. Scrolling past either end, such as from 1 with Delta 360,
            // stops at 0 instead of reading outside the table.
            if (currentInfillIndex > 10) {
                currentInfillIndex = 10;
            } else if (currentInfillIndex < 0) {
                currentInfillIndex = 0;
            }
            // The handler is detached while the value is set, so infill_ValueChanged does not run
            // for this wheel-driven change. It is attached again right after.
            infill.ValueChanged -= infill_ValueChanged;
            // The slider takes the table entry, not the index, so infillArray decides which values
            // the wheel can reach.
            infill.Value = STLSlicerXPRO.infillArray[currentInfillIndex];
            infill.ValueChanged += infill_ValueChanged;
        }




    }
}
