/*
 * Draws one printer-queue row: a list icon on the left, a state icon and an ellipsis-trimmed name
 * in the middle, and an optional done/total count on the right. The constructor fills these parts
 * once from its arguments and narrows the name label to the width left over. The mouse events are
 * re-declared so that one handler covers the row and all its child controls.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace RalriFen.view.utils
{
	public class PrinterQueueSimpleItem : UserControl
	{
		private IContainer components;
		private PanelWithDoubleBuffer errorPanel;
		private ToolTip infoToolTip;
		private PanelWithDoubleBuffer tasksQtyPanel;
		private Label qtyLabel;
		private PanelWithDoubleBuffer taskNamePanel;
		private Label taskName;
		private PanelWithDoubleBuffer listIconPanel;

		/// <summary>
		/// Walks the child tree depth-first. Only controls present at call time get the handler;
		/// children added later do not.
		/// </summary>
		private void AddMouseDownEvent(Control.ControlCollection cc, MouseEventHandler handler)
		{
			foreach (Control c in cc)
			{
				c.MouseDown += handler;
				AddMouseDownEvent(c.Controls, handler);
			}
		}

		private void AddMouseUpEvent(Control.ControlCollection cc, MouseEventHandler handler)
		{
			foreach (Control c in cc)
			{
				c.MouseUp += handler;
				AddMouseUpEvent(c.Controls, handler);
			}
		}

		private void AddMouseMoveEvent(Control.ControlCollection cc, MouseEventHandler handler)
		{
			foreach (Control c in cc)
			{
				c.MouseMove += handler;
				AddMouseMoveEvent(c.Controls, handler);
			}
		}

		/// <summary>
		/// Removal works only with the same delegate instance that was added.
		/// </summary>
		private void RemoveMouseDownEvent(Control.ControlCollection cc, MouseEventHandler handler)
		{
			foreach (Control c in cc)
			{
				c.MouseDown -= handler;
				RemoveMouseDownEvent(c.Controls, handler);
			}
		}

		private void RemoveMouseUpEvent(Control.ControlCollection cc, MouseEventHandler handler)
		{
			foreach (Control c in cc)
			{
				c.MouseUp -= handler;
				RemoveMouseUpEvent(c.Controls, handler);
			}
		}

		private void RemoveMouseMoveEvent(Control.ControlCollection cc, MouseEventHandler handler)
		{
			foreach (Control c in cc)
			{
				c.MouseMove -= handler;
				RemoveMouseMoveEvent(c.Controls, handler);
			}
		}

		/// <summary>
		/// Child controls raise the handler too, with coordinates relative to that child rather
		/// than the row.
		/// </summary>
		public new event MouseEventHandler MouseMove
		{
			add
			{
				base.MouseMove += value;
				AddMouseMoveEvent(this.Controls, value);
			}
			remove
			{
				base.MouseMove -= value;
				RemoveMouseMoveEvent(this.Controls, value);
			}
		}

		public new event MouseEventHandler MouseUp
		{
			add
			{
				base.MouseUp += value;
				AddMouseUpEvent(this.Controls, value);
			}
			remove
			{
				base.MouseUp -= value;
				RemoveMouseUpEvent(this.Controls, value);
			}
		}

		public new event MouseEventHandler MouseDown
		{
			add
			{
				base.MouseDown += value;
				AddMouseDownEvent(this.Controls, value);
			}
			remove
			{
				base.MouseDown -= value;
				RemoveMouseDownEvent(this.Controls, value);
			}
		}

		public PrinterQueueSimpleItem()
		{
			InitializeComponent();
		}

		/// <summary>
		/// Chains to this() so the child controls exist before they are filled. "pQty/qty" shows
		/// only when both isList and isBaseList are false.
		/// </summary>
		public PrinterQueueSimpleItem(String name, Boolean isList, PQIStateType state = PQIStateType.pqiPrinterQueueWaiting, 
			Boolean isBaseList = false, Int32 pQty = 0, Int32 qty = 1)
			: this()
		{
			taskName.Text = name;

			// The 202x18 control minus its top and bottom padding of 1 leaves a 202x16 display
			// area.
			Size availableSize = this.DisplayRectangle.Size;
			availableSize.Width -= listIconPanel.Width;

			// The error panel keeps its 18 pixels in every state, even with no icon; this leaves 171.
			availableSize.Width -= errorPanel.Width;
			switch (state)
			{
				case PQIStateType.pqiPrinterQueuePrinting: errorPanel.BackgroundImage = Properties.Resources.taskPrinting; break;
				case PQIStateType.pqiPrinterQueuePrintError:
				case PQIStateType.pqiTFTPErrorState: errorPanel.BackgroundImage = Properties.Resources.printListError; break;
				// Clears the taskPrinting image that InitializeComponent sets by default.
				default: errorPanel.BackgroundImage = null; break;
			}

			if (isList)
			{
				listIconPanel.BackgroundImage = Properties.Resources.printListIcon;
				tasksQtyPanel.Visible = false;
				this.taskName.MaximumSize = availableSize;
			}
			else
			{
				listIconPanel.BackgroundImage = null;
				if (isBaseList)
				{
					tasksQtyPanel.Visible = false;
					qtyLabel.Text = String.Empty;
					this.taskName.MaximumSize = availableSize;
				}
				else
				{
					tasksQtyPanel.Visible = true;
					qtyLabel.Text = String.Format("{0}/{1}",pQty,qty);
					// With the count shown, 171 - 38 leaves 133 pixels for the name.
					availableSize.Width -= tasksQtyPanel.Width;
					this.taskName.MaximumSize = availableSize;
				}
			}
			// An empty string removes any earlier tooltip from the label.
			if(Utils.IsShowingEllipsis(taskName))
			{
				infoToolTip.SetToolTip(this.taskName, this.taskName.Text);
			}
			else
			{
				infoToolTip.SetToolTip(this.taskName, String.Empty);
			}
		}

		protected override void Dispose(bool disposing)
		{
			// components owns infoToolTip, so the tooltip is released with the row.
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// taskNamePanel is added first, so docking lays it out last and its Fill takes only the
		/// width left by the icon and count panels.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			this.infoToolTip = new System.Windows.Forms.ToolTip(this.components);
			this.taskNamePanel = new PanelWithDoubleBuffer();
			this.errorPanel = new PanelWithDoubleBuffer();
			this.taskName = new System.Windows.Forms.Label();
			this.listIconPanel = new PanelWithDoubleBuffer();
			this.tasksQtyPanel = new PanelWithDoubleBuffer();
			this.qtyLabel = new System.Windows.Forms.Label();
			this.taskNamePanel.SuspendLayout();
			this.tasksQtyPanel.SuspendLayout();
			this.SuspendLayout();
			// 
			// taskNamePanel
			// 
			this.taskNamePanel.AutoSize = true;
			this.taskNamePanel.Controls.Add(this.errorPanel);
			this.taskNamePanel.Controls.Add(this.taskName);
			this.taskNamePanel.Dock = System.Windows.Forms.DockStyle.Fill;
			this.taskNamePanel.DoubleBuffer = true;
			this.taskNamePanel.IsMyBackgroundDraw = false;
			this.taskNamePanel.LeftBottomImage = null;
			this.taskNamePanel.Location = new System.Drawing.Point(13, 1);
			this.taskNamePanel.Name = "taskNamePanel";
			this.taskNamePanel.RightBottomImage = null;
			this.taskNamePanel.Size = new System.Drawing.Size(151, 16);
			this.taskNamePanel.TabIndex = 9;
			// 
			// errorPanel
			// 
			this.errorPanel.BackgroundImage = Properties.Resources.taskPrinting;
			this.errorPanel.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
			this.errorPanel.Dock = System.Windows.Forms.DockStyle.Left;
			this.errorPanel.DoubleBuffer = true;
			this.errorPanel.IsMyBackgroundDraw = false;
			this.errorPanel.LeftBottomImage = null;
			this.errorPanel.Location = new System.Drawing.Point(0, 0);
			this.errorPanel.Name = "errorPanel";
			this.errorPanel.RightBottomImage = null;
			this.errorPanel.Size = new System.Drawing.Size(18, 16);
			this.errorPanel.TabIndex = 1;
			// 
			// taskName
			// 
			this.taskName.AutoEllipsis = true;
			this.taskName.AutoSize = true;
			this.taskName.Dock = System.Windows.Forms.DockStyle.Left;
			this.taskName.Font = new System.Drawing.Font("Trebuchet MS", 8.25F);
			this.taskName.ForeColor = System.Drawing.Color.FromArgb(38, 38, 38);
			this.taskName.Location = new System.Drawing.Point(0, 0);
			this.taskName.MaximumSize = new System.Drawing.Size(135, 16);
			this.taskName.Name = "taskName";
			this.taskName.Size = new System.Drawing.Size(0, 16);
			this.taskName.TabIndex = 0;
			this.taskName.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// listIconPanel
			// 
			this.listIconPanel.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
			this.listIconPanel.Dock = System.Windows.Forms.DockStyle.Left;
			this.listIconPanel.DoubleBuffer = true;
			this.listIconPanel.IsMyBackgroundDraw = false;
			this.listIconPanel.LeftBottomImage = null;
			this.listIconPanel.Location = new System.Drawing.Point(0, 1);
			this.listIconPanel.Name = "listIconPanel";
			this.listIconPanel.RightBottomImage = null;
			this.listIconPanel.Size = new System.Drawing.Size(13, 16);
			this.listIconPanel.TabIndex = 1;
			// 
			// tasksQtyPanel
			// 
			this.tasksQtyPanel.Controls.Add(this.qtyLabel);
			this.tasksQtyPanel.Dock = System.Windows.Forms.DockStyle.Right;
			this.tasksQtyPanel.DoubleBuffer = true;
			this.tasksQtyPanel.IsMyBackgroundDraw = false;
			this.tasksQtyPanel.LeftBottomImage = null;
			this.tasksQtyPanel.Location = new System.Drawing.Point(164, 1);
			this.tasksQtyPanel.Name = "tasksQtyPanel";
			this.tasksQtyPanel.RightBottomImage = null;
			this.tasksQtyPanel.Size = new System.Drawing.Size(38, 16);
			this.tasksQtyPanel.TabIndex = 10;
			// 
			// qtyLabel
			// 
			this.qtyLabel.Dock = System.Windows.Forms.DockStyle.Fill;
			this.qtyLabel.Font = new System.Drawing.Font("Trebuchet MS", 8.25F);
			this.qtyLabel.ForeColor = System.Drawing.Color.FromArgb(38, 38, 38);
			this.qtyLabel.Location = new System.Drawing.Point(0, 0);
			this.qtyLabel.Name = "qtyLabel";
			this.qtyLabel.Size = new System.Drawing.Size(38, 16);
			this.qtyLabel.TabIndex = 0;
			this.qtyLabel.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// PrinterQueueSimpleItem
			// 
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
			this.BackColor = System.Drawing.Color.Transparent;
			this.Controls.Add(this.taskNamePanel);
			this.Controls.Add(this.listIconPanel);
			this.Controls.Add(this.tasksQtyPanel);
			this.DoubleBuffered = true;
			this.Margin = new System.Windows.Forms.Padding(0);
			this.Name = "PrinterQueueSimpleItem";
			this.Padding = new System.Windows.Forms.Padding(0, 1, 0, 1);
			this.Size = new System.Drawing.Size(202, 18);
			this.taskNamePanel.ResumeLayout(false);
			this.taskNamePanel.PerformLayout();
			this.tasksQtyPanel.ResumeLayout(false);
			this.ResumeLayout(false);
			this.PerformLayout();
		}
	}
}
