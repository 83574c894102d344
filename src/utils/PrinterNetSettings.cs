/*
 * Designer-built user control with a header strip above a list. The header shows an icon box, a
 * name label and a job-details caption, with one-pixel separator images between its parts. Below
 * it sits a checkbox list with two columns that fills the rest of the control. The list's header
 * row is hidden, and its rows are drawn by the owner.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace RalriFen.view.utils
{
	/// <summary>
	/// Summary description for PrinterNetSettings.
	/// </summary>
	public class PrinterNetSettings : UserControl
	{
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private IContainer components;
		/// <summary>
		/// Docked to the top at 158 pixels high, so the list is laid out below it.
		/// </summary>
		private PanelWithDoubleBuffer panelWithDoubleBuffer4;
		private Label label2;
		private PictureBox pictureBox6;
		private PictureBox pictureBox5;
		private Label label1;
		private Label projectNameLabel;
		private PictureBox pictureBox4;
		private PictureBox pictureBox3;
		private PictureBox pictureBox1;
		/// <summary>
		/// Holds the job queue captioned by label2.
		/// </summary>
		private ListViewNF listViewNF1;
		private ColumnHeader columnHeader3;
		private ColumnHeader columnHeader4;

		public PrinterNetSettings()
		{
			InitializeComponent();
		}
		#region
		/// <summary>
		/// Disposes the designer container only when called with disposing set.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}
		#endregion

		#region Component Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// </summary>
		private void InitializeComponent()
    {
			panelWithDoubleBuffer4 = new PanelWithDoubleBuffer();
			label2 = new Label();
			pictureBox6 = new PictureBox();
			pictureBox5 = new PictureBox();
			label1 = new Label();
			projectNameLabel = new Label();
			pictureBox4 = new PictureBox();
			pictureBox3 = new PictureBox();
			pictureBox1 = new PictureBox();
			listViewNF1 = new ListViewNF();
			columnHeader3 = new ColumnHeader();
			columnHeader4 = new ColumnHeader();
			panelWithDoubleBuffer4.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)pictureBox6).BeginInit();
			((System.ComponentModel.ISupportInitialize)pictureBox5).BeginInit();
			((System.ComponentModel.ISupportInitialize)pictureBox4).BeginInit();
			((System.ComponentModel.ISupportInitialize)pictureBox3).BeginInit();
			((System.ComponentModel.ISupportInitialize)pictureBox1).BeginInit();
			SuspendLayout();
			// 
			// panelWithDoubleBuffer4
			// 
			panelWithDoubleBuffer4.Controls.Add(label2);
			panelWithDoubleBuffer4.Controls.Add(pictureBox6);
			panelWithDoubleBuffer4.Controls.Add(pictureBox5);
			panelWithDoubleBuffer4.Controls.Add(label1);
			panelWithDoubleBuffer4.Controls.Add(projectNameLabel);
			panelWithDoubleBuffer4.Controls.Add(pictureBox4);
			panelWithDoubleBuffer4.Controls.Add(pictureBox3);
			panelWithDoubleBuffer4.Controls.Add(pictureBox1);
			panelWithDoubleBuffer4.Dock = DockStyle.Top;
			panelWithDoubleBuffer4.DoubleBuffer = true;
			panelWithDoubleBuffer4.IsMyBackgroundDraw = false;
			panelWithDoubleBuffer4.LeftBottomImage = null;
			panelWithDoubleBuffer4.Location = new Point(0, 0);
			panelWithDoubleBuffer4.Name = "panelWithDoubleBuffer4";
			panelWithDoubleBuffer4.RightBottomImage = null;
			panelWithDoubleBuffer4.Size = new Size(339, 158);
			panelWithDoubleBuffer4.TabIndex = 1;
			// 
			// label2
			// 
			label2.AutoSize = true;
			label2.Font = new Font("Trebuchet MS", 9F, FontStyle.Italic, GraphicsUnit.Point, ((byte)(204)));
			label2.Location = new Point(15, 134);
			label2.Name = "label2";
			label2.Size = new Size(166, 18);
			label2.TabIndex = 66;
			label2.Text = "Очередь заданий принтера";
			// 
			// pictureBox6
			// 
			pictureBox6.Anchor = AnchorStyles.Bottom;
			pictureBox6.Image = Properties.Resources.menu_separator;
			pictureBox6.Location = new Point(0, 129);
			pictureBox6.Name = "pictureBox6";
			pictureBox6.Size = new Size(339, 1);
			pictureBox6.SizeMode = PictureBoxSizeMode.AutoSize;
			pictureBox6.TabIndex = 65;
			pictureBox6.TabStop = false;
			// 
			// pictureBox5
			// 
			pictureBox5.Anchor = AnchorStyles.Top;
			pictureBox5.Image = Properties.Resources.menu_separator;
			pictureBox5.Location = new Point(0, 71);
			pictureBox5.Name = "pictureBox5";
			pictureBox5.Size = new Size(339, 1);
			pictureBox5.SizeMode = PictureBoxSizeMode.AutoSize;
			pictureBox5.TabIndex = 64;
			pictureBox5.TabStop = false;
			// 
			// label1
			// 
			label1.AutoSize = true;
			label1.Font = new Font("Trebuchet MS", 9F, FontStyle.Italic, GraphicsUnit.Point, ((byte)(204)));
			label1.Location = new Point(70, 43);
			label1.Name = "label1";
			label1.Size = new Size(120, 18);
			label1.TabIndex = 63;
			label1.Text = "Сведения о задании";
			// 
			// projectNameLabel
			// 
			projectNameLabel.AutoSize = true;
			projectNameLabel.Font = new Font("Trebuchet MS", 9.75F, FontStyle.Italic | FontStyle.Underline, GraphicsUnit.Point, ((byte)(204)));
			projectNameLabel.Location = new Point(70, 18);
			projectNameLabel.Name = "projectNameLabel";
			projectNameLabel.Size = new Size(65, 18);
			projectNameLabel.TabIndex = 62;
			projectNameLabel.Text = "Название";
			// 
			// pictureBox4
			// 
			pictureBox4.Location = new Point(18, 18);
			pictureBox4.Name = "pictureBox4";
			pictureBox4.Size = new Size(43, 43);
			pictureBox4.TabIndex = 61;
			pictureBox4.TabStop = false;
			// 
			// pictureBox3
			// 
			pictureBox3.Anchor = AnchorStyles.Bottom;
			pictureBox3.Image = Properties.Resources.menu_separator;
			pictureBox3.Location = new Point(0, 157);
			pictureBox3.Name = "pictureBox3";
			pictureBox3.Size = new Size(339, 1);
			pictureBox3.SizeMode = PictureBoxSizeMode.AutoSize;
			pictureBox3.TabIndex = 60;
			pictureBox3.TabStop = false;
			// 
			// pictureBox1
			// 
			pictureBox1.Anchor = AnchorStyles.Top;
			pictureBox1.Image = Properties.Resources.menu_separator;
			pictureBox1.Location = new Point(0, 0);
			pictureBox1.Name = "pictureBox1";
			pictureBox1.Size = new Size(339, 1);
			pictureBox1.SizeMode = PictureBoxSizeMode.AutoSize;
			pictureBox1.TabIndex = 59;
			pictureBox1.TabStop = false;
			// 
			// listViewNF1
			// 
			listViewNF1.BackColor = Color.FromArgb(235, 235, 235);
			listViewNF1.BorderStyle = BorderStyle.None;
			listViewNF1.CheckBoxes = true;
			listViewNF1.Columns.AddRange(new ColumnHeader[] {
			columnHeader3,
			columnHeader4});
			listViewNF1.Dock = DockStyle.Fill;
			listViewNF1.Font = new Font("Trebuchet MS", 14F, FontStyle.Regular, GraphicsUnit.Pixel, ((byte)(204)));
			listViewNF1.FullRowSelect = true;
			listViewNF1.HeaderStyle = ColumnHeaderStyle.None;
			listViewNF1.HideSelection = false;
			listViewNF1.Location = new Point(0, 158);
			listViewNF1.MultiSelect = false;
			listViewNF1.Name = "listViewNF1";
			listViewNF1.OwnerDraw = true;
			listViewNF1.ShowGroups = false;
			listViewNF1.Size = new Size(339, 201);
			listViewNF1.TabIndex = 4;
			listViewNF1.UseCompatibleStateImageBehavior = false;
			listViewNF1.View = View.Details;
			// 
			// columnHeader3
			// 
			columnHeader3.Width = 30;
			// 
			// columnHeader4
			// 
			columnHeader4.Width = 209;
			// 
			// PrinterNetSettings
			// 
			AutoScaleMode = AutoScaleMode.None;
			BackColor = Color.FromArgb(235, 235, 235);
			Controls.Add(listViewNF1);
			Controls.Add(panelWithDoubleBuffer4);
			DoubleBuffered = true;
			Name = "PrinterNetSettings";
			Size = new Size(339, 359);
			panelWithDoubleBuffer4.ResumeLayout(false);
			panelWithDoubleBuffer4.PerformLayout();
			((System.ComponentModel.ISupportInitialize)pictureBox6).EndInit();
			((System.ComponentModel.ISupportInitialize)pictureBox5).EndInit();
			((System.ComponentModel.ISupportInitialize)pictureBox4).EndInit();
			((System.ComponentModel.ISupportInitialize)pictureBox3).EndInit();
			((System.ComponentModel.ISupportInitialize)pictureBox1).EndInit();
			ResumeLayout(false);

		}
    #endregion
	}
}
