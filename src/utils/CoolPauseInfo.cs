/*
 * Shows one shared pause window that snapshots the printer's position, feed rate, positioning mode
 * and temperatures when a print pauses, and lets the user resume, change filament or service the
 * nozzle. ShowPause stores the snapshot in static fields and subscribes analyzeEvent to printer
 * responses, so position reports requested with M114 overwrite X, Y, Z and E. Each service button
 * sets a mode, disables the buttons and places a NozzleService or PauseRejectInject control in a
 * hidden panel. Both controls call nozzle_tempIsReady when they finish, which moves the head and
 * re-enables only the continue button. Resuming by the button or by a user close runs
 * continue_print, removes the response handler and clears the paused flag.
 */
namespace RalriFen.view.utils
{
	using System;
	using System.Drawing;
	using System.Windows.Forms;
	using RalriFen.model;
	using System.Globalization;
	
	public partial class CoolPauseInfo : ChildFormClass
	{
		/// <summary>
		/// Tells nozzle_tempIsReady which sequence the completion it receives belongs to.
		/// </summary>
		enum ServiceMode {IsIdle, IsNozzleService, IsFilamentRejection, IsFilamentEjection, IsTest, IsZaxisCorrection, IsPrinterHandling, SoftwareUpdate};
		ServiceMode mode;
		NozzleService ns;
		RalriFen.view.PauseRejectInject pri;
		Panel panel;
		static CoolPauseInfo form;
		/// <summary>
		/// The paused-state snapshot is static, so it survives between ShowPause calls on the
		/// shared form; coordinates are stored with their offsets already subtracted.
		/// </summary>
		static float x, y, z, f, extr_temp, bed_temp;
		static double e;
		static bool relative;
		/// <summary>
		/// Reuses one instance across pauses. Each call adds analyzeEvent to eventResponse, and
		/// each resume path removes it once.
		/// </summary>
		public static void ShowPause(string info, Form frm)
		{
			if (form == null)
			{
				form = new CoolPauseInfo();
			}
			form.pause_only = true;
			Main.conn.eventResponse += form.analyzeEvent;
			GCodeAnalyzer analyzer = Main.conn.analyzer;
			x = analyzer.x - analyzer.xOffset;
			y = analyzer.y - analyzer.yOffset;
			z = analyzer.z - analyzer.zOffset;
			e = analyzer.activeExtruder.e - analyzer.activeExtruder.eOffset;
			f = analyzer.f;
			relative= analyzer.relative;
			extr_temp = analyzer.activeExtruder.temperature;
			bed_temp = analyzer.bedTemp;
			
			// This is the collapsed height without the service panel; both service buttons enlarge
			// the form to 260.
			form.Height = 189;
			form.label1.Visible = true;
			if (!form.Visible)
			{
				form.Show(frm);
			}
		}
		/// <summary>
		/// True while the head has not been moved since the pause, so continue_print skips the
		/// state restore. Either service button sets it false; ShowPause and the constructor set it
		/// true.
		/// </summary>
		private bool pause_only;
		public CoolPauseInfo()
		{
			pause_only = true;
			InitializeComponent();
			translate();
			Main.main.languageChanged += this.translate;
			// Both embedded controls report completion to the same handler, and mode tells the
			// cases apart.
			ns = new NozzleService();
			ns.eventTempIsReady += this.nozzle_tempIsReady;
			ns.Dock = DockStyle.Fill;
			pri = new PauseRejectInject();
			pri.eventEndOfExecution += this.nozzle_tempIsReady;
			pri.Dock = DockStyle.Fill;
			panel = new Panel();
			panel.BackColor = Color.White;
			panel.Visible = false;
			Controls.Add(panel);
			// Index 0 brings the panel to the front of the z-order, so it covers the form's
			// controls where they overlap.
			Controls.SetChildIndex(panel, 0);
		}
		public void translate()
		{
			Caption = RalriFen.model.Trans.T("W_PRINT_PAUSED");
			continue_button.Text = RalriFen.model.Trans.T("B_CONTINUE_PRINTING");
		}
		void nozzle_tempIsReady()
		{
			// A filament change needs two completions: removal switches to ejection and starts
			// insertion, and insertion then parks the head and restores the buttons. Nozzle
			// service finishes in one step after raising Z by 50 in relative mode. Any other mode
			// does nothing.
			switch (mode)
			{
				case ServiceMode.IsFilamentEjection:
					{
						Main.conn.injectManualCommand("G1 X-9.5 Y50 F6000", false);
						panel.Controls.Clear();
						panel.Visible = false;
						Height = 189;
						fil_change_button.Enabled = false;
						continue_button.Enabled = true;
						nozzle_service_button.Enabled = false;
						mode = ServiceMode.IsIdle;
						return;
					}
				case ServiceMode.IsFilamentRejection:
					{
						mode = ServiceMode.IsFilamentEjection;
						pri.SetText("Вставьте новый пластик, дождитесь появления пластика и нажмите кнопку \"Стоп\".", "Стоп");
						pri.Execute(false);
						return;
					}
				case ServiceMode.IsNozzleService:
					{
						Main.conn.injectManualCommand("G91", false);
						Main.conn.injectManualCommand("G1 Z50 F400", false);
						Main.conn.injectManualCommand("G90", false);
						Main.conn.injectManualCommand("G1 X-9.5 Y50 F6000", false);
						panel.Controls.Clear();
						panel.Visible = false;
						Height = 189;
						fil_change_button.Enabled = false;
						continue_button.Enabled = true;
						nozzle_service_button.Enabled = false;
						mode = ServiceMode.IsIdle;
						return;
					}
			}
		}
		void continue_print()
		{
			GCodeAnalyzer analyzer = Main.conn.analyzer;
			PrinterConnection conn = Main.conn;
			// If no service step ran, the head never moved, so only an SD print needs an explicit
			// M24 resume.
			if(pause_only)
			{
				if(conn.job.isSDprint)
				{
					conn.injectManualCommand("M24", true);
				}
				return;
			}
			conn.injectManualCommand("M85 S600", true);
			// A temperature below 20 is treated as heater off. Otherwise M190 and M109 wait for
			// the bed and extruder to reach the snapshot values before any motion.
			if (bed_temp < 20 )
			{
				conn.injectManualCommand("M140 S0", true);
			} else {
				conn.injectManualCommand("M190 S" + bed_temp.ToString(GCode.format), true);
			}
			if (extr_temp < 20)
			{
				conn.injectManualCommand("M104 S0", true);
			} else {
				conn.injectManualCommand("M109 S" + extr_temp.ToString(GCode.format), true);
			}
			// Lowers Z by 49 relative, zeroes E and extrudes 15 to prime, then parks at X-9.5 Y6.
			// It then returns to the snapshot XY at travel speed and to Z at the maximum Z speed.
			conn.injectManualCommand("G91", false);
			conn.injectManualCommand("G1 Z-49 F400", false);
			conn.injectManualCommand("G90", false);
			conn.injectManualCommand("G92 E0", false);
			conn.injectManualCommand("G1 E15 F400", false);
			conn.injectManualCommand("G1 X-9.5 Y6 F6000", false);
			conn.injectManualCommand("G90", false);
			conn.injectManualCommand("G1 X" + x.ToString(GCode.format) + " Y" + y.ToString(GCode.format) + " F" + conn.travelFeedRate.ToString(GCode.format), false);
			conn.injectManualCommand("G1 Z" + z.ToString(GCode.format) + " F" + conn.maxZFeedRate.ToString(GCode.format), false);
		    // Sets the extruder coordinate back to the snapshot so later E values in the job
		    // continue from it. The positioning mode is re-sent only when it differs from the
		    // snapshot.
		    conn.injectManualCommand("G92 E" + e.ToString(GCode.format), false);
		    if (analyzer.relative != relative)
		    {
		    	conn.injectManualCommand(relative ? "G91" : "G90", false);
		    }
			conn.injectManualCommand("G1 F" +  f.ToString(GCode.format), false);
			if(conn.job.isSDprint)
			{
				conn.injectManualCommand("M24", true);
			}
		}
		void buttonContinuePrinting_Click(object sender, EventArgs e)
		{
			fil_change_button.Enabled = true;
			continue_button.Enabled = true;
			nozzle_service_button.Enabled = true;
			continue_print();
			// Removes the subscription added by ShowPause, so later responses no longer overwrite
			// the snapshot.
			Main.conn.eventResponse -= form.analyzeEvent;
			Main.conn.paused = false;
			this.Hide();
		}
		void CoolPauseInfo_VisibleChanged(object sender, EventArgs e)
		{
			if(Visible && Owner != null)
			{
				Location = new Point(Owner.Location.X + Owner.Width/2 - Width/2, Owner.Location.Y + Owner.Height/2 - Height/2);
			}
		}
		void CoolPauseInfo_FormClosing(object sender, FormClosingEventArgs e)
		{
			// A user close acts like the continue button and only hides the window, keeping the
			// shared instance alive. Other close reasons dispose the nozzle service control.
			if(e.CloseReason == CloseReason.UserClosing)
			{
				continue_print();
				Main.conn.eventResponse -= form.analyzeEvent;
				Main.conn.paused = false;
				this.Hide();
				e.Cancel = true;
			} else {
				ns.Dispose();
			}
		}
		void nozzle_service_button_Click(object sender, EventArgs e)
		{
			mode = ServiceMode.IsNozzleService;
			pause_only = false;
			// M114 requests a position report that analyzeEvent parses into the snapshot. M85
			// S1800 sets the inactivity timeout used during service, and continue_print sets it
			// back to 600.
			Main.conn.injectManualCommand("M114", true);
			Main.conn.injectManualCommand("M85 S1800", true);
			panel.Controls.Clear();
			panel.Left = 16;
			panel.Top = 161;
			panel.Height = 84;
			panel.Width = 376;
			panel.Visible = true;
			Height = 170 + 90;
			fil_change_button.Enabled = false;
			continue_button.Enabled = false;
			nozzle_service_button.Enabled = false;
			panel.Controls.Add(ns);
			panel.Controls.SetChildIndex(ns, 0);
			// Heats to at least 230: a snapshot of 210 gives 230, while 245.7 gives 245 because
			// the cast truncates.
			if(extr_temp <= 230)
			{
				ns.Execute(230, false, -1);
			} else {
				ns.Execute((int)extr_temp, false, -1);
			}
		}
		void CoolPauseInfo_Resize(object sender, EventArgs e)
		{
			// Centres the form on the main window, while VisibleChanged centres it on the owner.
			Location = new Point(Main.main.Location.X + (Main.main.Width - Width)/2, Main.main.Location.Y + (Main.main.Height - Height)/2);
			main_panel.Refresh();
		}
		/// <summary>
		/// Each token found updates its field. When the text does not parse, TryParse writes 0 to
		/// that field.
		/// </summary>
		void analyzeEvent(string res)
		{
			string tmp = extract(res, "X:");
			if(tmp != null)
			{
				float.TryParse(tmp, NumberStyles.Float, GCode.format, out x);
			}
			tmp = extract(res, "Y:");
			if(tmp != null)
			{
				float.TryParse(tmp, NumberStyles.Float, GCode.format, out y);
			}
			tmp = extract(res, "Z:");
			if(tmp != null)
			{
				float.TryParse(tmp, NumberStyles.Float, GCode.format, out z);
			}
			tmp = extract(res, "E:");
			if(tmp != null)
			{
				double.TryParse(tmp, NumberStyles.Float, GCode.format, out e);
			}
		}
		/// <summary>
		/// Returns the text after ident up to the next space or the end, accepting ident only at
		/// position 0 or right after a space, so "EX:" does not match "X:". For "ok X:10.00 Y:5.00"
		/// and "X:", i is 3, start is 5 and the result is "10.00". If no occurrence qualifies, it
		/// returns null.
		/// </summary>
		string extract(string source, string ident)
		{
			int i = 0, j = 0, start;
			do
			{
				i = source.IndexOf(ident, i == 0 ? i : i + 1);
				if(i < 0)
				{
					return null;
				}
			} while(i > 0 && source[i-1] != ' ');
			start = i + ident.Length;
			for(j = start; j < source.Length && source[j] != ' '; j++);
			return source.Substring(start, j - start);
		}
		void fil_change_button_Click(object sender, EventArgs e)
		{
			// Starts the two-step filament change. pri.Execute(true) runs the removal step, and
			// its completion makes nozzle_tempIsReady start the insertion step.
			mode = ServiceMode.IsFilamentRejection;
			pause_only = false;
			Main.conn.injectManualCommand("M114", true);
			Main.conn.injectManualCommand("M85 S1800", true);
			panel.Controls.Clear();
			panel.Left = 16;
			panel.Top = 161;
			panel.Height = 84;
			panel.Width = 376;
			panel.Visible = true;
			Height = 260;
			fil_change_button.Enabled = false;
			continue_button.Enabled = false;
			nozzle_service_button.Enabled = false;
			pri.SetText("Удалите старый пластик и нажмите кнопку \"Далее\".", "Далее");
			panel.Controls.Add(pri);
			panel.Controls.SetChildIndex(pri, 0);
			pri.Execute(true);
		}
	}
}
