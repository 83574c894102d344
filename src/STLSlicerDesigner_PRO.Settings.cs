/*
 * Moves the PRO slicer settings between a registry key and the form's controls, and handles the
 * control events that keep those settings consistent. RegToForm detaches the change handlers,
 * reads every value with a default, applies the support and adhesion enable and visibility rules
 * by hand, then reattaches the handlers. FormToReg writes the same keys back: decimals as
 * provider-formatted strings, integers as numbers and checkboxes as booleans. Closing the control,
 * or switching settingsType to index 0, saves through FormToReg before raising its event. The
 * infill control is kept on entries of STLSlicerXPRO.infillArray through currentInfillIndex, and
 * direct edits call SetUserMode.
 */
#region Using directives

using System;
using System.Linq;
using System.Windows.Forms;
using System.Drawing.Imaging;
using System.Drawing.Drawing2D;

using OpenTK;
using OpenTK.Graphics;
using OpenTK.Graphics.OpenGL;

using Microsoft.Win32;

using System.Net.NetworkInformation;

using RalriFen.model;
using RalriFen.view;
using RalriFen.view.utils;
#endregion

namespace RalriFen.view
{
	public partial class STLSlicerDesigner_PRO : UserControl
	{
        private void Infill_MouseWheel(object sender, MouseEventArgs e)
        {
            // A wheel notch reports a Delta of 120, and the integer division turns each full notch
            // into a step of one. A Delta below 120, such as 60 from a fine-resolution wheel,
            // gives 0 and moves nothing. Scrolling up (positive Delta) lowers the index, the same
            // direction as the Right key in infill_KeyDown. Example: Delta -240 at index 7 gives
            // index 9.
            currentInfillIndex -= (e.Delta / 120);

            // Keeps the index in 0..10, the same bounds infill_KeyDown uses.
            if (currentInfillIndex > 10) { currentInfillIndex = 10; }
            if (currentInfillIndex < 0) { currentInfillIndex = 0; }

            // The handler is detached so the new value is not snapped again and SetUserMode is not
            // called on this path.
            infill.ValueChanged -= infill_ValueChanged;

            infill.Value = STLSlicerXPRO.infillArray[currentInfillIndex];

            infill.ValueChanged += infill_ValueChanged;
        }

