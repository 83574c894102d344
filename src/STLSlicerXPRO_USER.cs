/*
 * Shows the quick slicing settings for one printer model, keeps them in a per-model registry
 * subkey, and raises events to close, to open the advanced settings or to start slicing. The
 * constructor picks the subkey and trims the layout for the model, translate fills every text and
 * combo list, and RegToForm restores the saved values. While restoring or applying a preset, the
 * handlers are detached so that values set in code do not cascade. Manual changes go through the
 * checkbox, switch and combo handlers, which keep the support options consistent and call
 * SetUserMode to mark the preset as user-defined. Infill is held as currentInfillIndex, an index
 * into STLSlicerXPRO.infillArray, and the slider always shows the array value at that index.
 * FormToReg saves everything before any outgoing event is raised.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using RalriFen.Properties;
using Microsoft.Win32;
using RalriFen.model;
using System.Drawing.Imaging;
using RalriFen.view.utils;

using System.Resources;
namespace RalriFen.view
{
    public partial class STLSlicerXPRO_USER : UserControl
    {
        #region Инициализация

        /// <summary>
        /// Root key for the application's settings under HKEY_CURRENT_USER; it is used only to
        /// create or open the per-model child key held in slicerKey.
        /// </summary>
        private RegistryKey repetierKey;
        /// <summary>
        /// Per-model child key set by the constructor's switch; RegToForm and FormToReg read and
        /// write every setting here, so each printer model keeps its own saved values.
        /// </summary>
        private RegistryKey slicerKey;

        /// <summary>
        /// Index into STLSlicerXPRO.infillArray, not a percentage. The wheel and arrow-key handlers
        /// keep it within 0..10, it is saved under "infill" and it is passed on as InfillValue.
        /// </summary>
        private int currentInfillIndex = 7;
        /// <summary>
        /// Printer model given to the constructor; it selects the registry subkey and the layout,
        /// and it is copied into every SliceEventArgs.
        /// </summary>
        private RalriFen.view.utils.PrinterType PrinterType;

        public STLSlicerXPRO_USER(RalriFen.view.utils.PrinterType printerType):base()
        {
            // The designer code must run first, because everything below changes controls it
            // creates.
            InitializeComponent();
            //Вот это сделал вдло, чтобы не менять все ОБВ
            this.infillDensityProgress.MouseWheel += new MouseEventHandler(InfillDensityProgress_MouseWheel);
            // CreateSubKey opens the key if it exists or creates it, and returns it writable, so
            // later SetValue calls succeed.
            repetierKey = Registry.CurrentUser.CreateSubKey("SOFTWARE\\Renvera 3D\\Designer X PRO");
            PrinterType = printerType;
            switch (PrinterType)
            {
                case RalriFen.view.utils.PrinterType.DesignerXPro:
                    this.slicerKey = this.repetierKey.CreateSubKey("Slicer");
                    break;
                case RalriFen.view.utils.PrinterType.DesignerX:                
                    this.slicerKey = this.repetierKey.CreateSubKey("SlicerDesignerX");
                    // Height 60 keeps only the top row visible. Support and raft sit at y 15,
                    // while soluble and optimum sit at 49 and sheathe and the switch at about 80,
                    // so the lower row is cut off; those controls are also hidden explicitly
                    // below.
                    this.supportPanel.Height = 60;
                    // Single-nozzle models cannot choose a second nozzle. Its combo still follows
                    // nozzle 1 through soplo1Combo_SelectedIndexChanged.
                    this.soplo2.Enabled = false;
                    this.optimumCheckBox.Visible = false;
                    this.solubleCheckBox.Visible = false;
                    this.sheatheCheckBox.Visible = false;
                    this.switchPanel.Visible = false;
                    break;
                case RalriFen.view.utils.PrinterType.DesignerClassic:
                   
                    this.slicerKey = this.repetierKey.CreateSubKey("SlicerDesignerClassic");
                    this.supportPanel.Height = 60;
                    this.soplo2.Enabled = false;
                    this.optimumCheckBox.Visible = false;
                    this.solubleCheckBox.Visible = false;
                    this.sheatheCheckBox.Visible = false;
                    this.switchPanel.Visible = false;
                    break;
                case RalriFen.view.utils.PrinterType.DesignerXL:
                    this.slicerKey = this.repetierKey.CreateSubKey("SlicerDesignerXL");
                    this.supportPanel.Height = 60;
                    this.soplo2.Enabled = false;
                    this.optimumCheckBox.Visible = false;
                    this.solubleCheckBox.Visible = false;
                    this.sheatheCheckBox.Visible = false;
                    this.switchPanel.Visible = false;
                    break;
                // Like DesignerXPro, this model keeps the full two-nozzle layout.
                case RalriFen.view.utils.PrinterType.DesignerXLPro:
                    this.slicerKey = this.repetierKey.CreateSubKey("SlicerDesignerXLPro");
                    break;
            }
            // translate must come before RegToForm: RegToForm selects entries by index and
            // compares presetBox text with translated names, so the lists must already hold their
            // translated items.
            translate();
            RegToForm();
        }
        
        /// <summary>
        /// Replaces every designer text and combo list with translated strings. The order of the
        /// presetBox items is what the TaskPreset indexes in presetBox_SelectedIndexChanged and
        /// SetUserMode refer to.
        /// </summary>
        private void translate()
        {
            this.formCaptionLabel.Text = Trans.T("L_TASK_PREPARE_CAPTION");

            
            this.settingsTypeLabel.Text = Trans.T("L_TASK_SETTINGS");
            // Each list is cleared before it is filled, so the translated items replace the
            // designer's items rather than being added to them.
            this.settingsType.Items.Clear();
            this.settingsType.Items.Add(Trans.T("CMBX_TASK_SETTINGS_BASIC"));
            this.settingsType.Items.Add(Trans.T("CMBX_TASK_SETTINGS_PRO"));
            this.presetLabel.Text = Trans.T("L_TASK_PRESET");
            this.presetBox.Items.Clear();
            this.presetBox.Items.Add(Trans.T("CMBX_TASK_PRESET_DRAFT"));
            this.presetBox.Items.Add(Trans.T("CMBX_TASK_PRESET_STANDART"));
            this.presetBox.Items.Add(Trans.T("CMBX_TASK_PRESET_QUALITY"));
            this.presetBox.Items.Add(Trans.T("CMBX_TASK_PRESET_STRONG"));
            this.presetBox.Items.Add(Trans.T("CMBX_TASK_PRESET_USER"));
            this.layerHeightLabel.Text = Trans.T("L_TASK_LAYER_HEIGHT");
            this.selectNozzle1Label.Text = Trans.T("L_TASK_SELECT_NOZZLE1");
            this.soplo1Combo.Items.Clear();
            // Both nozzle combos are filled from the same NozzlesList entries in the same order.
            // This lets RegToForm select by NozzlesList[key], and it lets the two nozzle handlers
            // copy a selection by index.
            foreach (KeyValuePair<int, CustomComboBoxItem> keyValue in STLSliceClass_X_PRO.NozzlesList)
            {
                this.soplo1Combo.Items.Add(keyValue.Value);
            }
            this.selectNozzle2Label.Text = Trans.T("L_TASK_SELECT_NOZZLE2");
            this.soplo2Combo.Items.Clear();
            foreach (KeyValuePair<int, CustomComboBoxItem> keyValue in STLSliceClass_X_PRO.NozzlesList)
            {
                this.soplo2Combo.Items.Add(keyValue.Value);
            }
            this.nozzle1Label.Text = Trans.T("L_TASK_NOZZLE1");
            this.nozzle2Label.Text = Trans.T("L_TASK_NOZZLE2");
            this.infillLabel.Text = Trans.T("L_TASK_INFILL");
            this.supportCheckBox.Text = Trans.T("CHBX_TASK_SUPPORT");
            this.raftCheckBox.Text = Trans.T("CHBX_TASK_RAFT");
            this.solubleCheckBox.Text = Trans.T("CHBX_TASK_SOLUBLE");
            this.optimumCheckBox.Text = Trans.T("CHBX_TASK_OPTIMUM");
            this.sheatheCheckBox.Text = Trans.T("CHBX_TASK_SHEATHE");
                   
            this.closeBtn.Text = Trans.T("B_CLOSE");
            this.startSliceBtn.Text = Trans.T("B_TASK_PREPARE");
            // The combo and its caption label get the same tooltip text, so hovering over either
            // one shows it.
            model.Tooltip2.SetToolTipAll(toolTip1, settingsType, Trans.T("TT_FAST_SETTINGS"));
            toolTip1.SetToolTip(settingsTypeLabel, Trans.T("TT_FAST_SETTINGS"));
            model.Tooltip2.SetToolTipAll(toolTip1, presetBox, Trans.T("TT_FAST_PRESET"));
            toolTip1.SetToolTip(presetLabel, Trans.T("TT_FAST_PRESET"));
            model.Tooltip2.SetToolTipAll(toolTip1, layerHeightCombo, Trans.T("TT_FAST_LAYER_H"));
            toolTip1.SetToolTip(layerHeightLabel, Trans.T("TT_FAST_LAYER_H"));
            toolTip1.SetToolTip(supportCheckBox, Trans.T("TT_FAST_SUPPORT"));
            toolTip1.SetToolTip(solubleCheckBox, Trans.T("TT_FAST_SOLUBLE"));
            toolTip1.SetToolTip(sheatheCheckBox, Trans.T("TT_FAST_SHEATHE"));
            toolTip1.SetToolTip(raftCheckBox, Trans.T("TT_FAST_RAFT"));
            toolTip1.SetToolTip(optimumCheckBox, Trans.T("TT_FAST_OPTIMUM"));
            model.Tooltip2.SetToolTipAll(toolTip1, switchPanel, Trans.T("TT_FAST_SWITCH"));
            model.Tooltip2.SetToolTipAll(toolTip1, soplo1, Trans.T("TT_FAST_SOPLO1"));
            toolTip1.SetToolTip(selectNozzle1Label, Trans.T("TT_FAST_SOPLO1"));
            model.Tooltip2.SetToolTipAll(toolTip1, soplo2, Trans.T("TT_FAST_SOPLO2"));
            toolTip1.SetToolTip(selectNozzle2Label, Trans.T("TT_FAST_SOPLO2"));

            model.Tooltip2.SetToolTipAll(toolTip1, infillDensityProgress, Trans.T("TT_FAST_INFILL"));
            toolTip1.SetToolTip(this.infillLabel, Trans.T("TT_FAST_INFILL"));
        }
        #endregion

        #region 

        /// <summary>
        /// Steps the infill through infillArray, one entry per wheel notch, and keeps it within
        /// indexes 0..10.
        /// </summary>
        private void InfillDensityProgress_MouseWheel(object sender, MouseEventArgs e)
        {
            //Функция для изменения значения заполнения колесиком мыши
            //Вначале заногоняем значение заполнения в 0-10 промежуток(по прежнему представлению заполнения)
            currentInfillIndex -= e.Delta / 120;
            if (currentInfillIndex > 10)
            {
                currentInfillIndex = 10;
            }
            if (currentInfillIndex < 0)
            {
                currentInfillIndex = 0;
            }
            //И впихиваем его в плотношность гладкооо
            this.infillDensityProgress.ValueChanged -= new EventHandler(this.infillDensityProgress_ValueChanged);
            this.infillDensityProgress.Value = STLSlicerXPRO.infillArray[this.currentInfillIndex];
            this.infillDensityProgress.ValueChanged += new EventHandler(this.infillDensityProgress_ValueChanged);
        }
        /// <summary>
        /// Loads the saved settings into the controls. Handlers are detached around each group, so
        /// the restored values do not mark the preset as user or cascade into other controls.
        /// </summary>
        private void RegToForm()
        {
            // Without this, setting the nozzle combos would copy the selection to the other combo,
            // rebuild the layer list and reset the preset.
            this.layerHeightCombo.SelectedIndexChanged -= new EventHandler(this.layerHeightCombo_SelectedIndexChanged);
            soplo1Combo.SelectedIndexChanged -= new EventHandler(this.soplo1Combo_SelectedIndexChanged);
            soplo2Combo.SelectedIndexChanged -= new EventHandler(this.soplo2Combo_SelectedIndexChanged);
            // GetValue returns object. FormToReg stores these as int (DWORD), so the cast works,
            // and 30 is used when a value is absent. The values serve as keys into NozzlesList and
            // LayersList.
            int soplo1 = (int)this.slicerKey.GetValue("soplo1", 30);
            int soplo2 = (int)this.slicerKey.GetValue("soplo2", 30);
            this.soplo1Combo.SelectedItem = STLSliceClass_X_PRO.NozzlesList[soplo1];
            this.soplo2Combo.SelectedItem = STLSliceClass_X_PRO.NozzlesList[soplo2];
            this.layerHeightCombo.Items.Clear();
            // The available layer heights depend on nozzle 1's value, so the list is rebuilt
            // before the saved layer index is applied.
            foreach (KeyValuePair<int, CustomComboBoxItem> keyValue in STLSliceClass_X_PRO.LayersList[soplo1])
            {
                this.layerHeightCombo.Items.Add(keyValue.Value);
            }
            int layerIndex = (int)this.slicerKey.GetValue("layer", 4);           
            // A stored index past the end is clamped: a stored 4 with three items gives index 2. A
            // stored -1, saved when nothing was selected, passes through unchanged.
            this.layerHeightCombo.SelectedIndex = (layerIndex > this.layerHeightCombo.Items.Count - 1) ? this.layerHeightCombo.Items.Count - 1 : layerIndex;
            this.layerHeightCombo.SelectedIndexChanged += new EventHandler(this.layerHeightCombo_SelectedIndexChanged);
            this.soplo1Combo.SelectedIndexChanged += new EventHandler(this.soplo1Combo_SelectedIndexChanged);
            this.soplo2Combo.SelectedIndexChanged += new EventHandler(this.soplo2Combo_SelectedIndexChanged);
            // The form always opens on the first settings type. settingsType_SelectedIndexChanged
            // acts only when Pro is chosen.
            this.settingsType.SelectedIndex = 0;
            // The preset handler is still attached here. If this selection raises
            // SelectedIndexChanged, a named preset applies its fixed values, including its layer
            // height. The reads that follow then put the saved infill, checkboxes and switch back
            // over those values.
            this.presetBox.SelectedIndex = (int)this.slicerKey.GetValue("preset", 0);
            // The user entry is kept only when the saved preset was the user one. Otherwise it is
            // removed, and SetUserMode adds it back on the next manual change.
            if (this.presetBox.Text != Trans.T("CMBX_TASK_PRESET_USER"))
            {
                int indexOf = this.presetBox.Items.IndexOf(Trans.T("CMBX_TASK_PRESET_USER"));
                if (indexOf >= 0)
                {
                    this.presetBox.Items.RemoveAt(indexOf);
                }
            }
            // All value handlers are detached, so restoring does not call SetUserMode, which would
            // switch the preset to user.
            this.infillDensityProgress.ValueChanged -= new EventHandler(this.infillDensityProgress_ValueChanged);
            this.supportCheckBox.CheckedChanged -= new EventHandler(this.supportCheckBox_CheckedChanged);
            this.raftCheckBox.CheckedChanged -= new EventHandler(this.raftCheckBox_CheckedChanged);
            this.solubleCheckBox.CheckedChanged -= new EventHandler(this.solubleCheckBox_CheckedChanged);
            this.optimumCheckBox.CheckedChanged -= new EventHandler(this.optimumCheckBox_CheckedChanged);
            this.sheatheCheckBox.CheckedChanged -= new EventHandler(this.sheatheCheckBox_CheckedChanged);
            this.supportSwitch.ValueChanged -= new EventHandler(this.supportSwitch_ValueChanged);
           
            // Only an index at or past the end of infillArray falls back to the default 7.
            this.currentInfillIndex = (int)this.slicerKey.GetValue("infill", 7);
            if (this.currentInfillIndex >= STLSlicerXPRO.infillArray.Length)
            {
                this.currentInfillIndex = 7;
            }
            this.infillDensityProgress.Value = STLSlicerXPRO.infillArray[this.currentInfillIndex];
            // SetValue with a bool stores the text "True" or "False", which Convert.ToBoolean
            // parses back. The default "false" applies when the value is absent.
            this.supportCheckBox.Checked = Convert.ToBoolean(this.slicerKey.GetValue("support", "false"));
            this.raftCheckBox.Checked = Convert.ToBoolean(this.slicerKey.GetValue("raft", "false"));
            this.solubleCheckBox.Checked = Convert.ToBoolean(this.slicerKey.GetValue("soluble", "false"));
            this.optimumCheckBox.Checked = Convert.ToBoolean(this.slicerKey.GetValue("optimum", "false"));
            this.sheatheCheckBox.Checked = Convert.ToBoolean(this.slicerKey.GetValue("sheathe", "false"));
            // Stored by FormToReg as the enum's int value and cast back here.
            this.supportSwitch.SwitchPosition = (SwitchPos)this.slicerKey.GetValue("switch", 0);
            // These are the same enabling rules as supportCheckBox_CheckedChanged. They are
            // repeated because that handler is detached at this point.
            if (this.supportCheckBox.Checked)
            {
                this.solubleCheckBox.Enabled = true;
                if (this.solubleCheckBox.Checked)
                {
                    this.supportSwitch.SwitchPosition = SwitchPos.spRight;
                    this.switchPanel.Enabled = false;
                }
                else
                {
                    this.switchPanel.Enabled = true;
                }
                // Optimum and sheathe can only be used while the switch panel is disabled, which
                // is the case when soluble support forces the right-hand position.
                this.optimumCheckBox.Enabled = !this.switchPanel.Enabled;
                this.sheatheCheckBox.Enabled = this.optimumCheckBox.Enabled;
            }
            else
            {
                this.solubleCheckBox.Enabled = false;
                this.optimumCheckBox.Enabled = this.sheatheCheckBox.Enabled = false;
                // With support off, the switch is still needed when a raft is printed.
                if (!this.raftCheckBox.Checked)
                {
                    this.switchPanel.Enabled = false;
                }
                else
                {
                    this.switchPanel.Enabled = true;
                }
            }
            // The handlers are reattached only after all saved values are in place.
            this.infillDensityProgress.ValueChanged += new EventHandler(this.infillDensityProgress_ValueChanged);
            this.supportCheckBox.CheckedChanged += new EventHandler(this.supportCheckBox_CheckedChanged);
            this.raftCheckBox.CheckedChanged += new EventHandler(this.raftCheckBox_CheckedChanged);
            this.solubleCheckBox.CheckedChanged += new EventHandler(this.solubleCheckBox_CheckedChanged);
            this.optimumCheckBox.CheckedChanged += new EventHandler(this.optimumCheckBox_CheckedChanged);
            this.sheatheCheckBox.CheckedChanged += new EventHandler(this.sheatheCheckBox_CheckedChanged);            
            this.supportSwitch.ValueChanged += new EventHandler(this.supportSwitch_ValueChanged);
        }
        /// <summary>
        /// Saves every control value to slicerKey. Both nozzle combos must have a selection:
        /// otherwise the as-cast yields null and reading Value throws NullReferenceException.
        /// </summary>
        private void FormToReg()
        {
            this.slicerKey.SetValue("preset", this.presetBox.SelectedIndex);
            // The infill index is saved, not the percentage; RegToForm maps it back through
            // infillArray.
            this.slicerKey.SetValue("infill", this.currentInfillIndex);
            // If no layer is selected, -1 is stored; RegToForm's clamp leaves it unchanged.
            this.slicerKey.SetValue("layer", this.layerHeightCombo.SelectedIndex);
            this.slicerKey.SetValue("soplo1", (this.soplo1Combo.SelectedItem as CustomComboBoxItem).Value);
            this.slicerKey.SetValue("soplo2", (this.soplo2Combo.SelectedItem as CustomComboBoxItem).Value);
            // Booleans are written as text; RegToForm reads them with Convert.ToBoolean.
            this.slicerKey.SetValue("support", this.supportCheckBox.Checked);
            this.slicerKey.SetValue("raft", this.raftCheckBox.Checked);
            this.slicerKey.SetValue("soluble", this.solubleCheckBox.Checked);
            this.slicerKey.SetValue("optimum", this.optimumCheckBox.Checked);
            this.slicerKey.SetValue("sheathe", this.sheatheCheckBox.Checked);
            this.slicerKey.SetValue("switch", (int)this.supportSwitch.SwitchPosition);
        }
        #endregion

        #region События

        public event EventHandler ControlClosing; // эвент на кнопку "Закрыть"
        protected virtual void OnControlClosing(EventArgs e)
        {
            if (this.ControlClosing != null) // ежели кто-то был подписан
            {
                this.ControlClosing(this, e); // запускаем обработчик
            }
        }

        /// <summary>
        /// Raised by startSliceBtn_Click after the settings are saved, with every slicing choice
        /// packed into SliceEventArgs.
        /// </summary>
        public event StartSliceEventHandler SliceStarting;
        protected virtual void OnSliceStarting(SliceEventArgs e)
        {
            if (this.SliceStarting != null) // ежели кто-то был подписан
            {
                this.SliceStarting(this, e); // запускаем обработчик
            }
        }

        /// <summary>
        /// Raised only by settingsType_SelectedIndexChanged when Pro is chosen, after FormToReg, so
        /// the advanced view can read the saved values.
        /// </summary>
        public event ChangeSettingsEventHandler SettingsChanging;
        protected virtual void OnSettingsChanging(int sType)
        {
            if (this.SettingsChanging != null) // ежели кто-то был подписан
            {
                this.SettingsChanging(this, sType); // запускаем обработчик
            }
        }


        /// <summary>
        /// Hover swaps in the highlighted image, and MouseLeave restores the normal one; the
        /// Prepare button works the same way.
        /// </summary>
        private void closeBtn_MouseEnter(object sender, System.EventArgs e)
        {
            this.closeBtn.BackgroundImage = Resources._12_knopka_zakrit_navedenie;
        }

        private void closeBtn_MouseLeave(object sender, System.EventArgs e)
        {
            this.closeBtn.BackgroundImage = Resources._11_knopka_zakrit;
        }

        private void startSliceBtn_MouseEnter(object sender, System.EventArgs e)
        {
            this.startSliceBtn.BackgroundImage = Resources._24_knopka_podgotovit__navedenie;
        }

        private void startSliceBtn_MouseLeave(object sender, System.EventArgs e)
        {
            this.startSliceBtn.BackgroundImage = Resources._24_knopka_podgotovit_;
        }

        /// <summary>
        /// Snaps a slider value set by the user to the nearest infillArray entry and stores that
        /// entry's index.
        /// </summary>
        private void infillDensityProgress_ValueChanged(object sender, System.EventArgs e)
        {
            // Any manual infill change marks the preset as user. The preset handler ignores that
            // selection, because its index is above TaskPreset.Strong.
            this.SetUserMode();
            // The search starts at 255. A strict < keeps the first of two equal distances, so with
            // entries of, say, 20 at index 3 and 30 at index 4, a value of 25 snaps to index 3,
            // while 24 also gives index 3 (distance 4 against 6).
            float bestDistance = 255f;
            for (int i = 0; i < STLSlicerXPRO.infillArray.Length; i++)
            {
                    float distance = Math.Abs((Single)this.infillDensityProgress.Value - STLSlicerXPRO.infillArray[i]);
                    if (distance < bestDistance)
                    {
                        bestDistance = distance;
                        currentInfillIndex = i;
                    }
            }
            // Setting Value raises ValueChanged again, so the handler detaches itself to avoid
            // re-entry.
            this.infillDensityProgress.ValueChanged -= new EventHandler(this.infillDensityProgress_ValueChanged);
            this.infillDensityProgress.Value = STLSlicerXPRO.infillArray[this.currentInfillIndex];
            this.infillDensityProgress.ValueChanged += new EventHandler(this.infillDensityProgress_ValueChanged);
        }

        /// <summary>
        /// Applies one of the four named presets as a fixed combination of infill, support options,
        /// switch and layer height. It is also called with null arguments from the nozzle handlers,
        /// which is safe because the arguments are unused.
        /// </summary>
        private void presetBox_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            // Any index above Strong, such as the user entry SetUserMode appends, leaves the
            // controls as they are.
            if (this.presetBox.SelectedIndex > (int)TaskPreset.Strong)
            {
                return;
            }

            // Without detaching, each value set below would call SetUserMode and move the
            // selection away from the preset being applied.
            this.infillDensityProgress.ValueChanged -= new EventHandler(this.infillDensityProgress_ValueChanged);

            this.layerHeightCombo.SelectedIndexChanged -= new EventHandler(this.layerHeightCombo_SelectedIndexChanged);
            this.supportCheckBox.CheckedChanged -= new EventHandler(this.supportCheckBox_CheckedChanged);
            this.raftCheckBox.CheckedChanged -= new EventHandler(this.raftCheckBox_CheckedChanged);
            this.solubleCheckBox.CheckedChanged -= new EventHandler(this.solubleCheckBox_CheckedChanged);
            this.optimumCheckBox.CheckedChanged -= new EventHandler(this.optimumCheckBox_CheckedChanged);
            this.sheatheCheckBox.CheckedChanged -= new EventHandler(this.sheatheCheckBox_CheckedChanged);
            this.supportSwitch.ValueChanged -= new EventHandler(this.supportSwitch_ValueChanged);

            switch (this.presetBox.SelectedIndex)
            {
                // Draft turns support and raft off and disables every dependent control. The other
                // three presets all enable support and raft, set the switch to the left and leave
                // soluble unchecked. They differ only in infill index (4, 2, 0) and in layer
                // height.
                case (int)TaskPreset.Draft: // Черновик
                    this.currentInfillIndex = 7;
                    this.infillDensityProgress.Value = STLSlicerXPRO.infillArray[currentInfillIndex];
                    this.supportCheckBox.Checked = false;
                    this.raftCheckBox.Checked = false;
                    this.solubleCheckBox.Checked = false;
                    this.solubleCheckBox.Enabled = false;
                    this.optimumCheckBox.Checked = false;
                    this.optimumCheckBox.Enabled = false;
                    this.sheatheCheckBox.Checked = false;
                    this.sheatheCheckBox.Enabled = false;
                    this.switchPanel.Enabled = false;
                    this.supportSwitch.SwitchPosition = SwitchPos.spLeft;
                    break;
                case (int)TaskPreset.Standart: //Стандарнт
                    this.currentInfillIndex = 4;
                    this.infillDensityProgress.Value = STLSlicerXPRO.infillArray[currentInfillIndex];
                    this.supportCheckBox.Checked = true;
                    this.raftCheckBox.Checked = true;
                    this.solubleCheckBox.Checked = false;
                    this.solubleCheckBox.Enabled = true;
                    this.optimumCheckBox.Checked = false;
                    this.optimumCheckBox.Enabled = false;
                    this.sheatheCheckBox.Checked = false;
                    this.sheatheCheckBox.Enabled = false;
                    this.switchPanel.Enabled = true;
                    this.supportSwitch.SwitchPosition = SwitchPos.spLeft;
                    break;
                case (int)TaskPreset.Quality://Качество
                    this.currentInfillIndex = 2;
                    this.infillDensityProgress.Value = STLSlicerXPRO.infillArray[currentInfillIndex];
                    this.supportCheckBox.Checked = true;
                    this.raftCheckBox.Checked = true;
                    this.solubleCheckBox.Checked = false;
                    this.solubleCheckBox.Enabled = true;
                    this.optimumCheckBox.Checked = false;
                    this.optimumCheckBox.Enabled = false;
                    this.sheatheCheckBox.Checked = false;
                    this.sheatheCheckBox.Enabled = false;
                    this.switchPanel.Enabled = true;
                    this.supportSwitch.SwitchPosition = SwitchPos.spLeft;
                    break;
                case (int)TaskPreset.Strong: // Прочноость
                    this.currentInfillIndex = 0;
                    this.infillDensityProgress.Value = STLSlicerXPRO.infillArray[currentInfillIndex];
                    this.supportCheckBox.Checked = true;
                    this.raftCheckBox.Checked = true;
                    this.solubleCheckBox.Checked = false;
                    this.solubleCheckBox.Enabled = true;
                    this.optimumCheckBox.Checked = false;
                    this.optimumCheckBox.Enabled = false;
                    this.sheatheCheckBox.Checked = false;
                    this.sheatheCheckBox.Enabled = false;
                    this.switchPanel.Enabled = true;
                    this.supportSwitch.SwitchPosition = SwitchPos.spLeft;
                    break;
            }
            // The layer is looked up first by nozzle 1's value, then by preset index, so nozzle 1
            // must have a selection.
            this.layerHeightCombo.SelectedItem = STLSliceClass_X_PRO.LayersPresetList[(this.soplo1Combo.SelectedItem as CustomComboBoxItem).Value][this.presetBox.SelectedIndex];

            this.layerHeightCombo.SelectedIndexChanged += new EventHandler(this.layerHeightCombo_SelectedIndexChanged);
            this.supportCheckBox.CheckedChanged += new EventHandler(this.supportCheckBox_CheckedChanged);
            this.raftCheckBox.CheckedChanged += new EventHandler(this.raftCheckBox_CheckedChanged);
            this.solubleCheckBox.CheckedChanged += new EventHandler(this.solubleCheckBox_CheckedChanged);
            this.optimumCheckBox.CheckedChanged += new EventHandler(this.optimumCheckBox_CheckedChanged);
            this.sheatheCheckBox.CheckedChanged += new EventHandler(this.sheatheCheckBox_CheckedChanged);            
            this.supportSwitch.ValueChanged += new EventHandler(this.supportSwitch_ValueChanged);

            this.infillDensityProgress.ValueChanged += new EventHandler(this.infillDensityProgress_ValueChanged);
        }

        /// <summary>
        /// Keeps the support-dependent controls consistent. Soluble is only usable with support on,
        /// and optimum and sheathe only while the switch panel is disabled.
        /// </summary>
        private void supportCheckBox_CheckedChanged(object sender, System.EventArgs e)
        {
            if (this.supportCheckBox.Checked)
            {
                this.solubleCheckBox.Enabled = true;
                if (this.solubleCheckBox.Checked)
                {
                    this.supportSwitch.SwitchPosition = SwitchPos.spRight;
                    this.switchPanel.Enabled = false;
                }
                else
                {
                    this.switchPanel.Enabled = true;
                }
                // With support on and soluble off, the switch is enabled, so optimum and sheathe
                // are disabled. With soluble on, the switch is forced right and disabled, so both
                // become enabled.
                this.optimumCheckBox.Enabled = this.sheatheCheckBox.Enabled = !this.switchPanel.Enabled;
            }
            else
            {
                this.solubleCheckBox.Enabled = false;
                this.optimumCheckBox.Enabled = this.sheatheCheckBox.Enabled = false;
                // With support off, a checked raft still keeps the switch usable.
                if (!this.raftCheckBox.Checked)
                {
                    this.switchPanel.Enabled = false;
                }
                else
                {
                    this.switchPanel.Enabled = true;
                }
            }
            this.SetUserMode();
        }

        /// <summary>
        /// Soluble support forces the right-hand switch position and turns sheathe on. Because the
        /// handlers are attached, checking sheathe runs sheatheCheckBox_CheckedChanged, which
        /// clears optimum.
        /// </summary>
        private void solubleCheckBox_CheckedChanged(object sender, System.EventArgs e)
        {
            if (this.solubleCheckBox.Checked)
            {
                this.sheatheCheckBox.Checked = true;
                this.supportSwitch.SwitchPosition = SwitchPos.spRight;
                this.switchPanel.Enabled = false;
            }
            else
            {
                // optimum is set first. If it was checked, its handler sets sheathe true, which
                // leaves optimum false. The outer assignment then clears sheathe, so both end
                // unchecked.
                this.sheatheCheckBox.Checked = this.optimumCheckBox.Checked = false;
                this.switchPanel.Enabled = true;
            }
            this.optimumCheckBox.Enabled = this.sheatheCheckBox.Enabled = !this.switchPanel.Enabled;
            this.SetUserMode();
        }
  
        /// <summary>
        /// Changing the switch, like changing the layer height below, only marks the preset as
        /// user.
        /// </summary>
        private void supportSwitch_ValueChanged(object sender, System.EventArgs e)
        {
            this.SetUserMode();
        }

        private void layerHeightCombo_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            this.SetUserMode();
        }

        /// <summary>
        /// The user entry is removed before the list opens, so it cannot be chosen from the list.
        /// SetUserMode adds it back on the next manual change.
        /// </summary>
        private void presetBox_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            int indexOf = this.presetBox.Items.IndexOf(Trans.T("CMBX_TASK_PRESET_USER"));
            if (indexOf >= 0)
            {
                this.presetBox.Items.RemoveAt(indexOf);
            }
        }

        /// <summary>
        /// Arrow keys step through infillArray: Left raises the index and Right lowers it, within
        /// 0..10. The snap handler is detached, so neither the nearest search nor SetUserMode runs.
        /// </summary>
        private void infillDensityProgress_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Left)
            {
                currentInfillIndex++;
                if (currentInfillIndex > 10)
                {
                    currentInfillIndex = 10;
                }
                infillDensityProgress.ValueChanged -= new EventHandler(infillDensityProgress_ValueChanged);
                infillDensityProgress.Value = STLSlicerXPRO.infillArray[currentInfillIndex];
                infillDensityProgress.ValueChanged += new EventHandler(infillDensityProgress_ValueChanged);
            }
            if (e.KeyCode == Keys.Right)
            {
                currentInfillIndex--;
                if (currentInfillIndex < 0)
                {
                    currentInfillIndex = 0;
                }
                infillDensityProgress.ValueChanged -= new EventHandler(infillDensityProgress_ValueChanged);
                infillDensityProgress.Value = STLSlicerXPRO.infillArray[currentInfillIndex];
                infillDensityProgress.ValueChanged += new EventHandler(infillDensityProgress_ValueChanged);
            }
        }

        /// <summary>
        /// The settings are saved before ControlClosing is raised, so a listener that disposes this
        /// control still finds them in the registry.
        /// </summary>
        private void closeBtn_Click(object sender, System.EventArgs e)
        {
            FormToReg();
            OnControlClosing(new EventArgs());
        }

        /// <summary>
        /// Saves the settings, then builds the slicing request from the current controls.
        /// </summary>
        private void startSliceBtn_Click(object sender, System.EventArgs e)
        {
            FormToReg();
            SliceEventArgs sei = new SliceEventArgs();
            sei.PrinterType = PrinterType;
            sei.SoplosType[0] = (this.soplo1Combo.SelectedItem as CustomComboBoxItem).Value;
            sei.SoplosType[1] = (this.soplo2Combo.SelectedItem as CustomComboBoxItem).Value;
            sei.LayerHeight = (this.layerHeightCombo.SelectedItem as CustomComboBoxItem).Value;
            // The switch's enum value plus one.
            sei.SupportSoplo = (int)this.supportSwitch.SwitchPosition + 1;
            // Support off gives 1, support on without soluble gives 2, and support with an
            // enabled, checked soluble box gives 3.
            sei.SupportType = (Convert.ToByte(this.supportCheckBox.Checked) + Convert.ToByte(this.solubleCheckBox.Checked && this.solubleCheckBox.Enabled)) + 1;
            // A box that is checked but disabled does not count; the same applies to sheathe.
            sei.OptimumSupport = (this.optimumCheckBox.Checked && this.optimumCheckBox.Enabled);
            sei.Sheathe = (this.sheatheCheckBox.Checked && this.sheatheCheckBox.Enabled);
            // The raft is sent as 0 or 1, and the infill as the index into infillArray, not as a
            // percentage.
            sei.Raft = Convert.ToByte(this.raftCheckBox.Checked);
            sei.InfillValue = currentInfillIndex;
            OnSliceStarting(sei);
        }

        /// <summary>
        /// A checked raft enables the switch unless soluble support has locked it to the right.
        /// Unchecking the raft disables the switch only when support is also off.
        /// </summary>
        private void raftCheckBox_CheckedChanged(object sender, System.EventArgs e)
        {
            if (this.raftCheckBox.Checked)
            {
                if (!(this.solubleCheckBox.Enabled && this.solubleCheckBox.Checked))
                {
                    this.switchPanel.Enabled = true;
                }
            }
            else if (!this.supportCheckBox.Checked)
            {
                this.switchPanel.Enabled = false;
            }
            this.SetUserMode();
        }

        /// <summary>
        /// Only choosing Pro saves the settings and raises SettingsChanging; choosing the basic
        /// type does nothing.
        /// </summary>
        private void settingsType_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (this.settingsType.SelectedIndex == (int)TaskSettings.Pro)
            {
                this.FormToReg();
                this.OnSettingsChanging(this.settingsType.SelectedIndex);
            }
        }

        /// <summary>
        /// Checking optimum clears sheathe. Unchecking it checks sheathe, whose handler then clears
        /// optimum again, which is already clear. Unchecking sheathe leaves both off.
        /// </summary>
        private void optimumCheckBox_CheckedChanged(object sender, EventArgs e)
        {
            this.SetUserMode();
            this.sheatheCheckBox.Checked = !this.optimumCheckBox.Checked;
        }

        private void sheatheCheckBox_CheckedChanged(object sender, EventArgs e)
        {
            this.SetUserMode();
            if (this.sheatheCheckBox.Checked) this.optimumCheckBox.Checked = false;
        }

        /// <summary>
        /// Keeps both nozzles on the same entry and rebuilds the layer list for the new nozzle.
        /// </summary>
        private void soplo1Combo_SelectedIndexChanged(object sender, EventArgs e)
        {
            this.soplo2Combo.SelectedIndexChanged -= new EventHandler(this.soplo2Combo_SelectedIndexChanged);
            // Copying by index works because translate fills both combos from NozzlesList in the
            // same order. The other handler is detached to stop the two from bouncing back and
            // forth.
            this.soplo2Combo.SelectedIndex = this.soplo1Combo.SelectedIndex;
            this.soplo2Combo.SelectedIndexChanged += new EventHandler(this.soplo2Combo_SelectedIndexChanged);
            this.layerHeightCombo.Items.Clear();
            foreach (KeyValuePair<int, CustomComboBoxItem> keyValue in STLSliceClass_X_PRO.LayersList[(this.soplo1Combo.SelectedItem as CustomComboBoxItem).Value])
            {
                this.layerHeightCombo.Items.Add(keyValue.Value);
            }

            // The preset is identified by its translated display text, so this depends on
            // translate's strings.
            if (this.presetBox.Text == Trans.T("CMBX_TASK_PRESET_DRAFT") || this.presetBox.Text == Trans.T("CMBX_TASK_PRESET_STANDART") ||
                this.presetBox.Text == Trans.T("CMBX_TASK_PRESET_QUALITY") || this.presetBox.Text == Trans.T("CMBX_TASK_PRESET_STRONG"))
            {
                // Re-applying the named preset picks that preset's layer for the new nozzle from
                // LayersPresetList.
                presetBox_SelectedIndexChanged(null, null);
                return;
            }
            // For the user entry, the preset is reset to Standart. Its handler, if raised,
            // supplies a layer from the rebuilt list.
            this.presetBox.SelectedIndex = (int)TaskPreset.Standart;
        }

        /// <summary>
        /// The mirror image of soplo1Combo_SelectedIndexChanged, driven by nozzle 2. The layer list
        /// is built from nozzle 2's value, which is now the same as nozzle 1's.
        /// </summary>
        private void soplo2Combo_SelectedIndexChanged(object sender, EventArgs e)
        {
            soplo1Combo.SelectedIndexChanged -= new EventHandler(this.soplo1Combo_SelectedIndexChanged);
            this.soplo1Combo.SelectedIndex = this.soplo2Combo.SelectedIndex;
            soplo1Combo.SelectedIndexChanged += new EventHandler(this.soplo1Combo_SelectedIndexChanged);
            this.layerHeightCombo.Items.Clear();
            foreach (KeyValuePair<int, CustomComboBoxItem> keyValue in STLSliceClass_X_PRO.LayersList[(this.soplo2Combo.SelectedItem as CustomComboBoxItem).Value])
            {
                this.layerHeightCombo.Items.Add(keyValue.Value);
            }
            if (this.presetBox.Text == Trans.T("CMBX_TASK_PRESET_DRAFT") || this.presetBox.Text == Trans.T("CMBX_TASK_PRESET_STANDART") ||
                this.presetBox.Text == Trans.T("CMBX_TASK_PRESET_QUALITY") || this.presetBox.Text == Trans.T("CMBX_TASK_PRESET_STRONG"))
            {
                presetBox_SelectedIndexChanged(null, null);
                return;
            }
            this.presetBox.SelectedIndex = (int)TaskPreset.Standart;
        }

        /// <summary>
        /// Adds the user entry if it is absent (Add returns its new index) and selects it.
        /// presetBox_SelectedIndexChanged skips it, so no preset values are applied.
        /// </summary>
        private void SetUserMode()
        {
            int indexOf = this.presetBox.Items.IndexOf(Trans.T("CMBX_TASK_PRESET_USER"));
            if (indexOf < 0)
            {
                indexOf = this.presetBox.Items.Add(Trans.T("CMBX_TASK_PRESET_USER"));
            }
            this.presetBox.SelectedIndex = indexOf;
        }
        #endregion
       

       
    }
}
