/*
 * A skinned button built from three double-buffered panels: fixed-width left and right end caps
 * and a stretched center holding the text label. Style and SmallButton pick which image set the
 * panels show, Selected switches flat buttons between active and inactive skins, and mouse enter
 * and leave swap in hover images. The label and both end panels share one set of handlers, so a
 * click anywhere raises this control's own Click or DoubleClick unless it is disabled or
 * deactivated. All setters write the same three images, so whichever ran last decides the look.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing;
using RalriFen.model;

namespace RalriFen.view.utils {
	public class ComplexButtonControl : UserControl {
		/// <summary>
		/// Current skin mode; the setters and mouse handlers switch on it to choose images.
		/// </summary>
		private ComplexButtonState style;
		private bool selected;
		/// <summary>
		/// Starts true; the click handlers raise events only while it is true.
		/// </summary>
		private Boolean enabled = true;
		/// <summary>
		/// Chooses between the 23-pixel printer-style skin and the 37-pixel skin.
		/// </summary>
		private Boolean small;

		private IContainer components;

		private PanelWithDoubleBuffer leftPanel;
		private PanelWithDoubleBuffer rightPanel;
		private PanelWithDoubleBuffer centerPanel;
		private Label TextControl;

		/// <summary>
		/// Raised from TextControl_Click and TextControl_DoubleClick, with this control as sender.
		/// </summary>
		public event EventHandler Click;
		public event EventHandler DoubleClick;

		/// <summary>
		/// Text lives on the inner label; the attributes make it show in the designer and be saved
		/// by it.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Always), Browsable(true), DesignerSerializationVisibility(DesignerSerializationVisibility.Visible), Bindable(true)]
		public override string Text { get { return TextControl.Text; } set { TextControl.Text = value; } }
		public ContentAlignment TextAlign { get { return TextControl.TextAlign; } set { TextControl.TextAlign = value; } }
		public Font TextFont { get { return TextControl.Font; } set { TextControl.Font = value; } }
		public Color TextColor { get { return TextControl.ForeColor; } set { TextControl.ForeColor = value; } }
		/// <summary>
		/// Also enables or disables the label; the click handlers check this flag, so a disabled
		/// button raises no events even from the side panels.
		/// </summary>
		public Boolean Enabled {
			get { return enabled; }
			set {
				enabled = value;
				TextControl.Enabled = enabled;
			}
		}
		/// <summary>
		/// Only flat buttons take a selection: for other styles the value is ignored and the getter
		/// keeps returning the old one. Small buttons show white text on the printer images when
		/// selected and black text with no images otherwise; large buttons switch between active
		/// and inactive images.
		/// </summary>
		public Boolean Selected {
			get { return selected; }
			set {
				if (this.style != ComplexButtonState.cbsFlatButton) {
					return;
				}
				if (selected == value) {
					return;
				}
				this.selected = value;
				if (this.small) {
					if (this.selected) {
						TextControl.ForeColor = Color.White;
						leftPanel.BackgroundImage = Properties.Resources._4_Knopka_printera_levo;
						centerPanel.BackgroundImage = Properties.Resources._6_Knopka_printera_centr;
						rightPanel.BackgroundImage = Properties.Resources._5_Knopka_printera_pravo;
					}
					else {
						TextControl.ForeColor = Color.Black;
						leftPanel.BackgroundImage = null;
						centerPanel.BackgroundImage = null;
						rightPanel.BackgroundImage = null;
					}
				}
				else {
					if (this.selected) {
						leftPanel.BackgroundImage = Properties.Resources._4_aktivnaya_knopka_levo;
						centerPanel.BackgroundImage = Properties.Resources._5_aktivnaya_knopka_centr;
						rightPanel.BackgroundImage = Properties.Resources._6_aktivnaya_knopka_pravo;
					}
					else {
						leftPanel.BackgroundImage = Properties.Resources._1_neaktivnaya_knopka_levo;
						centerPanel.BackgroundImage = Properties.Resources._2_neaktivnaya_knopka_centr;
						rightPanel.BackgroundImage = Properties.Resources._3_neaktivnaya_knopka_pravo;
					}
				}
			}
		}
		/// <summary>
		/// Returns early when unchanged, so reassigning the same style does not re-skin. Simple and
		/// mouse-action buttons show the active images (white text on the small printer skin); flat
		/// and deactivated show the inactive images, or black text and no images when small. Flat
		/// style starts with the unselected look whatever Selected holds.
		/// </summary>
		public ComplexButtonState Style {
			get { return style; }
			set {
				if (style == value) {
					return;
				}
				this.style = value;
				switch (this.style) {
					case ComplexButtonState.cbsSimpleButton:
						if (!this.small) {
							leftPanel.BackgroundImage = Properties.Resources._4_aktivnaya_knopka_levo;
							centerPanel.BackgroundImage = Properties.Resources._5_aktivnaya_knopka_centr;
							rightPanel.BackgroundImage = Properties.Resources._6_aktivnaya_knopka_pravo;
						}
						else {
							TextControl.ForeColor = Color.White;
							leftPanel.BackgroundImage = Properties.Resources._4_Knopka_printera_levo;
							centerPanel.BackgroundImage = Properties.Resources._6_Knopka_printera_centr;
							rightPanel.BackgroundImage = Properties.Resources._5_Knopka_printera_pravo;
						}
						break;
					case ComplexButtonState.cbsMouseActionButton:
						if (!this.small) {
							leftPanel.BackgroundImage = Properties.Resources._4_aktivnaya_knopka_levo;
							centerPanel.BackgroundImage = Properties.Resources._5_aktivnaya_knopka_centr;
							rightPanel.BackgroundImage = Properties.Resources._6_aktivnaya_knopka_pravo;
						}
						else {
							TextControl.ForeColor = Color.White;
							leftPanel.BackgroundImage = Properties.Resources._4_Knopka_printera_levo;
							centerPanel.BackgroundImage = Properties.Resources._6_Knopka_printera_centr;
							rightPanel.BackgroundImage = Properties.Resources._5_Knopka_printera_pravo;
						}
						break;
					case ComplexButtonState.cbsFlatButton:
						if (!this.small) {
							leftPanel.BackgroundImage = Properties.Resources._1_neaktivnaya_knopka_levo;
							centerPanel.BackgroundImage = Properties.Resources._2_neaktivnaya_knopka_centr;
							rightPanel.BackgroundImage = Properties.Resources._3_neaktivnaya_knopka_pravo;
						}
						else {
							TextControl.ForeColor = Color.Black;
							leftPanel.BackgroundImage = null;
							centerPanel.BackgroundImage = null;
							rightPanel.BackgroundImage = null;
						}
						break;
					case ComplexButtonState.cbsDeactivatedButton:
						if (!this.small) {
							leftPanel.BackgroundImage = Properties.Resources._1_neaktivnaya_knopka_levo;
							centerPanel.BackgroundImage = Properties.Resources._2_neaktivnaya_knopka_centr;
							rightPanel.BackgroundImage = Properties.Resources._3_neaktivnaya_knopka_pravo;
						}
						else {
							TextControl.ForeColor = Color.Black;
							leftPanel.BackgroundImage = null;
							centerPanel.BackgroundImage = null;
							rightPanel.BackgroundImage = null;
						}
						break;
					default:
						break;
				}
			}
		}
		/// <summary>
		/// No early return: every assignment resizes and re-skins for the current style. Small
		/// gives height 23 with 7-pixel end panels; large gives 37 with 18-pixel ones. The large
		/// branch does not set the text color, so white text from a small skin stays.
		/// </summary>
		public Boolean SmallButton {
			get { return small; }
			set {
				small = value;
				if (this.small) {
					this.Height = 23;
					leftPanel.Width = rightPanel.Width = 7;
					switch (this.style) {
						case ComplexButtonState.cbsSimpleButton:
							TextControl.ForeColor = Color.White;
							leftPanel.BackgroundImage = Properties.Resources._4_Knopka_printera_levo;
							centerPanel.BackgroundImage = Properties.Resources._6_Knopka_printera_centr;
							rightPanel.BackgroundImage = Properties.Resources._5_Knopka_printera_pravo;
							break;
						case ComplexButtonState.cbsMouseActionButton:
							TextControl.ForeColor = Color.White;
							leftPanel.BackgroundImage = Properties.Resources._4_Knopka_printera_levo;
							centerPanel.BackgroundImage = Properties.Resources._6_Knopka_printera_centr;
							rightPanel.BackgroundImage = Properties.Resources._5_Knopka_printera_pravo;
							break;
						case ComplexButtonState.cbsFlatButton:
							TextControl.ForeColor = Color.Black;
							leftPanel.BackgroundImage = null;
							centerPanel.BackgroundImage = null;
							rightPanel.BackgroundImage = null;
							break;
						case ComplexButtonState.cbsDeactivatedButton:
							TextControl.ForeColor = Color.Black;
							leftPanel.BackgroundImage = null;
							centerPanel.BackgroundImage = null;
							rightPanel.BackgroundImage = null;
							break;
						default:
							break;
					}
				} else {
					this.Height = 37;
					leftPanel.Width = rightPanel.Width = 18;
					switch (this.style) {
						case ComplexButtonState.cbsSimpleButton:
							leftPanel.BackgroundImage = Properties.Resources._4_aktivnaya_knopka_levo;
							centerPanel.BackgroundImage = Properties.Resources._5_aktivnaya_knopka_centr;
							rightPanel.BackgroundImage = Properties.Resources._6_aktivnaya_knopka_pravo;
							break;
						case ComplexButtonState.cbsMouseActionButton:
							leftPanel.BackgroundImage = Properties.Resources._4_aktivnaya_knopka_levo;
							centerPanel.BackgroundImage = Properties.Resources._5_aktivnaya_knopka_centr;
							rightPanel.BackgroundImage = Properties.Resources._6_aktivnaya_knopka_pravo;
							break;
						case ComplexButtonState.cbsFlatButton:
							leftPanel.BackgroundImage = Properties.Resources._1_neaktivnaya_knopka_levo;
							centerPanel.BackgroundImage = Properties.Resources._2_neaktivnaya_knopka_centr;
							rightPanel.BackgroundImage = Properties.Resources._3_neaktivnaya_knopka_pravo;
							break;
						case ComplexButtonState.cbsDeactivatedButton:
							leftPanel.BackgroundImage = Properties.Resources._1_neaktivnaya_knopka_levo;
							centerPanel.BackgroundImage = Properties.Resources._2_neaktivnaya_knopka_centr;
							rightPanel.BackgroundImage = Properties.Resources._3_neaktivnaya_knopka_pravo;
							break;
						default:
							break;
					}
				}
			}
		}

		public ComplexButtonControl() {
			InitializeComponent();
		}

		/// <summary>
		/// Each child reports its own enter and leave, so moving from the label onto a side panel
		/// fires leave and then enter.
		/// </summary>
		private void TextControl_MouseEnter(object sender, EventArgs e) {
			SetMouseEnterParams();
		}

		private void TextControl_MouseLeave(object sender, EventArgs e) {
			SetMouseLeaveParams();
		}

		/// <summary>
		/// Public so other code can show the hover skin. Mouse-action and flat buttons get hover
		/// images, small ones also white text; simple and deactivated buttons keep their look.
		/// </summary>
		public void SetMouseEnterParams() {
			switch (this.style) {
				case ComplexButtonState.cbsSimpleButton:
					break;
				case ComplexButtonState.cbsMouseActionButton:
				case ComplexButtonState.cbsFlatButton:
					if (this.small) {
						TextControl.ForeColor = Color.White;
						leftPanel.BackgroundImage = Properties.Resources._7_navedenie_Knopka_printera_levo;
						centerPanel.BackgroundImage = Properties.Resources._9_navedenie_Knopka_printera_centr;
						rightPanel.BackgroundImage = Properties.Resources._8_navedenie_Knopka_printera_pravo;
					} else {
						leftPanel.BackgroundImage = Properties.Resources._1_Navedenie_knopka_levo;
						centerPanel.BackgroundImage = Properties.Resources._2_navedenie_knopka_centr;
						rightPanel.BackgroundImage = Properties.Resources._3_navedenie_knopka_pravo;
					}
					break;
				default:
					break;
			}
		}

		/// <summary>
		/// Reverses SetMouseEnterParams: mouse-action buttons go back to the active images, flat
		/// buttons to their selected or unselected skin. On a small selected flat button the text
		/// color is not touched, so it stays white from the hover.
		/// </summary>
		public void SetMouseLeaveParams() {
			switch (this.style) {
				case ComplexButtonState.cbsMouseActionButton:
					if (this.small) {
						leftPanel.BackgroundImage = Properties.Resources._4_Knopka_printera_levo;
						centerPanel.BackgroundImage = Properties.Resources._6_Knopka_printera_centr;
						rightPanel.BackgroundImage = Properties.Resources._5_Knopka_printera_pravo;
					}
					else {
						leftPanel.BackgroundImage = Properties.Resources._4_aktivnaya_knopka_levo;
						centerPanel.BackgroundImage = Properties.Resources._5_aktivnaya_knopka_centr;
						rightPanel.BackgroundImage = Properties.Resources._6_aktivnaya_knopka_pravo;
					}
					break;
				case ComplexButtonState.cbsFlatButton:
					if (this.small) {
						if (this.selected) {
							leftPanel.BackgroundImage = Properties.Resources._4_Knopka_printera_levo;
							centerPanel.BackgroundImage = Properties.Resources._6_Knopka_printera_centr;
							rightPanel.BackgroundImage = Properties.Resources._5_Knopka_printera_pravo;
						}
						else {
							TextControl.ForeColor = Color.Black;
							leftPanel.BackgroundImage = null;
							centerPanel.BackgroundImage = null;
							rightPanel.BackgroundImage = null;
						}
					} else {
						if (this.selected) {
							leftPanel.BackgroundImage = Properties.Resources._4_aktivnaya_knopka_levo;
							centerPanel.BackgroundImage = Properties.Resources._5_aktivnaya_knopka_centr;
							rightPanel.BackgroundImage = Properties.Resources._6_aktivnaya_knopka_pravo;
						}
						else {
							leftPanel.BackgroundImage = Properties.Resources._1_neaktivnaya_knopka_levo;
							centerPanel.BackgroundImage = Properties.Resources._2_neaktivnaya_knopka_centr;
							rightPanel.BackgroundImage = Properties.Resources._3_neaktivnaya_knopka_pravo;
						}
					}
					break;
				default:
					break;
			}
		}

		/// <summary>
		/// Shared by the label and both side panels; the event is raised only when the button is
		/// enabled, not deactivated and has subscribers, with this control as sender rather than
		/// the clicked child.
		/// </summary>
		private void TextControl_Click(object sender, EventArgs e) {
			if (this.enabled && this.style != ComplexButtonState.cbsDeactivatedButton && this.Click != null) {
				this.Click(this, e);
			}
		}

		private void TextControl_DoubleClick(object sender, EventArgs e) {
			if (this.enabled && this.style != ComplexButtonState.cbsDeactivatedButton && this.DoubleClick != null) {
				this.DoubleClick(this, e);
			}
		}

		protected override void Dispose(Boolean disposing) {
			if (disposing && (components != null)) {
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Builds the skin. Left and right panels dock to the edges with unscaled images, the
		/// center fills the remaining space and stretches its image, and the label fills the
		/// center. The center panel is added first, which in WinForms docking makes it lay out last
		/// so it takes what the side panels leave: 125 minus 18 and 18 gives its 89-pixel width.
		/// Initial images are the large inactive set.
		/// </summary>
		private void InitializeComponent() {
			this.centerPanel = new PanelWithDoubleBuffer();
			this.TextControl = new Label();
			this.rightPanel = new PanelWithDoubleBuffer();
			this.leftPanel = new PanelWithDoubleBuffer();
			this.centerPanel.SuspendLayout();
			this.SuspendLayout();
			//
			// centerPanel
			//
			this.centerPanel.BackgroundImage = Properties.Resources._2_neaktivnaya_knopka_centr;
			this.centerPanel.BackgroundImageLayout = ImageLayout.Stretch;
			this.centerPanel.Controls.Add(this.TextControl);
			this.centerPanel.Dock = DockStyle.Fill;
			this.centerPanel.DoubleBuffer = true;
			this.centerPanel.IsMyBackgroundDraw = false;
			this.centerPanel.LeftBottomImage = null;
			this.centerPanel.Location = new Point(18, 0);
			this.centerPanel.Name = "centerPanel";
			this.centerPanel.RightBottomImage = null;
			this.centerPanel.Size = new Size(89, 37);
			this.centerPanel.TabIndex = 2;
			//
			// TextControl
			//
			this.TextControl.Dock = DockStyle.Fill;
			this.TextControl.Location = new Point(0, 0);
			this.TextControl.Name = "TextControl";
			this.TextControl.Size = new Size(89, 37);
			this.TextControl.TabIndex = 0;
			this.TextControl.TextAlign = ContentAlignment.MiddleCenter;
			this.TextControl.Click += new EventHandler(this.TextControl_Click);
			this.TextControl.DoubleClick += new EventHandler(this.TextControl_DoubleClick);
			this.TextControl.MouseEnter += new EventHandler(this.TextControl_MouseEnter);
			this.TextControl.MouseLeave += new EventHandler(this.TextControl_MouseLeave);
			//
			// rightPanel
			//
			this.rightPanel.BackgroundImage = Properties.Resources._3_neaktivnaya_knopka_pravo;
			this.rightPanel.BackgroundImageLayout = ImageLayout.None;
			this.rightPanel.Dock = DockStyle.Right;
			this.rightPanel.DoubleBuffer = true;
			this.rightPanel.IsMyBackgroundDraw = false;
			this.rightPanel.LeftBottomImage = null;
			this.rightPanel.Location = new Point(107, 0);
			this.rightPanel.Name = "rightPanel";
			this.rightPanel.RightBottomImage = null;
			this.rightPanel.Size = new Size(18, 37);
			this.rightPanel.TabIndex = 1;
			this.rightPanel.Click += new EventHandler(this.TextControl_Click);
			this.rightPanel.DoubleClick += new EventHandler(this.TextControl_DoubleClick);
			this.rightPanel.MouseEnter += new EventHandler(this.TextControl_MouseEnter);
			this.rightPanel.MouseLeave += new EventHandler(this.TextControl_MouseLeave);
			//
			// leftPanel
			//
			this.leftPanel.BackgroundImage = Properties.Resources._1_neaktivnaya_knopka_levo;
			this.leftPanel.BackgroundImageLayout = ImageLayout.None;
			this.leftPanel.Dock = DockStyle.Left;
			this.leftPanel.DoubleBuffer = true;
			this.leftPanel.IsMyBackgroundDraw = false;
			this.leftPanel.LeftBottomImage = null;
			this.leftPanel.Location = new Point(0, 0);
			this.leftPanel.Name = "leftPanel";
			this.leftPanel.RightBottomImage = null;
			this.leftPanel.Size = new Size(18, 37);
			this.leftPanel.TabIndex = 0;
			this.leftPanel.Click += new EventHandler(this.TextControl_Click);
			this.leftPanel.DoubleClick += new EventHandler(this.TextControl_DoubleClick);
			this.leftPanel.MouseEnter += new EventHandler(this.TextControl_MouseEnter);
			this.leftPanel.MouseLeave += new EventHandler(this.TextControl_MouseLeave);
			//
			// ComplexButtonControl
			//
			this.AutoScaleMode = AutoScaleMode.None;
			this.BackColor = Color.Transparent;
			this.Controls.Add(this.centerPanel);
			this.Controls.Add(this.rightPanel);
			this.Controls.Add(this.leftPanel);
			this.DoubleBuffered = true;
			this.Name = "ComplexButtonControl";
			this.Size = new Size(125, 37);
			this.centerPanel.ResumeLayout(false);
			this.ResumeLayout(false);
		}
	}//class ComplexButtonControl
}//namespace RalriFen.view.utils