        /// <summary>
        /// Fills the controls from slicerKey. When getCustomPreset is true, presetBox is neither
        /// refilled nor reselected. Each detach below is paired with a reattach at the end, so
        /// loading runs no handler cascades and no SetUserMode. A pair left unbalanced would leave
        /// a control silent, or make it fire twice.
        /// </summary>
        private void RegToForm(RegistryKey slicerKey, bool getCustomPreset)
        {
            // Both nozzle combos are detached while they are set, so their handlers don't run
            // during loading.
            soplo1Combo.SelectedIndexChanged -= soplo1Combo_SelectedIndexChanged;
            soplo2Combo.SelectedIndexChanged -= soplo2Combo_SelectedIndexChanged;

            // The stored values are used directly as indexes into NozzlesList, with 30 as the
            // default. They are the numbers FormToReg writes from each selected item's Value.
            int s1 = (int)slicerKey.GetValue("pro_soplo1", 30);
            int s2 = (int)slicerKey.GetValue("pro_soplo2", 30);

            soplo1Combo.SelectedItem = STLSliceClass_X_PRO.NozzlesList[s1];
            soplo2Combo.SelectedItem = STLSliceClass_X_PRO.NozzlesList[s2];

            // The index fields take whatever position each combo ends up at after its item is
            // selected.
            Soplo1Index = soplo1Combo.SelectedIndex;
            Soplo2Index = soplo2Combo.SelectedIndex;

            soplo1Combo.SelectedIndexChanged += soplo1Combo_SelectedIndexChanged;
            soplo2Combo.SelectedIndexChanged += soplo2Combo_SelectedIndexChanged;

            // settingsType_SelectedIndexChanged acts only on index 0, so selecting 1 here neither
            // saves nor raises SettingsChanging.
            settingsType.SelectedIndex = 1;

            if (!getCustomPreset)
            {
                presetBox.SelectedIndexChanged -= presetBox_SelectedIndexChanged;
                // Subkey names are appended to whatever presetBox already holds; nothing here
                // clears it first.
                foreach (var item in slicerKey.GetSubKeyNames())
                {
                    presetBox.Items.Add(item);

                }

                // FormToReg records user mode as Items.Count, one past the last preset, and this
                // check reads it back. Example: with 3 presets a stored 3 gives 3 + 1 > 3, so
                // entry 0 is selected, the text becomes the translated CMBX_TASK_PRESET_USER
                // string and userMode is set. Stored values 0..2 select that preset.
                int presetIndex = (int)slicerKey.GetValue("pro_preset", 0);

                if (presetIndex + 1 > presetBox.Items.Count)
                {
                    presetBox.SelectedIndex = 0;
                    presetBox.Text = Trans.T("CMBX_TASK_PRESET_USER");
                    userMode = true;
                }
                else
                {
                    presetBox.SelectedIndex = presetIndex;
                }
                presetBox.SelectedIndexChanged += presetBox_SelectedIndexChanged;
            }
            customCheckBox.CheckedChanged -= customCheckBox_CheckedChanged;
            infill.ValueChanged -= infill_ValueChanged;
            layerHeight.ValueChanged -= Params_ValueChanged;
            firstLayerHeight.ValueChanged -= Params_ValueChanged;
            sparseInfill.ValueChanged -= Params_ValueChanged;
            support.CheckedChanged -= support_CheckedChanged;
            raft.CheckedChanged -= raft_CheckedChanged;
            soluble.CheckedChanged -= soluble_CheckedChanged;
            optimumCheckBox.CheckedChanged -= optimumCheckBox_CheckedChanged;
            sheatheCheckBox.CheckedChanged -= sheatheCheckBox_CheckedChanged;
            supportSwitch.ValueChanged -= Params_ValueChanged;
            perimWidth.ValueChanged -= Params_ValueChanged;
            infillWidth.ValueChanged -= Params_ValueChanged;
            seamDepth.ValueChanged -= Params_ValueChanged;
            seamGap.ValueChanged -= Params_ValueChanged;
            seamJitter.ValueChanged -= Params_ValueChanged;
            seamAlignment.ValueChanged -= Params_ValueChanged;
            hideSeamInCorners.CheckedChanged -= Params_ValueChanged;
            supportAngle.ValueChanged -= Params_ValueChanged;
            supportDensity.ValueChanged -= Params_ValueChanged;
            xyGap.ValueChanged -= Params_ValueChanged;
            mainxyGap.ValueChanged -= Params_ValueChanged;
            zGap.ValueChanged -= Params_ValueChanged;
            zBand.ValueChanged -= Params_ValueChanged;
            supportInflate.ValueChanged -= Params_ValueChanged;
            interfaceLinesAngle.ValueChanged -= Params_ValueChanged;
            interfaceLinesGap.ValueChanged -= Params_ValueChanged;
            interfaceLineWidth.ValueChanged -= Params_ValueChanged;
            noBrimSkirt.CheckedChanged -= noBrimSkirt_CheckedChanged;
            brim.CheckedChanged -= noBrimSkirt_CheckedChanged;
            skirt.CheckedChanged -= noBrimSkirt_CheckedChanged;
            brimDia.ValueChanged -= Params_ValueChanged;
            brimGap.ValueChanged -= Params_ValueChanged;
            skinWidth.ValueChanged -= Params_ValueChanged;
            perimetersCount.ValueChanged -= Params_ValueChanged;
            infillPattern.SelectedIndexChanged -= Params_ValueChanged;
            externalPerim.ValueChanged -= Params_ValueChanged;
            internalPerim.ValueChanged -= Params_ValueChanged;
            externalInfill.ValueChanged -= Params_ValueChanged;
            internalInfill.ValueChanged -= Params_ValueChanged;

            // pro_infill holds an index into infillArray, not the control's value. An index at or
            // past the array's length falls back to 7.
            currentInfillIndex = (int)slicerKey.GetValue("pro_infill", 7);

            if (currentInfillIndex >= STLSlicerXPRO.infillArray.Length) { currentInfillIndex = 7; }

            infill.Value = STLSlicerXPRO.infillArray[currentInfillIndex];
            // FormToReg stores decimal settings as strings formatted with Main.main.provider, and
            // they are parsed back with the same provider, so saving and loading agree on the
            // decimal separator. The float defaults apply only when a value is absent.
            layerHeight.Value = Convert.ToDecimal(slicerKey.GetValue("pro_layer_height", 0.25f), Main.main.provider);
            firstLayerHeight.Value = Convert.ToDecimal(slicerKey.GetValue("pro_first_layer_height", 0.25f), Main.main.provider);
            sparseInfill.Value = (int)slicerKey.GetValue("pro_sparse_infill", 1);

            // A saved filament name that GetFilamentIndex no longer finds (-1) falls back to the
            // first filament in the list. That name is also the default when nothing is stored.
            filament1Name = (string)slicerKey.GetValue("filament1", Main.main.filament_list[0].Name);
            filament2Name = (string)slicerKey.GetValue("filament2", Main.main.filament_list[0].Name);

            if (Main.main.filament_list.GetFilamentIndex(filament1Name) == -1)
            {
                filament1Name = Main.main.filament_list[0].Name;
            }

            if (Main.main.filament_list.GetFilamentIndex(filament2Name) == -1)
            {
                filament2Name = Main.main.filament_list[0].Name;
            }

            filament1Button.Text = filament1Name;
            filament2Button.Text = filament2Name;

            externalPerim.Value = (int)slicerKey.GetValue("externalPerim", 45);
            internalPerim.Value = (int)slicerKey.GetValue("internalPerim", 45);
            externalInfill.Value = (int)slicerKey.GetValue("externalInfill", 45);
            internalInfill.Value = (int)slicerKey.GetValue("internalInfill", 45);

            perimWidth.Value = Convert.ToDecimal(slicerKey.GetValue("pro_extrusion_width", 0.45f), Main.main.provider);
            infillWidth.Value = Convert.ToDecimal(slicerKey.GetValue("pro_infill_extrusion_width", 0.45f), Main.main.provider);
            
            seamDepth.Value = Convert.ToDecimal(slicerKey.GetValue("pro_seam_depth", 1f), Main.main.provider);
            seamGap.Value = Convert.ToDecimal(slicerKey.GetValue("pro_seam_gap", 0f), Main.main.provider);
            seamJitter.Value = (int)slicerKey.GetValue("pro_seam_jitter", 0);
            seamAlignment.Value = (int)slicerKey.GetValue("pro_seam_alignment", 90);
            // FormToReg saves booleans as text such as "True", which Convert.ToBoolean parses. The
            // defaults are given as strings for the same reason.
            hideSeamInCorners.Checked = Convert.ToBoolean(slicerKey.GetValue("pro_hide_seam", "true"));

            support.Checked = Convert.ToBoolean(slicerKey.GetValue("pro_support", "false"));
            raft.Checked = Convert.ToBoolean(slicerKey.GetValue("pro_raft", "false"));
            soluble.Checked = Convert.ToBoolean(slicerKey.GetValue("pro_soluble", "false"));
            optimumCheckBox.Checked = Convert.ToBoolean(slicerKey.GetValue("pro_optimum", "false"));
            sheatheCheckBox.Checked = Convert.ToBoolean(slicerKey.GetValue("pro_sheathe", "false"));
            // pro_switch holds the SwitchPos value as an int.
            supportSwitch.SwitchPosition = (SwitchPos)slicerKey.GetValue("pro_switch", 0);
            supportDensity.Value = (int)slicerKey.GetValue("pro_support_density", 60);
            supportAngle.Value = (int)slicerKey.GetValue("pro_support_angle", 45);
            interfaceLinesAngle.Value = (int)slicerKey.GetValue("pro_interface_angle", 30);
            zGap.Value = Convert.ToDecimal(slicerKey.GetValue("pro_zgap", 0.03f), Main.main.provider);
            xyGap.Value = Convert.ToDecimal(slicerKey.GetValue("pro_xygap", 0.1f), Main.main.provider);
            mainxyGap.Value = Convert.ToDecimal(slicerKey.GetValue("pro_mainxygap", 0.35f), Main.main.provider);
            zBand.Value = Convert.ToDecimal(slicerKey.GetValue("pro_zband", 1.0f), Main.main.provider);
            interfaceLinesGap.Value = Convert.ToDecimal(slicerKey.GetValue("pro_interface_gap", 0.4f), Main.main.provider);
            interfaceLineWidth.Value = Convert.ToDecimal(slicerKey.GetValue("pro_interface_width", 0.3f), Main.main.provider);
            supportInflate.Value = Convert.ToDecimal(slicerKey.GetValue("pro_support_inflate", 1f), Main.main.provider);

            // pro_adhesion_type is matched against each radio's Tag in adhesionPanel. The default
            // 2 is the tag whose case below enables only brimGap.
            int radioIndex = (int)slicerKey.GetValue("pro_adhesion_type", 2);

            // The matching radio is checked while noBrimSkirt_CheckedChanged is detached, so the
            // brim fields get their enable state from the switch further down.
            var radio = adhesionPanel.WorkingArea.Controls
            .OfType<RadioButton>()
            .FirstOrDefault(r => Convert.ToInt32(r.Tag) == radioIndex);
            radio.Checked = true;

            brimGap.Value = Convert.ToDecimal(slicerKey.GetValue("pro_brim_gap", 2), Main.main.provider);
            brimDia.Value = Convert.ToDecimal(slicerKey.GetValue("pro_brim_dia", 5), Main.main.provider);

            skinWidth.Value = Convert.ToDecimal(slicerKey.GetValue("pro_skin_width", 1.0f), Main.main.provider);
            perimetersCount.Value = Convert.ToDecimal(slicerKey.GetValue("pro_perimeters_count", 2f), Main.main.provider);
            infillPattern.SelectedIndex = (int)slicerKey.GetValue("pro_infill_pattern", 1);

            // customCheckBox is loaded before the support block so that the visibility rules below
            // see its stored state.
            customCheckBox.Checked = Convert.ToBoolean(slicerKey.GetValue("pro_custom_support", "false"));

            // These are the rules in support_CheckedChanged, repeated inline because that handler
            // ends with SetUserMode. With support on, soluble forces spRight and locks
            // switchPanel, and optimum and sheathe are usable only while the panel is locked. With
            // support off, switchPanel stays usable only if raft is checked.
            if (support.Checked)
            {
                customCheckBox.Enabled = true;
                soluble.Enabled = true;
                if (soluble.Checked)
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
            else
            {
                customCheckBox.Enabled = false;
                soluble.Enabled = false;
                optimumCheckBox.Enabled = sheatheCheckBox.Enabled = false;
                if (raft.Checked)
                {
                    switchPanel.Enabled = true;
                }
                else
                {
                    switchPanel.Enabled = false;
                }

            }

            // The density and angle rows show whenever support is on; the eight custom rows need
            // both support and customCheckBox.
            supportDensityLabel.Visible = supportDensity.Visible = support.Checked;
            supportAngleLabel.Visible = supportAngle.Visible = support.Checked;

            zGapLabel.Visible = zGap.Visible = support.Checked & customCheckBox.Checked;
            mainxyGapLabel.Visible = mainxyGap.Visible = support.Checked & customCheckBox.Checked;
            xyGapLabel.Visible = xyGap.Visible = support.Checked & customCheckBox.Checked;
            zBandLabel.Visible = zBand.Visible = support.Checked & customCheckBox.Checked;
            supportInflateLabel.Visible = supportInflate.Visible = support.Checked & customCheckBox.Checked;
            interfaceLinesAngleLabel.Visible = interfaceLinesAngle.Visible = support.Checked & customCheckBox.Checked;
            interfaceLinesGapLabel.Visible = interfaceLinesGap.Visible = support.Checked & customCheckBox.Checked;
            interfaceLineWidthLabel.Visible = interfaceLineWidth.Visible = support.Checked & customCheckBox.Checked;
            
            if (support.Checked & customCheckBox.Checked)
            {
                supportBack.Height = 670;
            }
            else if (support.Checked)
            {
                supportBack.Height = 310;
            }
            else
            {
                supportBack.Height = 210;
            }
            // supportBack height is 670 with custom support, 310 with plain support, or 210 with
            // none, and supportBackOffset is then taken off (the density and angle rows are
            // lifted once, in the constructor).
            supportBack.Height -= supportBackOffset;

            // Tag 0 disables both brim fields, 1 enables only brimDia and 2 enables only brimGap,
            // the same mapping as noBrimSkirt_CheckedChanged.
            switch (radioIndex)
            {
                case 0: brimDia.Enabled = brimGap.Enabled = false;break;
                case 1: brimDia.Enabled = true; brimGap.Enabled = false; break;
                case 2: brimDia.Enabled = false; brimGap.Enabled = true;break;
            }

            // Reattaches every handler detached above, now that all values are in place.
            customCheckBox.CheckedChanged += customCheckBox_CheckedChanged;
            externalPerim.ValueChanged += Params_ValueChanged;
            internalPerim.ValueChanged += Params_ValueChanged;
            externalInfill.ValueChanged += Params_ValueChanged;
            internalInfill.ValueChanged += Params_ValueChanged;
            infill.ValueChanged += infill_ValueChanged;
            layerHeight.ValueChanged += Params_ValueChanged;
            firstLayerHeight.ValueChanged += Params_ValueChanged;
            sparseInfill.ValueChanged += Params_ValueChanged;
            support.CheckedChanged += support_CheckedChanged;
            raft.CheckedChanged += raft_CheckedChanged;
            soluble.CheckedChanged += soluble_CheckedChanged;
            optimumCheckBox.CheckedChanged += optimumCheckBox_CheckedChanged;
            sheatheCheckBox.CheckedChanged += sheatheCheckBox_CheckedChanged;
            supportSwitch.ValueChanged += Params_ValueChanged;
            perimWidth.ValueChanged += Params_ValueChanged;
            infillWidth.ValueChanged += Params_ValueChanged;
            seamDepth.ValueChanged += Params_ValueChanged;
            seamGap.ValueChanged += Params_ValueChanged;
            seamJitter.ValueChanged += Params_ValueChanged;
            seamAlignment.ValueChanged += Params_ValueChanged;
            hideSeamInCorners.CheckedChanged += Params_ValueChanged;
            supportAngle.ValueChanged += Params_ValueChanged;
            supportDensity.ValueChanged += Params_ValueChanged;
            xyGap.ValueChanged += Params_ValueChanged;
            mainxyGap.ValueChanged += Params_ValueChanged;
            zGap.ValueChanged += Params_ValueChanged;
            zBand.ValueChanged += Params_ValueChanged;
            supportInflate.ValueChanged += Params_ValueChanged;
            interfaceLinesAngle.ValueChanged += Params_ValueChanged;
            interfaceLinesGap.ValueChanged += Params_ValueChanged;
            interfaceLineWidth.ValueChanged += Params_ValueChanged;
            noBrimSkirt.CheckedChanged += noBrimSkirt_CheckedChanged;
            brim.CheckedChanged += noBrimSkirt_CheckedChanged;
            skirt.CheckedChanged += noBrimSkirt_CheckedChanged;
            brimDia.ValueChanged += Params_ValueChanged;
            brimGap.ValueChanged += Params_ValueChanged;
            skinWidth.ValueChanged += Params_ValueChanged;
            perimetersCount.ValueChanged += Params_ValueChanged;
            infillPattern.SelectedIndexChanged += Params_ValueChanged;
        }

        /// <summary>
        /// Writes the form back to slicerKey under the keys RegToForm reads. When setCustomPreset
        /// is true, pro_preset is left untouched. Integers go in as registry numbers and booleans
        /// as their string form.
        /// </summary>
        private void FormToReg(RegistryKey slicerKey, bool setCustomPreset)
        {
            if (!setCustomPreset)
            {
                int preset;
                // In user mode the stored index is Items.Count, one past the last preset, which
                // RegToForm turns back into user mode.
                if (userMode)
                {
                    preset = presetBox.Items.Count;
                }
                else
                {
                    preset = presetBox.SelectedIndex;
                }

                slicerKey.SetValue("pro_preset", preset);
            }

            // Stores each selected nozzle item's Value; RegToForm later uses it as an index into
            // NozzlesList.
            slicerKey.SetValue("pro_soplo1", (soplo1Combo.SelectedItem as CustomComboBoxItem).Value);
            slicerKey.SetValue("pro_soplo2", (soplo2Combo.SelectedItem as CustomComboBoxItem).Value);

            // The stored value is the infill index, not the control's value; RegToForm maps it
            // back through infillArray.
            slicerKey.SetValue("pro_infill", currentInfillIndex);

            // "F" writes fixed-point text using the provider's default number of decimal places.
            // With two places, 0.456 would be saved as "0.46", so finer values do not survive a
            // save.
            slicerKey.SetValue("pro_layer_height", layerHeight.Value.ToString("F", Main.main.provider));
            slicerKey.SetValue("pro_first_layer_height", firstLayerHeight.Value.ToString("F", Main.main.provider));
            slicerKey.SetValue("pro_sparse_infill", (int)sparseInfill.Value);

            slicerKey.SetValue("pro_extrusion_width", perimWidth.Value.ToString("F", Main.main.provider));
            slicerKey.SetValue("pro_infill_extrusion_width", infillWidth.Value.ToString("F", Main.main.provider));
            slicerKey.SetValue("pro_seam_depth", seamDepth.Value.ToString("F", Main.main.provider));
            slicerKey.SetValue("pro_seam_gap", seamGap.Value.ToString("F", Main.main.provider));
            slicerKey.SetValue("pro_seam_jitter", (int)seamJitter.Value);
            slicerKey.SetValue("pro_seam_alignment", (int)seamAlignment.Value);
            slicerKey.SetValue("pro_hide_seam", hideSeamInCorners.Checked);
            slicerKey.SetValue("pro_custom_support", customCheckBox.Checked);

            slicerKey.SetValue("pro_support", support.Checked);
            slicerKey.SetValue("pro_raft", raft.Checked);
            slicerKey.SetValue("pro_soluble", soluble.Checked);
            slicerKey.SetValue("pro_optimum", optimumCheckBox.Checked);
            slicerKey.SetValue("pro_sheathe", sheatheCheckBox.Checked);

            slicerKey.SetValue("pro_switch", (int)supportSwitch.SwitchPosition);
            slicerKey.SetValue("pro_support_density", (int)supportDensity.Value);
            slicerKey.SetValue("pro_support_angle", (int)supportAngle.Value);
            slicerKey.SetValue("pro_interface_angle", (int)interfaceLinesAngle.Value);

            slicerKey.SetValue("pro_zgap", zGap.Value.ToString("F", Main.main.provider));
            slicerKey.SetValue("pro_xygap", xyGap.Value.ToString("F", Main.main.provider));
            slicerKey.SetValue("pro_mainxygap", mainxyGap.Value.ToString("F", Main.main.provider));
            slicerKey.SetValue("pro_zband", zBand.Value.ToString("F", Main.main.provider));
            slicerKey.SetValue("pro_interface_gap", interfaceLinesGap.Value.ToString("F", Main.main.provider));
            slicerKey.SetValue("pro_interface_width", interfaceLineWidth.Value.ToString("F", Main.main.provider));
            slicerKey.SetValue("pro_support_inflate", supportInflate.Value.ToString("F", Main.main.provider));

            // The adhesion type saved is the Tag of whichever radio in adhesionPanel is checked.
            var radio = adhesionPanel.WorkingArea.Controls
            .OfType<RadioButton>()
            .FirstOrDefault(r => r.Checked);
            slicerKey.SetValue("pro_adhesion_type", Convert.ToInt32(radio.Tag));

            slicerKey.SetValue("pro_brim_gap", brimGap.Value.ToString("F", Main.main.provider));
            slicerKey.SetValue("pro_brim_dia", brimDia.Value.ToString("F", Main.main.provider));

            slicerKey.SetValue("pro_skin_width", skinWidth.Value.ToString("F", Main.main.provider));
            slicerKey.SetValue("pro_perimeters_count", perimetersCount.Value.ToString("F", Main.main.provider));
            slicerKey.SetValue("pro_infill_pattern", infillPattern.SelectedIndex);

            slicerKey.SetValue("filament1", filament1Name);
            slicerKey.SetValue("filament2", filament2Name);

            slicerKey.SetValue("externalPerim", (int)externalPerim.Value);
            slicerKey.SetValue("internalPerim", (int)internalPerim.Value);
            slicerKey.SetValue("externalInfill", (int)externalInfill.Value);
            slicerKey.SetValue("internalInfill", (int)internalInfill.Value);
        }

        /// <summary>
        /// Raises ControlClosing; the null check skips the call when no handler is attached.
        /// </summary>
        protected virtual void OnControlClosing(EventArgs e)
        {
            if (ControlClosing != null)
            {
                ControlClosing(this, e);
            }
        }

        /// <summary>
        /// Raises ProSliceStarting the same way, passing the caller's ProSliceEventArgs through
        /// unchanged.
        /// </summary>
        protected virtual void OnProSliceStarting(ProSliceEventArgs e)
        {
            if (ProSliceStarting != null)
            {
                ProSliceStarting(this, e);
            }
        }

        /// <summary>
        /// Raises SettingsChanging with the settings-type index; settingsType_SelectedIndexChanged
        /// only ever passes 0.
        /// </summary>
        protected virtual void OnSettingsChanging(int sType)
        {
            if (SettingsChanging != null)
            {
                SettingsChanging(this, sType);
            }
        }

        /// <summary>
        /// Shows the hover image; closeBtn_MouseLeave puts the normal one back.
        /// </summary>
        private void closeBtn_MouseEnter(object sender, EventArgs e)
        {
            closeBtn.BackgroundImage = Properties.Resources._12_knopka_zakrit_navedenie;
        }
        private void closeBtn_MouseLeave(object sender, EventArgs e)
        {
            closeBtn.BackgroundImage = Properties.Resources._11_knopka_zakrit;
        }

        /// <summary>
        /// Shows the hover image; startSliceBtn_MouseLeave puts the normal one back.
        /// </summary>
        private void startSliceBtn_MouseEnter(object sender, EventArgs e)
        {
            startSliceBtn.BackgroundImage = Properties.Resources._24_knopka_podgotovit__navedenie;
        }

        
        /// <summary>
        /// Settings are written to regKey before ControlClosing is raised, so a handler that reads
        /// regKey sees the current values.
        /// </summary>
        private void closeBtn_Click(object sender, EventArgs e)
        {
            FormToReg(regKey, false);
            OnControlClosing(new EventArgs());
        }

        /// <summary>
        /// Only a switch to index 0 saves and raises SettingsChanging; index 1, which RegToForm
        /// sets, does nothing here.
        /// </summary>
        private void settingsType_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (settingsType.SelectedIndex == 0)
            {
                FormToReg(regKey, false);
                OnSettingsChanging(settingsType.SelectedIndex);
            }
        }

