/*
 * A thin progress bar: a colored panel anchored at the left grows to the share of the control's
 * width given by Progress over Maximum, and a tooltip on both the panel and the control shows the
 * progress value with a percent sign. Status picks the bar color, and mouse events on the panel
 * are re-raised as the control's own.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing;
using RalriFen.model;

namespace RalriFen.view.utils {
	public class EasyProgress : UserControl {
		private int minimum;
		
		private int maximum = 100;
		
		private int progress;
		
		private NetPrinterStatus status = NetPrinterStatus.npsInitialState;

		private IContainer components;

		private PanelWithDoubleBuffer progressPanel;
		private ToolTip toolTip;

		public Int32 Maximum {
			get { return maximum; }
			set {
				if (maximum != value) {
					maximum = value;
					// Rounded to the nearest pixel: width 196, progress 33, maximum 100 gives 196
					// × 0.33 + 0.5 = 65.18, truncated to 65. The tooltip shows the raw progress
					// value, not a share of Maximum.
					progressPanel.Width = (Int32)(this.Width * ((Single)progress / (Single)maximum) + 0.5f);
					toolTip.SetToolTip(this.progressPanel, String.Format("{0}%", progress));
					toolTip.SetToolTip(this, String.Format("{0}%", progress));
				}
			}
		}
		public Int32 Progress {
			get { return progress; }
			set {
				if (progress != value) {
					progress = value;
					progressPanel.Width = (Int32)(this.Width * ((Single)progress / (Single)maximum) + 0.5f);
					toolTip.SetToolTip(this.progressPanel, String.Format("{0}%", progress));
					toolTip.SetToolTip(this, String.Format("{0}%", progress));
				}
			}
		}
		public NetPrinterStatus Status {
			get { return status; }
			set {
				if (status != value) {
					status = value;
					// The top bit is masked off before matching, so a status with it set gets the
					// same color; unlisted statuses leave the color as it was.
					switch (status & (NetPrinterStatus)0x7FFFFFFF) {
						case NetPrinterStatus.npsMainPrint:
						case NetPrinterStatus.npsPrintDone:
							progressPanel.BackColor = Color.FromArgb(114, 198, 154);
							break;
						case NetPrinterStatus.npsPrintPaused:
							progressPanel.BackColor = Color.FromArgb(207, 191, 86);
							break;
						case NetPrinterStatus.npsWaitUser:
						case NetPrinterStatus.npsAdjectiveWarning:
							progressPanel.BackColor = Color.FromArgb(207, 134, 86);
							break;
						case NetPrinterStatus.npsCriticalError:
							progressPanel.BackColor = Color.FromArgb(198, 114, 138);
							break;
						case NetPrinterStatus.npsWaitNewTask:
							progressPanel.BackColor = Color.FromArgb(33, 38, 50);
							break;
						case NetPrinterStatus.npsPrintProblem:
						case NetPrinterStatus.npsService:
							progressPanel.BackColor = Color.FromArgb(134, 192, 238);
							break;
						default:
							break;
					}
				}
			}
		}

		public EasyProgress() {
			InitializeComponent();
		}

		/// <summary>
		/// Forwarded so clicks and drags on the filled part reach subscribers of the control just
		/// as clicks on the grey remainder do.
		/// </summary>
		private void progressPanel_Click(object sender, EventArgs e) {
			this.OnClick(e);
		}

		private void progressPanel_MouseDown(object sender, MouseEventArgs e) {
			this.OnMouseDown(e);
		}

		private void progressPanel_MouseMove(object sender, MouseEventArgs e) {
			this.OnMouseMove(e);
		}

		private void progressPanel_MouseUp(object sender, MouseEventArgs e) {
			this.OnMouseUp(e);
		}

		protected override void Dispose(Boolean disposing) {
			if (disposing && (components != null)) {
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent() {
			this.components = new Container();
			this.progressPanel = new PanelWithDoubleBuffer();
			this.toolTip = new ToolTip(this.components);
			this.SuspendLayout();
			//
			// progressPanel
			//
			this.progressPanel.BackColor = Color.FromArgb(33, 38, 50);
			this.progressPanel.DoubleBuffer = false;
			this.progressPanel.IsMyBackgroundDraw = false;
			this.progressPanel.LeftBottomImage = null;
			this.progressPanel.Location = new Point(0, 0);
			this.progressPanel.Name = "progressPanel";
			this.progressPanel.RightBottomImage = null;
			this.progressPanel.Size = new Size(0, 9);
			this.progressPanel.TabIndex = 0;
			this.progressPanel.Click += new EventHandler(this.progressPanel_Click);
			this.progressPanel.MouseDown += new MouseEventHandler(this.progressPanel_MouseDown);
			this.progressPanel.MouseMove += new MouseEventHandler(this.progressPanel_MouseMove);
			this.progressPanel.MouseUp += new MouseEventHandler(this.progressPanel_MouseUp);
			//
			// EasyProgress
			//
			this.AutoScaleMode = AutoScaleMode.None;
			this.BackColor = Color.Gainsboro;
			this.Controls.Add(this.progressPanel);
			this.DoubleBuffered = true;
			this.Name = "EasyProgress";
			this.Size = new Size(196, 9);
			this.ResumeLayout(false);
		}
	}//class EasyProgress
}//namespace RalriFen.view.utils
