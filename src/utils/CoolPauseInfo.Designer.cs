namespace RalriFen.view.utils
{
	using System;
	using System.ComponentModel;
	using System.Drawing;
	using System.Windows.Forms;
	using RalriFen.model;
	
	public partial class CoolPauseInfo
	{
		private System.ComponentModel.IContainer components;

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


		#region Код, автоматически созданный конструктором форм Windows

		/// <summary>
		/// Требуемый метод для поддержки конструктора — не изменяйте 
		/// содержимое этого метода с помощью редактора кода.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CoolPauseInfo));
			this.pictureBox1 = new System.Windows.Forms.PictureBox();
			this.continue_button = new System.Windows.Forms.Button();
			this.fil_change_button = new System.Windows.Forms.Button();
			this.nozzle_service_button = new System.Windows.Forms.Button();
			this.label1 = new System.Windows.Forms.Label();
			this.main_panel.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
			this.SuspendLayout();
			// 
			// main_panel
			// 
			this.main_panel.Controls.Add(this.label1);
			this.main_panel.Controls.Add(this.nozzle_service_button);
			this.main_panel.Controls.Add(this.fil_change_button);
			this.main_panel.Controls.Add(this.continue_button);
			this.main_panel.Controls.Add(this.pictureBox1);
			this.main_panel.Size = new System.Drawing.Size(398, 142);
			// 
			// pictureBox1
			// 
			this.pictureBox1.BackColor = System.Drawing.Color.Transparent;
			this.pictureBox1.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("pictureBox1.BackgroundImage")));
			this.pictureBox1.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
			this.pictureBox1.InitialImage = null;
			this.pictureBox1.Location = new System.Drawing.Point(18, 34);
			this.pictureBox1.Name = "pictureBox1";
			this.pictureBox1.Size = new System.Drawing.Size(64, 64);
			this.pictureBox1.TabIndex = 2;
			this.pictureBox1.TabStop = false;
			this.continue_button.Location = new System.Drawing.Point(113, 26);
			this.continue_button.Name = "continue_button";
			this.continue_button.Size = new System.Drawing.Size(247, 23);
			this.continue_button.TabIndex = 3;
			this.continue_button.Text = "button1";
			this.continue_button.UseVisualStyleBackColor = true;
			this.continue_button.Click += new System.EventHandler(this.buttonContinuePrinting_Click);
			this.fil_change_button.Location = new System.Drawing.Point(113, 55);
			this.fil_change_button.Name = "fil_change_button";
			this.fil_change_button.Size = new System.Drawing.Size(247, 23);
			this.fil_change_button.TabIndex = 4;
			this.fil_change_button.Text = "Смена пластика";
			this.fil_change_button.UseVisualStyleBackColor = true;
			this.fil_change_button.Click += new System.EventHandler(this.fil_change_button_Click);
			// 
			// nozzle_service_button
			// 
			this.nozzle_service_button.Location = new System.Drawing.Point(113, 84);
			this.nozzle_service_button.Name = "nozzle_service_button";
			this.nozzle_service_button.Size = new System.Drawing.Size(247, 23);
			this.nozzle_service_button.TabIndex = 5;
			this.nozzle_service_button.Text = "Сервис сопла";
			this.nozzle_service_button.UseVisualStyleBackColor = true;
			this.nozzle_service_button.Click += new System.EventHandler(this.nozzle_service_button_Click);
			// 
			// label1
			// 
			this.label1.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel, ((byte)(204)));
			this.label1.ForeColor = System.Drawing.Color.Red;
			this.label1.Location = new System.Drawing.Point(3, 113);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(392, 23);
			this.label1.TabIndex = 6;
			this.label1.Text = "Дождитесь полной остановки принтера!!!";
			this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// CoolPauseInfo
			// 
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
			this.Caption = "Print paused";
			this.ClientSize = new System.Drawing.Size(408, 189);
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.Name = "CoolPauseInfo";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.TopMost = true;
			this.VisibleChanged += new System.EventHandler(this.CoolPauseInfo_VisibleChanged);
			this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.CoolPauseInfo_FormClosing);
			this.Resize += new System.EventHandler(this.CoolPauseInfo_Resize);
			this.main_panel.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
			this.ResumeLayout(false);
		}
		#endregion

		private System.Windows.Forms.PictureBox pictureBox1;
		private System.Windows.Forms.Button nozzle_service_button;
		private System.Windows.Forms.Button fil_change_button;
		private System.Windows.Forms.Button continue_button;
		private System.Windows.Forms.Label label1;
	}
}
