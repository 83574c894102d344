/*
 * Builds a manual control panel whose buttons and command box send G-code through
 * Main.conn.injectManualCommand, with jog moves wrapped in relative mode. A one-second timer,
 * started in the constructor and disposed with the control, polls temperatures with M105 and
 * refreshes the temperature, position and job labels from the connection and its analyzer. Pause
 * and Stop pass the running job to Main.conn.PauseJob and Main.main.StopPrintJob.
 */
using System;
using System.Drawing;
using System.Globalization;
using System.Windows.Forms;
using RalriFen.model;
using RalriFen.view.utils;

namespace RalriFen.view
{
    /// <summary>
    /// Manual control of the USB printer (Main.printPanel): homing, jogging, extruding,
    /// temperatures, motors off, a command line, and the running job's progress, pause and stop.
    /// </summary>
    public class PrintPanel : UserControl
    {
        private Label temp_label, pos_label, job_label;
        private ProgressBar job_progress;
        private NumericUpDown extr_temp, bed_temp;
        private TextBox command;
        private Timer timer;

        public PrintPanel()
        {
            BackColor = Color.White;
            Size = new Size(697, 501);
            Dock = DockStyle.Fill;
            temp_label = ServiceStyle.Label(String.Empty, 10, 5, 677, 25);
            pos_label = ServiceStyle.Label(String.Empty, 10, 30, 677, 25);
            Controls.Add(temp_label);
            Controls.Add(pos_label);

            // Rows are stacked by advancing y by each row's height, so changing one row's height
            // moves every row below it.
            int y = 65;
            Controls.Add(ServiceStyle.Button("Домой X", 10, y, 110, delegate { Send("G28 X0"); }));
            Controls.Add(ServiceStyle.Button("Домой Y", 125, y, 110, delegate { Send("G28 Y0"); }));
            Controls.Add(ServiceStyle.Button("Домой Z", 240, y, 110, delegate { Send("G28 Z0"); }));
            Controls.Add(ServiceStyle.Button("Домой", 355, y, 110, delegate { Send("G28"); }));
            Controls.Add(ServiceStyle.Button("Моторы выкл.", 470, y, 160, delegate { Send("M84"); }));

            float[] steps = { -10, -1, -0.1f, 0.1f, 1, 10 };
            string[] axes = { "X", "Y", "Z", "E" };
            for (int a = 0; a < axes.Length; a++)
            {
                y += 48;
                Controls.Add(ServiceStyle.Label(axes[a], 10, y, 40, 38));
                for (int s = 0; s < steps.Length; s++)
                {
                    // These per-iteration copies give each button's delegate its own axis and
                    // step. Capturing a and s directly would leave every button reading the values
                    // they hold after the loops end, which are out of range.
                    string axis = axes[a];
                    float step = steps[s];
                    // With this format the captions read "-10", "-1", "-0.1", "+0.1", "+1" and
                    // "+10".
                    Controls.Add(ServiceStyle.Button(step.ToString("+0.#;-0.#", CultureInfo.InvariantCulture), 55 + s * 90, y, 85, delegate { Move(axis, step); }));
                }
            }

            y += 52;
            // The initializer sets Maximum before Value. If the order were reversed, 230 would be
            // checked against the default maximum of 100 and the assignment would throw.
            extr_temp = new NumericUpDown { Location = new Point(210, y + 7), Size = new Size(70, 24), Maximum = 300, Value = 230 };
            bed_temp = new NumericUpDown { Location = new Point(210, y + 52), Size = new Size(70, 24), Maximum = 150, Value = 60 };
            Controls.Add(ServiceStyle.Label("Сопло, °C", 10, y, 190, 38));
            Controls.Add(extr_temp);
            Controls.Add(ServiceStyle.Button("Нагреть", 290, y, 110, delegate { Send("M104 S" + extr_temp.Value); }));
            Controls.Add(ServiceStyle.Button("Выкл.", 405, y, 90, delegate { Send("M104 S0"); }));
            y += 45;
            Controls.Add(ServiceStyle.Label("Стол, °C", 10, y, 190, 38));
            Controls.Add(bed_temp);
            Controls.Add(ServiceStyle.Button("Нагреть", 290, y, 110, delegate { Send("M140 S" + bed_temp.Value); }));
            Controls.Add(ServiceStyle.Button("Выкл.", 405, y, 90, delegate { Send("M140 S0"); }));

            y += 48;
            command = new TextBox { Location = new Point(10, y + 7), Size = new Size(485, 24) };
            // Enter reuses the Send button's handler; null arguments are fine because the handler
            // never reads them.
            command.KeyDown += delegate (object sender, KeyEventArgs e) { if (e.KeyCode == Keys.Enter) send_button_Click(null, null); };
            Controls.Add(command);
            Controls.Add(ServiceStyle.Button("Отправить", 505, y, 130, send_button_Click));

            y += 45;
            job_progress = new ProgressBar { Location = new Point(10, y + 9), Size = new Size(250, 20) };
            job_label = ServiceStyle.Label(String.Empty, 265, y, 120, 38);
            Controls.Add(job_progress);
            Controls.Add(job_label);
            Controls.Add(ServiceStyle.Button("Пауза", 390, y, 110, pause_button_Click));
            Controls.Add(ServiceStyle.Button("Стоп", 505, y, 110, stop_button_Click));

            timer = new Timer { Interval = 1000 };
            timer.Tick += timer_Tick;
            timer.Start();
        }

