using System;
using System.Drawing;
using System.Windows.Forms;
using RalriFen.view.utils;

namespace RalriFen.view {
    partial class PauseRejectInject {
        private System.ComponentModel.IContainer components;
        private Label label1;
        private CommonButton stop_button;
        private GroupBox groupBox1;

        protected override void Dispose(bool disposing) {
            if (disposing && components != null) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent() {
            this.label1 = new Label();
            this.groupBox1 = new GroupBox();
            this.stop_button = new CommonButton();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.Font = new Font("Arial", 12F, FontStyle.Bold, GraphicsUnit.Pixel, ((byte)(204)));
            this.label1.ForeColor = Color.FromArgb(62, 62, 62);
            this.label1.Location = new Point(11, 13);
            this.label1.Name = "label1";
            this.label1.Size = new Size(251, 63);
            this.label1.TabIndex = 25;
            this.label1.Text = "Удалите старый пластик и нажмите кнопку \"Далее\".\r\n\r\n";
            this.label1.TextAlign = ContentAlignment.MiddleCenter;
            // 
            // groupBox1
            // 
            this.groupBox1.Dock = DockStyle.Fill;
            this.groupBox1.Location = new Point(0, 0);
            this.groupBox1.Margin = new Padding(0);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Padding = new Padding(0);
            this.groupBox1.Size = new Size(376, 84);
            this.groupBox1.TabIndex = 27;
            this.groupBox1.TabStop = false;
            // 
            // stop_button
            // 
            this.stop_button.Active = false;
            this.stop_button.BackgroundImage = RalriFen.Properties.Resources.Button_centre;
            this.stop_button.ClickImage = null;
            this.stop_button.Font = new Font("Arial", 14F, FontStyle.Bold, GraphicsUnit.Pixel, ((byte)(204)));
            this.stop_button.ForeColor = Color.FromArgb(62, 62, 62);
            this.stop_button.LeftImage = RalriFen.Properties.Resources.Button_left_side;
            this.stop_button.Location = new Point(271, 23);
            this.stop_button.Margin = new Padding(5, 6, 0, 0);
            this.stop_button.Name = "stop_button";
            this.stop_button.RightImage = RalriFen.Properties.Resources.Button_right_side;
            this.stop_button.Size = new Size(86, 38);
            this.stop_button.TabIndex = 26;
            this.stop_button.Text = "Далее";
            this.stop_button.UseVisualStyleBackColor = false;
            this.stop_button.Click += new EventHandler(this.stop_button_Click);
            // 
            // PauseRejectInject
            // 
            this.AutoScaleMode = AutoScaleMode.None;
            this.BackColor = Color.White;
            this.Controls.Add(this.label1);
            this.Controls.Add(this.stop_button);
            this.Controls.Add(this.groupBox1);
            this.Name = "PauseRejectInject";
            this.Size = new Size(376, 84);
            this.ResumeLayout(false);
        }
    }
}
