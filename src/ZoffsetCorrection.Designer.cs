using RalriFen.view.utils;

namespace RalriFen.view
{
    partial class ZoffsetCorrection
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        private RalriFen.view.utils.CommonButton save_button;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.Label label3;
        private RalriFen.view.utils.ButtonWithCustomAlignmentClass scale_button;
        private System.Windows.Forms.ImageList imageList1;
        private RalriFen.view.utils.ButtonWithCustomAlignmentClass buttonWithCustomAlignmentClass1;
        private System.Windows.Forms.Label z_offset;
        private System.Windows.Forms.Label label2;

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

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ZoffsetCorrection));
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.label3 = new System.Windows.Forms.Label();
            this.imageList1 = new System.Windows.Forms.ImageList(this.components);
            this.z_offset = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.buttonWithCustomAlignmentClass1 = new RalriFen.view.utils.ButtonWithCustomAlignmentClass();
            this.scale_button = new RalriFen.view.utils.ButtonWithCustomAlignmentClass();
            this.save_button = new RalriFen.view.utils.CommonButton();
            groupBox1.SuspendLayout();
            this.SuspendLayout();
            groupBox1.Controls.Add(label3);
            groupBox1.Font = new System.Drawing.Font("Arial", 12f, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel, (byte)204);
            groupBox1.ForeColor = System.Drawing.Color.FromArgb(62, 62, 62);
            groupBox1.Location = new System.Drawing.Point(3, 0);
            groupBox1.Name = "groupBox1";
            groupBox1.Size = new System.Drawing.Size(669, 81);
            groupBox1.TabIndex = 9;
            groupBox1.TabStop = false;
            label3.Location = new System.Drawing.Point(34, 20);
            label3.Name = "label3";
            label3.Size = new System.Drawing.Size(600, 47);
            label3.TabIndex = 1;
            label3.Text = "\r\n                 Здесь Вы можете ослабить или усилить прижим для печати первого слоя детали.\r\n";
            imageList1.ImageStream = (System.Windows.Forms.ImageListStreamer)resources.GetObject("imageList1.ImageStream");
            imageList1.TransparentColor = System.Drawing.Color.Magenta;
            imageList1.Images.SetKeyName(0, "minus.bmp");
            imageList1.Images.SetKeyName(1, "plus.bmp");
            z_offset.Font = new System.Drawing.Font("Arial", 12f, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel);
            z_offset.ForeColor = System.Drawing.Color.FromArgb(62, 62, 62);
            z_offset.Location = new System.Drawing.Point(284, 103);
            z_offset.Name = "z_offset";
            z_offset.Size = new System.Drawing.Size(59, 15);
            z_offset.TabIndex = 20;
            z_offset.Text = "0.00";
            z_offset.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            label2.AutoSize = true;
            label2.Font = new System.Drawing.Font("Arial", 12f, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel);
            label2.ForeColor = System.Drawing.Color.FromArgb(62, 62, 62);
            label2.Location = new System.Drawing.Point(340, 103);
            label2.Name = "label2";
            label2.Size = new System.Drawing.Size(23, 15);
            label2.TabIndex = 21;
            label2.Text = "мм";
            label2.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            buttonWithCustomAlignmentClass1.Active = false;
            buttonWithCustomAlignmentClass1.AutoSize = true;
            buttonWithCustomAlignmentClass1.BackgroundImage = (System.Drawing.Image)resources.GetObject("buttonWithCustomAlignmentClass1.BackgroundImage");
            buttonWithCustomAlignmentClass1.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(224, 224, 224);
            buttonWithCustomAlignmentClass1.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            buttonWithCustomAlignmentClass1.Font = new System.Drawing.Font("Arial", 11f, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel, (byte)204);
            buttonWithCustomAlignmentClass1.ForeColor = System.Drawing.Color.FromArgb(62, 62, 62);
            buttonWithCustomAlignmentClass1.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            buttonWithCustomAlignmentClass1.ImageIndex = 1;
            buttonWithCustomAlignmentClass1.ImageList = imageList1;
            buttonWithCustomAlignmentClass1.Location = new System.Drawing.Point(412, 93);
            buttonWithCustomAlignmentClass1.Margin = new System.Windows.Forms.Padding(0);
            buttonWithCustomAlignmentClass1.Name = "buttonWithCustomAlignmentClass1";
            buttonWithCustomAlignmentClass1.Padding = new System.Windows.Forms.Padding(3, 0, 0, 0);
            buttonWithCustomAlignmentClass1.Size = new System.Drawing.Size(173, 36);
            buttonWithCustomAlignmentClass1.TabIndex = 19;
            buttonWithCustomAlignmentClass1.Text = "    Слабее прижим";
            buttonWithCustomAlignmentClass1.TextAndImageAlign = System.Drawing.ContentAlignment.MiddleCenter;
            buttonWithCustomAlignmentClass1.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            buttonWithCustomAlignmentClass1.UseVisualStyleBackColor = false;
            buttonWithCustomAlignmentClass1.MouseLeave += new System.EventHandler(scale_button_MouseLeave);
            buttonWithCustomAlignmentClass1.Click += new System.EventHandler(down_button_Click);
            buttonWithCustomAlignmentClass1.MouseEnter += new System.EventHandler(scale_button_MouseEnter);
            scale_button.Active = false;
            scale_button.AutoSize = true;
            scale_button.BackgroundImage = (System.Drawing.Image)resources.GetObject("scale_button.BackgroundImage");
            scale_button.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(224, 224, 224);
            scale_button.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            scale_button.Font = new System.Drawing.Font("Arial", 11f, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel, (byte)204);
            scale_button.ForeColor = System.Drawing.Color.FromArgb(62, 62, 62);
            scale_button.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            scale_button.ImageIndex = 0;
            scale_button.ImageList = imageList1;
            scale_button.Location = new System.Drawing.Point(90, 93);
            scale_button.Margin = new System.Windows.Forms.Padding(0);
            scale_button.Name = "scale_button";
            scale_button.Padding = new System.Windows.Forms.Padding(3, 0, 0, 0);
            scale_button.Size = new System.Drawing.Size(173, 36);
            scale_button.TabIndex = 18;
            scale_button.Text = "    Сильнее прижим";
            scale_button.TextAndImageAlign = System.Drawing.ContentAlignment.MiddleCenter;
            scale_button.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            scale_button.UseVisualStyleBackColor = false;
            scale_button.MouseLeave += new System.EventHandler(scale_button_MouseLeave);
            scale_button.Click += new System.EventHandler(up_button_Click);
            scale_button.MouseEnter += new System.EventHandler(scale_button_MouseEnter);
            save_button.Active = false;
            save_button.BackgroundImage = global::RalriFen.Properties.Resources.Button_centre;
            save_button.ClickImage = null;
            save_button.Font = new System.Drawing.Font("Arial", 14f, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel, (byte)204);
            save_button.ForeColor = System.Drawing.Color.FromArgb(62, 62, 62);
            save_button.LeftImage = global::RalriFen.Properties.Resources.Button_left_side;
            save_button.Location = new System.Drawing.Point(284, 137);
            save_button.Name = "save_button";
            save_button.RightImage = global::RalriFen.Properties.Resources.Button_right_side;
            save_button.Size = new System.Drawing.Size(107, 38);
            save_button.TabIndex = 8;
            save_button.Text = "Сохранить";
            save_button.UseVisualStyleBackColor = false;
            save_button.Click += new System.EventHandler(save_button_Click);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.Color.White;
            this.Controls.Add(label2);
            this.Controls.Add(z_offset);
            this.Controls.Add(buttonWithCustomAlignmentClass1);
            this.Controls.Add(scale_button);
            this.Controls.Add(groupBox1);
            this.Controls.Add(save_button);
            this.Margin = new System.Windows.Forms.Padding(0);
            this.Name = "ZoffsetCorrection";
            this.Size = new System.Drawing.Size(675, 180);
            groupBox1.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
    }
}
