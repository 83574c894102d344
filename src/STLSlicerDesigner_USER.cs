/*
 * Quick slicing-settings panel: it loads saved choices from a registry subkey chosen by printer
 * type into its controls. As the user edits, it keeps the dependent enable states and the preset
 * selection consistent. It writes everything back before it raises its close, slice or
 * switch-to-advanced event. Most programmatic updates detach the affected change handlers first,
 * because nearly every handler calls SetUserMode, which would otherwise switch the preset box to
 * the User entry. Infill is kept as an index into STLSlicerXPRO.infillArray, and speed as a slider
 * value that indexes STLSlicerXPRO.speedArray.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using Microsoft.Win32;
using RalriFen.Properties;
using RalriFen.view.utils;
using RalriFen.model;

namespace RalriFen.view
{
    public partial class STLSlicerDesigner_USER : UserControl
    {
        /// <summary>
        /// Raised by the close button after the current settings have been saved to the registry.
        /// </summary>
        public event EventHandler ControlClosing;
        /// <summary>
        /// Raised by the prepare button with a SliceEventArgs built from the controls, after the
        /// settings have been saved.
        /// </summary>
        public event StartSliceEventHandler SliceStarting;
        /// <summary>
        /// Raised with the selected settings-type index when the user picks index 1 in
        /// settingsType, after saving, so the host can switch to the other settings view.
        /// </summary>
        public event ChangeSettingsEventHandler SettingsChanging;

        /// <summary>
        /// Root key under HKEY_CURRENT_USER; it is created if absent and is only used to open
        /// slicerKey.
        /// </summary>
        private RegistryKey repetierKey;
        /// <summary>
        /// Per-printer subkey that holds every value RegToForm reads and FormToReg writes, so each
        /// printer type keeps its own saved settings.
        /// </summary>
        private RegistryKey slicerKey;

        private PrinterType PrinterType;

        /// <summary>
        /// Profile names shown on the filament buttons; they are looked up in
        /// Main.main.filament_list when slicing starts, and names not found there are replaced by
        /// the first profile's name.
        /// </summary>
        private string filament1Name;
        private string filament2Name;

        /// <summary>
        /// Index into STLSlicerXPRO.infillArray, not a percentage; the slider's value is always
        /// reset to the array entry at this index, and this index is what gets saved and sent as
        /// InfillValue.
        /// </summary>
        private int currentInfillIndex = 7;

        public STLSlicerDesigner_USER(PrinterType printerType)
        {
            // The slider's own wheel handling is supplemented by an index-stepping handler, so
            // wheel steps land on array entries.
            InitializeComponent();

            infillDensityProgress.MouseWheel += InfillDensityProgress_MouseWheel;

            repetierKey = Registry.CurrentUser.CreateSubKey(@"SOFTWARE\Renvera 3D\Designer X PRO");

            PrinterType = printerType;
            // Only the two listed printer types get a slicerKey; for any other value it stays null
            // and RegToForm would fail.
            switch (PrinterType)
            {
                case PrinterType.DesignerPRO250:
                    slicerKey = repetierKey.CreateSubKey(@"SlicerPro");
                    break;
                case PrinterType.Designer:
                    slicerKey = repetierKey.CreateSubKey(@"SlicerDesigner");
                    // The single-nozzle Designer hides the soluble, optimisation, reinforcement
                    // and nozzle-switch controls and disables the second nozzle panel, so the
                    // support panel is shrunk to fit only its first row.
                    supportPanel.Height = 60;
                    soplo2.Enabled = false;
                    optimumCheckBox.Visible = false;
                    solubleCheckBox.Visible = false;
                    sheatheCheckBox.Visible = false;
                    switchPanel.Visible = false;
                    break;
            }

            // translate must run first because it fills the combo item lists that RegToForm then
            // selects from.
            translate();
            RegToForm();
        }

        /// <summary>
        /// Replaces the designer's fixed texts and combo items with localized strings and attaches
        /// tooltips.
        /// </summary>
        private void translate()
        {
            formCaptionLabel.Text = Trans.T("L_TASK_PREPARE_CAPTION");
            settingsTypeLabel.Text = Trans.T("L_TASK_SETTINGS");

            // settingsType and presetBox are refilled in a fixed order, and their indexes are used
            // elsewhere (0/1 for settings type, 0–3 factory presets and 4 User), so that order
            // must be kept.
            settingsType.Items.Clear();
            settingsType.Items.Add(Trans.T("CMBX_TASK_SETTINGS_BASIC"));
            settingsType.Items.Add(Trans.T("CMBX_TASK_SETTINGS_PRO"));

            presetLabel.Text = Trans.T("L_TASK_PRESET");
            presetBox.Items.Clear();
            presetBox.Items.Add(Trans.T("CMBX_TASK_PRESET_DRAFT"));
            presetBox.Items.Add(Trans.T("CMBX_TASK_PRESET_STANDART"));
            presetBox.Items.Add(Trans.T("CMBX_TASK_PRESET_QUALITY"));
            presetBox.Items.Add(Trans.T("CMBX_TASK_PRESET_STRONG"));
            presetBox.Items.Add(Trans.T("CMBX_TASK_PRESET_USER"));

            layerHeightLabel.Text = Trans.T("L_TASK_LAYER_HEIGHT");

            selectNozzle1Label.Text = Trans.T("L_TASK_SELECT_NOZZLE1");
            soplo1Combo.Items.Clear();
            // Both nozzle combos hold the same CustomComboBoxItem objects from NozzlesList, which
            // lets RegToForm select by item and lets the nozzle handlers mirror each other by
            // index.
            foreach (KeyValuePair<int, CustomComboBoxItem> pair in STLSliceClass_X_PRO.NozzlesList)
            {
                soplo1Combo.Items.Add(pair.Value);
            }

            selectNozzle2Label.Text = Trans.T("L_TASK_SELECT_NOZZLE2");
            soplo2Combo.Items.Clear();
            foreach (KeyValuePair<int, CustomComboBoxItem> pair in STLSliceClass_X_PRO.NozzlesList)
            {
                soplo2Combo.Items.Add(pair.Value);
            }

            nozzle1Label.Text = Trans.T("L_TASK_NOZZLE1");
            nozzle2Label.Text = Trans.T("L_TASK_NOZZLE2");

            infillLabel.Text = Trans.T("L_TASK_INFILL");

            speedCaptionLabel.Text = Trans.T("L_TASK_SPEED_CAPTION");

            selectProfile1Label.Text = Trans.T("L_TASK_PROFILE1");
            selectProfile2Label.Text = Trans.T("L_TASK_PROFILE2");

            supportCheckBox.Text = Trans.T("CHBX_TASK_SUPPORT");
            raftCheckBox.Text = Trans.T("CHBX_TASK_RAFT");
            solubleCheckBox.Text = Trans.T("CHBX_TASK_SOLUBLE");

            optimumCheckBox.Text = Trans.T("CHBX_TASK_OPTIMUM");
            sheatheCheckBox.Text = Trans.T("CHBX_TASK_SHEATHE");

            closeBtn.Text = Trans.T("B_CLOSE");
            startSliceBtn.Text = Trans.T("B_TASK_PREPARE");

            //Tooltips
            Tooltip2.SetToolTipAll(toolTip1, settingsType, Trans.T("TT_FAST_SETTINGS"));
            toolTip1.SetToolTip(settingsTypeLabel, Trans.T("TT_FAST_SETTINGS"));

            Tooltip2.SetToolTipAll(toolTip1, presetBox, Trans.T("TT_FAST_PRESET"));
            toolTip1.SetToolTip(presetLabel, Trans.T("TT_FAST_PRESET"));

            Tooltip2.SetToolTipAll(toolTip1, layerHeightCombo, Trans.T("TT_FAST_LAYER_H"));
            toolTip1.SetToolTip(layerHeightLabel, Trans.T("TT_FAST_LAYER_H"));

            toolTip1.SetToolTip(supportCheckBox, Trans.T("TT_FAST_SUPPORT"));
            toolTip1.SetToolTip(solubleCheckBox, Trans.T("TT_FAST_SOLUBLE"));
            toolTip1.SetToolTip(sheatheCheckBox, Trans.T("TT_FAST_SHEATHE"));
            toolTip1.SetToolTip(raftCheckBox, Trans.T("TT_FAST_RAFT"));
            toolTip1.SetToolTip(optimumCheckBox, Trans.T("TT_FAST_OPTIMUM"));

            Tooltip2.SetToolTipAll(toolTip1, switchPanel, Trans.T("TT_FAST_SWITCH"));

            Tooltip2.SetToolTipAll(toolTip1, soplo1Combo, Trans.T("TT_FAST_SOPLO1"));
            toolTip1.SetToolTip(selectNozzle1Label, Trans.T("TT_FAST_SOPLO1"));

            Tooltip2.SetToolTipAll(toolTip1, soplo2Combo, Trans.T("TT_FAST_SOPLO2"));
            toolTip1.SetToolTip(selectNozzle2Label, Trans.T("TT_FAST_SOPLO2"));

            Tooltip2.SetToolTipAll(toolTip1, infillDensityProgress, Trans.T("TT_FAST_INFILL"));
            toolTip1.SetToolTip(infillLabel, Trans.T("TT_FAST_INFILL"));

            Tooltip2.SetToolTipAll(toolTip1, speedProgress, Trans.T("TT_FAST_SPEED"));
            toolTip1.SetToolTip(speedCaptionLabel, Trans.T("TT_FAST_SPEED"));
            toolTip1.SetToolTip(speedLabel, Trans.T("TT_FAST_SPEED"));
        }

        /// <summary>
        /// A positive Delta (wheel moved away from the user) lowers the index; one standard notch
        /// is 120, so a Delta of 240 moves the index down by 2, and the result is clamped to 0..10.
        /// </summary>
        private void InfillDensityProgress_MouseWheel(object sender, MouseEventArgs e)
        {
            currentInfillIndex -= e.Delta / 120;
            if (currentInfillIndex > 10) currentInfillIndex = 10;
            if (currentInfillIndex < 0) currentInfillIndex = 0;

            // ValueChanged is detached so the snap handler and SetUserMode do not run for this
            // programmatic step; wheel moves therefore do not switch the preset to User.
            infillDensityProgress.ValueChanged -= infillDensityProgress_ValueChanged;
            infillDensityProgress.Value = STLSlicerXPRO.infillArray[currentInfillIndex];
            infillDensityProgress.ValueChanged += infillDensityProgress_ValueChanged;
        }

        /// <summary>
        /// Copies saved values into the controls. Nozzle and layer values are loaded first, then
        /// the preset is selected with its handler attached, so a factory preset overwrites the
        /// layer height. Infill, speed, checkboxes and the switch are loaded afterwards with their
        /// handlers detached, so the saved values win over the preset without switching it to User.
        /// </summary>
        private void RegToForm()
        {
            layerHeightCombo.SelectedIndexChanged -= layerHeightCombo_SelectedIndexChanged;
            soplo1Combo.SelectedIndexChanged -= soplo1Combo_SelectedIndexChanged;
            soplo2Combo.SelectedIndexChanged -= soplo2Combo_SelectedIndexChanged;

            //От индекса сопла зависят индексы высоты слоя в пресетах
            int soploIndex1 = (int)slicerKey.GetValue("soplo1", 30);
            int soploIndex2 = (int)slicerKey.GetValue("soplo2", 30);
            soplo1Combo.SelectedItem = STLSliceClass_X_PRO.NozzlesList[soploIndex1];
            soplo2Combo.SelectedItem = STLSliceClass_X_PRO.NozzlesList[soploIndex2];

            layerHeightCombo.Items.Clear();
            foreach (KeyValuePair<int, CustomComboBoxItem> pair in STLSliceClass_X_PRO.LayersList[soploIndex1])
            {
                layerHeightCombo.Items.Add(pair.Value);
            }

            int layerIndex = (int)slicerKey.GetValue("layer", 4);
            // The saved layer index is clamped to the last entry, because the layer list depends
            // on nozzle 1 and may be shorter than when it was saved. Example: a saved index of 4
            // with a three-item list selects index 2.
            layerHeightCombo.SelectedIndex = layerIndex > layerHeightCombo.Items.Count - 1 ? layerHeightCombo.Items.Count - 1 : layerIndex;

            layerHeightCombo.SelectedIndexChanged += layerHeightCombo_SelectedIndexChanged;
            soplo1Combo.SelectedIndexChanged += soplo1Combo_SelectedIndexChanged;
            soplo2Combo.SelectedIndexChanged += soplo2Combo_SelectedIndexChanged;

            // Index 0 does not trigger the settings-type change event, because that handler only
            // acts on index 1.
            settingsType.SelectedIndex = 0;

            // With its handler attached, indexes 0–3 apply that preset, including its layer
            // height; index 4 (User) returns early and keeps the values loaded above.
            presetBox.SelectedIndex = (int)slicerKey.GetValue("preset", 0);

            infillDensityProgress.ValueChanged -= infillDensityProgress_ValueChanged;
            speedProgress.ValueChanged -= speedProgress_ValueChanged;
            supportCheckBox.CheckedChanged -= supportCheckBox_CheckedChanged;
            raftCheckBox.CheckedChanged -= raftCheckBox_CheckedChanged;
            solubleCheckBox.CheckedChanged -= solubleCheckBox_CheckedChanged;
            optimumCheckBox.CheckedChanged -= optimumCheckBox_CheckedChanged;
            sheatheCheckBox.CheckedChanged -= sheatheCheckBox_CheckedChanged;
            supportSwitch.ValueChanged -= supportSwitch_ValueChanged;

            // The saved speed is used directly as the slider value, which the designer limits to
            // 0..4, and as the index for the speed label.
            currentInfillIndex = (int)slicerKey.GetValue("infill", 7);
            speedProgress.Value = (int)slicerKey.GetValue("speed", 2);
            speedLabel.Text = STLSlicerXPRO.speedArray[(int)speedProgress.Value] + " " + Trans.T("L_TASK_SPEED_UNIT");

            // Only the upper bound is checked here; an out-of-range index falls back to 7, the
            // constructor default.
            if (currentInfillIndex >= STLSlicerXPRO.infillArray.Length) currentInfillIndex = 7;
            infillDensityProgress.Value = STLSlicerXPRO.infillArray[currentInfillIndex];

            // The first profile in filament_list is used both as the default and as the fallback
            // when a saved name is no longer in the list.
            filament1Name = (string)slicerKey.GetValue("filament1", Main.main.filament_list[0].Name);
            filament2Name = (string)slicerKey.GetValue("filament2", Main.main.filament_list[0].Name);

            if (Main.main.filament_list.GetFilamentIndex(filament1Name) == -1) filament1Name = Main.main.filament_list[0].Name;
            if (Main.main.filament_list.GetFilamentIndex(filament2Name) == -1) filament2Name = Main.main.filament_list[0].Name;

            filament1Button.Text = filament1Name;
            filament2Button.Text = filament2Name;

            // Boolean values are written by FormToReg through SetValue as text, so they are read
            // back with Convert.ToBoolean; the "false" defaults cover missing values.
            supportCheckBox.Checked = Convert.ToBoolean(slicerKey.GetValue("support", "false"));
            raftCheckBox.Checked = Convert.ToBoolean(slicerKey.GetValue("raft", "false"));
            solubleCheckBox.Checked = Convert.ToBoolean(slicerKey.GetValue("soluble", "false"));
            optimumCheckBox.Checked = Convert.ToBoolean(slicerKey.GetValue("optimum", "false"));
            sheatheCheckBox.Checked = Convert.ToBoolean(slicerKey.GetValue("sheathe", "false"));
            supportSwitch.SwitchPosition = (SwitchPos)slicerKey.GetValue("switch", 0);

            // Same enable rules as supportCheckBox_CheckedChanged, applied here while the handlers
            // are detached. Soluble support forces the switch to the right nozzle and locks it.
            // Optimisation and reinforcement are available only while the switch is locked.
            // Without support, the switch is usable only when a raft is on.
            if (supportCheckBox.Checked)
            {
                solubleCheckBox.Enabled = true;

                if (solubleCheckBox.Checked)
                {
                    supportSwitch.SwitchPosition = SwitchPos.spRight;
                    switchPanel.Enabled = false;
                }
                else
                {
                    switchPanel.Enabled = true;
                }
                optimumCheckBox.Enabled = !switchPanel.Enabled;
                sheatheCheckBox.Enabled = optimumCheckBox.Enabled;
            }
            else   // Если поддержка не выбрана
            {
                solubleCheckBox.Enabled = false;
                optimumCheckBox.Enabled = sheatheCheckBox.Enabled = false;

                if (!raftCheckBox.Checked)
                {
                    switchPanel.Enabled = false;
                }
                else
                {
                    switchPanel.Enabled = true;
                }
            }

            infillDensityProgress.ValueChanged += infillDensityProgress_ValueChanged;
            speedProgress.ValueChanged += speedProgress_ValueChanged;
            supportCheckBox.CheckedChanged += supportCheckBox_CheckedChanged;
            raftCheckBox.CheckedChanged += raftCheckBox_CheckedChanged;
            solubleCheckBox.CheckedChanged += solubleCheckBox_CheckedChanged;
            optimumCheckBox.CheckedChanged += optimumCheckBox_CheckedChanged;
            sheatheCheckBox.CheckedChanged += sheatheCheckBox_CheckedChanged;
            supportSwitch.ValueChanged += supportSwitch_ValueChanged;
        }

        /// <summary>
        /// Writes the current control state under slicerKey using the value names that RegToForm
        /// reads. It runs before each of this control's events is raised, so the host always sees
        /// saved settings.
        /// </summary>
        private void FormToReg()
        {
            slicerKey.SetValue("preset", presetBox.SelectedIndex);

            // The infill index is saved rather than the slider value, so RegToForm can restore it
            // through infillArray.
            slicerKey.SetValue("infill", currentInfillIndex);
            slicerKey.SetValue("speed", (int)speedProgress.Value);

            slicerKey.SetValue("layer", layerHeightCombo.SelectedIndex);
            // The nozzle item's Value is saved, and RegToForm uses it as a key into NozzlesList,
            // so item values and dictionary keys must match.
            slicerKey.SetValue("soplo1", (soplo1Combo.SelectedItem as CustomComboBoxItem).Value);
            slicerKey.SetValue("soplo2", (soplo2Combo.SelectedItem as CustomComboBoxItem).Value);
            slicerKey.SetValue("support", supportCheckBox.Checked);
            slicerKey.SetValue("raft", raftCheckBox.Checked);
            slicerKey.SetValue("soluble", solubleCheckBox.Checked);
            slicerKey.SetValue("optimum", optimumCheckBox.Checked);
            slicerKey.SetValue("sheathe", sheatheCheckBox.Checked);
            slicerKey.SetValue("switch", (int)supportSwitch.SwitchPosition);

            slicerKey.SetValue("filament1", filament1Name);
            slicerKey.SetValue("filament2", filament2Name);
        }

        /// <summary>
        /// Raises ControlClosing only when a handler is attached.
        /// </summary>
        protected virtual void OnControlClosing(EventArgs e)
        {
            if (ControlClosing != null)
            {
                ControlClosing(this, e);
            }
        }

        protected virtual void OnSliceStarting(SliceEventArgs e)
        {
            if (SliceStarting != null) SliceStarting(this, e);
        }

        protected virtual void OnSettingsChanging(int sType)
        {
            if (SettingsChanging != null) SettingsChanging(this, sType);
        }

        /// <summary>
        /// The four hover handlers swap the button background between its normal and hover images.
        /// </summary>
        private void closeBtn_MouseEnter(object sender, EventArgs e)
        {
            closeBtn.BackgroundImage = Resources._12_knopka_zakrit_navedenie;
        }

        private void closeBtn_MouseLeave(object sender, EventArgs e)
        {
            closeBtn.BackgroundImage = Resources._11_knopka_zakrit;
        }

        private void startSliceBtn_MouseEnter(object sender, EventArgs e)
        {
            startSliceBtn.BackgroundImage = Resources._24_knopka_podgotovit__navedenie;
        }

        private void startSliceBtn_MouseLeave(object sender, EventArgs e)
        {
            startSliceBtn.BackgroundImage = Resources._24_knopka_podgotovit_;
        }

        /// <summary>
        /// Any user change to the slider switches the preset to User, then snaps the slider to the
        /// nearest infillArray entry. The search starts from 255, above any gap possible on the
        /// 0..100 slider, so some index is always chosen when the array is not empty. The
        /// comparison is strict, so a value exactly between two entries takes the earlier index.
        /// </summary>
        private void infillDensityProgress_ValueChanged(object sender, EventArgs e)
        {
            SetUserMode();

            //Находим бижайшее значение
            float minDiff = 255;
            for (int i = 0; i < STLSlicerXPRO.infillArray.Length; i++)
            {
                float diff = Math.Abs((float)infillDensityProgress.Value - STLSlicerXPRO.infillArray[i]);
                if (diff < minDiff)
                {
                    minDiff = diff;
                    currentInfillIndex = i;
                }
            }

            // The snap assignment is made with the handler detached so it does not re-enter this
            // method.
            infillDensityProgress.ValueChanged -= infillDensityProgress_ValueChanged;
            infillDensityProgress.Value = STLSlicerXPRO.infillArray[currentInfillIndex];
            infillDensityProgress.ValueChanged += infillDensityProgress_ValueChanged;
        }

        /// <summary>
        /// Applies factory presets 0–3. Index 4 (User) returns early, so selecting it keeps
        /// whatever the user has set. The nozzle handlers also call this method directly with null
        /// arguments to reapply the current preset.
        /// </summary>
        private void presetBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (presetBox.SelectedIndex > 3) return;

            // All affected handlers are detached so the preset's own writes do not call
            // SetUserMode and replace the chosen preset with User.
            infillDensityProgress.ValueChanged -= infillDensityProgress_ValueChanged;
            speedProgress.ValueChanged -= speedProgress_ValueChanged;
            layerHeightCombo.SelectedIndexChanged -= layerHeightCombo_SelectedIndexChanged;
            supportCheckBox.CheckedChanged -= supportCheckBox_CheckedChanged;
            raftCheckBox.CheckedChanged -= raftCheckBox_CheckedChanged;
            solubleCheckBox.CheckedChanged -= solubleCheckBox_CheckedChanged;
            optimumCheckBox.CheckedChanged -= optimumCheckBox_CheckedChanged;
            sheatheCheckBox.CheckedChanged -= sheatheCheckBox_CheckedChanged;
            supportSwitch.ValueChanged -= supportSwitch_ValueChanged;

            switch (presetBox.SelectedIndex)
            {
                // Each preset sets an infill index, a speed index and the support and raft flags.
                // Soluble support, optimisation and reinforcement are always cleared and the
                // switch is set to the left nozzle. Only preset 0 also turns support and raft off
                // and locks the switch.
                case 0://Драфт
                    currentInfillIndex = 7;
                    infillDensityProgress.Value = STLSlicerXPRO.infillArray[currentInfillIndex];
                    speedProgress.Value = 4;
                    speedLabel.Text = STLSlicerXPRO.speedArray[(int)speedProgress.Value] + " " + Trans.T("L_TASK_SPEED_UNIT");
                    supportCheckBox.Checked = false;
                    raftCheckBox.Checked = false;
                    solubleCheckBox.Checked = false;
                    solubleCheckBox.Enabled = false;
                    optimumCheckBox.Checked = false;
                    optimumCheckBox.Enabled = false;
                    sheatheCheckBox.Checked = false;
                    sheatheCheckBox.Enabled = false;
                    switchPanel.Enabled = false;
                    supportSwitch.SwitchPosition = SwitchPos.spLeft;
                    break;
                case 1:
                    currentInfillIndex = 4;
                    infillDensityProgress.Value = STLSlicerXPRO.infillArray[currentInfillIndex];
                    speedProgress.Value = 2;
                    speedLabel.Text = STLSlicerXPRO.speedArray[(int)speedProgress.Value] + " " + Trans.T("L_TASK_SPEED_UNIT");
                    supportCheckBox.Checked = true;
                    raftCheckBox.Checked = true;
                    solubleCheckBox.Checked = false;
                    solubleCheckBox.Enabled = true;
                    optimumCheckBox.Checked = false;
                    optimumCheckBox.Enabled = false;
                    sheatheCheckBox.Checked = false;
                    sheatheCheckBox.Enabled = false;
                    switchPanel.Enabled = true;
                    supportSwitch.SwitchPosition = SwitchPos.spLeft;
                    break;
                case 2:
                    currentInfillIndex = 2;
                    infillDensityProgress.Value = STLSlicerXPRO.infillArray[currentInfillIndex];
                    speedProgress.Value = 1;
                    speedLabel.Text = STLSlicerXPRO.speedArray[(int)speedProgress.Value] + " " + Trans.T("L_TASK_SPEED_UNIT");
                    supportCheckBox.Checked = true;
                    raftCheckBox.Checked = true;
                    solubleCheckBox.Checked = false;
                    solubleCheckBox.Enabled = true;
                    optimumCheckBox.Checked = false;
                    optimumCheckBox.Enabled = false;
                    sheatheCheckBox.Checked = false;
                    sheatheCheckBox.Enabled = false;
                    switchPanel.Enabled = true;
                    supportSwitch.SwitchPosition = SwitchPos.spLeft;
                    break;
                case 3:
                    currentInfillIndex = 0;
                    infillDensityProgress.Value = STLSlicerXPRO.infillArray[currentInfillIndex];
                    speedProgress.Value = 3;
                    speedLabel.Text = STLSlicerXPRO.speedArray[(int)speedProgress.Value] + " " + Trans.T("L_TASK_SPEED_UNIT");
                    supportCheckBox.Checked = true;
                    raftCheckBox.Checked = true;
                    solubleCheckBox.Checked = false;
                    solubleCheckBox.Enabled = true;
                    optimumCheckBox.Checked = false;
                    optimumCheckBox.Enabled = false;
                    sheatheCheckBox.Checked = false;
                    sheatheCheckBox.Enabled = false;
                    switchPanel.Enabled = true;
                    supportSwitch.SwitchPosition = SwitchPos.spLeft;
                    break;
            }

            // The layer height for a preset depends on nozzle 1: LayersPresetList is keyed by that
            // nozzle's Value and then by the preset index.
            layerHeightCombo.SelectedItem = STLSliceClass_X_PRO.LayersPresetList[(soplo1Combo.SelectedItem as CustomComboBoxItem).Value][presetBox.SelectedIndex];

            infillDensityProgress.ValueChanged += infillDensityProgress_ValueChanged;
            speedProgress.ValueChanged += speedProgress_ValueChanged;
            layerHeightCombo.SelectedIndexChanged += layerHeightCombo_SelectedIndexChanged;
            supportCheckBox.CheckedChanged += supportCheckBox_CheckedChanged;
            raftCheckBox.CheckedChanged += raftCheckBox_CheckedChanged;
            solubleCheckBox.CheckedChanged += solubleCheckBox_CheckedChanged;
            optimumCheckBox.CheckedChanged += optimumCheckBox_CheckedChanged;
            sheatheCheckBox.CheckedChanged += sheatheCheckBox_CheckedChanged;
            supportSwitch.ValueChanged += supportSwitch_ValueChanged;
        }

        /// <summary>
        /// Enabling support unlocks the soluble option. If soluble is already checked, the switch
        /// is forced to the right nozzle and locked. Optimisation and reinforcement are enabled
        /// exactly when the switch is locked. Disabling support locks them all, and the switch
        /// stays usable only when a raft is on.
        /// </summary>
        private void supportCheckBox_CheckedChanged(object sender, EventArgs e)
        {
            if (supportCheckBox.Checked)
            {
                solubleCheckBox.Enabled = true;

                if (solubleCheckBox.Checked)
                {
                    supportSwitch.SwitchPosition = SwitchPos.spRight;
                    switchPanel.Enabled = false;
                }
                else
                {
                    switchPanel.Enabled = true;
                }
                optimumCheckBox.Enabled = sheatheCheckBox.Enabled = !switchPanel.Enabled;
            }
            else   // Если поддержка не выбрана
            {
                solubleCheckBox.Enabled = false;
                optimumCheckBox.Enabled = sheatheCheckBox.Enabled = false;

                if (!raftCheckBox.Checked)
                {
                    switchPanel.Enabled = false;
                }
                else
                {
                    switchPanel.Enabled = true;
                }
            }


            SetUserMode();
        }

        /// <summary>
        /// Soluble support checks reinforcement and forces the switch right and locked. In the else
        /// branch the inner assignment runs first, so if clearing optimisation makes its handler
        /// re-check reinforcement, the outer assignment clears it again and both end unchecked.
        /// </summary>
        private void solubleCheckBox_CheckedChanged(object sender, EventArgs e)
        {
            if (solubleCheckBox.Checked)
            {
                sheatheCheckBox.Checked = true;
                supportSwitch.SwitchPosition = SwitchPos.spRight;
                switchPanel.Enabled = false;
            }
            else
            {
                sheatheCheckBox.Checked = optimumCheckBox.Checked = false;
                switchPanel.Enabled = true;
            }
            // Optimisation and reinforcement are only usable while the switch is locked, which is
            // when soluble support is on.
            optimumCheckBox.Enabled = sheatheCheckBox.Enabled = !switchPanel.Enabled;

            SetUserMode();
        }

        private void supportSwitch_ValueChanged(object sender, EventArgs e)
        {
            SetUserMode();
        }

        private void layerHeightCombo_SelectedIndexChanged(object sender, EventArgs e)
        {
            SetUserMode();
        }

        /// <summary>
        /// The User entry is removed when the list is opened, so the user can only pick factory
        /// presets; SetUserMode adds it back on the next edit.
        /// </summary>
        private void presetBox_MouseDown(object sender, MouseEventArgs e)
        {
            int userModeIndex = presetBox.Items.IndexOf(Trans.T("CMBX_TASK_PRESET_USER"));
            if (userModeIndex >= 0) presetBox.Items.RemoveAt(userModeIndex);
        }

        /// <summary>
        /// Left moves to the next infillArray index and Right to the previous one, clamped to
        /// 0..10. The value is set with the snap handler detached, so key steps do not switch the
        /// preset to User.
        /// </summary>
        private void infillDensityProgress_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Left)
            {
                currentInfillIndex++;
                if (currentInfillIndex > 10) currentInfillIndex = 10;

                infillDensityProgress.ValueChanged -= infillDensityProgress_ValueChanged;
                infillDensityProgress.Value = STLSlicerXPRO.infillArray[currentInfillIndex];
                infillDensityProgress.ValueChanged += infillDensityProgress_ValueChanged;
            }

            if (e.KeyCode == Keys.Right)
            {
                currentInfillIndex--;
                if (currentInfillIndex < 0) currentInfillIndex = 0;

                infillDensityProgress.ValueChanged -= infillDensityProgress_ValueChanged;
                infillDensityProgress.Value = STLSlicerXPRO.infillArray[currentInfillIndex];
                infillDensityProgress.ValueChanged += infillDensityProgress_ValueChanged;
            }
        }

        private void closeBtn_Click(object sender, EventArgs e)
        {
            FormToReg();
            OnControlClosing(new EventArgs());
        }

        /// <summary>
        /// Builds the slice request from the controls after saving them.
        /// </summary>
        private void startSliceBtn_Click(object sender, EventArgs e)
        {
            FormToReg();

            SliceEventArgs args = new SliceEventArgs();
            args.PrinterType = PrinterType;
            args.SoplosType[0] = (soplo1Combo.SelectedItem as CustomComboBoxItem).Value;
            args.SoplosType[1] = (soplo2Combo.SelectedItem as CustomComboBoxItem).Value;
            args.LayerHeight = (layerHeightCombo.SelectedItem as CustomComboBoxItem).Value;
            args.FilamentsType[0] = Main.main.filament_list.GetFilament(filament1Name);
            args.FilamentsType[1] = Main.main.filament_list.GetFilament(filament2Name);
            args.Speed = STLSlicerXPRO.speedArray[(int)speedProgress.Value];
            // The single-nozzle Designer always uses nozzle 1 for support; otherwise the switch's
            // enum value plus one selects the nozzle.
            args.SupportSoplo = PrinterType == PrinterType.Designer ? 1 : (int)supportSwitch.SwitchPosition + 1;
            // SupportType starts at 1, adds 1 for support, and adds 1 more for soluble support
            // only on non-Designer printers and only when the soluble box is enabled. Example:
            // support and enabled soluble on a PRO printer give 1 + 1 + 1 = 3, and support alone
            // on a Designer gives 2.
            args.SupportType = (Convert.ToByte(supportCheckBox.Checked) + ((PrinterType == PrinterType.Designer)? 0 : Convert.ToByte(solubleCheckBox.Checked & solubleCheckBox.Enabled)) + 1);
            // Optimisation and reinforcement count only while enabled, so a checked but locked box
            // is sent as false.
            args.OptimumSupport = optimumCheckBox.Checked & optimumCheckBox.Enabled;
            args.Sheathe = sheatheCheckBox.Checked & sheatheCheckBox.Enabled;
            args.Raft = Convert.ToByte(raftCheckBox.Checked);
            // The infill index is sent, not the percentage shown on the slider.
            args.InfillValue = currentInfillIndex;
            OnSliceStarting(args);
        }

        /// <summary>
        /// Checking raft unlocks the switch unless active soluble support has locked it; unchecking
        /// raft locks the switch only when support is also off, since support alone keeps it
        /// usable.
        /// </summary>
        private void raftCheckBox_CheckedChanged(object sender, EventArgs e)
        {
            if (raftCheckBox.Checked)
            {
                if (!solubleCheckBox.Enabled || !solubleCheckBox.Checked)
                {
                    switchPanel.Enabled = true;
                }
            }
            else if (!supportCheckBox.Checked)
            {
                switchPanel.Enabled = false;
            }

            SetUserMode();
        }

        /// <summary>
        /// Only index 1 saves and raises SettingsChanging; selecting index 0, as RegToForm does,
        /// does nothing here.
        /// </summary>
        private void settingsType_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (settingsType.SelectedIndex == 1)
            {
                FormToReg();
                OnSettingsChanging(settingsType.SelectedIndex);
            }
        }

        /// <summary>
        /// The slider value (0..4) indexes speedArray for the label text.
        /// </summary>
        private void speedProgress_ValueChanged(object sender, EventArgs e)
        {
            SetUserMode();

            speedLabel.Text = STLSlicerXPRO.speedArray[(int)speedProgress.Value] + " " + Trans.T("L_TASK_SPEED_UNIT");
        }

        /// <summary>
        /// Opens the profile selector as a dialog across the main window's top panel. Its height is
        /// the main window's height minus 70, capped at 714: a 700 px window gives 630, and a 900
        /// px window gives 714.
        /// </summary>
        private void filament1Button_Click(object sender, EventArgs e)
        {
            FilamentProfileSelector FPS = new FilamentProfileSelector(filament1Name);
            FPS.Location = new Point(Main.main.Location.X + Main.main.up_panel.Location.X, Main.main.Location.Y + Main.main.up_panel.Location.Y);
            FPS.Width = Main.main.DisplayRectangle.Width;
            FPS.Height = (Main.main.Height - 70) > 714 ? 714 : (Main.main.Height - 70);


            // A half-transparent window owned by the selector is placed directly below it to shade
            // the rest of the main window.
            STLSliceShadow shadow = new STLSliceShadow();
            shadow.Location = new Point(Main.main.Location.X + Main.main.Padding.Left, Main.main.Location.Y + Main.main.up_panel.Location.Y + FPS.Height);
            shadow.Width = Main.main.DisplayRectangle.Width;
            shadow.Show(FPS);
            shadow.Opacity = 0.5;
            shadow.BackgroundImageLayout = ImageLayout.Stretch;
            shadow.BackgroundImage = Resources.test;

            // The shade fills the remaining height: with a display height of 900, up_panel at Y 60
            // and a selector of 714, delta is 126. A delta of 2 or less gives zero height, but the
            // shade is hidden only when delta is exactly 0.
            int delta = Main.main.DisplayRectangle.Height - Main.main.up_panel.Location.Y - FPS.Height;
            shadow.Height = (delta > 2) ? delta : 0;

            shadow.SuspendLayout();
            FPS.SuspendLayout();
            if (delta == 0) shadow.Visible = false;
            else shadow.Visible = true;
            shadow.ResumeLayout();
            FPS.ResumeLayout();


            // On OK the chosen profile replaces nozzle 1's. On cancel, both names are checked
            // again and any name no longer in filament_list falls back to the first profile.
            if (FPS.ShowDialog(Main.main) == DialogResult.OK)
            {
                filament1Name = FPS.GetFilamentName();
                filament1Button.Text = filament1Name;
            }
            else
            {
                if (Main.main.filament_list.GetFilamentIndex(filament1Name) == -1) filament1Name = Main.main.filament_list[0].Name;
                if (Main.main.filament_list.GetFilamentIndex(filament2Name) == -1) filament2Name = Main.main.filament_list[0].Name;

                filament1Button.Text = filament1Name;
                filament2Button.Text = filament2Name;
            }

            FPS.Dispose();
            Main.main.BringToFront();
        }

        /// <summary>
        /// Same flow as filament1Button_Click, but a confirmed choice replaces nozzle 2's profile.
        /// </summary>
        private void filament2Button_Click(object sender, EventArgs e)
        {
            FilamentProfileSelector FPS = new FilamentProfileSelector(filament2Name);
            FPS.Location = new Point(Main.main.Location.X + Main.main.up_panel.Location.X, Main.main.Location.Y + Main.main.up_panel.Location.Y);
            FPS.Width = Main.main.DisplayRectangle.Width;
            FPS.Height = (Main.main.Height - 70) > 714 ? 714 : (Main.main.Height - 70);

            STLSliceShadow shadow = new STLSliceShadow();
            shadow.Location = new Point(Main.main.Location.X + Main.main.Padding.Left, Main.main.Location.Y + Main.main.up_panel.Location.Y + FPS.Height);
            shadow.Width = Main.main.DisplayRectangle.Width;
            shadow.Show(FPS);
            shadow.Opacity = 0.5;
            shadow.BackgroundImageLayout = ImageLayout.Stretch;
            shadow.BackgroundImage = Resources.test;

            int delta = Main.main.DisplayRectangle.Height - Main.main.up_panel.Location.Y - FPS.Height;
            shadow.Height = (delta > 2) ? delta : 0;

            shadow.SuspendLayout();
            FPS.SuspendLayout();
            if (delta == 0) shadow.Visible = false;
            else shadow.Visible = true;
            shadow.ResumeLayout();
            FPS.ResumeLayout();


            if (FPS.ShowDialog(Main.main) == DialogResult.OK)
            {
                filament2Name = FPS.GetFilamentName();
                filament2Button.Text = filament2Name;
            }
            else
            {
                if (Main.main.filament_list.GetFilamentIndex(filament1Name) == -1) filament1Name = Main.main.filament_list[0].Name;
                if (Main.main.filament_list.GetFilamentIndex(filament2Name) == -1) filament2Name = Main.main.filament_list[0].Name;

                filament1Button.Text = filament1Name;
                filament2Button.Text = filament2Name;
            }

            FPS.Dispose();
            Main.main.BringToFront();
        }

        /// <summary>
        /// Hover and enabled-state handlers are shared by both filament buttons and act on the
        /// sender.
        /// </summary>
        private void filament1Button_MouseEnter(object sender, EventArgs e)
        {
            (sender as Button).BackgroundImage = Resources.fil_naved;
        }

        private void filament1Button_MouseLeave(object sender, EventArgs e)
        {
            (sender as Button).BackgroundImage = Resources.fil;
        }

        private void filament1Button_EnabledChanged(object sender, EventArgs e)
        {
            if ((sender as Button).Enabled)
            {
                (sender as Button).BackgroundImage = Resources.fil;
            }
            else
            {
                (sender as Button).BackgroundImage = Resources.fil_ser;
            }
        }

        /// <summary>
        /// Optimisation and reinforcement exclude each other. Checking optimisation clears
        /// reinforcement, and clearing optimisation checks reinforcement, whose handler then keeps
        /// optimisation cleared.
        /// </summary>
        private void optimumCheckBox_CheckedChanged(object sender, EventArgs e)
        {
            SetUserMode();
            sheatheCheckBox.Checked = !optimumCheckBox.Checked;
        }

        /// <summary>
        /// Only checking reinforcement affects optimisation; clearing it leaves optimisation as it
        /// is.
        /// </summary>
        private void sheatheCheckBox_CheckedChanged(object sender, EventArgs e)
        {
            SetUserMode();
            if (sheatheCheckBox.Checked) optimumCheckBox.Checked = false;
        }

        /// <summary>
        /// Both nozzles are kept on the same index; the mirror assignment is made with nozzle 2's
        /// handler detached so the two handlers do not call each other.
        /// </summary>
        private void soplo1Combo_SelectedIndexChanged(object sender, EventArgs e)
        {
            soplo2Combo.SelectedIndexChanged -= soplo2Combo_SelectedIndexChanged;
            soplo2Combo.SelectedIndex = soplo1Combo.SelectedIndex;
            soplo2Combo.SelectedIndexChanged += soplo2Combo_SelectedIndexChanged;

            // The layer list is rebuilt for the new nozzle, so the previous layer selection is
            // discarded.
            layerHeightCombo.Items.Clear();
            foreach (KeyValuePair<int, CustomComboBoxItem> pair in STLSliceClass_X_PRO.LayersList[(soplo1Combo.SelectedItem as CustomComboBoxItem).Value])
            {
                layerHeightCombo.Items.Add(pair.Value);
            }

            // The preset is identified by its localized text. A factory preset is reapplied to
            // pick its layer height for the new nozzle. Otherwise Standard (index 1) is selected,
            // and its handler applies that preset.
            if (presetBox.Text == Trans.T("CMBX_TASK_PRESET_DRAFT")
                || presetBox.Text == Trans.T("CMBX_TASK_PRESET_STANDART")
                || presetBox.Text == Trans.T("CMBX_TASK_PRESET_QUALITY")
                || presetBox.Text == Trans.T("CMBX_TASK_PRESET_STRONG")
                )
            {
                presetBox_SelectedIndexChanged(null, null);
            }
            else
            {
                presetBox.SelectedIndex = 1;
            }
        }

        /// <summary>
        /// Mirror of soplo1Combo_SelectedIndexChanged; the layer list is built from nozzle 2's
        /// item, which holds the same value after the sync.
        /// </summary>
        private void soplo2Combo_SelectedIndexChanged(object sender, EventArgs e)
        {
            soplo1Combo.SelectedIndexChanged -= soplo1Combo_SelectedIndexChanged;
            soplo1Combo.SelectedIndex = soplo2Combo.SelectedIndex;
            soplo1Combo.SelectedIndexChanged += soplo1Combo_SelectedIndexChanged;

            layerHeightCombo.Items.Clear();
            foreach (KeyValuePair<int, CustomComboBoxItem> pair in STLSliceClass_X_PRO.LayersList[(soplo2Combo.SelectedItem as CustomComboBoxItem).Value])
            {
                layerHeightCombo.Items.Add(pair.Value);
            }

            if (presetBox.Text == Trans.T("CMBX_TASK_PRESET_DRAFT")
                || presetBox.Text == Trans.T("CMBX_TASK_PRESET_STANDART")
                || presetBox.Text == Trans.T("CMBX_TASK_PRESET_QUALITY")
                || presetBox.Text == Trans.T("CMBX_TASK_PRESET_STRONG")
                )
            {
                presetBox_SelectedIndexChanged(null, null);
            }
            else
            {
                presetBox.SelectedIndex = 1;
            }
        }

        /// <summary>
        /// Marks the settings as custom. The User entry is re-added if the dropdown removed it, and
        /// then selected; its index is above 3, so the preset handler returns without overwriting
        /// anything.
        /// </summary>
        private void SetUserMode()
        {
            int userModeIndex = presetBox.Items.IndexOf(Trans.T("CMBX_TASK_PRESET_USER"));
            if (userModeIndex < 0)
            {
                userModeIndex = presetBox.Items.Add(Trans.T("CMBX_TASK_PRESET_USER"));
            }
            presetBox.SelectedIndex = userModeIndex;
        }
    }
}
