namespace RalriFen.view
{
  partial class CubeCoolServiceForm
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CubeCoolServiceForm));
            this.PO_update_button = new RalriFen.view.utils.CustomButton();
            this.test_button = new RalriFen.view.utils.CustomButton();
            this.z_button = new RalriFen.view.utils.CustomButton();
            this.nozzle_button = new RalriFen.view.utils.CustomButton();
            this.rej_button = new RalriFen.view.utils.CustomButton();
            this.inj_button = new RalriFen.view.utils.CustomButton();
            this.SuspendLayout();
            // 
            // main_panel
            // 
            this.main_panel.Size = new System.Drawing.Size(697, 171);
            // 
            // PO_update_button
            // 
            this.PO_update_button.BackColor = System.Drawing.Color.Transparent;
            this.PO_update_button.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("PO_update_button.BackgroundImage")));
            this.PO_update_button.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.PO_update_button.FlatAppearance.BorderSize = 0;
            this.PO_update_button.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.PO_update_button.Font = new System.Drawing.Font("Arial", 14F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel, ((byte)(204)));
            this.PO_update_button.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(62)))), ((int)(((byte)(62)))), ((int)(((byte)(62)))));
            this.PO_update_button.ImageAlign = System.Drawing.ContentAlignment.TopCenter;
            this.PO_update_button.Location = new System.Drawing.Point(582, 62);
            this.PO_update_button.Name = "PO_update_button";
            this.PO_update_button.NormalImage = global::RalriFen.Properties.Resources.Obnovlenie_PO_OFF;
            this.PO_update_button.Padding = new System.Windows.Forms.Padding(0, 20, 0, 24);
            this.PO_update_button.SelectedImage = global::RalriFen.Properties.Resources.Obnovlenie_PO_ON;
            this.PO_update_button.Size = new System.Drawing.Size(108, 133);
            this.PO_update_button.TabIndex = 22;
            this.PO_update_button.Tag = "5";
            this.PO_update_button.Text = "\r\n\r\nОбновление\r\nПО принтера";
            this.PO_update_button.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.PO_update_button.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.PO_update_button.UseVisualStyleBackColor = false;
            this.PO_update_button.Click += new System.EventHandler(this.PO_update_button_Click);
            // 
            // test_button
            // 
            this.test_button.BackColor = System.Drawing.Color.Transparent;
            this.test_button.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("test_button.BackgroundImage")));
            this.test_button.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.test_button.FlatAppearance.BorderSize = 0;
            this.test_button.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.test_button.Font = new System.Drawing.Font("Arial", 14F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel, ((byte)(204)));
            this.test_button.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(62)))), ((int)(((byte)(62)))), ((int)(((byte)(62)))));
            this.test_button.ImageAlign = System.Drawing.ContentAlignment.TopCenter;
            this.test_button.Location = new System.Drawing.Point(469, 62);
            this.test_button.Name = "test_button";
            this.test_button.NormalImage = global::RalriFen.Properties.Resources.Ruchnoe_upravlenie_OFF;
            this.test_button.Padding = new System.Windows.Forms.Padding(0, 20, 0, 24);
            this.test_button.SelectedImage = global::RalriFen.Properties.Resources.Ruchnoe_upravlenie_ON;
            this.test_button.Size = new System.Drawing.Size(108, 133);
            this.test_button.TabIndex = 21;
            this.test_button.Tag = "4";
            this.test_button.Text = "\r\n\r\nРучное\r\nуправление";
            this.test_button.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.test_button.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.test_button.UseVisualStyleBackColor = false;
            this.test_button.Click += new System.EventHandler(this.test_button_Click);
            // 
            // z_button
            // 
            this.z_button.BackColor = System.Drawing.Color.Transparent;
            this.z_button.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("z_button.BackgroundImage")));
            this.z_button.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.z_button.FlatAppearance.BorderSize = 0;
            this.z_button.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.z_button.Font = new System.Drawing.Font("Arial", 14F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel, ((byte)(204)));
            this.z_button.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(62)))), ((int)(((byte)(62)))), ((int)(((byte)(62)))));
            this.z_button.ImageAlign = System.Drawing.ContentAlignment.TopCenter;
            this.z_button.Location = new System.Drawing.Point(356, 62);
            this.z_button.Name = "z_button";
            this.z_button.NormalImage = global::RalriFen.Properties.Resources.korekciya_osi_Z_OFF;
            this.z_button.Padding = new System.Windows.Forms.Padding(0, 17, 0, 8);
            this.z_button.SelectedImage = global::RalriFen.Properties.Resources.korekciya_osi_Z_ON;
            this.z_button.Size = new System.Drawing.Size(108, 133);
            this.z_button.TabIndex = 20;
            this.z_button.Tag = "3";
            this.z_button.Text = "\r\n\r\n\r\nКоррекция\r\nсмещения\r\nоси Z";
            this.z_button.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.z_button.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.z_button.UseVisualStyleBackColor = false;
            this.z_button.Click += new System.EventHandler(this.z_button_Click);
            // 
            // nozzle_button
            // 
            this.nozzle_button.BackColor = System.Drawing.Color.Transparent;
            this.nozzle_button.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("nozzle_button.BackgroundImage")));
            this.nozzle_button.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.nozzle_button.FlatAppearance.BorderSize = 0;
            this.nozzle_button.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.nozzle_button.Font = new System.Drawing.Font("Arial", 14F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel, ((byte)(204)));
            this.nozzle_button.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(62)))), ((int)(((byte)(62)))), ((int)(((byte)(62)))));
            this.nozzle_button.ImageAlign = System.Drawing.ContentAlignment.TopCenter;
            this.nozzle_button.Location = new System.Drawing.Point(243, 62);
            this.nozzle_button.Name = "nozzle_button";
            this.nozzle_button.NormalImage = global::RalriFen.Properties.Resources.servis_sopla_OFF;
            this.nozzle_button.Padding = new System.Windows.Forms.Padding(0, 20, 0, 24);
            this.nozzle_button.SelectedImage = global::RalriFen.Properties.Resources.servis_sopla_ON;
            this.nozzle_button.Size = new System.Drawing.Size(108, 133);
            this.nozzle_button.TabIndex = 19;
            this.nozzle_button.Tag = "2";
            this.nozzle_button.Text = "\r\n\r\nСервис\r\nсопла";
            this.nozzle_button.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.nozzle_button.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.nozzle_button.UseVisualStyleBackColor = false;
            this.nozzle_button.Click += new System.EventHandler(this.nozzle_button_Click);
            // 
            // rej_button
            // 
            this.rej_button.BackColor = System.Drawing.Color.Transparent;
            this.rej_button.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("rej_button.BackgroundImage")));
            this.rej_button.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.rej_button.FlatAppearance.BorderSize = 0;
            this.rej_button.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.rej_button.Font = new System.Drawing.Font("Arial", 14F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel, ((byte)(204)));
            this.rej_button.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(62)))), ((int)(((byte)(62)))), ((int)(((byte)(62)))));
            this.rej_button.ImageAlign = System.Drawing.ContentAlignment.TopCenter;
            this.rej_button.Location = new System.Drawing.Point(130, 62);
            this.rej_button.Name = "rej_button";
            this.rej_button.NormalImage = global::RalriFen.Properties.Resources.Izvlechenie_plastika_OFF;
            this.rej_button.Padding = new System.Windows.Forms.Padding(0, 20, 0, 24);
            this.rej_button.SelectedImage = global::RalriFen.Properties.Resources.Izvlechenie_plastika_ON;
            this.rej_button.Size = new System.Drawing.Size(108, 133);
            this.rej_button.TabIndex = 18;
            this.rej_button.Tag = "1";
            this.rej_button.Text = "\r\n\r\nИзвлечение\r\nпластика";
            this.rej_button.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.rej_button.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.rej_button.UseVisualStyleBackColor = false;
            this.rej_button.Click += new System.EventHandler(this.rej_button_Click);
            // 
            // inj_button
            // 
            this.inj_button.BackColor = System.Drawing.Color.Transparent;
            this.inj_button.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("inj_button.BackgroundImage")));
            this.inj_button.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.inj_button.FlatAppearance.BorderSize = 0;
            this.inj_button.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.inj_button.Font = new System.Drawing.Font("Arial", 14F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel, ((byte)(204)));
            this.inj_button.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(62)))), ((int)(((byte)(62)))), ((int)(((byte)(62)))));
            this.inj_button.ImageAlign = System.Drawing.ContentAlignment.TopCenter;
            this.inj_button.Location = new System.Drawing.Point(17, 62);
            this.inj_button.Name = "inj_button";
            this.inj_button.NormalImage = global::RalriFen.Properties.Resources.Zapravka_plastika_OFF;
            this.inj_button.Padding = new System.Windows.Forms.Padding(0, 20, 0, 24);
            this.inj_button.SelectedImage = global::RalriFen.Properties.Resources.Zapravka_plastika_ON;
            this.inj_button.Size = new System.Drawing.Size(108, 133);
            this.inj_button.TabIndex = 17;
            this.inj_button.Tag = "0";
            this.inj_button.Text = "\r\n\r\nЗаправка\r\nпластика";
            this.inj_button.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.inj_button.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.inj_button.UseVisualStyleBackColor = false;
            this.inj_button.Click += new System.EventHandler(this.inj_button_Click);
            // 
            // CubeCoolServiceForm
            // 
            this.Caption = "Сервис";
            this.ClientSize = new System.Drawing.Size(707, 218);
            this.Controls.Add(this.PO_update_button);
            this.Controls.Add(this.test_button);
            this.Controls.Add(this.z_button);
            this.Controls.Add(this.nozzle_button);
            this.Controls.Add(this.rej_button);
            this.Controls.Add(this.inj_button);
            this.Name = "CubeCoolServiceForm";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.CoolServiceForm_FormClosing);
            this.Resize += new System.EventHandler(this.CoolServiceForm_Resize);
            this.Controls.SetChildIndex(this.main_panel, 0);
            this.Controls.SetChildIndex(this.inj_button, 0);
            this.Controls.SetChildIndex(this.rej_button, 0);
            this.Controls.SetChildIndex(this.nozzle_button, 0);
            this.Controls.SetChildIndex(this.z_button, 0);
            this.Controls.SetChildIndex(this.test_button, 0);
            this.Controls.SetChildIndex(this.PO_update_button, 0);
            this.ResumeLayout(false);

    }

    #endregion

        private RalriFen.view.utils.CustomButton PO_update_button;
        private RalriFen.view.utils.CustomButton test_button;
        private RalriFen.view.utils.CustomButton z_button;
        private RalriFen.view.utils.CustomButton nozzle_button;
        private RalriFen.view.utils.CustomButton rej_button;
        private RalriFen.view.utils.CustomButton inj_button;
  }
}
