/*
 * Lets the user set one axis of an STL model's rotation and applies each change at once. A radio
 * button picks X, Y or Z. Checking one loads that axis's angle into axis_val, sets
 * Main.Transformation to 1, 2 or 3 and redraws the 3D view. Each change of axis_val writes the
 * angle back into _stl.Rotation, lands the model, then either centers it or autopositions the
 * models, and refreshes the composer and view. The preset buttons only set axis_val, so they go
 * through the same path.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using RalriFen.model;
using RalriFen.view.utils;

namespace RalriFen.view
{
    public class CoolRotateForm : ChildFormClass
    {
        /// <summary>
        /// _stl is changed in place. When _count is 1 the model is centered on the print area;
        /// otherwise Autoposition is called.
        /// </summary>
        private STL _stl;
        private int _count;

        private IContainer components;
        private GroupBox groupBox1;
        private MyNumericUpDown axis_val;
        private Button b0;
        private CustomRadioButton ZAxis;
        private CustomRadioButton YAxis;
        private CustomRadioButton XAxis;
        private Button b270;
        private Button b180;
        private Button b90;
        private Button b45;
        private CommonButton ok_button;

        /// <summary>
        /// XAxis is checked inside InitializeComponent before its CheckedChanged handler is
        /// attached, so that handler does not run; the two lines after it do its X-axis setup by
        /// hand. axis_val stays at 0 rather than the model's angle until SetRotateValues is called.
        /// </summary>
        public CoolRotateForm(STL stl, int count)
        {
            this._stl = stl;
            this._count = count;

            InitializeComponent();

            Main.Transformation = 1;
            Main.main.threedview.UpdateChanges();
        }

        /// <summary>
        /// Loads the checked axis's angle into axis_val. This can raise axis_val_ValueChanged,
        /// which writes the same angle back and lands and places the model again.
        /// </summary>
        public void SetRotateValues()
        {
            if (XAxis.Checked)
            {
                this.axis_val.Value = (decimal)this._stl.Rotation.x;
            }
            if (YAxis.Checked)
            {
                this.axis_val.Value = (decimal)this._stl.Rotation.y;
            }
            if (ZAxis.Checked)
            {
                this.axis_val.Value = (decimal)this._stl.Rotation.z;
            }
        }

        /// <summary>
        /// Runs on uncheck as well as check; only the checked axis loads its angle. Transformation 1,
        /// 2 and 3 go with X, Y and Z.
        /// </summary>
        private void XAxis_CheckedChanged(object sender, EventArgs e)
        {
            if (!XAxis.Checked)
                return;
                // X is already checked here, so the ValueChanged this can raise writes the angle
                // back unchanged: Rotation.x 90 is reloaded as 90, and the model is then landed
                // and placed again.
                this.axis_val.Value = (decimal)this._stl.Rotation.x;
            
            Main.Transformation = 1;
            Main.main.threedview.UpdateChanges();
        }

        private void YAxis_CheckedChanged(object sender, EventArgs e)
        {
            if (!YAxis.Checked)
                return;
            this.axis_val.Value = (decimal)this._stl.Rotation.y;
            
            Main.Transformation = 2;
            Main.main.threedview.UpdateChanges();
        }

        private void ZAxis_CheckedChanged(object sender, EventArgs e)
        {
            if (!ZAxis.Checked)
                return;
            this.axis_val.Value = (decimal)this._stl.Rotation.z;
            
            Main.Transformation = 3;
            Main.main.threedview.UpdateChanges();
        }

        /// <summary>
        /// Only the checked axis is written. The steps run in order: rotate, land, place, update
        /// the composer's state, redraw, then update the dimensions.
        /// </summary>
        private void axis_val_ValueChanged(object sender, EventArgs e)
        {
            if (XAxis.Checked)
            {
                this._stl.Rotation.x = (float)this.axis_val.Value;
            }
            if (YAxis.Checked)
            {
                this._stl.Rotation.y = (float)this.axis_val.Value;
            }
            if (ZAxis.Checked)
            {
                this._stl.Rotation.z = (float)this.axis_val.Value;
            }

            _stl.Land();
            // Centers on the middle of the print area: with BedLeft 0 and PrintAreaWidth 200, X is
            // 100.
            if (this._count == 1)
                _stl.Center(Main.printerSettings.BedLeft + Main.printerSettings.PrintAreaWidth / 2f,
                            Main.printerSettings.BedFront + Main.printerSettings.PrintAreaDepth / 2f);
            else
                Main.main.stlComposer1.Autoposition();
            Main.main.stlComposer1.updateSTLState(this._stl);
            Main.main.threedview.UpdateChanges();

            Main.main.stlComposer1.UpdateSTLDimensions();
        }

        private void CoolRotateForm_FormClosing(object sender, FormClosingEventArgs e)
        {
        }

        /// <summary>
        /// Preset buttons only set axis_val, and its ValueChanged handler does the rotation. All
        /// presets lie within the 0 to 360 Minimum and Maximum set in InitializeComponent.
        /// </summary>
        private void b0_Click(object sender, EventArgs e)
        {
            try
            {
                this.axis_val.Value = 0;
            }
            catch { //Не беда, что значения не изменятся 
            }
        }

        private void b45_Click(object sender, EventArgs e)
        {
            try
            {
                this.axis_val.Value = 45;
            }
            catch
            {// то же самое
            }
        }

        private void b90_Click(object sender, EventArgs e)
        {
            try
            {
                this.axis_val.Value = 90;
            }
            catch
            {// то же самое
            }
        }

        private void b180_Click(object sender, EventArgs e)
        {
            try
            {
                this.axis_val.Value = 180;
            }
            catch
            {// то же самое
            }
        }

        private void b270_Click(object sender, EventArgs e)
        {
            try
            {
                this.axis_val.Value = 270;
            }
            catch
            {// то же самое
            }
        }

        private void ok_button_Click(object sender, EventArgs e)
        {
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// XAxis.Checked and axis_val.Value are set before their event handlers are attached, so
        /// building the form rotates nothing.
        /// </summary>
        private void InitializeComponent()
        {
            this.groupBox1 = new GroupBox();
            this.b0 = new Button();
            this.ZAxis = new CustomRadioButton();
            this.YAxis = new CustomRadioButton();
            this.XAxis = new CustomRadioButton();
            this.b270 = new Button();
            this.b180 = new Button();
            this.b90 = new Button();
            this.b45 = new Button();
            this.axis_val = new MyNumericUpDown();
            this.ok_button = new CommonButton();
            this.main_panel.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this.SuspendLayout();
            // 
            // main_panel
            // 
            this.main_panel.Controls.Add(this.ok_button);
            this.main_panel.Controls.Add(this.groupBox1);
            this.main_panel.Size = new Size(396, 199);
            // 
            // groupBox1
            // 
            this.groupBox1.BackColor = Color.Transparent;
            this.groupBox1.Controls.Add(this.b0);
            this.groupBox1.Controls.Add(this.ZAxis);
            this.groupBox1.Controls.Add(this.YAxis);
            this.groupBox1.Controls.Add(this.XAxis);
            this.groupBox1.Controls.Add(this.b270);
            this.groupBox1.Controls.Add(this.b180);
            this.groupBox1.Controls.Add(this.b90);
            this.groupBox1.Controls.Add(this.b45);
            this.groupBox1.Controls.Add(this.axis_val);
            this.groupBox1.ForeColor = Color.FromArgb(62, 62, 62);
            this.groupBox1.Location = new Point(16, 16);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new Size(364, 116);
            this.groupBox1.TabIndex = 0;
            this.groupBox1.TabStop = false;
            // 
            // b0
            // 
            this.b0.Font = new Font("Arial", 12F, FontStyle.Bold, GraphicsUnit.Pixel, ((byte)(204)));
            this.b0.Location = new Point(89, 31);
            this.b0.Name = "b0";
            this.b0.Size = new Size(45, 25);
            this.b0.TabIndex = 1;
            this.b0.Text = "0°";
            this.b0.UseVisualStyleBackColor = true;
            this.b0.Click += new EventHandler(this.b0_Click);
            // 
            // ZAxis
            // 
            this.ZAxis.AutoSize = true;
            this.ZAxis.Font = new Font("Arial", 12F, FontStyle.Bold, GraphicsUnit.Pixel, ((byte)(204)));
            this.ZAxis.Location = new Point(279, 74);
            this.ZAxis.Name = "ZAxis";
            this.ZAxis.Size = new Size(58, 19);
            this.ZAxis.TabIndex = 8;
            this.ZAxis.Text = "Ось Z";
            this.ZAxis.UseVisualStyleBackColor = true;
            this.ZAxis.CheckedChanged += new EventHandler(this.ZAxis_CheckedChanged);
            // 
            // YAxis
            // 
            this.YAxis.AutoSize = true;
            this.YAxis.Font = new Font("Arial", 12F, FontStyle.Bold, GraphicsUnit.Pixel, ((byte)(204)));
            this.YAxis.Location = new Point(153, 74);
            this.YAxis.Name = "YAxis";
            this.YAxis.Size = new Size(58, 19);
            this.YAxis.TabIndex = 7;
            this.YAxis.Text = "Ось Y";
            this.YAxis.UseVisualStyleBackColor = true;
            this.YAxis.CheckedChanged += new EventHandler(this.YAxis_CheckedChanged);
            // 
            // XAxis
            // 
            this.XAxis.AutoSize = true;
            this.XAxis.Checked = true;
            this.XAxis.Font = new Font("Arial", 12F, FontStyle.Bold, GraphicsUnit.Pixel, ((byte)(204)));
            this.XAxis.Location = new Point(26, 74);
            this.XAxis.Name = "XAxis";
            this.XAxis.Size = new Size(59, 19);
            this.XAxis.TabIndex = 6;
            this.XAxis.TabStop = true;
            this.XAxis.Text = "Ось X";
            this.XAxis.UseVisualStyleBackColor = true;
            this.XAxis.CheckedChanged += new EventHandler(this.XAxis_CheckedChanged);
            // 
            // b270
            // 
            this.b270.Font = new Font("Arial", 12F, FontStyle.Bold, GraphicsUnit.Pixel, ((byte)(204)));
            this.b270.Location = new Point(293, 31);
            this.b270.Name = "b270";
            this.b270.Size = new Size(45, 25);
            this.b270.TabIndex = 5;
            this.b270.Text = "270°";
            this.b270.UseVisualStyleBackColor = true;
            this.b270.Click += new EventHandler(this.b270_Click);
            // 
            // b180
            // 
            this.b180.Font = new Font("Arial", 12F, FontStyle.Bold, GraphicsUnit.Pixel, ((byte)(204)));
            this.b180.Location = new Point(242, 31);
            this.b180.Name = "b180";
            this.b180.Size = new Size(45, 25);
            this.b180.TabIndex = 4;
            this.b180.Text = "180°";
            this.b180.UseVisualStyleBackColor = true;
            this.b180.Click += new EventHandler(this.b180_Click);
            // 
            // b90
            // 
            this.b90.Font = new Font("Arial", 12F, FontStyle.Bold, GraphicsUnit.Pixel, ((byte)(204)));
            this.b90.Location = new Point(191, 31);
            this.b90.Name = "b90";
            this.b90.Size = new Size(45, 25);
            this.b90.TabIndex = 3;
            this.b90.Text = "90°";
            this.b90.UseVisualStyleBackColor = true;
            this.b90.Click += new EventHandler(this.b90_Click);
            // 
            // b45
            // 
            this.b45.Font = new Font("Arial", 12F, FontStyle.Bold, GraphicsUnit.Pixel, ((byte)(204)));
            this.b45.Location = new Point(140, 31);
            this.b45.Name = "b45";
            this.b45.Size = new Size(45, 25);
            this.b45.TabIndex = 2;
            this.b45.Text = "45°";
            this.b45.UseVisualStyleBackColor = true;
            this.b45.Click += new EventHandler(this.b45_Click);
            // 
            // axis_val
            // 
            this.axis_val.BackColor = Color.Transparent;
            this.axis_val.DecimalPlaces = 0;
            this.axis_val.Font = new Font("Arial", 12F, FontStyle.Bold, GraphicsUnit.Pixel, ((byte)(204)));
            this.axis_val.Increment = new decimal(new int[] { 1, 0, 0, 0 });
            this.axis_val.Location = new Point(22, 32);
            this.axis_val.Margin = new Padding(0);
            this.axis_val.Maximum = new decimal(new int[] { 360, 0, 0, 0 });
            this.axis_val.Minimum = new decimal(new int[] { 0, 0, 0, 0 });
            this.axis_val.Name = "axis_val";
            this.axis_val.Size = new Size(60, 23);
            this.axis_val.TabIndex = 0;
            this.axis_val.TextAlign = HorizontalAlignment.Center;
            this.axis_val.Value = new decimal(new int[] { 0, 0, 0, 0 });
            this.axis_val.ValueChanged += new EventHandler(this.axis_val_ValueChanged);
            // 
            // ok_button
            // 
            this.ok_button.Active = false;
            this.ok_button.BackgroundImage = global::RalriFen.Properties.Resources.Button_centre;
            this.ok_button.ClickImage = null;
            this.ok_button.DialogResult = DialogResult.OK;
            this.ok_button.Font = new Font("Arial", 14F, FontStyle.Bold, GraphicsUnit.Pixel, ((byte)(204)));
            this.ok_button.ForeColor = Color.FromArgb(62, 62, 62);
            this.ok_button.LeftImage = global::RalriFen.Properties.Resources.Button_left_side;
            this.ok_button.Location = new Point(274, 146);
            this.ok_button.Margin = new Padding(5, 6, 0, 0);
            this.ok_button.Name = "ok_button";
            this.ok_button.RightImage = global::RalriFen.Properties.Resources.Button_right_side;
            this.ok_button.Size = new Size(105, 38);
            this.ok_button.TabIndex = 1;
            this.ok_button.Text = "Применить";
            this.ok_button.UseVisualStyleBackColor = false;
            this.ok_button.Click += new EventHandler(this.ok_button_Click);
            // 
            // CoolRotateForm
            // 
            this.Caption = "Вращать объект";
            this.ClientSize = new Size(406, 246);
            this.Name = "CoolRotateForm";
            this.StartPosition = FormStartPosition.CenterParent;
            this.FormClosing += new FormClosingEventHandler(this.CoolRotateForm_FormClosing);
            this.main_panel.ResumeLayout(false);
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.ResumeLayout(false);
        }
    }
}
