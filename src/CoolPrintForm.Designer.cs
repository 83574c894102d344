namespace RalriFen.view
{
    partial class CoolPrintForm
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CoolPrintForm));
            this.openGCode = new System.Windows.Forms.OpenFileDialog();
            this.currgbutton = new RalriFen.view.utils.CustomButton();
            this.sdbutton = new RalriFen.view.utils.CustomButton();
            this.gbutton = new RalriFen.view.utils.CustomButton();
            this.SuspendLayout();
            // 
            // main_panel
            // 
            this.main_panel.Size = new System.Drawing.Size(362, 128);
            // 
            // openGCode
            // 
            this.openGCode.Filter = "GCode-Files|*.plgx;*.plg;*.gcode;*.g|All files|*.*";
            this.openGCode.Title = "Import G-Code";
            // 
            // currgbutton
            // 
            this.currgbutton.BackColor = System.Drawing.Color.Transparent;
            this.currgbutton.BackgroundImage = global::RalriFen.Properties.Resources.button;
            this.currgbutton.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.currgbutton.FlatAppearance.BorderSize = 0;
            this.currgbutton.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.currgbutton.Font = new System.Drawing.Font("Arial", 14F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel, ((byte)(204)));
            this.currgbutton.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(62)))), ((int)(((byte)(62)))), ((int)(((byte)(62)))));
            this.currgbutton.Image = ((System.Drawing.Image)(resources.GetObject("currgbutton.Image")));
            this.currgbutton.ImageAlign = System.Drawing.ContentAlignment.TopCenter;
            this.currgbutton.Location = new System.Drawing.Point(18, 60);
            this.currgbutton.Name = "currgbutton";
            this.currgbutton.NormalImage = global::RalriFen.Properties.Resources.open_model;
            this.currgbutton.Padding = new System.Windows.Forms.Padding(0, 10, 0, 10);
            this.currgbutton.SelectedImage = global::RalriFen.Properties.Resources.open_model_on;
            this.currgbutton.Size = new System.Drawing.Size(108, 133);
            this.currgbutton.TabIndex = 12;
            this.currgbutton.Text = "Распечатать\r\nоткрытое\r\nзадание";
            this.currgbutton.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.currgbutton.UseVisualStyleBackColor = false;
            this.currgbutton.Click += new System.EventHandler(this.currgbutton_Click);
            // 
            // sdbutton
            // 
            this.sdbutton.BackColor = System.Drawing.Color.Transparent;
            this.sdbutton.BackgroundImage = global::RalriFen.Properties.Resources.button;
            this.sdbutton.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.sdbutton.FlatAppearance.BorderSize = 0;
            this.sdbutton.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.sdbutton.Font = new System.Drawing.Font("Arial", 14F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel, ((byte)(204)));
            this.sdbutton.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(62)))), ((int)(((byte)(62)))), ((int)(((byte)(62)))));
            this.sdbutton.Image = global::RalriFen.Properties.Resources.SD;
            this.sdbutton.ImageAlign = System.Drawing.ContentAlignment.TopCenter;
            this.sdbutton.Location = new System.Drawing.Point(132, 60);
            this.sdbutton.Name = "sdbutton";
            this.sdbutton.NormalImage = global::RalriFen.Properties.Resources.SD;
            this.sdbutton.Padding = new System.Windows.Forms.Padding(0, 10, 0, 26);
            this.sdbutton.SelectedImage = global::RalriFen.Properties.Resources.SD_on;
            this.sdbutton.Size = new System.Drawing.Size(108, 133);
            this.sdbutton.TabIndex = 13;
            this.sdbutton.Text = "Печать с\r\nSD-карты";
            this.sdbutton.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.sdbutton.UseVisualStyleBackColor = false;
            this.sdbutton.Click += new System.EventHandler(this.sdbutton_Click);
            // 
            // gbutton
            // 
            this.gbutton.BackColor = System.Drawing.Color.Transparent;
            this.gbutton.BackgroundImage = global::RalriFen.Properties.Resources.button;
            this.gbutton.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.gbutton.FlatAppearance.BorderSize = 0;
            this.gbutton.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.gbutton.Font = new System.Drawing.Font("Arial", 14F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel, ((byte)(204)));
            this.gbutton.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(62)))), ((int)(((byte)(62)))), ((int)(((byte)(62)))));
            this.gbutton.Image = global::RalriFen.Properties.Resources.zagruzit;
            this.gbutton.ImageAlign = System.Drawing.ContentAlignment.TopCenter;
            this.gbutton.Location = new System.Drawing.Point(246, 60);
            this.gbutton.Name = "gbutton";
            this.gbutton.NormalImage = global::RalriFen.Properties.Resources.zagruzit;
            this.gbutton.Padding = new System.Windows.Forms.Padding(0, 10, 0, 10);
            this.gbutton.SelectedImage = global::RalriFen.Properties.Resources.zagruzit_on;
            this.gbutton.Size = new System.Drawing.Size(108, 133);
            this.gbutton.TabIndex = 14;
            this.gbutton.Text = "Загрузить и\r\nраспечатать\r\nзадание\r\n";
            this.gbutton.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.gbutton.UseVisualStyleBackColor = false;
            this.gbutton.Click += new System.EventHandler(this.gbutton_Click);
            // 
            // CoolPrintForm
            // 
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(230)))), ((int)(((byte)(230)))), ((int)(((byte)(230)))));
            this.Caption = "Печать";
            this.ClientSize = new System.Drawing.Size(372, 212);
            this.Controls.Add(this.gbutton);
            this.Controls.Add(this.sdbutton);
            this.Controls.Add(this.currgbutton);
            this.Name = "CoolPrintForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Controls.SetChildIndex(this.main_panel, 0);
            this.Controls.SetChildIndex(this.currgbutton, 0);
            this.Controls.SetChildIndex(this.sdbutton, 0);
            this.Controls.SetChildIndex(this.gbutton, 0);
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.OpenFileDialog openGCode;
        private RalriFen.view.utils.CustomButton currgbutton;
        private RalriFen.view.utils.CustomButton sdbutton;
        private RalriFen.view.utils.CustomButton gbutton;
    }
}
