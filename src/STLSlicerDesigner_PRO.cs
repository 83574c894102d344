/*
 * Builds the advanced slicing-settings panel for two printer models and fills it with localized
 * text. The constructor picks a per-model registry subkey under the current user's hive and hides
 * the dual-nozzle options for the single-nozzle model. It then shifts the support rows to close
 * the gap those options leave. `translate` runs before the saved values are loaded through
 * `RegToForm`, so labels, combo item lists and tooltips already exist when the stored settings are
 * applied. Item order in each combo box fixes the index every entry gets, so code that reads a
 * selected index depends on the order of the `Add` calls here.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;

using LidorSystems.IntegralUI;
using RalriFen.model;

namespace RalriFen.view
{
    public partial class STLSlicerDesigner_PRO : UserControl
    {
        /// <summary>
        /// Root key opened or created under HKEY_CURRENT_USER by the constructor. Only the
        /// per-model subkey derived from it is passed on to `RegToForm`.
        /// </summary>
        private Microsoft.Win32.RegistryKey repetierKey;
        /// <summary>
        /// Per-model settings key chosen in the constructor's switch: "SlicerPro" for the PRO250
        /// and "SlicerDesigner" for the Designer. Keeping a separate subkey per model stops one
        /// model's saved values from overwriting the other's.
        /// </summary>
        private Microsoft.Win32.RegistryKey regKey;
        private bool userMode;
        /// <summary>
        /// This field has the same name as its enum type. Inside the class the bare name
        /// `PrinterType` refers to the field, which is why the case labels in the constructor spell
        /// out `view.utils.PrinterType` to reach the enum values.
        /// </summary>
        private RalriFen.view.utils.PrinterType PrinterType;
        /// <summary>
        /// Number of pixels the support density and angle rows are moved up. It keeps the default 0
        /// unless the Designer branch sets it to 60.
        /// </summary>
        private int supportBackOffset;
        private string filament1Name;
        private string filament2Name;
        private int Soplo1Index;
        private int Soplo2Index;
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Label formCaptionLabel;
        private RalriFen.view.utils.ButtonWithCustomAlignmentClass closeBtn;
        private RalriFen.view.utils.ButtonWithCustomAlignmentClass startSliceBtn;
        private RalriFen.view.utils.Background background2;
        private System.Windows.Forms.Label settingsTypeLabel;
        private System.Windows.Forms.Label presetLabel;
        private RalriFen.view.utils.CustomComboBoxBN presetBox;
        private RalriFen.view.utils.CustomComboBoxBN settingsType;
        private RalriFen.view.utils.Background background1;
        private RalriFen.view.utils.Background supportBack;
        private RalriFen.view.utils.Background adhesionPanel;
        private RalriFen.view.utils.Background soplosBack;
        private RalriFen.view.utils.Background mainBack;
        private RalriFen.view.utils.Background background8;
        private RalriFen.view.utils.Background background9;
        private System.Windows.Forms.PictureBox pictureBox7;
        private System.Windows.Forms.PictureBox pictureBox1;
        private System.Windows.Forms.Label extrusionWidthLabel;
        private System.Windows.Forms.PictureBox pictureBox9;
        private System.Windows.Forms.PictureBox pictureBox10;
        private System.Windows.Forms.Label supportLabel;
        private System.Windows.Forms.PictureBox pictureBox13;
        private System.Windows.Forms.PictureBox pictureBox14;
        private System.Windows.Forms.Label brimLabel;
        private System.Windows.Forms.PictureBox pictureBox2;
        private System.Windows.Forms.PictureBox pictureBox3;
        private System.Windows.Forms.Label soplaLabel;
        private System.Windows.Forms.PictureBox pictureBox4;
        private System.Windows.Forms.PictureBox pictureBox5;
        private System.Windows.Forms.Label mainSettingsLabel;
        private System.Windows.Forms.PictureBox pictureBox6;
        private System.Windows.Forms.PictureBox pictureBox8;
        private System.Windows.Forms.Label seamLabel;
        private System.Windows.Forms.PictureBox pictureBox11;
        private System.Windows.Forms.PictureBox pictureBox12;
        private System.Windows.Forms.Label shellLabel;
        private RalriFen.view.utils.CustomComboBoxBN soplo2Combo;
        private RalriFen.view.utils.CustomComboBoxBN soplo1Combo;
        private RalriFen.view.utils.HorizontalSlider infill;
        private RalriFen.view.utils.MyTextBox infillWidth;
        private RalriFen.view.utils.MyTextBox perimWidth;
        private RalriFen.view.utils.MyTextBox supportInflate;
        private RalriFen.view.utils.MyTextBox interfaceLinesGap;
        private RalriFen.view.utils.MyTextBox interfaceLineWidth;
        private RalriFen.view.utils.MyTextBox zBand;
        private RalriFen.view.utils.MyTextBox xyGap;
        private RalriFen.view.utils.MyTextBox zGap;
        private RalriFen.view.utils.HorizontalSlider interfaceLinesAngle;
        private RalriFen.view.utils.HorizontalSlider supportAngle;
        private RalriFen.view.utils.HorizontalSlider supportDensity;
        private RalriFen.view.utils.MyTextBox brimDia;
        private RalriFen.view.utils.MyTextBox brimGap;
        private RalriFen.view.utils.MyTextBox sparseInfill;
        private RalriFen.view.utils.MyTextBox firstLayerHeight;
        private RalriFen.view.utils.MyTextBox layerHeight;
        private RalriFen.view.utils.HorizontalSlider seamJitter;
        private RalriFen.view.utils.HorizontalSlider seamGap;
        private RalriFen.view.utils.HorizontalSlider seamDepth;
        private RalriFen.view.utils.MyTextBox perimetersCount;
        private RalriFen.view.utils.MyTextBox skinWidth;
        /// <summary>
        /// Holds the nozzle-choice switch for support. The Designer model hides it, and the rows
        /// below are lifted by `supportBackOffset` to fill the space.
        /// </summary>
        private RalriFen.view.utils.PanelWithDoubleBuffer switchPanel;
        private RalriFen.view.utils.CustomSwitch supportSwitch;
        private System.Windows.Forms.Label nozzle2Label;
        private System.Windows.Forms.Label nozzle1Label;
        private RalriFen.view.utils.CustomCheckBox raft;
        private RalriFen.view.utils.CustomCheckBox soluble;
        private RalriFen.view.utils.CustomCheckBox support;
        private RalriFen.view.utils.CustomRadioButton skirt;
        private RalriFen.view.utils.CustomRadioButton brim;
        private RalriFen.view.utils.CustomRadioButton noBrimSkirt;
        private RalriFen.view.utils.CustomCheckBox hideSeamInCorners;
        private RalriFen.view.utils.CustomComboBoxBN infillPattern;
        private RalriFen.view.utils.RoundSwitchControl seamAlignment;
        private System.Windows.Forms.Label selectNozzle2Label;
        private System.Windows.Forms.Label selectNozzle1Label;
        private System.Windows.Forms.Label infillLabel;
        private System.Windows.Forms.Label infillMultiplyLabel;
        private System.Windows.Forms.Label firstLayerHeightLabel;
        private System.Windows.Forms.Label layerHeightLabel;
        private System.Windows.Forms.Label infillWidthLabel;
        private System.Windows.Forms.Label perimetersWidthLabel;
        private System.Windows.Forms.Label infillPatternLabel;
        private System.Windows.Forms.Label perimetersCountLabel;
        private System.Windows.Forms.Label shellWidthLabel;
        private System.Windows.Forms.Label seamAlignLabel;
        private System.Windows.Forms.Label seamJitterLabel;
        private System.Windows.Forms.Label seamGapLabel;
        private System.Windows.Forms.Label seamDepthLabel;
        private System.Windows.Forms.Label brimDiaLabel;
        private System.Windows.Forms.Label brimGapLabel;
        private System.Windows.Forms.Label supportInflateLabel;
        private System.Windows.Forms.Label interfaceLinesGapLabel;
        private System.Windows.Forms.Label interfaceLineWidthLabel;
        private System.Windows.Forms.Label interfaceLinesAngleLabel;
        private System.Windows.Forms.Label zBandLabel;
        private System.Windows.Forms.Label xyGapLabel;
        private System.Windows.Forms.Label zGapLabel;
        private System.Windows.Forms.Label supportAngleLabel;
        private System.Windows.Forms.Label supportDensityLabel;
        private System.Windows.Forms.Label soplosSelectLabel;
        private System.Windows.Forms.Label mainxyGapLabel;
        private RalriFen.view.utils.MyTextBox mainxyGap;
        private RalriFen.view.utils.ButtonWithCustomAlignmentClass removeButton;
        private RalriFen.view.utils.ButtonWithCustomAlignmentClass addButton;
        private RalriFen.view.utils.ButtonWithCustomAlignmentClass filament2Button;
        private System.Windows.Forms.Label soploProfile2Label;
        private RalriFen.view.utils.ButtonWithCustomAlignmentClass filament1Button;
        private System.Windows.Forms.Label soploProfile1Label;
        private RalriFen.view.utils.Background background4;
        private System.Windows.Forms.Label speedSparseInfillLabel;
        private System.Windows.Forms.Label speedSolidInfillLabel;
        private RalriFen.view.utils.MyTextBox internalInfill;
        private RalriFen.view.utils.MyTextBox externalInfill;
        private System.Windows.Forms.Label speedInsidePLabel;
        private System.Windows.Forms.Label speedOutsidePLabel;
        private RalriFen.view.utils.MyTextBox internalPerim;
        private RalriFen.view.utils.MyTextBox externalPerim;
        private System.Windows.Forms.PictureBox pictureBox15;
        private System.Windows.Forms.PictureBox pictureBox16;
        private System.Windows.Forms.Label speedLabel;
        private RalriFen.view.utils.CustomCheckBox optimumCheckBox;
        private RalriFen.view.utils.CustomCheckBox sheatheCheckBox;
        /// <summary>
        /// One ToolTip instance shared by every control in `translate`, whether a control is
        /// registered directly or through `Tooltip2.SetToolTipAll`.
        /// </summary>
        private System.Windows.Forms.ToolTip toolTip1;
        private RalriFen.view.utils.CustomCheckBox customCheckBox;

        /// <summary>
        /// Starts at 7 for every new instance; neither the constructor nor `translate` changes it.
        /// </summary>
        int currentInfillIndex = 7;

        /// <summary>
        /// Public events that a hosting form subscribes to. Their delegate types, other than
        /// EventHandler, are declared outside this class.
        /// </summary>
        public event EventHandler ControlClosing;
        public event ProStartSliceEventHandler  ProSliceStarting;
        public event ChangeSettingsEventHandler SettingsChanging;

        /// <summary>
        /// The order of steps matters. Controls must exist before handlers and text are attached,
        /// the model must be known before the layout is changed, and item lists must be filled
        /// before the stored settings are read back.
        /// </summary>
        public STLSlicerDesigner_PRO(RalriFen.view.utils.PrinterType printerType)
        {
            // Creates every child control. Any use of `infill`, the labels or the combos before
            // this call would hit unassigned fields.
            InitializeComponent();



            // The wheel handler is attached in code rather than in the designer-generated setup.
            // It must come after InitializeComponent because `infill` is only created there.
            infill.MouseWheel += new System.Windows.Forms.MouseEventHandler(Infill_MouseWheel);
            // CreateSubKey opens the key if it already exists and creates it otherwise, returning
            // it writable. The first run on a machine therefore starts from an empty key instead
            // of failing.
            repetierKey = Microsoft.Win32.Registry.CurrentUser.CreateSubKey("SOFTWARE\\Renvera 3D\\Designer X PRO");
            PrinterType = printerType;
            // Only the two listed models get a subkey and layout changes. The dual-nozzle controls
            // are visible by default and are only hidden or disabled in the Designer branch.
            switch (PrinterType)
            {
                case view.utils.PrinterType.DesignerPRO250:
                    // The PRO250 keeps the full two-nozzle layout and leaves `supportBackOffset`
                    // at 0.
                    regKey = repetierKey.CreateSubKey("SlicerPro");
                    break;
                case view.utils.PrinterType.Designer:
                    // The Designer model stores its settings under its own subkey and gets a
                    // reduced single-nozzle layout.
                    regKey = repetierKey.CreateSubKey("SlicerDesigner");
                    // Support-material options tied to a second nozzle are hidden outright,
                    // including the switch panel and its caption.
                    soplosSelectLabel.Visible = false;
                    soluble.Visible = false;
                    optimumCheckBox.Visible = false;
                    sheatheCheckBox.Visible = false;
                    switchPanel.Visible = false;
                    // The second-nozzle selector, its profile label and its filament button stay
                    // on screen but are greyed out. This keeps the two-column nozzle layout intact
                    // while blocking any choice for nozzle 2.
                    selectNozzle2Label.Enabled = false;
                    soploProfile2Label.Enabled = false;
                    soplo2Combo.Enabled = false;
                    filament2Button.Enabled = false;
                    // Matches the vertical space freed by hiding `switchPanel` and
                    // `soplosSelectLabel`. The four support rows below are shifted by this amount.
                    supportBackOffset = 60;
                    break;
            }
            // Runs before `RegToForm`, so the combo boxes already have their item lists and the
            // labels their text when the saved settings are applied.
            translate();
            // The single-nozzle model lifts the density and angle rows once.
            supportDensityLabel.Top -= supportBackOffset;
            supportDensity.Top -= supportBackOffset;
            supportAngleLabel.Top -= supportBackOffset;
            supportAngle.Top -= supportBackOffset;
            // Loads the saved settings from the subkey chosen above, so each printer model
            // restores its own values.
            RegToForm(regKey, false);
        }

        /// <summary>
        /// Sets all visible text through `Trans.T`, which turns a resource key into display text.
        /// Combo lists are cleared before refilling, so calling this a second time replaces entries
        /// instead of duplicating them. Controls whose label and input share a tooltip get the same
        /// key for both, so hovering either one shows the same text.
        /// </summary>
        void translate()
        {
            //Заголовок формы
            formCaptionLabel.Text = RalriFen.model.Trans.T("L_TASK_PREPARE_CAPTION");

            //Выбор шаблона
            settingsTypeLabel.Text = RalriFen.model.Trans.T("L_TASK_SETTINGS");
            // Index 0 is the basic entry and index 1 the pro entry.
            settingsType.Items.Clear();
            settingsType.Items.Add(RalriFen.model.Trans.T("CMBX_TASK_SETTINGS_BASIC"));
            settingsType.Items.Add(RalriFen.model.Trans.T("CMBX_TASK_SETTINGS_PRO"));

            presetLabel.Text = RalriFen.model.Trans.T("L_TASK_PRESET");
            // Resulting indexes are 0 draft, 1 standard, 2 quality and 3 strong. Inserting a
            // preset in the middle would shift the index of every preset after it.
            presetBox.Items.Clear();
            presetBox.Items.Add(RalriFen.model.Trans.T("CMBX_TASK_PRESET_DRAFT"));
            presetBox.Items.Add(RalriFen.model.Trans.T("CMBX_TASK_PRESET_STANDART"));
            presetBox.Items.Add(RalriFen.model.Trans.T("CMBX_TASK_PRESET_QUALITY"));
            presetBox.Items.Add(RalriFen.model.Trans.T("CMBX_TASK_PRESET_STRONG"));

            soplaLabel.Text = RalriFen.model.Trans.T("L_TASK_NOZZLES");
            selectNozzle1Label.Text = RalriFen.model.Trans.T("L_TASK_SELECT_NOZZLE1");
            // Both nozzle combos are filled from the same static `NozzlesList`. Only the values
            // are added and the integer keys are dropped, so a combo index is the item's position
            // in the dictionary's enumeration order, not its key.
            soplo1Combo.Items.Clear();
            // If the dictionary's keys are not 0, 1, 2 and so on in enumeration order, index and
            // key differ. For example, keys 2, 5 and 7 become combo indexes 0, 1 and 2.
            foreach(KeyValuePair<int, CustomComboBoxItem> item in STLSliceClass_X_PRO.NozzlesList)
            {
                soplo1Combo.Items.Add(item.Value  );
            }
            selectNozzle2Label.Text = RalriFen.model.Trans.T("L_TASK_SELECT_NOZZLE2");
            soplo2Combo.Items.Clear();
            // Same source and same order as `soplo1Combo`, so a given index names the same nozzle
            // entry in both combos.
            foreach (KeyValuePair<int, CustomComboBoxItem> item in STLSliceClass_X_PRO.NozzlesList)
            {
                soplo2Combo.Items.Add(item.Value);
            }
            soploProfile1Label.Text = RalriFen.model.Trans.T("L_TASK_PROFILE1");
            soploProfile2Label.Text = RalriFen.model.Trans.T("L_TASK_PROFILE2");

            

            // The speed group gets captions only. Its four text boxes receive no unit suffix in
            // this method.
            speedLabel.Text = RalriFen.model.Trans.T("L_TASK_SPEED");
            speedOutsidePLabel.Text = RalriFen.model.Trans.T("L_TASK_SPEED_OUTSIDE_P");
            speedInsidePLabel.Text = RalriFen.model.Trans.T("L_TASK_SPEED_INSIDE_P");
            speedSolidInfillLabel.Text = RalriFen.model.Trans.T("L_TASK_SPEED_SOLID_INFILL");
            speedSparseInfillLabel.Text = RalriFen.model.Trans.T("L_TASK_SPEED_SPARSE_INFILL");
            

            //Параметры слоя

            mainSettingsLabel.Text = RalriFen.model.Trans.T("L_TASK_MAIN_SETTINGS");

            layerHeightLabel.Text = RalriFen.model.Trans.T("L_TASK_PRO_LAYER_HEIGHT");
            firstLayerHeightLabel.Text = RalriFen.model.Trans.T("L_TASK_FIRST_LAYER_HEIGHT");
            infillMultiplyLabel.Text = RalriFen.model.Trans.T("L_TASK_INFILL_MULTIPLY");
            infillLabel.Text = RalriFen.model.Trans.T("L_TASK_PRO_INFILL");


            // The length-unit suffix is set only on the boxes listed here. `perimetersCount`,
            // `sparseInfill` and the four speed boxes keep whatever FixedText the designer setup
            // gave them.
            layerHeight.FixedText = RalriFen.model.Trans.T("L_TASK_LENGTH_UNIT");
            firstLayerHeight.FixedText = RalriFen.model.Trans.T("L_TASK_LENGTH_UNIT");
            perimWidth.FixedText = RalriFen.model.Trans.T("L_TASK_LENGTH_UNIT");
            infillWidth.FixedText = RalriFen.model.Trans.T("L_TASK_LENGTH_UNIT");
            zGap.FixedText = RalriFen.model.Trans.T("L_TASK_LENGTH_UNIT");
            mainxyGap.FixedText = RalriFen.model.Trans.T("L_TASK_LENGTH_UNIT");
            zBand.FixedText = RalriFen.model.Trans.T("L_TASK_LENGTH_UNIT");
            supportInflate.FixedText = RalriFen.model.Trans.T("L_TASK_LENGTH_UNIT");
            interfaceLineWidth.FixedText = RalriFen.model.Trans.T("L_TASK_LENGTH_UNIT");
            interfaceLinesGap.FixedText = RalriFen.model.Trans.T("L_TASK_LENGTH_UNIT");
            xyGap.FixedText = RalriFen.model.Trans.T("L_TASK_LENGTH_UNIT");
            brimGap.FixedText = RalriFen.model.Trans.T("L_TASK_LENGTH_UNIT");
            brimDia.FixedText = RalriFen.model.Trans.T("L_TASK_LENGTH_UNIT");
            skinWidth.FixedText = RalriFen.model.Trans.T("L_TASK_LENGTH_UNIT");

            // Captions for the extrusion-width group, which holds the perimeter and infill width
            // boxes given a length unit above.
            extrusionWidthLabel.Text = RalriFen.model.Trans.T("L_TASK_EXTRUSION_WIDTH");
            perimetersWidthLabel.Text = RalriFen.model.Trans.T("L_TASK_PERIM_WIDTH");
            infillWidthLabel.Text = RalriFen.model.Trans.T("L_TASK_INFILL_WIDTH");

            // The seam group mixes three sliders, the `seamAlignment` switch and a check box. Only
            // the check box takes its caption through Text.
            seamLabel.Text = RalriFen.model.Trans.T("L_TASK_SEAM");
            seamDepthLabel.Text = RalriFen.model.Trans.T("L_TASK_SEAM_DEPTH");
            seamGapLabel.Text = RalriFen.model.Trans.T("L_TASK_SEAM_GAP");
            seamJitterLabel.Text = RalriFen.model.Trans.T("L_TASK_SEAM_JITTER");
            seamAlignLabel.Text = RalriFen.model.Trans.T("L_TASK_SEAM_ALIGN");
            hideSeamInCorners.Text = RalriFen.model.Trans.T("L_TASK_SEAM_HIDE");

            

            // The custom-support check box gets its caption here even though it sits apart from
            // the support group captions that follow.
            customCheckBox.Text = RalriFen.model.Trans.T("CHBX_TASK_CUSTOM_SUPPORT");

            supportLabel.Text = RalriFen.model.Trans.T("L_TASK_SUPPORT");
            support.Text = RalriFen.model.Trans.T("CHBX_TASK_SUPPORT");
            raft.Text = RalriFen.model.Trans.T("CHBX_TASK_RAFT");
            // Captions are set on `soluble`, `optimumCheckBox` and `sheatheCheckBox` even when the
            // Designer model has already hidden them. Setting text on a hidden control is
            // harmless, and the text is ready if the control is shown.
            soluble.Text = RalriFen.model.Trans.T("CHBX_TASK_SOLUBLE");
            optimumCheckBox.Text = RalriFen.model.Trans.T("CHBX_TASK_OPTIMUM");
            sheatheCheckBox.Text = RalriFen.model.Trans.T("CHBX_TASK_SHEATHE");

            

            // Like the check boxes above, this caption is assigned regardless of the printer
            // model.
            soplosSelectLabel.Text = RalriFen.model.Trans.T("L_TASK_SUPPORT_SOPLOS_SELECT");
            nozzle1Label.Text = RalriFen.model.Trans.T("L_TASK_NOZZLE1");
            nozzle2Label.Text = RalriFen.model.Trans.T("L_TASK_NOZZLE2");

            supportDensityLabel.Text = RalriFen.model.Trans.T("L_TASK_SUPPORT_DENSITY");
            supportAngleLabel.Text = RalriFen.model.Trans.T("L_TASK_SUPPORT_ANGLE");
            // The support section has two XY-gap captions: `mainxyGapLabel` for `mainxyGap` and
            // `xyGapLabel` for `xyGap`. Each pair is wired separately in the tooltip block below.
            zGapLabel.Text = RalriFen.model.Trans.T("L_TASK_SUPPORT_Z_GAP");
            mainxyGapLabel.Text = RalriFen.model.Trans.T("L_TASK_SUPPORT_MAIN_XY_GAP");
            
            zBandLabel.Text = RalriFen.model.Trans.T("L_TASK_SUPPORT_Z_BAND");
            supportInflateLabel.Text = RalriFen.model.Trans.T("L_TASK_SUPPORT_INFLATE");
            interfaceLinesAngleLabel.Text = RalriFen.model.Trans.T("L_TASK_SUPPORT_INTERFACE_LINES_ANGLE");
            interfaceLineWidthLabel.Text = RalriFen.model.Trans.T("L_TASK_SUPPORT_INTERFACE_LINE_WIDTH");
            interfaceLinesGapLabel.Text = RalriFen.model.Trans.T("L_TASK_SUPPORT_INTERFACE_LINES_GAP");
            xyGapLabel.Text = RalriFen.model.Trans.T("L_TASK_XY_GAP");

            brimLabel.Text = RalriFen.model.Trans.T("L_TASK_BRIM");

            // The three radio buttons choose between no brim or skirt, a brim and a skirt. Only
            // their captions are set here; which one is checked comes from the stored settings.
            noBrimSkirt.Text = RalriFen.model.Trans.T("RB_TASK_NO_BRIM");
            brim.Text = RalriFen.model.Trans.T("RB_TASK_BRIM");
            skirt.Text = RalriFen.model.Trans.T("RB_TASK_SKIRT");
            brimGapLabel.Text = RalriFen.model.Trans.T("L_TASK_BRIM_GAP");
            brimDiaLabel.Text = RalriFen.model.Trans.T("L_TASK_BRIM_DIA");


            shellLabel.Text = RalriFen.model.Trans.T("L_TASK_SHELL");

            shellWidthLabel.Text = RalriFen.model.Trans.T("L_TASK_SHELL_WIDTH");
            perimetersCountLabel.Text = RalriFen.model.Trans.T("L_TASK_PERIMETERS_COUNT");
            

            infillPatternLabel.Text = RalriFen.model.Trans.T("L_TASK_INFILL_PATTERN");

            // Resulting indexes are 0 lines, 1 octagons, 2 the second octagon variant and 3
            // honeycombs. The stored pattern choice depends on this order staying fixed.
            infillPattern.Items.Clear();
            infillPattern.Items.Add(RalriFen.model.Trans.T("CMBX_TASK_INFILL_PATTERN_LINES"));
            infillPattern.Items.Add(RalriFen.model.Trans.T("CMBX_TASK_INFILL_PATTERN_OCTAGONS"));
            infillPattern.Items.Add(RalriFen.model.Trans.T("CMBX_TASK_INFILL_PATTERN_R_OCTAGONS"));
            infillPattern.Items.Add(RalriFen.model.Trans.T("CMBX_TASK_INFILL_PATTERN_HONEYCOMBS"));

            



            // Only the close and prepare buttons get text. `addButton`, `removeButton` and the
            // filament buttons are given tooltips or nothing in this method.
            closeBtn.Text = RalriFen.model.Trans.T("B_CLOSE");
            startSliceBtn.Text = RalriFen.model.Trans.T("B_TASK_PREPARE");

            // Composite inputs such as combos, sliders, text boxes and the switch panel go through
            // `Tooltip2.SetToolTipAll` with the shared `toolTip1`. Plain labels, buttons and check
            // boxes call `SetToolTip` directly.
            Tooltip2.SetToolTipAll(toolTip1, settingsType, RalriFen.model.Trans.T("TT_FAST_SETTINGS"));
            toolTip1.SetToolTip(settingsTypeLabel, RalriFen.model.Trans.T("TT_FAST_SETTINGS"));

            Tooltip2.SetToolTipAll(toolTip1, presetBox, RalriFen.model.Trans.T("TT_PRO_PRESET"));
            toolTip1.SetToolTip(presetLabel, RalriFen.model.Trans.T("TT_PRO_PRESET"));

            // The preset add and remove buttons get a tooltip but no caption text in this method.
            toolTip1.SetToolTip(addButton, RalriFen.model.Trans.T("TT_PRO_PRESET_ADD"));
            toolTip1.SetToolTip(removeButton, RalriFen.model.Trans.T("TT_PRO_PRESET_REMOVE"));

            // The second-nozzle tooltips are registered even on the Designer model, where those
            // controls are disabled.
            Tooltip2.SetToolTipAll(toolTip1, soplo1Combo, RalriFen.model.Trans.T("TT_FAST_SOPLO1"));
            toolTip1.SetToolTip(selectNozzle1Label, RalriFen.model.Trans.T("TT_FAST_SOPLO1"));

            Tooltip2.SetToolTipAll(toolTip1, soplo2Combo, RalriFen.model.Trans.T("TT_FAST_SOPLO2"));
            toolTip1.SetToolTip(selectNozzle2Label, RalriFen.model.Trans.T("TT_FAST_SOPLO2"));

            Tooltip2.SetToolTipAll(toolTip1, layerHeight, RalriFen.model.Trans.T("TT_PRO_LAYER_H"));
            toolTip1.SetToolTip(layerHeightLabel, RalriFen.model.Trans.T("TT_PRO_LAYER_H"));

            Tooltip2.SetToolTipAll(toolTip1, firstLayerHeight, RalriFen.model.Trans.T("TT_PRO_FIRST_LAYER_H"));
            toolTip1.SetToolTip(firstLayerHeightLabel, RalriFen.model.Trans.T("TT_PRO_FIRST_LAYER_H"));

            Tooltip2.SetToolTipAll(toolTip1, sparseInfill, RalriFen.model.Trans.T("TT_PRO_INFILL_MULTIPLY"));
            toolTip1.SetToolTip(infillMultiplyLabel, RalriFen.model.Trans.T("TT_PRO_INFILL_MULTIPLY"));

            // `infill` is the slider that also has the mouse-wheel handler from the constructor.
            // `sparseInfill` above is a separate text box with its own key.
            Tooltip2.SetToolTipAll(toolTip1, infill, RalriFen.model.Trans.T("TT_PRO_INFILL"));
            toolTip1.SetToolTip(infillLabel, RalriFen.model.Trans.T("TT_PRO_INFILL"));

            Tooltip2.SetToolTipAll(toolTip1, perimWidth, RalriFen.model.Trans.T("TT_PRO_PERIM_WIDTH"));
            toolTip1.SetToolTip(perimetersWidthLabel, RalriFen.model.Trans.T("TT_PRO_PERIM_WIDTH"));

            Tooltip2.SetToolTipAll(toolTip1, infillWidth, RalriFen.model.Trans.T("TT_PRO_INFILL_WIDTH"));
            toolTip1.SetToolTip(infillWidthLabel, RalriFen.model.Trans.T("TT_PRO_INFILL_WIDTH"));

            Tooltip2.SetToolTipAll(toolTip1, seamDepth, RalriFen.model.Trans.T("TT_PRO_SEAM_DEPTH"));
            toolTip1.SetToolTip(seamDepthLabel, RalriFen.model.Trans.T("TT_PRO_SEAM_DEPTH"));

            Tooltip2.SetToolTipAll(toolTip1, seamGap, RalriFen.model.Trans.T("TT_PRO_SEAM_GAP"));
            toolTip1.SetToolTip(seamGapLabel, RalriFen.model.Trans.T("TT_PRO_SEAM_GAP"));

            Tooltip2.SetToolTipAll(toolTip1, seamJitter, RalriFen.model.Trans.T("TT_PRO_SEAM_JITTER"));
            toolTip1.SetToolTip(seamJitterLabel, RalriFen.model.Trans.T("TT_PRO_SEAM_JITTER"));

            Tooltip2.SetToolTipAll(toolTip1, seamAlignment, RalriFen.model.Trans.T("TT_PRO_SEAM_ALIGN"));
            toolTip1.SetToolTip(seamAlignLabel, RalriFen.model.Trans.T("TT_PRO_SEAM_ALIGN"));

            // The seam-hide check box, like the other check boxes and radio buttons below, is
            // registered directly, with no shared label.
            toolTip1.SetToolTip(hideSeamInCorners, RalriFen.model.Trans.T("TT_PRO_SEAM_HIDE"));

            toolTip1.SetToolTip(customCheckBox, RalriFen.model.Trans.T("TT_PRO_CUSTOM_SUPPORT"));

            toolTip1.SetToolTip(support, RalriFen.model.Trans.T("TT_PRO_SUPPORT"));
            toolTip1.SetToolTip(soluble, RalriFen.model.Trans.T("TT_PRO_SOLUBLE"));
            toolTip1.SetToolTip(raft, RalriFen.model.Trans.T("TT_PRO_RAFT"));
            toolTip1.SetToolTip(sheatheCheckBox, RalriFen.model.Trans.T("TT_PRO_SHEATHE"));
            toolTip1.SetToolTip(optimumCheckBox, RalriFen.model.Trans.T("TT_PRO_OPTIMUM"));
            // Registered regardless of model. On the Designer model the label and panel are
            // hidden, so this tooltip never appears there.
            toolTip1.SetToolTip(soplosSelectLabel, RalriFen.model.Trans.T("TT_PRO_SWITCH"));
            Tooltip2.SetToolTipAll(toolTip1, switchPanel, RalriFen.model.Trans.T("TT_PRO_SWITCH"));

            toolTip1.SetToolTip(supportDensityLabel, RalriFen.model.Trans.T("TT_PRO_SUPPORT_DENSITY"));
            Tooltip2.SetToolTipAll(toolTip1, supportDensity, RalriFen.model.Trans.T("TT_PRO_SUPPORT_DENSITY"));

            toolTip1.SetToolTip(supportAngleLabel, RalriFen.model.Trans.T("TT_PRO_SUPPORT_ANGLE"));
            Tooltip2.SetToolTipAll(toolTip1, supportAngle, RalriFen.model.Trans.T("TT_PRO_SUPPORT_ANGLE"));

            toolTip1.SetToolTip(zGapLabel, RalriFen.model.Trans.T("TT_PRO_ZGAP"));
            Tooltip2.SetToolTipAll(toolTip1, zGap, RalriFen.model.Trans.T("TT_PRO_ZGAP"));

            toolTip1.SetToolTip(mainxyGapLabel, RalriFen.model.Trans.T("TT_PRO_MAIN_XY"));
            Tooltip2.SetToolTipAll(toolTip1, mainxyGap, RalriFen.model.Trans.T("TT_PRO_MAIN_XY"));

            toolTip1.SetToolTip(zBandLabel, RalriFen.model.Trans.T("TT_PRO_ZBAND"));
            Tooltip2.SetToolTipAll(toolTip1, zBand, RalriFen.model.Trans.T("TT_PRO_ZBAND"));

            toolTip1.SetToolTip(xyGapLabel, RalriFen.model.Trans.T("TT_PRO_XY"));
            Tooltip2.SetToolTipAll(toolTip1, xyGap, RalriFen.model.Trans.T("TT_PRO_XY"));

            // The three interface-line settings use abbreviated keys but follow the same
            // label-plus-control pairing as the rest.
            toolTip1.SetToolTip(interfaceLinesAngleLabel, RalriFen.model.Trans.T("TT_PRO_ILA"));
            Tooltip2.SetToolTipAll(toolTip1, interfaceLinesAngle, RalriFen.model.Trans.T("TT_PRO_ILA"));

            toolTip1.SetToolTip(interfaceLineWidthLabel, RalriFen.model.Trans.T("TT_PRO_ILW"));
            Tooltip2.SetToolTipAll(toolTip1, interfaceLineWidth, RalriFen.model.Trans.T("TT_PRO_ILW"));

            toolTip1.SetToolTip(interfaceLinesGapLabel, RalriFen.model.Trans.T("TT_PRO_ILG"));
            Tooltip2.SetToolTipAll(toolTip1, interfaceLinesGap, RalriFen.model.Trans.T("TT_PRO_ILG"));

            toolTip1.SetToolTip(supportInflateLabel, RalriFen.model.Trans.T("TT_PRO_SUPPORT_INFLATE"));
            Tooltip2.SetToolTipAll(toolTip1, supportInflate, RalriFen.model.Trans.T("TT_PRO_SUPPORT_INFLATE"));

            // The brim gap and diameter rows get tooltips on both label and box. The three radio
            // buttons carry their own tooltips because they have no separate label.
            toolTip1.SetToolTip(noBrimSkirt, RalriFen.model.Trans.T("TT_PRO_NO_BRIM_SKIRT"));
            toolTip1.SetToolTip(brim, RalriFen.model.Trans.T("TT_PRO_BRIM"));
            toolTip1.SetToolTip(skirt, RalriFen.model.Trans.T("TT_PRO_SKIRT"));
            toolTip1.SetToolTip(brimGapLabel, RalriFen.model.Trans.T("TT_PRO_BRIM_GAP"));
            Tooltip2.SetToolTipAll(toolTip1, brimGap, RalriFen.model.Trans.T("TT_PRO_BRIM_GAP"));
            toolTip1.SetToolTip(brimDiaLabel, RalriFen.model.Trans.T("TT_PRO_BRIM_DIA"));
            Tooltip2.SetToolTipAll(toolTip1, brimDia, RalriFen.model.Trans.T("TT_PRO_BRIM_DIA"));

            // The shell-width caption is tied to the `skinWidth` box, so the label name and the
            // control name differ for the same setting.
            toolTip1.SetToolTip(shellWidthLabel, RalriFen.model.Trans.T("TT_PRO_SKIN_WIDTH"));
            Tooltip2.SetToolTipAll(toolTip1, skinWidth, RalriFen.model.Trans.T("TT_PRO_SKIN_WIDTH"));
            toolTip1.SetToolTip(perimetersCountLabel, RalriFen.model.Trans.T("TT_PRO_PERIM_COUNT"));
            Tooltip2.SetToolTipAll(toolTip1, perimetersCount, RalriFen.model.Trans.T("TT_PRO_PERIM_COUNT"));

            toolTip1.SetToolTip(infillPatternLabel, RalriFen.model.Trans.T("TT_PRO_INFILL_PATTERN"));
            Tooltip2.SetToolTipAll(toolTip1, infillPattern, RalriFen.model.Trans.T("TT_PRO_INFILL_PATTERN"));
            
            // Speed boxes pair by caption as follows: outside perimeter with `externalPerim`,
            // inside perimeter with `internalPerim`, solid infill with `externalInfill` and sparse
            // infill with `internalInfill`.
            toolTip1.SetToolTip(speedOutsidePLabel, RalriFen.model.Trans.T("TT_PRO_SPEED_OP"));
            Tooltip2.SetToolTipAll(toolTip1, externalPerim, RalriFen.model.Trans.T("TT_PRO_SPEED_OP"));
            toolTip1.SetToolTip(speedInsidePLabel, RalriFen.model.Trans.T("TT_PRO_SPEED_IP"));
            Tooltip2.SetToolTipAll(toolTip1, internalPerim, RalriFen.model.Trans.T("TT_PRO_SPEED_IP"));
            toolTip1.SetToolTip(speedSolidInfillLabel, RalriFen.model.Trans.T("TT_PRO_SPEED_SOLID_I"));
            Tooltip2.SetToolTipAll(toolTip1, externalInfill, RalriFen.model.Trans.T("TT_PRO_SPEED_SOLID_I"));
            // This is the last tooltip registration. Every speed box shares its tooltip key with
            // its caption label.
            toolTip1.SetToolTip(speedSparseInfillLabel, RalriFen.model.Trans.T("TT_PRO_SPEED_SPARSE_I"));
            Tooltip2.SetToolTipAll(toolTip1, internalInfill, RalriFen.model.Trans.T("TT_PRO_SPEED_SPARSE_I"));
        }
    }
}
