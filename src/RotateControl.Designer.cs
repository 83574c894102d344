using RalriFen.view.utils;
using System.Windows.Forms;

namespace RalriFen.view
{
    partial class RotateControl
    {
        /// <summary> 
        /// Обязательная переменная конструктора.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        private MyNumericUpDown axis_val;
        private Background background3;
        private ButtonWithCustomAlignmentClass closeBtn;
        private ButtonWithCustomAlignmentClass startSliceBtn;
        private Label formCaptionLabel;
        private CustomRadioButton ZAxis;
        private CustomRadioButton YAxis;
        private CustomRadioButton XAxis;
        private ButtonWithCustomAlignmentClass b270;
        private ButtonWithCustomAlignmentClass b180;
        private ButtonWithCustomAlignmentClass b90;
        private ButtonWithCustomAlignmentClass b45;
        private ButtonWithCustomAlignmentClass b0;

        /// <summary> 
        /// Освободить все используемые ресурсы.
        /// </summary>
        /// <param name="disposing">истинно, если управляемый ресурс должен быть удален; иначе ложно.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Код, автоматически созданный конструктором компонентов

        /// <summary> 
        /// Требуемый метод для поддержки конструктора — не изменяйте 
        /// содержимое этого метода с помощью редактора кода.
        private void InitializeComponent()
        {
            this.formCaptionLabel = new System.Windows.Forms.Label();
            this.background3 = new RalriFen.view.utils.Background();
            this.b270 = new RalriFen.view.utils.ButtonWithCustomAlignmentClass();
            this.b180 = new RalriFen.view.utils.ButtonWithCustomAlignmentClass();
            this.b90 = new RalriFen.view.utils.ButtonWithCustomAlignmentClass();
            this.b45 = new RalriFen.view.utils.ButtonWithCustomAlignmentClass();
            this.b0 = new RalriFen.view.utils.ButtonWithCustomAlignmentClass();
            this.ZAxis = new RalriFen.view.utils.CustomRadioButton();
            this.YAxis = new RalriFen.view.utils.CustomRadioButton();
            this.XAxis = new RalriFen.view.utils.CustomRadioButton();
            this.axis_val = new RalriFen.view.utils.MyNumericUpDown();
            this.closeBtn = new RalriFen.view.utils.ButtonWithCustomAlignmentClass();
            this.startSliceBtn = new RalriFen.view.utils.ButtonWithCustomAlignmentClass();
            this.background3.WorkingArea.SuspendLayout();
            this.background3.SuspendLayout();
            this.SuspendLayout();
            // 
            // formCaptionLabel
            // 
            this.formCaptionLabel.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.formCaptionLabel.AutoSize = true;
            this.formCaptionLabel.Font = new System.Drawing.Font("Trebuchet MS", 21.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.formCaptionLabel.Location = new System.Drawing.Point(204, 92);
            this.formCaptionLabel.Name = "formCaptionLabel";
            this.formCaptionLabel.Size = new System.Drawing.Size(232, 37);
            this.formCaptionLabel.TabIndex = 16;
            this.formCaptionLabel.Text = "Вращать объект";
            // 
            // background3
            // 
            this.background3.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.background3.BackColor = System.Drawing.Color.Transparent;
            this.background3.BottomImage = global::RalriFen.Properties.Resources._9_Fon3_niz;
            this.background3.CenterImage = global::RalriFen.Properties.Resources._10_Fon3_centr;
            this.background3.Location = new System.Drawing.Point(211, 145);
            this.background3.Name = "background3";
            this.background3.Size = new System.Drawing.Size(504, 134);
            this.background3.TabIndex = 19;
            this.background3.TopImage = global::RalriFen.Properties.Resources._8_Fon3_verx;
            // 
            // background3.WorkingArea
            // 
            this.background3.WorkingArea.BackgroundImage = global::RalriFen.Properties.Resources._10_Fon3_centr;
            this.background3.WorkingArea.Controls.Add(this.b270);
            this.background3.WorkingArea.Controls.Add(this.b180);
            this.background3.WorkingArea.Controls.Add(this.b90);
            this.background3.WorkingArea.Controls.Add(this.b45);
            this.background3.WorkingArea.Controls.Add(this.b0);
            this.background3.WorkingArea.Controls.Add(this.ZAxis);
            this.background3.WorkingArea.Controls.Add(this.YAxis);
            this.background3.WorkingArea.Controls.Add(this.XAxis);
            this.background3.WorkingArea.Controls.Add(this.axis_val);
            this.background3.WorkingArea.Dock = System.Windows.Forms.DockStyle.Fill;
            this.background3.WorkingArea.DoubleBuffer = true;
            this.background3.WorkingArea.IsMyBackgroundDraw = false;
            this.background3.WorkingArea.LeftBottomImage = null;
            this.background3.WorkingArea.Location = new System.Drawing.Point(0, 5);
            this.background3.WorkingArea.Name = "WorkingArea";
            this.background3.WorkingArea.RightBottomImage = null;
            this.background3.WorkingArea.Size = new System.Drawing.Size(504, 124);
            this.background3.WorkingArea.TabIndex = 5;
            // 
            // b270
            // 
            this.b270.Active = false;
            this.b270.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.b270.BackColor = System.Drawing.Color.Transparent;
            this.b270.BackgroundImage = global::RalriFen.Properties.Resources.knopka1;
            this.b270.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.b270.FlatAppearance.BorderSize = 0;
            this.b270.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            this.b270.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            this.b270.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.b270.Font = new System.Drawing.Font("Trebuchet MS", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(204)));
            this.b270.ForeColor = System.Drawing.Color.White;
            this.b270.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.b270.Location = new System.Drawing.Point(419, 20);
            this.b270.Margin = new System.Windows.Forms.Padding(0);
            this.b270.Name = "b270";
            this.b270.Padding = new System.Windows.Forms.Padding(3, 0, 0, 0);
            this.b270.Size = new System.Drawing.Size(60, 34);
            this.b270.TabIndex = 89;
            this.b270.Text = "270°";
            this.b270.TextAndImageAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.b270.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.b270.TransparentImage = null;
            this.b270.UseVisualStyleBackColor = false;
            this.b270.Click += new System.EventHandler(this.b270_Click);
            this.b270.MouseEnter += new System.EventHandler(this.presetButton_MouseEnter);
            this.b270.MouseLeave += new System.EventHandler(this.presetButton_MouseLeave);
            // 
            // b180
            // 
            this.b180.Active = false;
            this.b180.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.b180.BackColor = System.Drawing.Color.Transparent;
            this.b180.BackgroundImage = global::RalriFen.Properties.Resources.knopka1;
            this.b180.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.b180.FlatAppearance.BorderSize = 0;
            this.b180.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            this.b180.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            this.b180.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.b180.Font = new System.Drawing.Font("Trebuchet MS", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(204)));
            this.b180.ForeColor = System.Drawing.Color.White;
            this.b180.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.b180.Location = new System.Drawing.Point(349, 20);
            this.b180.Margin = new System.Windows.Forms.Padding(0);
            this.b180.Name = "b180";
            this.b180.Padding = new System.Windows.Forms.Padding(3, 0, 0, 0);
            this.b180.Size = new System.Drawing.Size(60, 34);
            this.b180.TabIndex = 88;
            this.b180.Text = "180°";
            this.b180.TextAndImageAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.b180.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.b180.TransparentImage = null;
            this.b180.UseVisualStyleBackColor = false;
            this.b180.Click += new System.EventHandler(this.b180_Click);
            this.b180.MouseEnter += new System.EventHandler(this.presetButton_MouseEnter);
            this.b180.MouseLeave += new System.EventHandler(this.presetButton_MouseLeave);
            // 
            // b90
            // 
            this.b90.Active = false;
            this.b90.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.b90.BackColor = System.Drawing.Color.Transparent;
            this.b90.BackgroundImage = global::RalriFen.Properties.Resources.knopka1;
            this.b90.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.b90.FlatAppearance.BorderSize = 0;
            this.b90.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            this.b90.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            this.b90.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.b90.Font = new System.Drawing.Font("Trebuchet MS", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(204)));
            this.b90.ForeColor = System.Drawing.Color.White;
            this.b90.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.b90.Location = new System.Drawing.Point(279, 20);
            this.b90.Margin = new System.Windows.Forms.Padding(0);
            this.b90.Name = "b90";
            this.b90.Padding = new System.Windows.Forms.Padding(3, 0, 0, 0);
            this.b90.Size = new System.Drawing.Size(60, 34);
            this.b90.TabIndex = 87;
            this.b90.Text = "90°";
            this.b90.TextAndImageAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.b90.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.b90.TransparentImage = null;
            this.b90.UseVisualStyleBackColor = false;
            this.b90.Click += new System.EventHandler(this.b90_Click);
            this.b90.MouseEnter += new System.EventHandler(this.presetButton_MouseEnter);
            this.b90.MouseLeave += new System.EventHandler(this.presetButton_MouseLeave);
            // 
            // b45
            // 
            this.b45.Active = false;
            this.b45.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.b45.BackColor = System.Drawing.Color.Transparent;
            this.b45.BackgroundImage = global::RalriFen.Properties.Resources.knopka1;
            this.b45.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.b45.FlatAppearance.BorderSize = 0;
            this.b45.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            this.b45.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            this.b45.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.b45.Font = new System.Drawing.Font("Trebuchet MS", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(204)));
            this.b45.ForeColor = System.Drawing.Color.White;
            this.b45.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.b45.Location = new System.Drawing.Point(209, 20);
            this.b45.Margin = new System.Windows.Forms.Padding(0);
            this.b45.Name = "b45";
            this.b45.Padding = new System.Windows.Forms.Padding(3, 0, 0, 0);
            this.b45.Size = new System.Drawing.Size(60, 34);
            this.b45.TabIndex = 86;
            this.b45.Text = "45°";
            this.b45.TextAndImageAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.b45.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.b45.TransparentImage = null;
            this.b45.UseVisualStyleBackColor = false;
            this.b45.Click += new System.EventHandler(this.b45_Click);
            this.b45.MouseEnter += new System.EventHandler(this.presetButton_MouseEnter);
            this.b45.MouseLeave += new System.EventHandler(this.presetButton_MouseLeave);
            // 
            // b0
            // 
            this.b0.Active = false;
            this.b0.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.b0.BackColor = System.Drawing.Color.Transparent;
            this.b0.BackgroundImage = global::RalriFen.Properties.Resources.knopka1;
            this.b0.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.b0.FlatAppearance.BorderSize = 0;
            this.b0.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            this.b0.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            this.b0.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.b0.Font = new System.Drawing.Font("Trebuchet MS", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(204)));
            this.b0.ForeColor = System.Drawing.Color.White;
            this.b0.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.b0.Location = new System.Drawing.Point(139, 20);
            this.b0.Margin = new System.Windows.Forms.Padding(0);
            this.b0.Name = "b0";
            this.b0.Padding = new System.Windows.Forms.Padding(3, 0, 0, 0);
            this.b0.Size = new System.Drawing.Size(60, 34);
            this.b0.TabIndex = 85;
            this.b0.Text = "0°";
            this.b0.TextAndImageAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.b0.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.b0.TransparentImage = null;
            this.b0.UseVisualStyleBackColor = false;
            this.b0.Click += new System.EventHandler(this.b0_Click);
            this.b0.MouseEnter += new System.EventHandler(this.presetButton_MouseEnter);
            this.b0.MouseLeave += new System.EventHandler(this.presetButton_MouseLeave);
            // 
            // ZAxis
            // 
            this.ZAxis.Font = new System.Drawing.Font("Trebuchet MS", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(204)));
            this.ZAxis.Location = new System.Drawing.Point(230, 76);
            this.ZAxis.Name = "ZAxis";
            this.ZAxis.Size = new System.Drawing.Size(57, 19);
            this.ZAxis.TabIndex = 84;
            this.ZAxis.Text = "Ось Z";
            this.ZAxis.UseVisualStyleBackColor = true;
            this.ZAxis.CheckedChanged += new System.EventHandler(this.ZAxis_CheckedChanged);
            // 
            // YAxis
            // 
            this.YAxis.Font = new System.Drawing.Font("Trebuchet MS", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(204)));
            this.YAxis.Location = new System.Drawing.Point(127, 76);
            this.YAxis.Name = "YAxis";
            this.YAxis.Size = new System.Drawing.Size(58, 19);
            this.YAxis.TabIndex = 83;
            this.YAxis.Text = "Ось Y";
            this.YAxis.UseVisualStyleBackColor = true;
            this.YAxis.CheckedChanged += new System.EventHandler(this.YAxis_CheckedChanged);
            // 
            // XAxis
            // 
            this.XAxis.Checked = true;
            this.XAxis.Font = new System.Drawing.Font("Trebuchet MS", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(204)));
            this.XAxis.Location = new System.Drawing.Point(25, 76);
            this.XAxis.Name = "XAxis";
            this.XAxis.Size = new System.Drawing.Size(57, 19);
            this.XAxis.TabIndex = 82;
            this.XAxis.TabStop = true;
            this.XAxis.Text = "Ось X";
            this.XAxis.UseVisualStyleBackColor = true;
            this.XAxis.CheckedChanged += new System.EventHandler(this.XAxis_CheckedChanged);
            // 
            // axis_val
            // 
            this.axis_val.BackColor = System.Drawing.Color.Transparent;
            this.axis_val.DecimalPlaces = 0;
            this.axis_val.Font = new System.Drawing.Font("Trebuchet MS", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(204)));
            this.axis_val.Increment = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.axis_val.Location = new System.Drawing.Point(26, 20);
            this.axis_val.Margin = new System.Windows.Forms.Padding(0);
            this.axis_val.Maximum = new decimal(new int[] {
            360,
            0,
            0,
            0});
            this.axis_val.Minimum = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.axis_val.Name = "axis_val";
            this.axis_val.Size = new System.Drawing.Size(103, 34);
            this.axis_val.TabIndex = 76;
            this.axis_val.TextAlign = System.Windows.Forms.HorizontalAlignment.Left;
            this.axis_val.Value = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.axis_val.ValueChanged += new System.EventHandler(this.axis_val_ValueChanged);
            // 
            // closeBtn
            // 
            this.closeBtn.Active = false;
            this.closeBtn.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.closeBtn.BackColor = System.Drawing.Color.Transparent;
            this.closeBtn.BackgroundImage = global::RalriFen.Properties.Resources._11_knopka_zakrit;
            this.closeBtn.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.closeBtn.FlatAppearance.BorderSize = 0;
            this.closeBtn.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            this.closeBtn.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            this.closeBtn.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.closeBtn.Font = new System.Drawing.Font("Trebuchet MS", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.closeBtn.ForeColor = System.Drawing.Color.White;
            this.closeBtn.Location = new System.Drawing.Point(1051, 92);
            this.closeBtn.Margin = new System.Windows.Forms.Padding(0);
            this.closeBtn.Name = "closeBtn";
            this.closeBtn.Size = new System.Drawing.Size(79, 23);
            this.closeBtn.TabIndex = 18;
            this.closeBtn.Text = "Закрыть";
            this.closeBtn.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.closeBtn.TextAndImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.closeBtn.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.closeBtn.TransparentImage = null;
            this.closeBtn.UseVisualStyleBackColor = false;
            this.closeBtn.Click += new System.EventHandler(this.closeBtn_Click);
            this.closeBtn.MouseEnter += new System.EventHandler(this.closeBtn_MouseEnter);
            this.closeBtn.MouseLeave += new System.EventHandler(this.closeBtn_MouseLeave);
            // 
            // startSliceBtn
            // 
            this.startSliceBtn.Active = false;
            this.startSliceBtn.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.startSliceBtn.BackColor = System.Drawing.Color.Transparent;
            this.startSliceBtn.BackgroundImage = global::RalriFen.Properties.Resources._24_knopka_podgotovit_;
            this.startSliceBtn.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.startSliceBtn.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.startSliceBtn.FlatAppearance.BorderSize = 0;
            this.startSliceBtn.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            this.startSliceBtn.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            this.startSliceBtn.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.startSliceBtn.Font = new System.Drawing.Font("Trebuchet MS", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.startSliceBtn.ForeColor = System.Drawing.Color.White;
            this.startSliceBtn.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.startSliceBtn.Location = new System.Drawing.Point(743, 145);
            this.startSliceBtn.Margin = new System.Windows.Forms.Padding(0);
            this.startSliceBtn.Name = "startSliceBtn";
            this.startSliceBtn.Padding = new System.Windows.Forms.Padding(3, 0, 0, 0);
            this.startSliceBtn.Size = new System.Drawing.Size(226, 51);
            this.startSliceBtn.TabIndex = 17;
            this.startSliceBtn.Text = "Применить";
            this.startSliceBtn.TextAndImageAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.startSliceBtn.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.startSliceBtn.TransparentImage = null;
            this.startSliceBtn.UseVisualStyleBackColor = false;
            this.startSliceBtn.Click += new System.EventHandler(this.startSliceBtn_Click);
            this.startSliceBtn.MouseEnter += new System.EventHandler(this.startSliceBtn_MouseEnter);
            this.startSliceBtn.MouseLeave += new System.EventHandler(this.startSliceBtn_MouseLeave);
            // 
            // RotateControl
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.Color.Transparent;
            this.Controls.Add(this.background3);
            this.Controls.Add(this.closeBtn);
            this.Controls.Add(this.startSliceBtn);
            this.Controls.Add(this.formCaptionLabel);
            this.Name = "RotateControl";
            this.Size = new System.Drawing.Size(1180, 420);
            this.background3.WorkingArea.ResumeLayout(false);
            this.background3.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
    }
}
