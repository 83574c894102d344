namespace RalriFen.view.utils
{
    using model;

    partial class MessageBoxWithCheckBoxForm
    {
        /// <summary>
        /// Требуется переменная конструктора.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        private System.Windows.Forms.Label new_text;
        private System.Windows.Forms.Label curr_text;
        private System.Windows.Forms.Label new_version;
        private System.Windows.Forms.Button refresh;
        private System.Windows.Forms.TextBox version_text;
        private System.Windows.Forms.Label current_version;
        private System.Windows.Forms.Button skip;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// 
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
            this.new_text = new System.Windows.Forms.Label();
            this.curr_text = new System.Windows.Forms.Label();
            this.new_version = new System.Windows.Forms.Label();
            this.refresh = new System.Windows.Forms.Button();
            this.version_text = new System.Windows.Forms.TextBox();
            this.current_version = new System.Windows.Forms.Label();
            this.skip = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // new_text
            // 
            this.new_text.AutoSize = true;
            this.new_text.Location = new System.Drawing.Point(181, 35);
            this.new_text.Name = "new_text";
            this.new_text.Size = new System.Drawing.Size(35, 13);
            this.new_text.TabIndex = 11;
            this.new_text.Text = "label2";
            // 
            // curr_text
            // 
            this.curr_text.AutoSize = true;
            this.curr_text.Location = new System.Drawing.Point(181, 14);
            this.curr_text.Name = "curr_text";
            this.curr_text.Size = new System.Drawing.Size(35, 13);
            this.curr_text.TabIndex = 10;
            this.curr_text.Text = "label1";
            // 
            // new_version
            // 
            this.new_version.AutoSize = true;
            this.new_version.Location = new System.Drawing.Point(12, 35);
            this.new_version.Name = "new_version";
            this.new_version.Size = new System.Drawing.Size(150, 13);
            this.new_version.TabIndex = 9;
            this.new_version.Text = "Новая версия ПО принтера:";
            // 
            // refresh
            // 
            this.refresh.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.refresh.Location = new System.Drawing.Point(64, 225);
            this.refresh.Name = "refresh";
            this.refresh.Size = new System.Drawing.Size(75, 23);
            this.refresh.TabIndex = 8;
            this.refresh.Text = "Обновить";
            this.refresh.UseVisualStyleBackColor = true;
            // 
            // version_text
            // 
            this.version_text.BackColor = System.Drawing.SystemColors.ControlLightLight;
            this.version_text.Location = new System.Drawing.Point(12, 59);
            this.version_text.Multiline = true;
            this.version_text.Name = "version_text";
            this.version_text.ReadOnly = true;
            this.version_text.ScrollBars = System.Windows.Forms.ScrollBars.Both;
            this.version_text.Size = new System.Drawing.Size(260, 156);
            this.version_text.TabIndex = 7;
            // 
            // current_version
            // 
            this.current_version.AutoSize = true;
            this.current_version.Location = new System.Drawing.Point(12, 14);
            this.current_version.Name = "current_version";
            this.current_version.Size = new System.Drawing.Size(163, 13);
            this.current_version.TabIndex = 6;
            this.current_version.Text = "Текущая версия ПО принтера:";
            // 
            // skip
            // 
            this.skip.DialogResult = System.Windows.Forms.DialogResult.Ignore;
            this.skip.Location = new System.Drawing.Point(145, 225);
            this.skip.Name = "skip";
            this.skip.Size = new System.Drawing.Size(75, 23);
            this.skip.TabIndex = 12;
            this.skip.Text = "Пропустить";
            this.skip.UseVisualStyleBackColor = true;
            // 
            // MessageBoxWithCheckBoxForm
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.ClientSize = new System.Drawing.Size(284, 262);
            this.Controls.Add(this.skip);
            this.Controls.Add(this.new_text);
            this.Controls.Add(this.curr_text);
            this.Controls.Add(this.new_version);
            this.Controls.Add(this.refresh);
            this.Controls.Add(this.version_text);
            this.Controls.Add(this.current_version);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "MessageBoxWithCheckBoxForm";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Обновление ПО";
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
    }
}
