namespace RalriFen.view
{
    partial class CoolFormPrinterSettings
    {
        private System.ComponentModel.IContainer components = null;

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
            this.buttonDelete = new RalriFen.view.utils.RoundButton();
            this.buttonOK = new RalriFen.view.utils.RoundButton();
            this.labelPrinter = new System.Windows.Forms.Label();
            this.labelPort = new System.Windows.Forms.Label();
            this.comboPort = new System.Windows.Forms.ComboBox();
            this.comboPrinter = new System.Windows.Forms.ComboBox();
            this.main_panel.SuspendLayout();
            this.SuspendLayout();
            // 
            // main_panel
            // 
            this.main_panel.Controls.Add(this.buttonDelete);
            this.main_panel.Controls.Add(this.buttonOK);
            this.main_panel.Controls.Add(this.labelPrinter);
            this.main_panel.Controls.Add(this.labelPort);
            this.main_panel.Controls.Add(this.comboPort);
            this.main_panel.Controls.Add(this.comboPrinter);
            this.main_panel.Size = new System.Drawing.Size(446, 127);
            // 
            // buttonDelete
            // 
            this.buttonDelete.BackColor = System.Drawing.Color.Transparent;
            this.buttonDelete.BackgroundImage = global::RalriFen.Properties.Resources.button_2;
            this.buttonDelete.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.buttonDelete.FlatAppearance.BorderSize = 0;
            this.buttonDelete.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.buttonDelete.Location = new System.Drawing.Point(369, 36);
            this.buttonDelete.Margin = new System.Windows.Forms.Padding(0);
            this.buttonDelete.Name = "buttonDelete";
            this.buttonDelete.Size = new System.Drawing.Size(38, 37);
            this.buttonDelete.TabIndex = 22;
            this.buttonDelete.UseVisualStyleBackColor = false;
            this.buttonDelete.Click += new System.EventHandler(this.buttonDelete_Click);
            // 
            // buttonOK
            // 
            this.buttonOK.BackColor = System.Drawing.Color.Transparent;
            this.buttonOK.BackgroundImage = global::RalriFen.Properties.Resources.button_1;
            this.buttonOK.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.buttonOK.FlatAppearance.BorderSize = 0;
            this.buttonOK.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.buttonOK.Location = new System.Drawing.Point(329, 36);
            this.buttonOK.Margin = new System.Windows.Forms.Padding(0);
            this.buttonOK.Name = "buttonOK";
            this.buttonOK.Size = new System.Drawing.Size(38, 37);
            this.buttonOK.TabIndex = 21;
            this.buttonOK.UseVisualStyleBackColor = false;
            this.buttonOK.Click += new System.EventHandler(this.buttonOK_Click);
            // 
            // labelPrinter
            // 
            this.labelPrinter.AutoSize = true;
            this.labelPrinter.BackColor = System.Drawing.Color.Transparent;
            this.labelPrinter.Font = new System.Drawing.Font("Arial", 14F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel, ((byte)(204)));
            this.labelPrinter.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(62)))), ((int)(((byte)(62)))), ((int)(((byte)(62)))));
            this.labelPrinter.Location = new System.Drawing.Point(40, 46);
            this.labelPrinter.Name = "labelPrinter";
            this.labelPrinter.Size = new System.Drawing.Size(72, 16);
            this.labelPrinter.TabIndex = 24;
            this.labelPrinter.Text = "Принтер:";
            // 
            // labelPort
            // 
            this.labelPort.AutoSize = true;
            this.labelPort.BackColor = System.Drawing.Color.Transparent;
            this.labelPort.Font = new System.Drawing.Font("Arial", 14F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel, ((byte)(204)));
            this.labelPort.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(62)))), ((int)(((byte)(62)))), ((int)(((byte)(62)))));
            this.labelPort.Location = new System.Drawing.Point(40, 94);
            this.labelPort.Name = "labelPort";
            this.labelPort.Size = new System.Drawing.Size(46, 16);
            this.labelPort.TabIndex = 25;
            this.labelPort.Text = "Порт:";
            // 
            // comboPort
            // 
            this.comboPort.BackColor = System.Drawing.Color.White;
            this.comboPort.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(204)));
            this.comboPort.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(62)))), ((int)(((byte)(62)))), ((int)(((byte)(62)))));
            this.comboPort.FormattingEnabled = true;
            this.comboPort.Location = new System.Drawing.Point(112, 91);
            this.comboPort.Name = "comboPort";
            this.comboPort.Size = new System.Drawing.Size(201, 23);
            this.comboPort.TabIndex = 23;
            this.comboPort.DrawItem += new System.Windows.Forms.DrawItemEventHandler(this.comboPrinter_DrawItem);
            this.comboPort.DropDown += new System.EventHandler(this.comboPort_DropDown);
            // 
            // comboPrinter
            // 
            this.comboPrinter.BackColor = System.Drawing.Color.White;
            this.comboPrinter.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(204)));
            this.comboPrinter.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(62)))), ((int)(((byte)(62)))), ((int)(((byte)(62)))));
            this.comboPrinter.FormattingEnabled = true;
            this.comboPrinter.Location = new System.Drawing.Point(113, 43);
            this.comboPrinter.Name = "comboPrinter";
            this.comboPrinter.Size = new System.Drawing.Size(201, 23);
            this.comboPrinter.TabIndex = 20;
            this.comboPrinter.DrawItem += new System.Windows.Forms.DrawItemEventHandler(this.comboPrinter_DrawItem);
            this.comboPrinter.SelectedIndexChanged += new System.EventHandler(this.comboPrinter_SelectedIndexChanged);
            // 
            // CoolFormPrinterSettings
            // 
            this.ClientSize = new System.Drawing.Size(456, 211);
            this.Name = "CoolFormPrinterSettings";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.TopMost = true;
            this.Shown += new System.EventHandler(this.CoolFormPrinterSettings_Shown);
            this.VisibleChanged += new System.EventHandler(this.CoolFormPrinterSettings_VisibleChanged);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.CoolFormPrinterSettings_FormClosing);
            this.main_panel.ResumeLayout(false);
            this.main_panel.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.ToolTip OKToolTip;
        private System.Windows.Forms.ToolTip DeleteToolTip;


        private RalriFen.view.utils.RoundButton buttonDelete;
        private RalriFen.view.utils.RoundButton buttonOK;
        private System.Windows.Forms.Label labelPrinter;
        private System.Windows.Forms.Label labelPort;
        private System.Windows.Forms.ComboBox comboPort;
        public System.Windows.Forms.ComboBox comboPrinter;

    }
}
