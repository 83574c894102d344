/*
 * Event handlers for the slicer settings panel. They collect the control values into a
 * ProSliceEventArgs and raise OnProSliceStarting. They also apply built-in presets from
 * STLSliceClass_X_PRO.PresetTypes, and save, load and delete user presets stored as registry
 * subkeys of slicerKey. The preset list holds four built-in entries at indices 0–3, followed by
 * the saved subkey names. The shared userMode flag is set by SetUserMode when a setting is edited;
 * while it is set, a preset or soplo change first asks for confirmation. Change handlers are
 * detached around programmatic writes so those writes don't re-enter handlers or count as user
 * edits.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using Microsoft.Win32;
using RalriFen.model;
using RalriFen.view.utils;
using RalriFen.Properties;

namespace RalriFen.view
{
    public partial class STLSlicerXPRO_PRO : UserControl
    {
        /// <summary>
        /// Before building the arguments, the form is written to slicerKey through FormToReg with
        /// false, so the settings a slice runs with are persisted before the event fires.
        /// </summary>
        private void startSliceBtn_Click(object sender, EventArgs e)
        {
            FormToReg(slicerKey, false);
            ProSliceEventArgs args = new ProSliceEventArgs();
            args.PrinterType = PrinterType;
            // Each soplo combo's selected CustomComboBoxItem supplies its Value: slot 0 comes from
            // the first combo and slot 1 from the second.
            args.SoplosType[0] = (soplo1Combo.SelectedItem as CustomComboBoxItem).Value;
            args.SoplosType[1] = (soplo2Combo.SelectedItem as CustomComboBoxItem).Value;
            args.LayerHeight = (float)layerHeight.Value;
            args.FirstLayerHeight = (float)firstLayerHeight.Value;
            args.SparseInfill = (int)sparseInfill.Value;
            // Infill carries the index held in currentInfillIndex, not the infill control's value;
            // presetBox_SelectedIndexChanged derives the displayed value from that index through
            // STLSlicerXPRO.infillArray.
            args.Infill = currentInfillIndex;
            args.PerimWidth = (float)perimWidth.Value;
            args.InfillWidth = (float)infillWidth.Value;
            args.SeamDepth = (float)seamDepth.Value;
            args.SeamGap = (float)seamGap.Value;
            args.SeamJitter = (int)seamJitter.Value;
            args.SeamAlignment = seamAlignment.Value;
            args.SeamHide = hideSeamInCorners.Checked;
            args.Support = support.Checked;
            // This flag and the next two are true only when the box is both checked and enabled,
            // so a box left checked but disabled by a preset sends false.
            args.Soluble = soluble.Checked && soluble.Enabled;
            args.Optimum = optimumCheckBox.Checked && optimumCheckBox.Enabled;
            args.Sheathe = sheatheCheckBox.Checked && sheatheCheckBox.Enabled;
            args.Raft = raft.Checked;
            // The switch position is shifted by one, so position 0 sends 1 and position 1 sends 2.
            args.SupportSoplo = (int)supportSwitch.SwitchPosition + 1;
            args.SupportDensity = (int)supportDensity.Value;
            args.SupportAngle = (int)supportAngle.Value;
            args.CustomSupport = customCheckBox.Enabled && customCheckBox.Checked;
            // With custom support active, the eight gap and interface values come from the
            // controls. Otherwise, if support is on, they come from the stored table. With support
            // off they are not assigned here.
            if (customCheckBox.Enabled && customCheckBox.Checked)
            {
                args.ZGap = (float)zGap.Value;
                args.MainXYGap = (float)mainxyGap.Value;
                args.ZBand = (float)zBand.Value;
                args.SupportInflate = (float)supportInflate.Value;
                args.InterfaceLinesAngle = (int)interfaceLinesAngle.Value;
                args.InterfaceLinesWidth = (float)interfaceLineWidth.Value;
                args.InterfaceLinesGap = (float)interfaceLinesGap.Value;
                args.XYGap = (float)xyGap.Value;
            }
            else if (support.Checked)
            {
                // SupportTypes is indexed by the first combo's Value and then by the Soluble flag,
                // so soluble and non-soluble support use separate parameter sets for the same
                // soplo. args.Soluble has to be assigned above before this lookup reads it.
                var supportParameters = STLSliceClass_X_PRO.SupportTypes[(soplo1Combo.SelectedItem as CustomComboBoxItem).Value][args.Soluble];
                args.ZGap = (float)supportParameters.ZGap;
                args.MainXYGap = (float)supportParameters.MainXYGap;
                args.ZBand = (float)supportParameters.ZBand;
                args.SupportInflate = (float)supportParameters.SupportInflate;
                args.InterfaceLinesAngle = supportParameters.InterfaceLinesAngle;
                args.InterfaceLinesWidth = (float)supportParameters.InterfaceLineWidth;
                args.InterfaceLinesGap = (float)supportParameters.InterfaceLinesGap;
                args.XYGap = (float)supportParameters.XYGap;
            }
            // The adhesion type is the Tag of the first checked radio button in adhesionPanel's
            // working area, converted to int.
            var rChecked = adhesionPanel.WorkingArea.Controls.OfType<RadioButton>().FirstOrDefault(r => r.Checked);
            args.AdhesionType = Convert.ToInt32(rChecked.Tag);
            args.BrimGap = (float)brimGap.Value;
            args.BrimDia = (float)brimDia.Value;
            args.SkinWidth = (float)skinWidth.Value;
            args.PerimetersCount = (float)perimetersCount.Value;
            args.InfillPattern = infillPattern.SelectedIndex;
            // Raised only after every field is filled, so subscribers receive the finished
            // argument object.
            OnProSliceStarting(args);
        }

        /// <summary>
        /// Index 0–3 applies a built-in preset for the current first soplo. Any other index loads
        /// the saved registry preset with that name. When values have been edited (userMode), the
        /// user confirms first.
        /// </summary>
        private void presetBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (userMode)
            {
                var result = MessageBox.Show(Trans.T("MB_PRESET_CAN_CHANGE"), Trans.T("MB_WARNING_CAPTION"), MessageBoxButtons.YesNo, MessageBoxIcon.Warning);
                if (result == DialogResult.No)
                {
                    // Answering No puts the user label back in the box and leaves the values
                    // untouched; userMode stays true, so the next change prompts again.
                    presetBox.Text = Trans.T("CMBX_TASK_PRESET_USER");
                    return;
                }
            }
            // Cleared before any value is written, so the preset being applied is not treated as a
            // user edit.
            userMode = false;
            if (presetBox.SelectedIndex < 4)
            {
                #region свичим
                // Every change handler is detached before the preset values are written, because
                // each write would otherwise raise its handler. The optimum, sheathe and custom
                // handlers call SetUserMode, and the optimum handler also flips sheatheCheckBox,
                // so left attached they would undo the preset as it is applied.
                infill.ValueChanged -= infill_ValueChanged;
                layerHeight.ValueChanged -= layerHeight_ValueChanged;
                firstLayerHeight.ValueChanged -= firstLayerHeight_ValueChanged;
                sparseInfill.ValueChanged -= sparseInfill_ValueChanged;

                support.CheckedChanged -= support_CheckedChanged;
                raft.CheckedChanged -= raft_CheckedChanged;
                soluble.CheckedChanged -= soluble_CheckedChanged;
                optimumCheckBox.CheckedChanged -= optimumCheckBox_CheckedChanged;
                sheatheCheckBox.CheckedChanged -= sheatheCheckBox_CheckedChanged;
                supportSwitch.ValueChanged -= supportSwitch_ValueChanged;
                customCheckBox.CheckedChanged -= customCheckBox_CheckedChanged;

                perimWidth.ValueChanged -= perimWidth_ValueChanged;
                infillWidth.ValueChanged -= infillWidth_ValueChanged;

                seamDepth.ValueChanged -= seamDepth_ValueChanged;
                seamGap.ValueChanged -= seamGap_ValueChanged;
                seamJitter.ValueChanged -= seamJitter_ValueChanged;
                seamAlignment.ValueChanged -= seamAlignment_ValueChanged;
                hideSeamInCorners.CheckedChanged -= hideSeamInCorners_CheckedChanged;

                supportAngle.ValueChanged -= supportAngle_ValueChanged;
                supportDensity.ValueChanged -= supportDensity_ValueChanged;
                xyGap.ValueChanged -= xyGap_ValueChanged;
                mainxyGap.ValueChanged -= mainxyGap_ValueChanged;
                zGap.ValueChanged -= zGap_ValueChanged;
                zBand.ValueChanged -= zBand_ValueChanged;
                supportInflate.ValueChanged -= supportInflate_ValueChanged;
                interfaceLinesAngle.ValueChanged -= interfaceLinesAngle_ValueChanged;
                interfaceLinesGap.ValueChanged -= interfaceLinesGap_ValueChanged;
                interfaceLineWidth.ValueChanged -= interfaceLineWidth_ValueChanged;

                noBrimSkirt.CheckedChanged -= noBrimSkirt_CheckedChanged;
                brim.CheckedChanged -= noBrimSkirt_CheckedChanged;
                skirt.CheckedChanged -= noBrimSkirt_CheckedChanged;

                brimDia.ValueChanged -= brimDia_ValueChanged;
                brimGap.ValueChanged -= brimGap_ValueChanged;

                skinWidth.ValueChanged -= skinWidth_ValueChanged;
                perimetersCount.ValueChanged -= perimetersCount_ValueChanged;

                infillPattern.SelectedIndexChanged -= infillPattern_SelectedIndexChanged;
                #endregion
                // The built-in row is chosen by the first combo's Value and the preset index,
                // which is 0–3 in this branch.
                PresetParamsClass preset = STLSliceClass_X_PRO.PresetTypes[(soplo1Combo.SelectedItem as CustomComboBoxItem).Value][presetBox.SelectedIndex];
                seamDepth.Value = preset.SeamDepth;
                seamGap.Value = preset.SeamGap;
                seamJitter.Value = preset.SeamJitter;
                seamAlignment.Value = preset.SeamAlignment;
                hideSeamInCorners.Checked = preset.HideSeamInCornersChecked;

                skirt.Checked = preset.SkirtChecked;
                brimGap.Enabled = preset.BrimGapEnabled;
                brimDia.Enabled = preset.BrimDiaEnabled;
                brimGap.Value = preset.BrimGap;

                infillPattern.SelectedIndex = preset.InfillPattern;
                layerHeight.Value = preset.LayerHeight;
                firstLayerHeight.Value = preset.FirstLayerHeight;
                perimWidth.Value = preset.PerimWidth;
                infillWidth.Value = preset.InfillWidth;
                skinWidth.Value = preset.SkinWidth;
                perimetersCount.Value = preset.PerimetersCount;
                sparseInfill.Value = preset.SparseInfill;
                // Assigned before infill.Value below, which reads infillArray at this index.
                currentInfillIndex = preset.InfillIndex;                

                support.Checked = preset.SupportChecked;
                raft.Checked = preset.RaftChecked;
                soluble.Checked = preset.SolubleChecked;
                soluble.Enabled = preset.SolubleEnabled;
                customCheckBox.Checked = preset.CustomSupportChecked;
                customCheckBox.Enabled = preset.CustomSupportEnabled;
                optimumCheckBox.Checked = preset.OptimumCheckBoxChecked;
                optimumCheckBox.Enabled = preset.OptimumCheckBoxEnabled;
                sheatheCheckBox.Checked = preset.SheatheCheckBoxChecked;
                sheatheCheckBox.Enabled = preset.SheatheCheckBoxEnabled;
                switchPanel.Enabled = preset.SwitchPanelEnabled;
                supportSwitch.SwitchPosition = preset.SupportSwitch;

                // The displayed infill follows the preset's index: for example, InfillIndex 2
                // shows infillArray[2].
                infill.Value = STLSlicerXPRO.infillArray[currentInfillIndex];

                // Density and angle always come from the non-soluble (false) entry, whatever
                // soluble was just set to.
                var supportParams = STLSliceClass_X_PRO.SupportTypes[(soplo1Combo.SelectedItem as CustomComboBoxItem).Value][false];
                supportDensity.Value = supportParams.SupportDensity;
                supportAngle.Value = supportParams.SupportAngle;

                // Density and angle are shown whenever support is on; the eight custom fields only
                // when support and custom are both on. customCheckBox_CheckedChanged applies the
                // same rules, so both places must change together.
                supportDensityLabel.Visible = supportDensity.Visible = support.Checked;
                supportAngleLabel.Visible = supportAngle.Visible = support.Checked;
                zGapLabel.Visible = zGap.Visible =
                    mainxyGapLabel.Visible = mainxyGap.Visible =
                        xyGapLabel.Visible = xyGap.Visible =
                            zBandLabel.Visible = zBand.Visible =
                                supportInflateLabel.Visible = supportInflate.Visible =
                                    interfaceLinesAngleLabel.Visible = interfaceLinesAngle.Visible =
                                        interfaceLinesGapLabel.Visible = interfaceLinesGap.Visible =
                                            interfaceLineWidthLabel.Visible = interfaceLineWidth.Visible =
                                                support.Checked && customCheckBox.Checked;
                // One of three base heights is chosen and supportBackOffset is subtracted from it.
                // For example, support on without custom gives 310 minus the offset.
                if (support.Checked && customCheckBox.Checked)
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

                #region свичим
                // Reattaches exactly the set detached above; a handler missing here would stop
                // reacting to user edits after the first preset is applied.
                infill.ValueChanged += infill_ValueChanged;
                layerHeight.ValueChanged += layerHeight_ValueChanged;
                firstLayerHeight.ValueChanged += firstLayerHeight_ValueChanged;
                sparseInfill.ValueChanged += sparseInfill_ValueChanged;

                support.CheckedChanged += support_CheckedChanged;
                raft.CheckedChanged += raft_CheckedChanged;
                soluble.CheckedChanged += soluble_CheckedChanged;
                customCheckBox.CheckedChanged += customCheckBox_CheckedChanged;
                optimumCheckBox.CheckedChanged += optimumCheckBox_CheckedChanged;
                sheatheCheckBox.CheckedChanged += sheatheCheckBox_CheckedChanged;
                supportSwitch.ValueChanged += supportSwitch_ValueChanged;

                perimWidth.ValueChanged += perimWidth_ValueChanged;
                infillWidth.ValueChanged += infillWidth_ValueChanged;

                seamDepth.ValueChanged += seamDepth_ValueChanged;
                seamGap.ValueChanged += seamGap_ValueChanged;
                seamJitter.ValueChanged += seamJitter_ValueChanged;
                seamAlignment.ValueChanged += seamAlignment_ValueChanged;
                hideSeamInCorners.CheckedChanged += hideSeamInCorners_CheckedChanged;

                supportAngle.ValueChanged += supportAngle_ValueChanged;
                supportDensity.ValueChanged += supportDensity_ValueChanged;
                xyGap.ValueChanged += xyGap_ValueChanged;
                mainxyGap.ValueChanged += mainxyGap_ValueChanged;
                zGap.ValueChanged += zGap_ValueChanged;
                zBand.ValueChanged += zBand_ValueChanged;
                supportInflate.ValueChanged += supportInflate_ValueChanged;
                interfaceLinesAngle.ValueChanged += interfaceLinesAngle_ValueChanged;
                interfaceLinesGap.ValueChanged += interfaceLinesGap_ValueChanged;
                interfaceLineWidth.ValueChanged += interfaceLineWidth_ValueChanged;

                noBrimSkirt.CheckedChanged += noBrimSkirt_CheckedChanged;
                brim.CheckedChanged += noBrimSkirt_CheckedChanged;
                skirt.CheckedChanged += noBrimSkirt_CheckedChanged;

                brimDia.ValueChanged += brimDia_ValueChanged;
                brimGap.ValueChanged += brimGap_ValueChanged;

                skinWidth.ValueChanged += skinWidth_ValueChanged;
                perimetersCount.ValueChanged += perimetersCount_ValueChanged;

                infillPattern.SelectedIndexChanged += infillPattern_SelectedIndexChanged;
                #endregion
            }
            else
            {
                // CreateSubKey opens the named subkey, or creates an empty one if it is absent.
                // RegToForm with true then loads its values into the controls.
                RegistryKey userKey = slicerKey.CreateSubKey(presetBox.SelectedItem.ToString());
                RegToForm(userKey, true);
            }
        }

        /// <summary>
        /// An accepted change stores the index, mirrors it into the second combo and reapplies the
        /// preset for the new soplo. A declined change restores the previous index.
        /// </summary>
        private void soplo1Combo_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (userMode)
            {
                var result = MessageBox.Show(Trans.T("MB_PRESET_CAN_CHANGE"), Trans.T("MB_WARNING_CAPTION"), MessageBoxButtons.YesNo, MessageBoxIcon.Warning);
                if (result == DialogResult.No)
                {
                    // Detached so restoring Soplo1Index, the last accepted index, does not run
                    // this handler again and prompt a second time.
                    soplo1Combo.SelectedIndexChanged -= soplo1Combo_SelectedIndexChanged;
                    soplo1Combo.SelectedIndex = Soplo1Index;
                    soplo1Combo.SelectedIndexChanged += soplo1Combo_SelectedIndexChanged;
                    return;
                }
            }
            Soplo1Index = soplo1Combo.SelectedIndex;
            // Both combos are kept on the same index. The other combo's handler is detached so the
            // two handlers don't call each other back and forth.
            soplo2Combo.SelectedIndexChanged -= soplo2Combo_SelectedIndexChanged;
            soplo2Combo.SelectedIndex = soplo1Combo.SelectedIndex;
            soplo2Combo.SelectedIndexChanged += soplo2Combo_SelectedIndexChanged;
            userMode = false;
            // The box text is compared with the four translated built-in names. When a built-in
            // preset is shown, its handler is called directly so the values are reloaded for the
            // new soplo. userMode is already false, so no prompt appears.
            if (presetBox.Text == Trans.T("CMBX_TASK_PRESET_DRAFT") || presetBox.Text == Trans.T("CMBX_TASK_PRESET_STANDART") || presetBox.Text == Trans.T("CMBX_TASK_PRESET_QUALITY") || presetBox.Text == Trans.T("CMBX_TASK_PRESET_STRONG"))
            {
                presetBox_SelectedIndexChanged(null, null);
            }
            else
            {
                // Any other text, such as a saved preset or the user label, switches to the second
                // built-in entry. The resulting selection change runs
                // presetBox_SelectedIndexChanged, which applies that preset.
                presetBox.SelectedIndex = 1;
            }
        }

        /// <summary>
        /// Mirrors soplo1Combo_SelectedIndexChanged with the roles swapped: Soplo2Index is the
        /// restore point, and the first combo is synced to this one.
        /// </summary>
        private void soplo2Combo_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (userMode)
            {
                var result = MessageBox.Show(Trans.T("MB_PRESET_CAN_CHANGE"), Trans.T("MB_WARNING_CAPTION"), MessageBoxButtons.YesNo, MessageBoxIcon.Warning);
                if (result == DialogResult.No)
                {
                    soplo2Combo.SelectedIndexChanged -= soplo2Combo_SelectedIndexChanged;
                    soplo2Combo.SelectedIndex = Soplo2Index;
                    soplo2Combo.SelectedIndexChanged += soplo2Combo_SelectedIndexChanged;
                    return;
                }
            }
            Soplo2Index = soplo2Combo.SelectedIndex;
            soplo1Combo.SelectedIndexChanged -= soplo1Combo_SelectedIndexChanged;
            soplo1Combo.SelectedIndex = soplo2Combo.SelectedIndex;
            soplo1Combo.SelectedIndexChanged += soplo1Combo_SelectedIndexChanged;
            userMode = false;
            if (presetBox.Text == Trans.T("CMBX_TASK_PRESET_DRAFT") || presetBox.Text == Trans.T("CMBX_TASK_PRESET_STANDART") || presetBox.Text == Trans.T("CMBX_TASK_PRESET_QUALITY") || presetBox.Text == Trans.T("CMBX_TASK_PRESET_STRONG"))
            {
                presetBox_SelectedIndexChanged(null, null);
            }
            else
            {
                presetBox.SelectedIndex = 1;
            }
        }

        /// <summary>
        /// Marks the settings as edited. The box shows the user label, and later preset or soplo
        /// changes ask before overwriting values.
        /// </summary>
        private void SetUserMode()
        {
            presetBox.Text = Trans.T("CMBX_TASK_PRESET_USER");
            userMode = true;
        }

        /// <summary>
        /// The hover handlers swap each button between its normal and hover background images; each
        /// MouseEnter image is reset by the matching MouseLeave handler.
        /// </summary>
        private void addButton_MouseEnter(object sender, EventArgs e)
        {
            addButton.BackgroundImage = Resources._14_knopka___navedenie;
        }

        private void addButton_MouseLeave(object sender, EventArgs e)
        {
            addButton.BackgroundImage = Resources._13_knopka__;
        }

        private void removeButton_MouseEnter(object sender, EventArgs e)
        {
            removeButton.BackgroundImage = Resources._1_udalit_profil_navedenie;
        }

        /// <summary>
        /// Saves the current settings under the name typed in presetBox. Built-in names (index 0–3)
        /// and the user label are refused. An existing name is overwritten after confirmation. A
        /// new non-empty name is saved and the list is rebuilt. Empty text ends in an error.
        /// </summary>
        private void addButton_Click(object sender, EventArgs e)
        {
            if ((presetBox.Items.IndexOf(presetBox.Text) > -1 && presetBox.Items.IndexOf(presetBox.Text) < 4) || presetBox.Text == Trans.T("CMBX_TASK_PRESET_USER"))
            {
                MessageBox.Show(Trans.T("MB_PRESET_SAVE_STANDART"), Trans.T("MB_ERROR_CAPTION"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                presetBox.Text = Trans.T("CMBX_TASK_PRESET_USER");
                return;
            }
            // Indices 0–3 were rejected above, so a match here is an already saved preset at index
            // 4 or higher.
            if (presetBox.Items.IndexOf(presetBox.Text) > 0)
            {
                var result = MessageBox.Show(Trans.T("MB_PRESET_SAVE_EXIST"), Trans.T("MB_CONFIRM_CAPTION"), MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                if (result != DialogResult.Yes)
                {
                    presetBox.Text = Trans.T("CMBX_TASK_PRESET_USER");
                    return;
                }
                else
                {
                    // The subkey already exists and the name is already in the list, so only the
                    // stored values are replaced.
                    RegistryKey userKey = slicerKey.CreateSubKey(presetBox.Text);
                    FormToReg(userKey, true);
                    MessageBox.Show(Trans.T("MB_PRESET_SAVED_OK"), Trans.T("MB_INFORMATION_CAPTION"), MessageBoxButtons.OK, MessageBoxIcon.Information);
                    return;
                }
            }
            // A new name is written as a new subkey. The list is then rebuilt as the four built-in
            // entries followed by every subkey name in the order GetSubKeyNames returns them.
            if (presetBox.Text != "")
            {
                // Cleared because the current settings now match the saved preset.
                userMode = false;
                RegistryKey userKey = slicerKey.CreateSubKey(presetBox.Text);
                FormToReg(userKey, true);
                presetBox.Items.Clear();
                presetBox.Items.Add(Trans.T("CMBX_TASK_PRESET_DRAFT"));
                presetBox.Items.Add(Trans.T("CMBX_TASK_PRESET_STANDART"));
                presetBox.Items.Add(Trans.T("CMBX_TASK_PRESET_QUALITY"));
                presetBox.Items.Add(Trans.T("CMBX_TASK_PRESET_STRONG"));
                foreach (string keyName in slicerKey.GetSubKeyNames())
                {
                    presetBox.Items.Add(keyName);
                }
                // The new name's position is looked up in the rebuilt list. The handler is
                // detached while it is selected so the values just written are not loaded back.
                int i = presetBox.Items.IndexOf(presetBox.Text);
                presetBox.SelectedIndexChanged -= presetBox_SelectedIndexChanged;
                presetBox.SelectedIndex = i;
                presetBox.SelectedIndexChanged += presetBox_SelectedIndexChanged;

                MessageBox.Show(Trans.T("MB_PRESET_SAVED_OK"), Trans.T("MB_INFORMATION_CAPTION"), MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }
            // Reached only with empty text: every non-empty case returned above.
            MessageBox.Show(Trans.T("MB_PRESET_SAVE_EMPTY"), Trans.T("MB_ERROR_CAPTION"), MessageBoxButtons.OK, MessageBoxIcon.Error);
            presetBox.Text = Trans.T("CMBX_TASK_PRESET_USER");
        }

        /// <summary>
        /// Deletes the selected saved preset after confirmation. Built-in entries and the user
        /// label are refused. After removal the neighbour entry is selected and loaded through the
        /// preset handler.
        /// </summary>
        private void removeButton_Click(object sender, EventArgs e)
        {
            if ((presetBox.Items.IndexOf(presetBox.Text) > -1 && presetBox.Items.IndexOf(presetBox.Text) < 4 || presetBox.Text == Trans.T("CMBX_TASK_PRESET_USER")))
            {
                MessageBox.Show(Trans.T("MB_PRESET_DELETE_STANDART"), Trans.T("MB_ERROR_CAPTION"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }
            if (presetBox.Items.IndexOf(presetBox.Text) > 0)
            {
                var result = MessageBox.Show(Trans.T("MB_PRESET_DELETE"), Trans.T("MB_CONFIRM_CAPTION"), MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                if (result == DialogResult.Yes)
                {
                    int i = presetBox.Items.IndexOf(presetBox.Text);
                    // The subkey goes first: removing the selected item clears the box text.
                    slicerKey.DeleteSubKeyTree(presetBox.Text);
                    // Removing the selected item clears the selection; the handler is detached so
                    // only the neighbour selected below is loaded.
                    presetBox.SelectedIndexChanged -= presetBox_SelectedIndexChanged;
                    presetBox.Items.RemoveAt(i);
                    presetBox.SelectedIndexChanged += presetBox_SelectedIndexChanged;
                    // If the removed item was the last one, the new last item is selected;
                    // otherwise the item that moved into the same slot is. For example, with six
                    // items, removing index 5 selects index 4, and removing index 4 selects the
                    // former index 5, now at 4.
                    if (i > presetBox.Items.Count - 1)
                    {
                        presetBox.SelectedIndex = presetBox.Items.Count - 1;
                    }
                    else
                    {
                        presetBox.SelectedIndex = i;
                    }
                    MessageBox.Show(Trans.T("MB_PRESET_DELETED_OK"), Trans.T("MB_INFORMATION_CAPTION"), MessageBoxButtons.OK, MessageBoxIcon.Information);
                    return;
                }
            }
        }

        /// <summary>
        /// Sheathe is set to the opposite value, which raises its handler. Checking optimum
        /// unchecks sheathe, and that handler does nothing. Unchecking optimum checks sheathe, and
        /// that handler unchecks optimum again, which is already unchecked. The pair settles
        /// without looping.
        /// </summary>
        private void optimumCheckBox_CheckedChanged(object sender, EventArgs e)
        {
            SetUserMode();
            sheatheCheckBox.Checked = !optimumCheckBox.Checked;
        }

        /// <summary>
        /// Checking sheathe forces optimum off. Optimum's handler then sets sheathe to true again,
        /// which is already true. Unchecking sheathe leaves optimum alone, so both can end up off.
        /// </summary>
        private void sheatheCheckBox_CheckedChanged(object sender, EventArgs e)
        {
            SetUserMode();
            if (sheatheCheckBox.Checked) optimumCheckBox.Checked = false;
        }

        /// <summary>
        /// Applies the same visibility and panel-height rules as presetBox_SelectedIndexChanged for
        /// the current support and custom states, then marks the settings as edited.
        /// </summary>
        private void customCheckBox_CheckedChanged(object sender, EventArgs e)
        {
            supportDensityLabel.Visible = supportDensity.Visible = support.Checked;
            supportAngleLabel.Visible = supportAngle.Visible = support.Checked;

            zGapLabel.Visible = zGap.Visible =
                mainxyGapLabel.Visible = mainxyGap.Visible =
                    xyGapLabel.Visible = xyGap.Visible =
                        zBandLabel.Visible = zBand.Visible =
                            supportInflateLabel.Visible = supportInflate.Visible =
                                interfaceLinesAngleLabel.Visible = interfaceLinesAngle.Visible =
                                    interfaceLinesGapLabel.Visible = interfaceLinesGap.Visible =
                                        interfaceLineWidthLabel.Visible = interfaceLineWidth.Visible =
                                            support.Checked && customCheckBox.Checked;
            if (support.Checked && customCheckBox.Checked)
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

        private void removeButton_MouseLeave(object sender, EventArgs e)
        {
            removeButton.BackgroundImage = Resources._1_udalit_profil;
        }

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            // The components container is disposed only on an explicit dispose (disposing true)
            // and only if it was created. The base class always runs its own cleanup afterwards.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
