/*
 * Event handlers for a slicer settings control: they turn the form into slice arguments, apply
 * presets, manage saved presets and pick filaments. Built-in presets come from the
 * STLSliceClass_X_PRO tables, keyed by the first nozzle's value. Saved presets live as subkeys of
 * regKey and are moved in and out with FormToReg and RegToForm. The userMode flag is shared by all
 * handlers: a parameter edit calls SetUserMode, which renames the preset box to the user entry and
 * sets the flag. A later preset or nozzle change must then be confirmed. Code that sets controls
 * itself detaches their handlers first, so its changes do not count as user edits.
 */
namespace RalriFen.view
{
    using Ionic.Zip;
    using Microsoft.Win32;
    using Microsoft.WindowsAPICodePack.Dialogs;
    using Microsoft.WindowsAPICodePack.Shell;
    using OpenTK;
    using OpenTK.Graphics;
    using RalriFen;
    using RalriFen.model;
    using RalriFen.Properties;
    using RalriFen.view.utils;
    using System;
    using System.ComponentModel;
    using System.Drawing;
    using System.Linq;
    using System.Management;
    using System.Windows.Forms;

    public partial class STLSlicerDesigner_PRO : UserControl
    {
        /// <summary>
        /// Builds a ProSliceEventArgs from the current control values and passes it to
        /// OnProSliceStarting. The form is first written to regKey by FormToReg with false as its
        /// second argument, before any argument is built.
        /// </summary>
        private void startSliceBtn_Click(object sender, EventArgs e)
        {
            this.FormToReg(this.regKey, false);
            // Speeds index 0 to 3 holds external perimeter, internal perimeter, external infill
            // and internal infill, in that order. Flags that need Enabled as well as Checked are
            // sent as false when the box is disabled, even if it is ticked. Soluble is always
            // false for the Designer printer type. SupportSoplo is 1 for Designer; otherwise it is
            // the switch position plus one, so position 0 gives 1 and position 1 gives 2.
            ProSliceEventArgs args = new ProSliceEventArgs {
                PrinterType = this.PrinterType,
                SoplosType = { [0] = (this.soplo1Combo.SelectedItem as CustomComboBoxItem).Value, [1] = (this.soplo2Combo.SelectedItem as CustomComboBoxItem).Value },
                FilamentsType = { [0] = Main.main.filament_list.GetFilament(this.filament1Name), [1] = Main.main.filament_list.GetFilament(this.filament2Name) },
                Speeds = { [0] = (int) this.externalPerim.Value, [1] = (int) this.internalPerim.Value, [2] = (int) this.externalInfill.Value, [3] = (int) this.internalInfill.Value },
                LayerHeight = (float) this.layerHeight.Value,
                FirstLayerHeight = (float) this.firstLayerHeight.Value,
                SparseInfill = (int) this.sparseInfill.Value,
                Infill = this.currentInfillIndex,
                PerimWidth = (float) this.perimWidth.Value,
                InfillWidth = (float) this.infillWidth.Value,
                SeamDepth = (float) this.seamDepth.Value,
                SeamGap = (float) this.seamGap.Value,
                SeamJitter = (int) this.seamJitter.Value,
                SeamAlignment = this.seamAlignment.Value,
                SeamHide = this.hideSeamInCorners.Checked,
                Support = this.support.Checked,
                Raft = this.raft.Checked,
                Soluble = (this.PrinterType != PrinterType.Designer) && (this.soluble.Checked && this.soluble.Enabled),
                Optimum = this.optimumCheckBox.Checked && this.optimumCheckBox.Enabled,
                Sheathe = this.sheatheCheckBox.Checked && this.sheatheCheckBox.Enabled,
                SupportSoplo = (this.PrinterType == PrinterType.Designer) ? 1 : (((int) this.supportSwitch.SwitchPosition) + 1),
                SupportDensity = (int) this.supportDensity.Value,
                SupportAngle = (int) this.supportAngle.Value,
                CustomSupport = this.customCheckBox.Enabled && this.customCheckBox.Checked
            };
            // The support geometry comes from one of two sources. With custom support on, it is
            // read from the visible custom controls. With support on but custom off, it comes from
            // the table row for the first nozzle and the soluble flag. With neither, these fields
            // of args are left as the object initializer set them.
            if (this.customCheckBox.Enabled && this.customCheckBox.Checked)
            {
                args.ZGap = (float) this.zGap.Value;
                args.MainXYGap = (float) this.mainxyGap.Value;
                args.ZBand = (float) this.zBand.Value;
                args.SupportInflate = (float) this.supportInflate.Value;
                args.InterfaceLinesAngle = (int) this.interfaceLinesAngle.Value;
                args.InterfaceLinesWidth = (float) this.interfaceLineWidth.Value;
                args.InterfaceLinesGap = (float) this.interfaceLinesGap.Value;
                args.XYGap = (float) this.xyGap.Value;
            }
            else if (this.support.Checked)
            {
                // The table is indexed first by the first nozzle's combo value, then by
                // args.Soluble. That flag is computed above, so the Designer type always reads the
                // non-soluble row.
                SupportParamsClass supportParams = STLSliceClass_X_PRO.SupportTypes[(this.soplo1Combo.SelectedItem as CustomComboBoxItem).Value][args.Soluble];
                args.ZGap = (float) supportParams.ZGap;
                args.MainXYGap = (float) supportParams.MainXYGap;
                args.ZBand = (float) supportParams.ZBand;
                args.SupportInflate = (float) supportParams.SupportInflate;
                args.InterfaceLinesAngle = supportParams.InterfaceLinesAngle;
                args.InterfaceLinesWidth = (float) supportParams.InterfaceLineWidth;
                args.InterfaceLinesGap = (float) supportParams.InterfaceLinesGap;
                args.XYGap = (float) supportParams.XYGap;
            }
            // Precondition: exactly one radio button in the adhesion panel's working area is
            // checked, and its Tag holds the adhesion code as something Convert.ToInt32 accepts.
            // If none is checked, FirstOrDefault returns null and button is null.
            RadioButton button = this.adhesionPanel.WorkingArea.Controls.OfType<RadioButton>().FirstOrDefault<RadioButton>(r => r.Checked);
            args.AdhesionType = Convert.ToInt32(button.Tag);
            args.BrimGap = (float) this.brimGap.Value;
            args.BrimDia = (float) this.brimDia.Value;
            args.SkinWidth = (float) this.skinWidth.Value;
            args.PerimetersCount = (float) this.perimetersCount.Value;
            // The pattern is sent as the combo's SelectedIndex, so the order of the combo's items
            // is part of the contract with the slicer.
            args.InfillPattern = this.infillPattern.SelectedIndex;
            this.OnProSliceStarting(args);
        }

