/*
 * Links the editor's preview to the task's pause list. The designer code creates every control
 * disabled, with a layer maximum of 0. A new layer number goes to the editor's ShowMaxLayer and to
 * Main's slider; the check box switches the editor between all layers (0) and one layer (1). The
 * pause button adds or removes the shown layer in Main.main.pauseList and marks the G-code
 * unsaved, and FillPauseList redraws the button text and the list after every change.
 */
using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using RalriFen.model;

namespace RalriFen.view
{
    /// <summary>
    /// The editor's "Visual" pane: the top layer of the preview (kept in step with Main's
    /// slider), one-layer mode, and the pause layers of the task.
    /// </summary>
    public class EditorVisualUC : UserControl
    {
        public Label layerIndexLabel;
        public NumericUpDown numericShowMaxLayer;
        public CheckBox showMode;
        public Button setPauseButton;
        public Label setPauseLabel;

        public EditorVisualUC()
        {
            InitializeComponent();
        }

        private void InitializeComponent()
        {
            this.layerIndexLabel = new System.Windows.Forms.Label();
            this.numericShowMaxLayer = new System.Windows.Forms.NumericUpDown();
            this.showMode = new System.Windows.Forms.CheckBox();
            this.setPauseButton = new System.Windows.Forms.Button();
            this.setPauseLabel = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.numericShowMaxLayer)).BeginInit();
            this.SuspendLayout();
            // 
            // layerIndexLabel
            // 
            this.layerIndexLabel.Enabled = false;
            this.layerIndexLabel.Location = new System.Drawing.Point(12, 16);
            this.layerIndexLabel.Name = "layerIndexLabel";
            this.layerIndexLabel.Size = new System.Drawing.Size(150, 20);
            this.layerIndexLabel.Text = "Layer";
            // 
            // numericShowMaxLayer
            // 
            this.numericShowMaxLayer.Enabled = false;
            this.numericShowMaxLayer.Location = new System.Drawing.Point(170, 14);
            this.numericShowMaxLayer.Maximum = new decimal(0);
            this.numericShowMaxLayer.Name = "numericShowMaxLayer";
            this.numericShowMaxLayer.Size = new System.Drawing.Size(80, 22);
            this.numericShowMaxLayer.ValueChanged += new System.EventHandler(this.numericShowMaxLayer_ValueChanged);
            // 
            // showMode
            // 
            this.showMode.Enabled = false;
            this.showMode.Location = new System.Drawing.Point(12, 46);
            this.showMode.Name = "showMode";
            this.showMode.Size = new System.Drawing.Size(300, 22);
            this.showMode.Text = "Show one layer";
            this.showMode.CheckedChanged += new System.EventHandler(this.showMode_CheckedChanged);
            // 
            // setPauseButton
            // 
            this.setPauseButton.Enabled = false;
            this.setPauseButton.Location = new System.Drawing.Point(12, 80);
            this.setPauseButton.Name = "setPauseButton";
            this.setPauseButton.Size = new System.Drawing.Size(238, 28);
            this.setPauseButton.Text = "Set pause";
            this.setPauseButton.UseVisualStyleBackColor = true;
            this.setPauseButton.Click += new System.EventHandler(this.setPauseButton_Click);
            // 
            // setPauseLabel
            // 
            this.setPauseLabel.Enabled = false;
            this.setPauseLabel.Location = new System.Drawing.Point(12, 116);
            this.setPauseLabel.Name = "setPauseLabel";
            this.setPauseLabel.Size = new System.Drawing.Size(310, 80);
            // 
            // EditorVisualUC
            // 
            this.BackColor = System.Drawing.Color.Gainsboro;
            this.Controls.Add(this.layerIndexLabel);
            this.Controls.Add(this.numericShowMaxLayer);
            this.Controls.Add(this.showMode);
            this.Controls.Add(this.setPauseButton);
            this.Controls.Add(this.setPauseLabel);
            this.Font = new System.Drawing.Font("Trebuchet MS", 9F);
            this.ForeColor = System.Drawing.Color.FromArgb(62, 62, 62);
            this.Name = "EditorVisualUC";
            this.Size = new System.Drawing.Size(339, 350);
            ((System.ComponentModel.ISupportInitialize)(this.numericShowMaxLayer)).EndInit();
            this.ResumeLayout(false);
        }

        public void translate()
        {
            layerIndexLabel.Text = Trans.T("L_EDITOR_LAYER");
            showMode.Text = Trans.T("L_EDITOR_SHOW_ONE_LAYER");
            // The pause button and label texts are translated too, so they are rebuilt here.
            FillPauseList();
        }

        /// <summary>
        /// Shows the pause layers of the task and whether the shown layer has one.
        /// </summary>
        public void FillPauseList()
        {
            var pauses = Main.main.pauseList;
            // The number box holds the shown layer; its value is cast to uint to match the list
            // entries.
            bool isPause = pauses.Contains((uint)numericShowMaxLayer.Value);
            setPauseButton.Text = Trans.T(isPause ? "B_EDITOR_REMOVE_PAUSE" : "B_EDITOR_SET_PAUSE");
            // Layers are listed in ascending order: pauses {12, 5} are shown as "5, 12".
            setPauseLabel.Text = Trans.T("L_EDITOR_PAUSES") + " " + string.Join(", ", pauses.OrderBy(l => l));
        }

        private void numericShowMaxLayer_ValueChanged(object sender, EventArgs e)
        {
            Main.main.editor.ShowMaxLayer = (int)numericShowMaxLayer.Value;
            // Keeps Main's slider on the same layer as the number box.
            Main.main.slider.Value = numericShowMaxLayer.Value;
            FillPauseList();
        }

        private void showMode_CheckedChanged(object sender, EventArgs e)
        {
            Main.main.editor.ShowMode = showMode.Checked ? 1 : 0;
        }

        private void setPauseButton_Click(object sender, EventArgs e)
        {
            // Uses the editor's ShowMaxLayer, which the number box sets.
            uint layer = (uint)Main.main.editor.ShowMaxLayer;
            // Remove returns false when the layer has no pause, so each click adds a missing pause
            // or removes an existing one.
            if (!Main.main.pauseList.Remove(layer))
                Main.main.pauseList.Add(layer);
            FillPauseList();
            // Pause changes alter the task, so the G-code is marked unsaved.
            Main.main.GCodeSaved = false;
        }
    }
}
