using System;
using System.Linq;
using RalriFen.view;

namespace RalriFen.view {
	partial class STLSlicerXPRO_PRO : System.Windows.Forms.UserControl {
		/// <summary>
		/// Reads slicer settings from registry
		/// </summary>
		/// <param name="slicerKey">Key in the registry which stores settings</param>
		/// <param name="getCustomPreset">Flag that controls whether controls about preset will be changed</param>
		private void RegToForm(Microsoft.Win32.RegistryKey slicerKey, bool getCustomPreset) {
			soplo1Combo.SelectedIndexChanged -= soplo1Combo_SelectedIndexChanged;
			soplo2Combo.SelectedIndexChanged -= soplo2Combo_SelectedIndexChanged;

			int soplo1Idx = (int)slicerKey.GetValue("pro_soplo1", 30);
			int soplo2Idx = (int)slicerKey.GetValue("pro_soplo2", 30);
			soplo1Combo.SelectedItem = STLSliceClass_X_PRO.NozzlesList[soplo1Idx];
			soplo2Combo.SelectedItem = STLSliceClass_X_PRO.NozzlesList[soplo2Idx];
			Soplo1Index = soplo1Combo.SelectedIndex;
			Soplo2Index = soplo2Combo.SelectedIndex;

			
			soplo1Combo.SelectedIndexChanged += soplo1Combo_SelectedIndexChanged;
			soplo2Combo.SelectedIndexChanged += soplo2Combo_SelectedIndexChanged;
			settingsType.SelectedIndex = 1;

			if (!getCustomPreset) {
				presetBox.SelectedIndexChanged -= presetBox_SelectedIndexChanged;

				foreach (string profile in slicerKey.GetSubKeyNames()) {
					presetBox.Items.Add(profile);
				}

				int presetIndex = (int)slicerKey.GetValue("pro_preset", 0);
				if (presetIndex + 1 > presetBox.Items.Count) {

					presetBox.SelectedIndex = 0;
					presetBox.Text = model.Trans.T("CMBX_TASK_PRESET_USER");

					userMode = true;
				}
				else {
					presetBox.SelectedIndex = presetIndex;
				}
				presetBox.SelectedIndexChanged += presetBox_SelectedIndexChanged;
			}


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
			customCheckBox.CheckedChanged -= customCheckBox_CheckedChanged;



			currentInfillIndex = (int)slicerKey.GetValue("pro_infill", 7);
			if (currentInfillIndex >= STLSlicerXPRO.infillArray.Length) {
				currentInfillIndex = 7;
			}
			infill.Value = STLSlicerXPRO.infillArray[currentInfillIndex];

			layerHeight.Value
						= Convert.ToDecimal(slicerKey.GetValue("pro_layer_height", 0.25f), Main.main.provider);

			firstLayerHeight.Value
						= Convert.ToDecimal(slicerKey.GetValue("pro_first_layer_height", 0.25f), Main.main.provider);

			sparseInfill.Value
						= (int)slicerKey.GetValue("pro_sparse_infill", 1);

			perimWidth.Value = Convert.ToDecimal(slicerKey.GetValue("pro_extrusion_width", 0.45f), Main.main.provider);
			infillWidth.Value = Convert.ToDecimal(slicerKey.GetValue("pro_infill_extrusion_width", 0.45f), Main.main.provider);
			seamDepth.Value = Convert.ToDecimal(slicerKey.GetValue("pro_seam_depth", 1), Main.main.provider);
			seamGap.Value = Convert.ToDecimal(slicerKey.GetValue("pro_seam_gap", 0), Main.main.provider);
			seamJitter.Value = (int)slicerKey.GetValue("pro_seam_jitter", 0);
			seamAlignment.Value = (int)slicerKey.GetValue("pro_seam_alignment", 90);
			hideSeamInCorners.Checked = Convert.ToBoolean(slicerKey.GetValue("pro_hide_seam", "true"));

			support.Checked
						= Convert.ToBoolean(slicerKey.GetValue("pro_support", "false"));

			raft.Checked
						= Convert.ToBoolean(slicerKey.GetValue("pro_raft", "false"));

			soluble.Checked
						= Convert.ToBoolean(slicerKey.GetValue("pro_soluble", "false"));

			optimumCheckBox.Checked
						= Convert.ToBoolean(slicerKey.GetValue("pro_optimum", "false"));

			sheatheCheckBox.Checked
						= Convert.ToBoolean(slicerKey.GetValue("pro_sheathe", "false"));

			supportSwitch.SwitchPosition
						= (RalriFen.view.utils.SwitchPos)((int)slicerKey.GetValue("pro_switch", 0));

			supportDensity.Value = (int)slicerKey.GetValue("pro_support_density", 60);
			supportAngle.Value = (int)slicerKey.GetValue("pro_support_angle", 45);
			interfaceLinesAngle.Value = (int)slicerKey.GetValue("pro_interface_angle", 30);

			zGap.Value = Convert.ToDecimal(slicerKey.GetValue("pro_zgap", 0.03f), Main.main.provider);
			xyGap.Value = Convert.ToDecimal(slicerKey.GetValue("pro_xygap", 0.1f), Main.main.provider);
			mainxyGap.Value = Convert.ToDecimal(slicerKey.GetValue("pro_mainxygap", 0.35f), Main.main.provider);
			zBand.Value = Convert.ToDecimal(slicerKey.GetValue("pro_zband", 1), Main.main.provider);
			interfaceLinesGap.Value = Convert.ToDecimal(slicerKey.GetValue("pro_interface_gap", 0.4f), Main.main.provider);
			interfaceLineWidth.Value = Convert.ToDecimal(slicerKey.GetValue("pro_interface_width", 0.3f), Main.main.provider);
			supportInflate.Value = Convert.ToDecimal(slicerKey.GetValue("pro_support_inflate", 1), Main.main.provider);

			int radioIndex = (int)slicerKey.GetValue("pro_adhesion_type", 2);
			var radioButton = adhesionPanel.WorkingArea.Controls.OfType<System.Windows.Forms.RadioButton>()
									 .FirstOrDefault(r => Convert.ToInt32(r.Tag) == radioIndex);
			radioButton.Checked = true;

			brimGap.Value = Convert.ToDecimal(slicerKey.GetValue("pro_brim_gap", 2), Main.main.provider);
			brimDia.Value = Convert.ToDecimal(slicerKey.GetValue("pro_brim_dia", 5), Main.main.provider);
			skinWidth.Value = Convert.ToDecimal(slicerKey.GetValue("pro_skin_width", 1), Main.main.provider);
			perimetersCount.Value = Convert.ToDecimal(slicerKey.GetValue("pro_perimeters_count", 2), Main.main.provider);

			infillPattern.SelectedIndex = (int)slicerKey.GetValue("pro_infill_pattern", 1);

			customCheckBox.Checked = Convert.ToBoolean(slicerKey.GetValue("pro_custom_support", "false"));

			if (support.Checked) {
				customCheckBox.Enabled = true;
				soluble.Enabled = true;
				if (soluble.Checked) {
					supportSwitch.SwitchPosition = RalriFen.view.utils.SwitchPos.spRight;
					switchPanel.Enabled = false;
				}
				else {
					switchPanel.Enabled = true;
				}
				optimumCheckBox.Enabled = !switchPanel.Enabled;
				sheatheCheckBox.Enabled = optimumCheckBox.Enabled;
			}
			else {
				customCheckBox.Enabled = false;
				soluble.Enabled = false;
				optimumCheckBox.Enabled = sheatheCheckBox.Enabled = false;
				if (!raft.Checked) {
					switchPanel.Enabled = false;
				}
				else {
					switchPanel.Enabled = true;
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

			if (support.Checked & customCheckBox.Checked) {
				supportBack.Height = 670;
			}
			else if (support.Checked) {
				supportBack.Height = 310;
			}
			else {
				supportBack.Height = 210;
			}
			supportBack.Height -= supportBackOffset;
			
			switch (radioIndex) {
			case 0:
				brimDia.Enabled = brimGap.Enabled = false;
				break;
			case 1:
				brimDia.Enabled = true;
				brimGap.Enabled = false;
				break;
			case 2:
				brimDia.Enabled = false;
				brimGap.Enabled = true;
				break;
			default:
				break;
			}
			
			customCheckBox.CheckedChanged += customCheckBox_CheckedChanged;

			infill.ValueChanged += infill_ValueChanged;
			layerHeight.ValueChanged += layerHeight_ValueChanged;
			firstLayerHeight.ValueChanged += firstLayerHeight_ValueChanged;
			sparseInfill.ValueChanged += sparseInfill_ValueChanged;
			support.CheckedChanged += support_CheckedChanged;
			raft.CheckedChanged += raft_CheckedChanged;
			soluble.CheckedChanged += soluble_CheckedChanged;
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
		}
		/// <summary>
		/// Converts settings from controls to values in the registry
		/// </summary>
		/// <param name="slicerKey">registry key which stores settings</param>
		/// <param name="setCustomPreset">Flag that controls writing of preset controls</param>
		private void FormToReg(Microsoft.Win32.RegistryKey slicerKey, bool setCustomPreset) {
			if (!setCustomPreset) {
				int presetIndx;
				if (userMode) {
					presetIndx = presetBox.Items.Count;
				}
				else {
					presetIndx = presetBox.SelectedIndex;
				}
				slicerKey.SetValue("pro_preset", presetIndx);
			}

			slicerKey.SetValue("pro_soplo1", ((soplo1Combo.SelectedItem) as CustomComboBoxItem).Value);
			slicerKey.SetValue("pro_soplo2", ((soplo2Combo.SelectedItem) as CustomComboBoxItem).Value);


			slicerKey.SetValue("pro_infill", currentInfillIndex);
			slicerKey.SetValue("pro_layer_height", layerHeight.Value.ToString("F", Main.main.provider));
			slicerKey.SetValue("pro_first_layer_height", firstLayerHeight.Value.ToString("F", Main.main.provider));
			slicerKey.SetValue("pro_sparse_infill", (int)sparseInfill.Value);
			slicerKey.SetValue("pro_extrusion_width", perimWidth.Value.ToString("F", Main.main.provider));
			slicerKey.SetValue("pro_infill_extrusion_width", infillWidth.Value.ToString("F", Main.main.provider));
			slicerKey.SetValue("pro_seam_depth", seamDepth.Value.ToString("F", Main.main.provider));
			slicerKey.SetValue("pro_seam_gap", seamGap.Value.ToString("F", Main.main.provider));
			slicerKey.SetValue("pro_seam_jitter", (int)seamJitter.Value);
			slicerKey.SetValue("pro_seam_alignment", seamAlignment.Value);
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

			var radioButton = adhesionPanel.WorkingArea.Controls.OfType<System.Windows.Forms.RadioButton>()
									 .FirstOrDefault(r => r.Checked);
			slicerKey.SetValue("pro_adhesion_type", Convert.ToInt32(radioButton.Tag));

			slicerKey.SetValue("pro_brim_gap", brimGap.Value.ToString("F", Main.main.provider));
			slicerKey.SetValue("pro_brim_dia", brimDia.Value.ToString("F", Main.main.provider));
			slicerKey.SetValue("pro_skin_width", skinWidth.Value.ToString("F", Main.main.provider));
			slicerKey.SetValue("pro_perimeters_count", perimetersCount.Value.ToString("F", Main.main.provider));
			slicerKey.SetValue("pro_infill_pattern", infillPattern.SelectedIndex);
		}

		#region Event Handlers
		/// <summary>
		/// Fires when passed control is closing
		/// </summary>
		protected virtual void OnControlClosing(EventArgs e) {
			if (ControlClosing != null) {
				ControlClosing(this, e);
			}
		}
		/// <summary>
		/// Fires when user press "startSliceBtn"
		/// </summary>
		protected virtual void OnProSliceStarting(ProSliceEventArgs e) {
			if (ProSliceStarting != null) {
				ProSliceStarting(this, e);
			}
		}
		/// <summary>
		/// Fires when user changes the "settingsType" ComboBox
		/// </summary>
		/// <param name="sType">Selected settings type index</param>
		protected virtual void OnSettingsChanging(int sType) {
			if (SettingsChanging != null) {
				SettingsChanging(this, sType);
			}
		}

		/// <summary>
		/// Fires when mouse enters closeBtn item
		/// </summary>
		private void closeBtn_MouseEnter(object sender, EventArgs e) {
			this.closeBtn.BackgroundImage = global::RalriFen.Properties.Resources._12_knopka_zakrit_navedenie;
		}
		/// <summary>
		/// Fires when mouse leaves closeBtn item
		/// </summary>
		private void closeBtn_MouseLeave(object sender, EventArgs e) {
			this.closeBtn.BackgroundImage = global::RalriFen.Properties.Resources._11_knopka_zakrit;
		}
		/// <summary>
		/// Fires when mouse enters startSliceBtn item
		/// </summary>
		private void startSliceBtn_MouseEnter(object sender, EventArgs e) {
			this.startSliceBtn.BackgroundImage = global::RalriFen.Properties.Resources._24_knopka_podgotovit__navedenie;
		}


		/// <summary>
		/// Fires when closeBtn item is clicked
		/// </summary>
		private void closeBtn_Click(object sender, EventArgs e) {
			FormToReg(slicerKey, false);
			this.OnControlClosing(new EventArgs());
		}
		/// <summary>
		/// Fires when value in settings item is changed
		/// </summary>
		private void settingsType_SelectedIndexChanged(object sender, EventArgs e) {
			if (settingsType.SelectedIndex == 0) {
				this.FormToReg(slicerKey, false);
				this.OnSettingsChanging(settingsType.SelectedIndex);
				return;
			}

		}
		/// <summary>
		/// Fires when user press key in infill item
		/// </summary>
		private void infill_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e) {
			if (e.KeyCode == System.Windows.Forms.Keys.Left) {
				currentInfillIndex++;
				if (currentInfillIndex > 10) {
					currentInfillIndex = 10;
				}

				infill.ValueChanged -= infill_ValueChanged;
				infill.Value = STLSlicerXPRO.infillArray[currentInfillIndex];
				infill.ValueChanged += infill_ValueChanged;
			}

			if (e.KeyCode == System.Windows.Forms.Keys.Right) {
				currentInfillIndex--;
				if (currentInfillIndex < 0) {
					currentInfillIndex = 0;
				}

				infill.ValueChanged -= infill_ValueChanged;
				infill.Value = STLSlicerXPRO.infillArray[currentInfillIndex];
				infill.ValueChanged += infill_ValueChanged;
			}
		}
		/// <summary>
		/// Fires when value in infill item is changed
		/// </summary>
		private void infill_ValueChanged(object sender, EventArgs e) {
			this.SetUserMode();

			float minimumDiff = 255;
			for (int i = 0; i < STLSlicerXPRO.infillArray.Length; i++) {
				float foo = System.Math.Abs((float)infill.Value - STLSlicerXPRO.infillArray[i]);
				if (foo < minimumDiff) {
					minimumDiff = foo;
					currentInfillIndex = i;
				}

			}

			infill.ValueChanged -= infill_ValueChanged;
			infill.Value = STLSlicerXPRO.infillArray[currentInfillIndex];
			infill.ValueChanged += infill_ValueChanged;
		}
		/// <summary>
		/// Fires when support item is changed
		/// </summary>
		private void support_CheckedChanged(object sender, EventArgs e) {
			if (support.Checked) {
				customCheckBox.Enabled = true;
				soluble.Enabled = true;
				if (soluble.Checked) {
					supportSwitch.SwitchPosition = RalriFen.view.utils.SwitchPos.spRight;
					switchPanel.Enabled = false;
				}
				else {
					switchPanel.Enabled = true;
				}
				optimumCheckBox.Enabled = sheatheCheckBox.Enabled = !switchPanel.Enabled;
			}
			else {
				customCheckBox.Enabled = false;
				soluble.Enabled = false;
				optimumCheckBox.Enabled = sheatheCheckBox.Enabled = false;
				if (!raft.Checked) {
					switchPanel.Enabled = false;
				}
				else {
					switchPanel.Enabled = true;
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

			if (support.Checked & customCheckBox.Checked) {
				supportBack.Height = 670;
			}
			else if (support.Checked) {
				supportBack.Height = 310;
			}
			else {
				supportBack.Height = 210;
			}
			supportBack.Height -= supportBackOffset;



			this.SetUserMode();
		}
		/// <summary>
		/// Fires when soluble item is changed
		/// </summary>
		private void soluble_CheckedChanged(object sender, EventArgs e) {

			var supportParams = STLSliceClass_X_PRO.SupportTypes[((soplo1Combo.SelectedItem) as CustomComboBoxItem).Value][soluble.Checked];
			supportDensity.Value = supportParams.SupportDensity;
			supportAngle.Value = supportParams.SupportAngle;

			if (soluble.Checked == true) {
				sheatheCheckBox.Checked = true;
				supportSwitch.SwitchPosition = RalriFen.view.utils.SwitchPos.spRight;
				switchPanel.Enabled = false;
			}
			else {
				sheatheCheckBox.Checked = optimumCheckBox.Checked = false;
				switchPanel.Enabled = true;
			}
			optimumCheckBox.Enabled = sheatheCheckBox.Enabled = !switchPanel.Enabled;

			this.SetUserMode();
		}
		/// <summary>
		/// Fires when supportSwitch item is changed
		/// </summary>
		private void supportSwitch_ValueChanged(object sender, EventArgs e) {
			this.SetUserMode();
		}
		/// <summary>
		/// Fires when mouse leaves startSliceBtn item
		/// </summary>
		private void startSliceBtn_MouseLeave(object sender, EventArgs e) {
			this.startSliceBtn.BackgroundImage = global::RalriFen.Properties.Resources._24_knopka_podgotovit_;
		}
		/// <summary>
		/// Fires when presetBox item is pressed
		/// </summary>
		private void presetBox_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e) {
		}

		//"Только платформа" item handler //
		private void raft_CheckedChanged(object sender, EventArgs e) {
			if (raft.Checked) {
				if (!soluble.Enabled || !soluble.Checked) {
					switchPanel.Enabled = true;
				}
			}
			else {
				if (!support.Checked) {
					switchPanel.Enabled = false;
				}
			}
			this.SetUserMode();
		} // raft_CheckedChanged(sender, e)
		// event handlers
		private void layerHeight_ValueChanged(object sender, EventArgs e) { this.SetUserMode(); }
		private void firstLayerHeight_ValueChanged(object sender, EventArgs e) {

			this.SetUserMode();
		}
		private void sparseInfill_ValueChanged(object sender, EventArgs e) { this.SetUserMode(); }
		private void perimWidth_ValueChanged(object sender, EventArgs e) { this.SetUserMode(); }
		private void infillWidth_ValueChanged(object sender, EventArgs e) { this.SetUserMode(); }
		private void seamDepth_ValueChanged(object sender, EventArgs e) { this.SetUserMode(); }
		private void seamGap_ValueChanged(object sender, EventArgs e) { this.SetUserMode(); }
		private void seamJitter_ValueChanged(object sender, EventArgs e) { this.SetUserMode(); }
		private void seamAlignment_ValueChanged(object sender, EventArgs e) { this.SetUserMode(); }
		private void hideSeamInCorners_CheckedChanged(object sender, EventArgs e) { this.SetUserMode(); }
		private void supportDensity_ValueChanged(object sender, EventArgs e) { this.SetUserMode(); }
		private void supportAngle_ValueChanged(object sender, EventArgs e) { this.SetUserMode(); }
		private void zGap_ValueChanged(object sender, EventArgs e) { this.SetUserMode(); }
		private void mainxyGap_ValueChanged(object sender, EventArgs e) { this.SetUserMode(); }
		private void zBand_ValueChanged(object sender, EventArgs e) { this.SetUserMode(); }
		private void supportInflate_ValueChanged(object sender, EventArgs e) { this.SetUserMode(); }
		private void interfaceLinesAngle_ValueChanged(object sender, EventArgs e) { this.SetUserMode(); }
		private void interfaceLineWidth_ValueChanged(object sender, EventArgs e) { this.SetUserMode(); }
		private void interfaceLinesGap_ValueChanged(object sender, EventArgs e) { this.SetUserMode(); }
		private void xyGap_ValueChanged(object sender, EventArgs e) { this.SetUserMode(); }

		private void noBrimSkirt_CheckedChanged(object sender, EventArgs e) {
			int selected = Convert.ToInt32((sender as System.Windows.Forms.RadioButton).Tag);
			switch (selected) {
			case 0:
				brimDia.Enabled = brimGap.Enabled = false;
				break;
			case 1:
				brimDia.Enabled = true;
				brimGap.Enabled = false;
				break;
			case 2:
				brimDia.Enabled = false;
				brimGap.Enabled = true;
				break;
			}
			this.SetUserMode();
		}

		private void brimGap_ValueChanged(object sender, EventArgs e) { this.SetUserMode(); }
		private void brimDia_ValueChanged(object sender, EventArgs e) { this.SetUserMode(); }
		private void skinWidth_ValueChanged(object sender, EventArgs e) { this.SetUserMode(); }
		private void perimetersCount_ValueChanged(object sender, EventArgs e) { this.SetUserMode(); }
		private void infillPattern_SelectedIndexChanged(object sender, EventArgs e) { this.SetUserMode(); }
		#endregion
	}
}