        /// <summary>
        /// Applies the chosen preset. Indices 0 to 3 are the four built-in presets, filled from
        /// PresetTypes. Any higher index is a saved preset, loaded from the registry subkey named
        /// by the item. Soplo1 and soplo2 changes also call this handler directly with null
        /// arguments, which it never reads.
        /// </summary>
        private void presetBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            // The user is only asked when earlier edits exist (userMode). Answering No puts the
            // user entry's text back in the box and leaves every control as it was.
            if (this.userMode && (MessageBox.Show(Trans.T("MB_PRESET_CAN_CHANGE"), Trans.T("MB_WARNING_CAPTION"), MessageBoxButtons.YesNo, MessageBoxIcon.Exclamation) == DialogResult.No))
            {
                this.presetBox.Text = Trans.T("CMBX_TASK_PRESET_USER");
            }
            else
            {
                // userMode is cleared before any control is touched. A change event that still
                // fires during loading then finds no edits to protect and does not prompt again.
                this.userMode = false;
                if (this.presetBox.SelectedIndex < 4)
                {
                    // Every handler that would call SetUserMode, or react to a checkbox, is
                    // detached before the preset values are written. Otherwise the first
                    // assignment would rename the box to the user entry and set userMode again.
                    // The list must match the re-attach list below.
                    this.infill.ValueChanged -= new EventHandler(this.infill_ValueChanged);
                    this.layerHeight.ValueChanged -= new EventHandler(this.Params_ValueChanged);
                    this.firstLayerHeight.ValueChanged -= new EventHandler(this.Params_ValueChanged);
                    this.sparseInfill.ValueChanged -= new EventHandler(this.Params_ValueChanged);
                    this.support.CheckedChanged -= new EventHandler(this.support_CheckedChanged);
                    this.raft.CheckedChanged -= new EventHandler(this.raft_CheckedChanged);
                    this.soluble.CheckedChanged -= new EventHandler(this.soluble_CheckedChanged);
                    this.optimumCheckBox.CheckedChanged -= new EventHandler(this.optimumCheckBox_CheckedChanged);
                    this.sheatheCheckBox.CheckedChanged -= new EventHandler(this.sheatheCheckBox_CheckedChanged);
                    this.supportSwitch.ValueChanged -= new EventHandler(this.Params_ValueChanged);
                    this.customCheckBox.CheckedChanged -= new EventHandler(this.customCheckBox_CheckedChanged);
                    this.perimWidth.ValueChanged -= new EventHandler(this.Params_ValueChanged);
                    this.infillWidth.ValueChanged -= new EventHandler(this.Params_ValueChanged);
                    this.seamDepth.ValueChanged -= new EventHandler(this.Params_ValueChanged);
                    this.seamGap.ValueChanged -= new EventHandler(this.Params_ValueChanged);
                    this.seamJitter.ValueChanged -= new EventHandler(this.Params_ValueChanged);
                    this.seamAlignment.ValueChanged -= new EventHandler(this.Params_ValueChanged);
                    this.hideSeamInCorners.CheckedChanged -= new EventHandler(this.Params_ValueChanged);
                    this.supportAngle.ValueChanged -= new EventHandler(this.Params_ValueChanged);
                    this.supportDensity.ValueChanged -= new EventHandler(this.Params_ValueChanged);
                    this.xyGap.ValueChanged -= new EventHandler(this.Params_ValueChanged);
                    this.mainxyGap.ValueChanged -= new EventHandler(this.Params_ValueChanged);
                    this.zGap.ValueChanged -= new EventHandler(this.Params_ValueChanged);
                    this.zBand.ValueChanged -= new EventHandler(this.Params_ValueChanged);
                    this.supportInflate.ValueChanged -= new EventHandler(this.Params_ValueChanged);
                    this.interfaceLinesAngle.ValueChanged -= new EventHandler(this.Params_ValueChanged);
                    this.interfaceLinesGap.ValueChanged -= new EventHandler(this.Params_ValueChanged);
                    this.interfaceLineWidth.ValueChanged -= new EventHandler(this.Params_ValueChanged);
                    this.noBrimSkirt.CheckedChanged -= new EventHandler(this.noBrimSkirt_CheckedChanged);
                    this.brim.CheckedChanged -= new EventHandler(this.noBrimSkirt_CheckedChanged);
                    this.skirt.CheckedChanged -= new EventHandler(this.noBrimSkirt_CheckedChanged);
                    this.brimDia.ValueChanged -= new EventHandler(this.Params_ValueChanged);
                    this.brimGap.ValueChanged -= new EventHandler(this.Params_ValueChanged);
                    this.skinWidth.ValueChanged -= new EventHandler(this.Params_ValueChanged);
                    this.perimetersCount.ValueChanged -= new EventHandler(this.Params_ValueChanged);
                    this.infillPattern.SelectedIndexChanged -= new EventHandler(this.Params_ValueChanged);
                    this.externalPerim.ValueChanged -= new EventHandler(this.Params_ValueChanged);
                    this.internalPerim.ValueChanged -= new EventHandler(this.Params_ValueChanged);
                    this.externalInfill.ValueChanged -= new EventHandler(this.Params_ValueChanged);
                    this.internalInfill.ValueChanged -= new EventHandler(this.Params_ValueChanged);
                    // The preset row is chosen by the first nozzle's value and the preset index.
                    // For example, nozzle value v and the third item (index 2) read
                    // PresetTypes[v][2].
                    PresetParamsClass preset = STLSliceClass_X_PRO.PresetTypes[(this.soplo1Combo.SelectedItem as CustomComboBoxItem).Value][this.presetBox.SelectedIndex];
                    this.externalPerim.Value = preset.ExternalPerim;
                    this.internalPerim.Value = preset.InternalPerim;
                    this.externalInfill.Value = preset.ExternalInfill;
                    this.internalInfill.Value = preset.InternalInfill;
                    this.seamDepth.Value = preset.SeamDepth;
                    this.seamGap.Value = preset.SeamGap;
                    this.seamJitter.Value = preset.SeamJitter;
                    this.seamAlignment.Value = preset.SeamAlignment;
                    this.hideSeamInCorners.Checked = preset.HideSeamInCornersChecked;
                    this.skirt.Checked = preset.SkirtChecked;
                    this.brimGap.Enabled = preset.BrimGapEnabled;
                    this.brimDia.Enabled = preset.BrimDiaEnabled;
                    this.brimGap.Value = preset.BrimGap;
                    this.infillPattern.SelectedIndex = preset.InfillPattern;
                    this.layerHeight.Value = preset.LayerHeight;
                    this.firstLayerHeight.Value = preset.FirstLayerHeight;
                    this.perimWidth.Value = preset.PerimWidth;
                    this.infillWidth.Value = preset.InfillWidth;
                    this.skinWidth.Value = preset.SkinWidth;
                    this.perimetersCount.Value = preset.PerimetersCount;
                    this.sparseInfill.Value = preset.SparseInfill;
                    // currentInfillIndex is stored first because the infill control is set further
                    // down from infillArray at that index. The field, not the control, is what
                    // startSliceBtn_Click sends as Infill.
                    this.currentInfillIndex = preset.InfillIndex;
                    this.support.Checked = preset.SupportChecked;
                    this.raft.Checked = preset.RaftChecked;
                    this.soluble.Checked = preset.SolubleChecked;
                    this.soluble.Enabled = preset.SolubleEnabled;
                    this.customCheckBox.Checked = preset.CustomSupportChecked;
                    this.customCheckBox.Enabled = preset.CustomSupportEnabled;
                    this.optimumCheckBox.Checked = preset.OptimumCheckBoxChecked;
                    this.optimumCheckBox.Enabled = preset.OptimumCheckBoxEnabled;
                    this.sheatheCheckBox.Checked = preset.SheatheCheckBoxChecked;
                    this.sheatheCheckBox.Enabled = preset.SheatheCheckBoxEnabled;
                    this.switchPanel.Enabled = preset.SwitchPanelEnabled;
                    this.supportSwitch.SwitchPosition = preset.SupportSwitch;
                    // The displayed infill value is looked up from the stored index. For example,
                    // index 2 shows infillArray[2].
                    this.infill.Value = STLSlicerXPRO.infillArray[this.currentInfillIndex];
                    // Support density and angle always come from the non-soluble row for the first
                    // nozzle, whatever the preset's soluble setting is.
                    SupportParamsClass supportParams = STLSliceClass_X_PRO.SupportTypes[(this.soplo1Combo.SelectedItem as CustomComboBoxItem).Value][false];
                    this.supportDensity.Value = supportParams.SupportDensity;
                    this.supportAngle.Value = supportParams.SupportAngle;
                    // The visibility of the support controls is recomputed here because
                    // support_CheckedChanged and customCheckBox_CheckedChanged were detached while
                    // their boxes changed. Density and angle show with support. The gap, band,
                    // inflate and interface controls show only when custom support is also on.
                    this.supportDensityLabel.Visible = this.supportDensity.Visible = this.support.Checked;
                    this.supportAngleLabel.Visible = this.supportAngle.Visible = this.support.Checked;
                    this.zGapLabel.Visible = this.zGap.Visible = this.support.Checked && this.customCheckBox.Checked;
                    this.mainxyGapLabel.Visible = this.mainxyGap.Visible = this.support.Checked && this.customCheckBox.Checked;
                    this.xyGapLabel.Visible = this.xyGap.Visible = this.support.Checked && this.customCheckBox.Checked;
                    this.zBandLabel.Visible = this.zBand.Visible = this.support.Checked && this.customCheckBox.Checked;
                    this.supportInflateLabel.Visible = this.supportInflate.Visible = this.support.Checked && this.customCheckBox.Checked;
                    this.interfaceLinesAngleLabel.Visible = this.interfaceLinesAngle.Visible = this.support.Checked && this.customCheckBox.Checked;
                    this.interfaceLinesGapLabel.Visible = this.interfaceLinesGap.Visible = this.support.Checked && this.customCheckBox.Checked;
                    this.interfaceLineWidthLabel.Visible = this.interfaceLineWidth.Visible = this.support.Checked && this.customCheckBox.Checked;
                    // The panel height follows the same three cases as the visibility above: 670
                    // with custom support, 310 with plain support and 210 without support.
                    // supportBackOffset is then taken off; for example, an offset of 20 with plain
                    // support gives 290.
                    if (this.support.Checked && this.customCheckBox.Checked)
                    {
                        this.supportBack.Height = 670;
                    }
                    else if (this.support.Checked)
                    {
                        this.supportBack.Height = 310;
                    }
                    else
                    {
                        this.supportBack.Height = 210;
                    }
                    this.supportBack.Height -= this.supportBackOffset;
                    // Re-attaches the same handlers that were detached above, one each. A handler
                    // left off would stop that control from switching to user mode. A handler
                    // added twice would run twice on each change.
                    this.externalPerim.ValueChanged += new EventHandler(this.Params_ValueChanged);
                    this.internalPerim.ValueChanged += new EventHandler(this.Params_ValueChanged);
                    this.externalInfill.ValueChanged += new EventHandler(this.Params_ValueChanged);
                    this.internalInfill.ValueChanged += new EventHandler(this.Params_ValueChanged);
                    this.infill.ValueChanged += new EventHandler(this.infill_ValueChanged);
                    this.layerHeight.ValueChanged += new EventHandler(this.Params_ValueChanged);
                    this.firstLayerHeight.ValueChanged += new EventHandler(this.Params_ValueChanged);
                    this.sparseInfill.ValueChanged += new EventHandler(this.Params_ValueChanged);
                    this.support.CheckedChanged += new EventHandler(this.support_CheckedChanged);
                    this.raft.CheckedChanged += new EventHandler(this.raft_CheckedChanged);
                    this.soluble.CheckedChanged += new EventHandler(this.soluble_CheckedChanged);
                    this.customCheckBox.CheckedChanged += new EventHandler(this.customCheckBox_CheckedChanged);
                    this.optimumCheckBox.CheckedChanged += new EventHandler(this.optimumCheckBox_CheckedChanged);
                    this.sheatheCheckBox.CheckedChanged += new EventHandler(this.sheatheCheckBox_CheckedChanged);
                    this.supportSwitch.ValueChanged += new EventHandler(this.Params_ValueChanged);
                    this.perimWidth.ValueChanged += new EventHandler(this.Params_ValueChanged);
                    this.infillWidth.ValueChanged += new EventHandler(this.Params_ValueChanged);
                    this.seamDepth.ValueChanged += new EventHandler(this.Params_ValueChanged);
                    this.seamGap.ValueChanged += new EventHandler(this.Params_ValueChanged);
                    this.seamJitter.ValueChanged += new EventHandler(this.Params_ValueChanged);
                    this.seamAlignment.ValueChanged += new EventHandler(this.Params_ValueChanged);
                    this.hideSeamInCorners.CheckedChanged += new EventHandler(this.Params_ValueChanged);
                    this.supportAngle.ValueChanged += new EventHandler(this.Params_ValueChanged);
                    this.supportDensity.ValueChanged += new EventHandler(this.Params_ValueChanged);
                    this.xyGap.ValueChanged += new EventHandler(this.Params_ValueChanged);
                    this.mainxyGap.ValueChanged += new EventHandler(this.Params_ValueChanged);
                    this.zGap.ValueChanged += new EventHandler(this.Params_ValueChanged);
                    this.zBand.ValueChanged += new EventHandler(this.Params_ValueChanged);
                    this.supportInflate.ValueChanged += new EventHandler(this.Params_ValueChanged);
                    this.interfaceLinesAngle.ValueChanged += new EventHandler(this.Params_ValueChanged);
                    this.interfaceLinesGap.ValueChanged += new EventHandler(this.Params_ValueChanged);
                    this.interfaceLineWidth.ValueChanged += new EventHandler(this.Params_ValueChanged);
                    this.noBrimSkirt.CheckedChanged += new EventHandler(this.noBrimSkirt_CheckedChanged);
                    this.brim.CheckedChanged += new EventHandler(this.noBrimSkirt_CheckedChanged);
                    this.skirt.CheckedChanged += new EventHandler(this.noBrimSkirt_CheckedChanged);
                    this.brimDia.ValueChanged += new EventHandler(this.Params_ValueChanged);
                    this.brimGap.ValueChanged += new EventHandler(this.Params_ValueChanged);
                    this.skinWidth.ValueChanged += new EventHandler(this.Params_ValueChanged);
                    this.perimetersCount.ValueChanged += new EventHandler(this.Params_ValueChanged);
                    this.infillPattern.SelectedIndexChanged += new EventHandler(this.Params_ValueChanged);
                }
                else
                {
                    // CreateSubKey opens the subkey if it exists and creates an empty one if it
                    // does not. The values are read back into the form through RegToForm.
                    this.RegToForm(this.regKey.CreateSubKey(this.presetBox.SelectedItem.ToString()), true);
                }
            }
        }

