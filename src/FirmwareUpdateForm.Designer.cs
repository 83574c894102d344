namespace RalriFen.view
{
    partial class FirmwareUpdateForm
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
            this.components = new System.ComponentModel.Container();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.check_ready = new System.Windows.Forms.Label();
            this.label6 = new System.Windows.Forms.Label();
            this.check_progress = new System.Windows.Forms.ProgressBar();
            this.write_ready = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.write_progress = new System.Windows.Forms.ProgressBar();
            this.clear_ready = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.clear_progress = new System.Windows.Forms.ProgressBar();
            this.button1 = new System.Windows.Forms.Button();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.release_reset = new System.Windows.Forms.Label();
            this.label7 = new System.Windows.Forms.Label();
            this.timeout = new System.Windows.Forms.Timer(this.components);
            this.work_timer = new System.Windows.Forms.Timer(this.components);
            this.groupBox1.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.SuspendLayout();
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.check_ready);
            this.groupBox1.Controls.Add(this.label6);
            this.groupBox1.Controls.Add(this.check_progress);
            this.groupBox1.Controls.Add(this.write_ready);
            this.groupBox1.Controls.Add(this.label4);
            this.groupBox1.Controls.Add(this.write_progress);
            this.groupBox1.Controls.Add(this.clear_ready);
            this.groupBox1.Controls.Add(this.label1);
            this.groupBox1.Controls.Add(this.clear_progress);
            this.groupBox1.Location = new System.Drawing.Point(13, 100);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(608, 169);
            this.groupBox1.TabIndex = 0;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Статус обновления ПО";
            // 
            // check_ready
            // 
            this.check_ready.AutoSize = true;
            this.check_ready.Location = new System.Drawing.Point(545, 119);
            this.check_ready.Name = "check_ready";
            this.check_ready.Size = new System.Drawing.Size(0, 13);
            this.check_ready.TabIndex = 8;
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(16, 119);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(165, 13);
            this.label6.TabIndex = 7;
            this.label6.Text = "Проверка памяти контроллера";
            // 
            // check_progress
            // 
            this.check_progress.Location = new System.Drawing.Point(187, 113);
            this.check_progress.Name = "check_progress";
            this.check_progress.Size = new System.Drawing.Size(352, 23);
            this.check_progress.TabIndex = 6;
            // 
            // write_ready
            // 
            this.write_ready.AutoSize = true;
            this.write_ready.Location = new System.Drawing.Point(545, 80);
            this.write_ready.Name = "write_ready";
            this.write_ready.Size = new System.Drawing.Size(0, 13);
            this.write_ready.TabIndex = 5;
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(16, 80);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(152, 13);
            this.label4.TabIndex = 4;
            this.label4.Text = "Запись памяти контроллера";
            // 
            // write_progress
            // 
            this.write_progress.Location = new System.Drawing.Point(187, 74);
            this.write_progress.Name = "write_progress";
            this.write_progress.Size = new System.Drawing.Size(352, 23);
            this.write_progress.TabIndex = 3;
            // 
            // clear_ready
            // 
            this.clear_ready.AutoSize = true;
            this.clear_ready.Location = new System.Drawing.Point(545, 40);
            this.clear_ready.Name = "clear_ready";
            this.clear_ready.Size = new System.Drawing.Size(0, 13);
            this.clear_ready.TabIndex = 2;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(16, 40);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(157, 13);
            this.label1.TabIndex = 1;
            this.label1.Text = "Очистка памяти контроллера";
            // 
            // clear_progress
            // 
            this.clear_progress.Location = new System.Drawing.Point(187, 34);
            this.clear_progress.Name = "clear_progress";
            this.clear_progress.Size = new System.Drawing.Size(352, 23);
            this.clear_progress.TabIndex = 0;
            // 
            // button1
            // 
            this.button1.Location = new System.Drawing.Point(248, 285);
            this.button1.Name = "button1";
            this.button1.Size = new System.Drawing.Size(137, 23);
            this.button1.TabIndex = 1;
            this.button1.Text = "Начать обновление ПО";
            this.button1.UseVisualStyleBackColor = true;
            this.button1.Click += new System.EventHandler(this.button1_Click);
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.release_reset);
            this.groupBox2.Controls.Add(this.label7);
            this.groupBox2.Location = new System.Drawing.Point(13, 12);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(608, 82);
            this.groupBox2.TabIndex = 2;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "Внимание!";
            // 
            // release_reset
            // 
            this.release_reset.AutoSize = true;
            this.release_reset.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.release_reset.ForeColor = System.Drawing.Color.Red;
            this.release_reset.Location = new System.Drawing.Point(165, 61);
            this.release_reset.Name = "release_reset";
            this.release_reset.Size = new System.Drawing.Size(0, 16);
            this.release_reset.TabIndex = 1;
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Location = new System.Drawing.Point(21, 16);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(569, 39);
            this.label7.TabIndex = 0;
            this.label7.Text = "- Установите принтер в режим обновления ПО - нажмите и <удерживайте> на контрол" +
    "лере кнопку сброса.\r\n- Нажмите кнопку \"Начать обновление ПО\".\r\n";
            // 
            // timeout
            // 
            this.timeout.Interval = 2000;
            this.timeout.Tick += new System.EventHandler(this.timeout_Tick);
            // 
            // work_timer
            // 
            this.work_timer.Tick += new System.EventHandler(this.work_timer_Tick);
            // 
            // FirmwareUpdateForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(632, 322);
            this.Controls.Add(this.groupBox2);
            this.Controls.Add(this.button1);
            this.Controls.Add(this.groupBox1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FirmwareUpdateForm";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Обновление программного обеспечения принтера";
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.Button button1;
        private System.Windows.Forms.Label check_ready;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.ProgressBar check_progress;
        private System.Windows.Forms.Label write_ready;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.ProgressBar write_progress;
        private System.Windows.Forms.Label clear_ready;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.ProgressBar clear_progress;
        private System.Windows.Forms.GroupBox groupBox2;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.Label release_reset;
        private System.Windows.Forms.Timer timeout;
        private System.Windows.Forms.Timer work_timer;
    }
}