        /// <summary>
        /// Left raises currentInfillIndex and Right lowers it, clamped to 10 and 0, matching the
        /// wheel direction. Because the value is written with infill_ValueChanged detached, this
        /// path does not call SetUserMode.
        /// </summary>
        private void infill_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Left)
            {
                currentInfillIndex++;
                if (currentInfillIndex > 10) { currentInfillIndex = 10; }

                infill.ValueChanged -= infill_ValueChanged;
                infill.Value = STLSlicerXPRO.infillArray[currentInfillIndex];
                infill.ValueChanged += infill_ValueChanged;
            }

            if (e.KeyCode == Keys.Right)
            {
                currentInfillIndex--;
                if (currentInfillIndex < 0) { currentInfillIndex = 0; }

                infill.ValueChanged -= infill_ValueChanged;
                infill.Value = STLSlicerXPRO.infillArray[currentInfillIndex];
                infill.ValueChanged += infill_ValueChanged;
            }
        }

        /// <summary>
        /// Runs when the value is edited directly: it calls SetUserMode, then snaps the value to
        /// the nearest infillArray entry. The strict &lt; keeps the first of two equally close
        /// entries. Because minDiff starts at 255, if no entry lies within 255 the index keeps its
        /// previous value. Example with entries 20 and 25: 22 snaps to 20, 23 to 25, and 22.5 to
        /// 20.
        /// </summary>
        private void infill_ValueChanged(object sender, EventArgs e)
        {
            SetUserMode();

            float minDiff = 255;

            for (int i = 0; i < STLSlicerXPRO.infillArray.Length; i++)
            {
                float diff = Math.Abs((float)infill.Value - STLSlicerXPRO.infillArray[i]);
                if (diff < minDiff)
                {
                    minDiff = diff;
                    currentInfillIndex = i;
                }
            }

            // The snapped value is written with the handler detached, so this handler does not run
            // again on its own change.
            infill.ValueChanged -= infill_ValueChanged;

            infill.Value = STLSlicerXPRO.infillArray[currentInfillIndex];

            infill.ValueChanged += infill_ValueChanged;
        }

        /// <summary>
        /// Reapplies the support enable, visibility and panel-height rules whenever support
        /// toggles, the same rules RegToForm applies on load, then calls SetUserMode.
        /// </summary>
        private void support_CheckedChanged(object sender, EventArgs e)
        {
            if (support.Checked)
            {
                customCheckBox.Enabled = true;
                soluble.Enabled = true;
                if (soluble.Checked)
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
            else
            {
                customCheckBox.Enabled = false;
                soluble.Enabled = false;
                optimumCheckBox.Enabled = sheatheCheckBox.Enabled = false;
                if (raft.Checked)
                {
                    switchPanel.Enabled = true;
                }
                else
                {
                    switchPanel.Enabled = false;
                }

            }

            supportDensityLabel.Visible = supportDensity.Visible = support.Checked;
            supportAngleLabel.Visible = supportAngle.Visible = support.Checked;

            zGapLabel.Visible = zGap.Visible = support.Checked & customCheckBox.Checked;
            mainxyGapLabel.Visible = mainxyGap.Visible = support.Checked & customCheckBox.Checked;
            xyGapLabel.Visible = xyGap.Visible = support.Checked & customCheckBox.Checked;
            zBandLabel.Visible = zBand.Visible = support.Checked & customCheckBox.Checked;
            supportInflateLabel.Visible = supportInflate.Visible = support.Checked & customCheckBox.Checked;
            interfaceLinesAngleLabel.Visible = interfaceLinesAngle.Visible = support.Checked & customCheckBox.Checked;
            interfaceLinesGapLabel.Visible = interfaceLinesGap.Visible = support.Checked & customCheckBox.Checked;
            interfaceLineWidthLabel.Visible = interfaceLineWidth.Visible = support.Checked & customCheckBox.Checked;

            if (support.Checked & customCheckBox.Checked)
            {
                supportBack.Height = 670;
            }
            else if (support.Checked)
            {
                supportBack.Height = 310;
            }
            else
            {
                supportBack.Height = 210;
            }
            supportBack.Height -= supportBackOffset;

            SetUserMode();
        }

        private void soluble_CheckedChanged(object sender, EventArgs e)
        {
            // Looks up default support density and angle in SupportTypes by nozzle 1's Value and
            // the soluble state. Writing them goes through those controls' attached change
            // handlers.
            SupportParamsClass spc = STLSliceClass_X_PRO.SupportTypes[(soplo1Combo.SelectedItem as CustomComboBoxItem).Value][soluble.Checked];
            supportDensity.Value = spc.SupportDensity;
            supportAngle.Value = spc.SupportAngle;

            // Turning soluble on checks sheathe, forces the switch to spRight and locks
            // switchPanel. Turning it off clears sheathe and optimum and unlocks the panel. In
            // both cases optimum and sheathe are usable only while the panel is locked.
            if (soluble.Checked)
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
            optimumCheckBox.Enabled = sheatheCheckBox.Enabled = !switchPanel.Enabled;

            SetUserMode();
        }

        private void startSliceBtn_MouseLeave(object sender, EventArgs e)
        {
            startSliceBtn.BackgroundImage = Properties.Resources._24_knopka_podgotovit_;
        }

        private void presetBox_MouseDown(object sender, MouseEventArgs e)
        {
            
        }

        /// <summary>
        /// Turning raft on unlocks switchPanel unless soluble is both enabled and checked, which
        /// keeps soluble's spRight lock in place. Turning raft off locks the panel only when
        /// support is off, because with support on the panel follows support's rules. Optimum and
        /// sheathe enable states are not touched here.
        /// </summary>
        private void raft_CheckedChanged(object sender, EventArgs e)
        {
            if (raft.Checked)
            {
                if(!soluble.Enabled || !soluble.Checked)
                {
                    switchPanel.Enabled = true;
                }
                
            }
            else
            {
                if (!support.Checked)
                {
                    switchPanel.Enabled = false;
                }
            }

            SetUserMode();
        }

        /// <summary>
        /// Shared by the three adhesion radios, with the case chosen by the sender's Tag. Checked
        /// is not tested, so this also runs for a radio that is being unchecked.
        /// </summary>
        private void noBrimSkirt_CheckedChanged(object sender, EventArgs e)
        {
            int id = Convert.ToInt32((sender as RadioButton).Tag);

            switch (id)
            {
                case 0: brimDia.Enabled = brimGap.Enabled = false; break;
                case 1: brimDia.Enabled = true; brimGap.Enabled = false; break;
                case 2: brimDia.Enabled = false; brimGap.Enabled = true; break;
            }

            SetUserMode();
        }
	}
}