        /// <summary>
        /// Keeps both nozzle combos on the same index and re-applies the preset, because the preset
        /// tables are keyed by the first nozzle's value.
        /// </summary>
        private void soplo1Combo_SelectedIndexChanged(object sender, EventArgs e)
        {
            // If the user declines, the previous index saved in Soplo1Index is restored. The
            // handler is detached around that restore so it does not run again and ask a second
            // time.
            if (this.userMode && (MessageBox.Show(Trans.T("MB_PRESET_CAN_CHANGE"), Trans.T("MB_WARNING_CAPTION"), MessageBoxButtons.YesNo, MessageBoxIcon.Exclamation) == DialogResult.No))
            {
                this.soplo1Combo.SelectedIndexChanged -= new EventHandler(this.soplo1Combo_SelectedIndexChanged);
                this.soplo1Combo.SelectedIndex = this.Soplo1Index;
                this.soplo1Combo.SelectedIndexChanged += new EventHandler(this.soplo1Combo_SelectedIndexChanged);
            }
            else
            {
                // Soplo1Index is only updated once the change is accepted, so it always holds the
                // last accepted index for the revert above.
                this.Soplo1Index = this.soplo1Combo.SelectedIndex;
                // The second combo is set to match with its own handler detached. Otherwise that
                // handler would run and mirror the value back into this combo.
                this.soplo2Combo.SelectedIndexChanged -= new EventHandler(this.soplo2Combo_SelectedIndexChanged);
                this.soplo2Combo.SelectedIndex = this.soplo1Combo.SelectedIndex;
                this.soplo2Combo.SelectedIndexChanged += new EventHandler(this.soplo2Combo_SelectedIndexChanged);
                // userMode is cleared first, so the preset reload below does not ask for
                // confirmation a second time.
                this.userMode = false;
                // The current text is compared with the four translated built-in names. A built-in
                // preset is reloaded directly for the new nozzle, because its index has not
                // changed and no SelectedIndexChanged would fire. A saved or user preset is
                // replaced by selecting index 1, whose change event loads that built-in preset
                // through presetBox_SelectedIndexChanged.
                if (((this.presetBox.Text == Trans.T("CMBX_TASK_PRESET_DRAFT")) || (this.presetBox.Text == Trans.T("CMBX_TASK_PRESET_STANDART"))) || ((this.presetBox.Text == Trans.T("CMBX_TASK_PRESET_QUALITY")) || (this.presetBox.Text == Trans.T("CMBX_TASK_PRESET_STRONG"))))
                {
                    this.presetBox_SelectedIndexChanged(null, null);
                }
                else
                {
                    this.presetBox.SelectedIndex = 1;
                }
            }
        }

