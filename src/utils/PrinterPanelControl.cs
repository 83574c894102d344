/*
 * Panel with a header and a body that can be collapsed. The header has a title and an arrow, and
 * the body is exposed as WorkingArea for child controls. A click on the header raises HeaderClick.
 * Setting Collapsed hides the body and shrinks the height to the header plus the bottom strip,
 * then restores the saved height when the panel is expanded. The paired designer lets child
 * controls be dropped straight into the body at design time.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Windows.Forms.Design;

namespace RalriFen.view.utils
{
	[Designer(typeof(PrinterPanelDesigner))]
	public class PrinterPanelControl : UserControl
	{
		private IContainer components;
		private PanelWithDoubleBuffer wholeTopPanel;
		private PanelWithDoubleBuffer headerPanel;
		private PanelWithDoubleBuffer arrowPanel;
		private PanelWithDoubleBuffer topPanel;
		private PanelWithDoubleBuffer bottomPanel;
		private PanelWithDoubleBuffer bodyPanel;
		private Label headerText;

		/// <summary>
		/// Raised by clicks on the header panel, the title and the arrow. The control does not
		/// change Collapsed itself, so a subscriber must set it.
		/// </summary>
		public event EventHandler HeaderClick;

		/// <summary>
		/// Content serialization makes the designer save the body's child controls along with the
		/// panel.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		public PanelWithDoubleBuffer WorkingArea
		{
			get
			{
				return bodyPanel;
			}
		}

		public string HeaderText
		{
			get
			{
				return headerText.Text;
			}
			set
			{
				if (headerText.Text != value)
				{
					headerText.Text = value;
				}
			}
		}

		private bool collapsed = false;
		/// <summary>
		/// Only read when expanding. Collapsed starts false and setting an equal value does
		/// nothing, so a collapse always stores this height before it is used.
		/// </summary>
		private int originalHeight = 0;

		public bool Collapsed
		{
			get { return collapsed; }
			set
			{
				if (collapsed != value)
				{
					collapsed = value;
					if (collapsed)
					{
						SuspendLayout();
						arrowPanel.BackgroundImage = RalriFen.Properties.Resources._11_strelka_vniz;
						bodyPanel.Visible = false;
						// Saved before Height changes, so that expanding can restore it.
						originalHeight = Height;
						// At designer sizes this is 5 + 40 + 10, giving 55 pixels.
						Height = bottomPanel.Height + wholeTopPanel.Height + Padding.Bottom;
						ResumeLayout();
					}
					else
					{
						SuspendLayout();
						arrowPanel.BackgroundImage = RalriFen.Properties.Resources._10_strelka_vverx;
						bodyPanel.Visible = true;
						Height = originalHeight;
						ResumeLayout();
					}
				}
			}
		}

		public PrinterPanelControl()
		{
			InitializeComponent();
		}

		

		#region Component Designer generated code
		private void arrowPanel_Click(object sender, EventArgs e)
		{
      HeaderClick?.Invoke(this, e);
    }

		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			bodyPanel = new PanelWithDoubleBuffer();
			bottomPanel = new PanelWithDoubleBuffer();
			wholeTopPanel = new PanelWithDoubleBuffer();
			headerPanel = new PanelWithDoubleBuffer();
			arrowPanel = new PanelWithDoubleBuffer();
			topPanel = new PanelWithDoubleBuffer();
			headerText = new Label();
			wholeTopPanel.SuspendLayout();
			headerPanel.SuspendLayout();
			SuspendLayout();
			// 
			// bodyPanel
			// 
			bodyPanel.BackgroundImage = RalriFen.Properties.Resources._22_fon_centr;
			bodyPanel.BackgroundImageLayout = ImageLayout.Stretch;
			bodyPanel.Dock = DockStyle.Fill;
			bodyPanel.DoubleBuffer = true;
			bodyPanel.IsMyBackgroundDraw = false;
			bodyPanel.LeftBottomImage = null;
			bodyPanel.Location = new Point(0, 40);
			bodyPanel.Name = "bodyPanel";
			bodyPanel.RightBottomImage = null;
			bodyPanel.Size = new Size(1115, 155);
			bodyPanel.TabIndex = 2;
			// 
			// bottomPanel
			// 
			bottomPanel.BackgroundImage = RalriFen.Properties.Resources._23_fon_niz;
			bottomPanel.BackgroundImageLayout = ImageLayout.None;
			bottomPanel.Dock = DockStyle.Bottom;
			bottomPanel.DoubleBuffer = true;
			bottomPanel.IsMyBackgroundDraw = false;
			bottomPanel.LeftBottomImage = null;
			bottomPanel.Location = new Point(0, 195);
			bottomPanel.Name = "bottomPanel";
			bottomPanel.RightBottomImage = null;
			bottomPanel.Size = new Size(1115, 5);
			bottomPanel.TabIndex = 1;
			// 
			// wholeTopPanel
			// 
			wholeTopPanel.BackgroundImage = RalriFen.Properties.Resources._21_fon_verh;
			wholeTopPanel.BackgroundImageLayout = ImageLayout.None;
			wholeTopPanel.Controls.Add(headerPanel);
			wholeTopPanel.Controls.Add(topPanel);
			wholeTopPanel.Dock = DockStyle.Top;
			wholeTopPanel.DoubleBuffer = true;
			wholeTopPanel.IsMyBackgroundDraw = false;
			wholeTopPanel.LeftBottomImage = null;
			wholeTopPanel.Location = new Point(0, 0);
			wholeTopPanel.Name = "wholeTopPanel";
			wholeTopPanel.RightBottomImage = null;
			wholeTopPanel.Size = new Size(1115, 40);
			wholeTopPanel.TabIndex = 0;
			// 
			// headerPanel
			// 
			headerPanel.BackgroundImage = RalriFen.Properties.Resources._22_fon_centr;
			headerPanel.BackgroundImageLayout = ImageLayout.Stretch;
			headerPanel.Controls.Add(headerText);
			headerPanel.Controls.Add(arrowPanel);
			headerPanel.Dock = DockStyle.Fill;
			headerPanel.DoubleBuffer = true;
			headerPanel.IsMyBackgroundDraw = false;
			headerPanel.LeftBottomImage = null;
			headerPanel.Location = new Point(0, 5);
			headerPanel.Name = "headerPanel";
			headerPanel.RightBottomImage = null;
			headerPanel.Size = new Size(1115, 35);
			headerPanel.TabIndex = 2;
			headerPanel.Click += new EventHandler(arrowPanel_Click);
			// 
			// arrowPanel
			// 
			arrowPanel.BackgroundImage = RalriFen.Properties.Resources._10_strelka_vverx;
			arrowPanel.BackgroundImageLayout = ImageLayout.Center;
			arrowPanel.Dock = DockStyle.Right;
			arrowPanel.DoubleBuffer = true;
			arrowPanel.IsMyBackgroundDraw = false;
			arrowPanel.LeftBottomImage = null;
			arrowPanel.Location = new Point(1080, 0);
			arrowPanel.Name = "arrowPanel";
			arrowPanel.RightBottomImage = null;
			arrowPanel.Size = new Size(35, 35);
			arrowPanel.TabIndex = 0;
			arrowPanel.Click += new EventHandler(arrowPanel_Click);
			// 
			// topPanel
			// 
			topPanel.Dock = DockStyle.Top;
			topPanel.DoubleBuffer = true;
			topPanel.IsMyBackgroundDraw = false;
			topPanel.LeftBottomImage = null;
			topPanel.Location = new Point(0, 0);
			topPanel.Name = "topPanel";
			topPanel.RightBottomImage = null;
			topPanel.Size = new Size(1115, 5);
			topPanel.TabIndex = 1;
			// 
			// headerText
			// 
			headerText.Dock = DockStyle.Fill;
			headerText.Font = new Font("Trebuchet MS", 12F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(204)));
			headerText.ForeColor = Color.DimGray;
			headerText.Location = new Point(0, 0);
			headerText.Name = "headerText";
			headerText.Padding = new Padding(10, 0, 0, 0);
			headerText.Size = new Size(1080, 35);
			headerText.TabIndex = 1;
			headerText.TextAlign = ContentAlignment.MiddleLeft;
			headerText.Click += new EventHandler(arrowPanel_Click);
			// 
			// PrinterPanelControl
			// 
			AutoScaleMode = AutoScaleMode.None;
			BackColor = Color.Transparent;
			Controls.Add(bodyPanel);
			Controls.Add(bottomPanel);
			Controls.Add(wholeTopPanel);
			DoubleBuffered = true;
			Name = "PrinterPanelControl";
			Padding = new Padding(0, 0, 0, 10);
			Size = new Size(1115, 210);
			wholeTopPanel.ResumeLayout(false);
			headerPanel.ResumeLayout(false);
			ResumeLayout(false);

		}
		#endregion


	}

	public class PrinterPanelDesigner : ParentControlDesigner
	{
		public override void Initialize(IComponent component)
		{
			base.Initialize(component);

			// Checks the type before casting, so other components skip the body setup.
			if (Control as PrinterPanelControl != null)
			{
				EnableDesignMode(((PrinterPanelControl)Control).WorkingArea, "WorkingArea");
			}
		}
	}
}