        private void Send(string cmd)
        {
            Main.conn.injectManualCommand(cmd, true);
        }

        private void Move(string axis, float step)
        {
            // The extruder uses a fixed feed of 100, Z uses the connection's maximum Z feed rate,
            // and X and Y use its travel feed rate.
            string feed = axis == "E" ? "100" : axis == "Z" ? Main.conn.maxZFeedRate.ToString(GCode.format) : Main.conn.travelFeedRate.ToString(GCode.format);
            // G91 makes the step a relative move, and the G90 after it restores absolute mode, so
            // later commands and jobs are not taken as relative. For example, X +10 queues G91,
            // then G1 with X and the step at the travel feed, then G90.
            Send("G91");
            Send("G1 " + axis + step.ToString(GCode.format) + " F" + feed);
            Send("G90");
        }

        private void send_button_Click(object sender, EventArgs e)
        {
            // Whitespace-only input is ignored. Otherwise the trimmed text is sent and the box is
            // cleared.
            if (command.Text.Trim().Length == 0) return;
            Send(command.Text.Trim());
            command.Text = String.Empty;
        }

        private void pause_button_Click(object sender, EventArgs e)
        {
            // Pause acts only in job mode 1, the same mode in which timer_Tick shows progress.
            if (Main.conn.job.mode == 1)
                Main.conn.PauseJob("Пауза");
        }

        private void stop_button_Click(object sender, EventArgs e)
        {
            Main.main.StopPrintJob();
        }

        /// <summary>Asks for temperatures while shown and idle, and shows the analyzer's state.</summary>
        private void timer_Tick(object sender, EventArgs e)
        {
            // While the panel is hidden or the printer is disconnected, nothing is polled and the
            // labels keep their last text.
            if (!Visible || !Main.conn.connected) return;
            // M105 is queued only when the inject queue is empty, so polls do not pile up behind
            // slower commands.
            if (Main.conn.injectCommands.Count == 0)
                Send("M105");
            GCodeAnalyzer a = Main.conn.analyzer;
            // Each pair shows the temperature the printer reports, followed by the analyzer's
            // target.
            temp_label.Text = String.Format(CultureInfo.InvariantCulture, "Сопло: {0:F1} / {1:F0} °C    Стол: {2:F1} / {3:F0} °C",
                Main.conn.extruderTemp[Main.conn.activeTool], a.activeExtruder.temperature, Main.conn.bedTemp, a.bedTemp);
            // Coordinates are shown relative to the analyzer's offsets, not as raw positions.
            pos_label.Text = String.Format(CultureInfo.InvariantCulture, "X: {0:F2}  Y: {1:F2}  Z: {2:F2}  E: {3:F2}",
                a.x - a.xOffset, a.y - a.yOffset, a.z - a.zOffset, a.activeExtruder.e - a.activeExtruder.eOffset);
            // The cast truncates, so 57.9 % shows as 57. The clamp keeps the value within 0..100,
            // since ProgressBar.Value throws outside its range.
            int p = Main.conn.job.mode == 1 ? (int)Main.conn.job.PercentDone : 0;
            job_progress.Value = Math.Max(0, Math.Min(100, p));
            job_label.Text = Main.conn.job.mode == 1 ? p + " %" : String.Empty;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing) timer.Dispose();
            base.Dispose(disposing);
        }
    }
}