        /// <summary>
        /// Mirror of soplo1Combo_SelectedIndexChanged for the second combo. It uses Soplo2Index for
        /// the revert and copies its index into the first combo, with that combo's handler
        /// detached.
        /// </summary>
        private void soplo2Combo_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (this.userMode && (MessageBox.Show(Trans.T("MB_PRESET_CAN_CHANGE"), Trans.T("MB_WARNING_CAPTION"), MessageBoxButtons.YesNo, MessageBoxIcon.Exclamation) == DialogResult.No))
            {
                this.soplo2Combo.SelectedIndexChanged -= new EventHandler(this.soplo2Combo_SelectedIndexChanged);
                this.soplo2Combo.SelectedIndex = this.Soplo2Index;
                this.soplo2Combo.SelectedIndexChanged += new EventHandler(this.soplo2Combo_SelectedIndexChanged);
            }
            else
            {
                this.Soplo2Index = this.soplo2Combo.SelectedIndex;
                this.soplo1Combo.SelectedIndexChanged -= new EventHandler(this.soplo1Combo_SelectedIndexChanged);
                this.soplo1Combo.SelectedIndex = this.soplo2Combo.SelectedIndex;
                this.soplo1Combo.SelectedIndexChanged += new EventHandler(this.soplo1Combo_SelectedIndexChanged);
                this.userMode = false;
                if (((this.presetBox.Text == Trans.T("CMBX_TASK_PRESET_DRAFT")) || (this.presetBox.Text == Trans.T("CMBX_TASK_PRESET_STANDART"))) || ((this.presetBox.Text == Trans.T("CMBX_TASK_PRESET_QUALITY")) || (this.presetBox.Text == Trans.T("CMBX_TASK_PRESET_STRONG"))))
                {
                    this.presetBox_SelectedIndexChanged(null, null);
                }
                else
                {
                    this.presetBox.SelectedIndex = 1;
                }
            }
        }

        /// <summary>
        /// Marks the form as edited by the user. The box shows the user entry, and the next preset
        /// or nozzle change asks before discarding the edits.
        /// </summary>
        private void SetUserMode()
        {
            this.presetBox.Text = Trans.T("CMBX_TASK_PRESET_USER");
            this.userMode = true;
        }

        /// <summary>
        /// Shows the hover image while the pointer is over the add button; addButton_MouseLeave
        /// puts the normal image back.
        /// </summary>
        private void addButton_MouseEnter(object sender, EventArgs e)
        {
            this.addButton.BackgroundImage = Resources._14_knopka___navedenie;
        }

        private void addButton_MouseLeave(object sender, EventArgs e)
        {
            this.addButton.BackgroundImage = Resources._13_knopka__;
        }

        /// <summary>
        /// Shows the hover image while the pointer is over the remove button.
        /// </summary>
        private void removeButton_MouseEnter(object sender, EventArgs e)
        {
            this.removeButton.BackgroundImage = Resources._1_udalit_profil_navedenie;
        }

        /// <summary>
        /// Saves the current form as a named preset in the registry, under the text typed in the
        /// preset box. The branches are checked in order, and the first one that matches decides
        /// the outcome.
        /// </summary>
        private void addButton_Click(object sender, EventArgs e)
        {
            // Built-in names (index 0 to 3) and the user entry cannot be saved over. The box is
            // reset to the user entry after the error.
            if (((this.presetBox.Items.IndexOf(this.presetBox.Text) > -1) && (this.presetBox.Items.IndexOf(this.presetBox.Text) < 4)) || (this.presetBox.Text == Trans.T("CMBX_TASK_PRESET_USER")))
            {
                MessageBox.Show(Trans.T("MB_PRESET_SAVE_STANDART"), Trans.T("MB_ERROR_CAPTION"), MessageBoxButtons.OK, MessageBoxIcon.Hand);
                this.presetBox.Text = Trans.T("CMBX_TASK_PRESET_USER");
            }
            else if (this.presetBox.Items.IndexOf(this.presetBox.Text) > 0)
            {
                if (MessageBox.Show(Trans.T("MB_PRESET_SAVE_EXIST"), Trans.T("MB_CONFIRM_CAPTION"), MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                {
                    this.FormToReg(this.regKey.CreateSubKey(this.presetBox.Text), true);
                    MessageBox.Show(Trans.T("MB_PRESET_SAVED_OK"), Trans.T("MB_INFORMATION_CAPTION"), MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                }
                else
                {
                    this.presetBox.Text = Trans.T("CMBX_TASK_PRESET_USER");
                }
            }
            else if (this.presetBox.Text != string.Empty)
            {
                this.userMode = false;
                this.FormToReg(this.regKey.CreateSubKey(this.presetBox.Text), true);
                this.presetBox.Items.Clear();
                this.presetBox.Items.Add(Trans.T("CMBX_TASK_PRESET_DRAFT"));
                this.presetBox.Items.Add(Trans.T("CMBX_TASK_PRESET_STANDART"));
                this.presetBox.Items.Add(Trans.T("CMBX_TASK_PRESET_QUALITY"));
                this.presetBox.Items.Add(Trans.T("CMBX_TASK_PRESET_STRONG"));
                foreach (string str in this.regKey.GetSubKeyNames())
                {
                    this.presetBox.Items.Add(str);
                }
                // The new name is found in the rebuilt list and selected with the handler
                // detached. This keeps the values just saved from being reloaded out of the
                // registry at once. For example, with two older saved presets the new one could
                // land at index 4, 5 or 6, depending on the registry order.
                int index = this.presetBox.Items.IndexOf(this.presetBox.Text);
                this.presetBox.SelectedIndexChanged -= new EventHandler(this.presetBox_SelectedIndexChanged);
                this.presetBox.SelectedIndex = index;
                this.presetBox.SelectedIndexChanged += new EventHandler(this.presetBox_SelectedIndexChanged);
                MessageBox.Show(Trans.T("MB_PRESET_SAVED_OK"), Trans.T("MB_INFORMATION_CAPTION"), MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }
            else
            {
                MessageBox.Show(Trans.T("MB_PRESET_SAVE_EMPTY"), Trans.T("MB_ERROR_CAPTION"), MessageBoxButtons.OK, MessageBoxIcon.Hand);
                this.presetBox.Text = Trans.T("CMBX_TASK_PRESET_USER");
            }
        }

        /// <summary>
        /// Deletes the saved preset named in the box and selects the item that moves into its
        /// place. The same checks as addButton_Click block built-in names and the user entry.
        /// </summary>
        private void removeButton_Click(object sender, EventArgs e)
        {
            if (((this.presetBox.Items.IndexOf(this.presetBox.Text) > -1) && (this.presetBox.Items.IndexOf(this.presetBox.Text) < 4)) || (this.presetBox.Text == Trans.T("CMBX_TASK_PRESET_USER")))
            {
                MessageBox.Show(Trans.T("MB_PRESET_DELETE_STANDART"), Trans.T("MB_ERROR_CAPTION"), MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }
            else if ((this.presetBox.Items.IndexOf(this.presetBox.Text) > 0) && (MessageBox.Show(Trans.T("MB_PRESET_DELETE"), Trans.T("MB_CONFIRM_CAPTION"), MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes))
            {
                int index = this.presetBox.Items.IndexOf(this.presetBox.Text);
                // The subkey is deleted before the item is removed: removing the selected item
                // clears the box text, which names the subkey.
                this.regKey.DeleteSubKeyTree(this.presetBox.Text);
                // Removing the selected item clears the selection; the handler is detached so only
                // the neighbour selected below is loaded.
                this.presetBox.SelectedIndexChanged -= new EventHandler(this.presetBox_SelectedIndexChanged);
                this.presetBox.Items.RemoveAt(index);
                this.presetBox.SelectedIndexChanged += new EventHandler(this.presetBox_SelectedIndexChanged);
                // After RemoveAt, the item that followed the deleted one takes its index. For
                // example, deleting index 4 of 6 items selects the former index 5. Deleting the
                // last item selects the new last one: deleting index 5 of 6 gives Count 5, so
                // index 4 is selected. Setting SelectedIndex fires the handler, which loads the
                // newly selected preset.
                if (index > (this.presetBox.Items.Count - 1))
                {
                    this.presetBox.SelectedIndex = this.presetBox.Items.Count - 1;
                }
                else
                {
                    this.presetBox.SelectedIndex = index;
                }
                MessageBox.Show(Trans.T("MB_PRESET_DELETED_OK"), Trans.T("MB_INFORMATION_CAPTION"), MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }
        }

        /// <summary>
        /// Opens the filament profile selector for the first extruder as a modal dialog placed over
        /// the main window's upper panel. A half-opaque shadow window fills the area below it.
        /// </summary>
        private void filament1Button_Click(object sender, EventArgs e)
        {
            FilamentProfileSelector w = new FilamentProfileSelector(this.filament1Name);
            w.Location = new Point(Main.main.Location.X + Main.main.up_panel.Location.X, Main.main.Location.Y + Main.main.up_panel.Location.Y);
            // The dialog takes the main window's width. Its height is the main window height minus
            // 70, capped at 0x2ca. For example, a main height of 600 gives 530.
            w.Width = Main.main.DisplayRectangle.Width;
            int num = Main.main.Height - 70;
            w.Height = (num > 0x2ca) ? 0x2ca : num;
            // The shadow is placed right under the dialog, starting where the dialog's height
            // ends, and is shown owned by the dialog.
            STLSliceShadow shadow = new STLSliceShadow {
                Location = new Point(Main.main.Location.X + Main.main.Padding.Left, (Main.main.Location.Y + Main.main.up_panel.Location.Y) + w.Height),
                Width = Main.main.DisplayRectangle.Width
            };
            shadow.Show(w);
            shadow.Opacity = 0.5;
            shadow.BackgroundImageLayout = ImageLayout.Stretch;
            shadow.BackgroundImage = Resources.test;
            // The shadow's height is whatever display height remains below the upper panel's top
            // and the dialog. A remainder of 2 or less sets the height to 0. Its visibility is set
            // from whether the remainder is exactly zero.
            num = (Main.main.DisplayRectangle.Height - Main.main.up_panel.Location.Y) - w.Height;
            shadow.Height = (num > 2) ? num : 0;
            shadow.SuspendLayout();
            w.SuspendLayout();
            shadow.Visible = (num == 0) ? false : true;
            shadow.ResumeLayout();
            w.ResumeLayout();
            // On OK, the chosen name replaces the first filament only.
            if (w.ShowDialog(Main.main) == DialogResult.OK)
            {
                this.filament1Name = w.GetFilamentName();
                this.filament1Button.Text = this.filament1Name;
            }
            else
            {
                if (Main.main.filament_list.GetFilamentIndex(this.filament1Name) == -1)
                {
                    this.filament1Name = Main.main.filament_list[0].Name;
                }
                if (Main.main.filament_list.GetFilamentIndex(this.filament2Name) == -1)
                {
                    this.filament2Name = Main.main.filament_list[0].Name;
                }
                this.filament1Button.Text = this.filament1Name;
                this.filament2Button.Text = this.filament2Name;
            }
            // The dialog is disposed by hand, since a form shown with ShowDialog is not disposed
            // when it closes.
            w.Dispose();
            Main.main.BringToFront();
        }

        /// <summary>
        /// Same flow as filament1Button_Click, but an OK result updates the second filament. A
        /// cancel still checks and refreshes both names.
        /// </summary>
        private void filament2Button_Click(object sender, EventArgs e)
        {
            FilamentProfileSelector w = new FilamentProfileSelector(this.filament2Name);
            w.Location = new Point(Main.main.Location.X + Main.main.up_panel.Location.X, Main.main.Location.Y + Main.main.up_panel.Location.Y);
            w.Width = Main.main.DisplayRectangle.Width;
            int num = Main.main.Height - 70;
            w.Height = (num > 0x2ca) ? 0x2ca : num;
            STLSliceShadow shadow = new STLSliceShadow {
                Location = new Point(Main.main.Location.X + Main.main.Padding.Left, (Main.main.Location.Y + Main.main.up_panel.Location.Y) + w.Height),
                Width = Main.main.DisplayRectangle.Width
            };
            shadow.Show(w);
            shadow.Opacity = 0.5;
            shadow.BackgroundImageLayout = ImageLayout.Stretch;
            shadow.BackgroundImage = Resources.test;
            num = (Main.main.DisplayRectangle.Height - Main.main.up_panel.Location.Y) - w.Height;
            shadow.Height = (num > 2) ? num : 0;
            shadow.SuspendLayout();
            w.SuspendLayout();
            shadow.Visible = (num == 0) ? false : true;
            shadow.ResumeLayout();
            w.ResumeLayout();
            if (w.ShowDialog(Main.main) == DialogResult.OK)
            {
                this.filament2Name = w.GetFilamentName();
                this.filament2Button.Text = this.filament2Name;
            }
            else
            {
                if (Main.main.filament_list.GetFilamentIndex(this.filament1Name) == -1)
                {
                    this.filament1Name = Main.main.filament_list[0].Name;
                }
                if (Main.main.filament_list.GetFilamentIndex(this.filament2Name) == -1)
                {
                    this.filament2Name = Main.main.filament_list[0].Name;
                }
                this.filament1Button.Text = this.filament1Name;
                this.filament2Button.Text = this.filament2Name;
            }
            w.Dispose();
            Main.main.BringToFront();
        }

        /// <summary>
        /// Shared by most parameter controls. Any user change to them switches the preset box to
        /// the user entry.
        /// </summary>
        private void Params_ValueChanged(object sender, EventArgs e)
        {
            this.SetUserMode();
        }

        /// <summary>
        /// Sets the image on whichever button raised the event, so the same handler can serve more
        /// than one button.
        /// </summary>
        private void filament1Button_MouseEnter(object sender, EventArgs e)
        {
            (sender as System.Windows.Forms.Button).BackgroundImage = Resources.fil_naved_s;
        }

        private void filament1Button_MouseLeave(object sender, EventArgs e)
        {
            (sender as System.Windows.Forms.Button).BackgroundImage = Resources.fil_s;
        }

        /// <summary>
        /// Shows the normal image when the button is enabled and the grey image when it is
        /// disabled.
        /// </summary>
        private void filament1Button_EnabledChanged(object sender, EventArgs e)
        {
            if ((sender as System.Windows.Forms.Button).Enabled)
            {
                (sender as System.Windows.Forms.Button).BackgroundImage = Resources.fil_s;
            }
            else
            {
                (sender as System.Windows.Forms.Button).BackgroundImage = Resources.fil_ser_s;
            }
        }

        /// <summary>
        /// Keeps optimum and sheathe opposite. Ticking optimum clears sheathe, and clearing optimum
        /// ticks sheathe. Setting sheathe fires its handler. When sheathe becomes ticked, that
        /// handler clears optimum, which is already clear, so no further event fires and the loop
        /// ends.
        /// </summary>
        private void optimumCheckBox_CheckedChanged(object sender, EventArgs e)
        {
            this.SetUserMode();
            this.sheatheCheckBox.Checked = !this.optimumCheckBox.Checked;
        }

        /// <summary>
        /// Ticking sheathe clears optimum, and optimum's handler then sets sheathe to true, which
        /// it already is. Clearing sheathe leaves optimum unchanged, so both can end up clear.
        /// </summary>
        private void sheatheCheckBox_CheckedChanged(object sender, EventArgs e)
        {
            this.SetUserMode();
            if (this.sheatheCheckBox.Checked) this.optimumCheckBox.Checked = false;
        }
    }
}
