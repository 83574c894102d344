using RalriFen.view.utils;
using System;
using System.Drawing;
using System.Windows.Forms;

namespace RalriFen.view
{
    partial class CoolInfoForm
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.checkStartBoxAfterSlicing = new RalriFen.view.utils.CustomCheckBox();
            this.stop_button = new RalriFen.view.utils.CommonButton();
            this.progress = new System.Windows.Forms.ProgressBar();
            this.info_label = new System.Windows.Forms.Label();
            this.main_panel.SuspendLayout();
            this.SuspendLayout();
            // 
            // main_panel
            // 
            this.main_panel.Controls.Add(this.stop_button);
            this.main_panel.Controls.Add(this.checkStartBoxAfterSlicing);
            this.main_panel.Controls.Add(this.progress);
            this.main_panel.Controls.Add(this.info_label);
            this.main_panel.Size = new System.Drawing.Size(619, 162);
            this.main_panel.TabIndex = 0;
            // 
            // checkStartBoxAfterSlicing
            // 
            this.checkStartBoxAfterSlicing.AutoSize = true;
            this.checkStartBoxAfterSlicing.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel, ((byte)(204)));
            this.checkStartBoxAfterSlicing.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(62)))), ((int)(((byte)(62)))), ((int)(((byte)(62)))));
            this.checkStartBoxAfterSlicing.Location = new System.Drawing.Point(27, 95);
            this.checkStartBoxAfterSlicing.Name = "checkStartBoxAfterSlicing";
            this.checkStartBoxAfterSlicing.Size = new System.Drawing.Size(354, 19);
            this.checkStartBoxAfterSlicing.TabIndex = 1;
            this.checkStartBoxAfterSlicing.Text = "Начать печать модели сразу после подготовки задания";
            this.checkStartBoxAfterSlicing.UseVisualStyleBackColor = true;
            this.checkStartBoxAfterSlicing.Visible = false;
            // 
            // stop_button
            // 
            this.stop_button.Active = false;
            this.stop_button.BackgroundImage = global::RalriFen.Properties.Resources.Button_centre;
            

            this.stop_button.ClickImage = null;
            this.stop_button.Font = new System.Drawing.Font("Arial", 14F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel, ((byte)(204)));
            this.stop_button.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(62)))), ((int)(((byte)(62)))), ((int)(((byte)(62)))));
            this.stop_button.LeftImage = global::RalriFen.Properties.Resources.Button_left_side;
            this.stop_button.Location = new System.Drawing.Point(509, 84);
            this.stop_button.Margin = new System.Windows.Forms.Padding(5, 6, 0, 0);
            this.stop_button.Name = "stop_button";
            this.stop_button.RightImage = global::RalriFen.Properties.Resources.Button_right_side;
            this.stop_button.Size = new System.Drawing.Size(86, 38);
            this.stop_button.TabIndex = 0;
            this.stop_button.Text = "Отмена";
            this.stop_button.UseVisualStyleBackColor = false;
            this.stop_button.Click += new System.EventHandler(this.cancel_button_Click);
            // 
            // progress
            // 
            this.progress.Location = new System.Drawing.Point(27, 55);
            this.progress.Name = "progress";
            this.progress.Size = new System.Drawing.Size(568, 23);
            this.progress.Style = System.Windows.Forms.ProgressBarStyle.Marquee;
            this.progress.TabIndex = 2;
            // 
            // info_label
            // 
            this.info_label.BackColor = System.Drawing.Color.Transparent;
            this.info_label.Font = new System.Drawing.Font("Arial", 14F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel, ((byte)(204)));
            this.info_label.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(62)))), ((int)(((byte)(62)))), ((int)(((byte)(62)))));
            this.info_label.Location = new System.Drawing.Point(24, 27);
            this.info_label.Name = "info_label";
            this.info_label.Size = new System.Drawing.Size(571, 23);
            this.info_label.TabIndex = 3;
            this.info_label.TextAlign = ContentAlignment.MiddleCenter;
            // 
            // CoolInfoForm
            // 
            this.Caption = "Идёт подготовка задания";
            this.ClientSize = new System.Drawing.Size(629, 209);
            this.Name = "CoolInfoForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.CoolInfoForm_FormClosing);
            this.VisibleChanged += new System.EventHandler(this.CoolInfoForm_VisibleChanged);
            this.Paint += new System.Windows.Forms.PaintEventHandler(this.CoolInfoForm_Paint);
            this.main_panel.ResumeLayout(false);
            this.main_panel.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion
             

        private RalriFen.view.utils.CommonButton stop_button;
        public RalriFen.view.utils.CustomCheckBox checkStartBoxAfterSlicing;
        private ProgressBar progress;
        private Label info_label;
        public delegate void OnStopSlicing();

        public event OnStopSlicing eventStopSlicing;
    }
}
