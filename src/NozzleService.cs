using System;
using System.Drawing;
using System.Windows.Forms;
using RalriFen.view.utils;

namespace RalriFen.view
{
    /// <summary>
    /// Buttons and labels of the service steps, in the look of PauseRejectInject.
    /// </summary>
    internal static class ServiceStyle
    {
        public static CommonButton Button(string text, int x, int y, int width, EventHandler click)
        {
            CommonButton b = new CommonButton();
            b.BackgroundImage = RalriFen.Properties.Resources.Button_centre;
            b.LeftImage = RalriFen.Properties.Resources.Button_left_side;
            b.RightImage = RalriFen.Properties.Resources.Button_right_side;
            b.Font = new Font("Arial", 14F, FontStyle.Bold, GraphicsUnit.Pixel, ((byte)(204)));
            b.ForeColor = Color.FromArgb(62, 62, 62);
            b.Location = new Point(x, y);
            b.Size = new Size(width, 38);
            b.Text = text;
            b.UseVisualStyleBackColor = false;
            b.Click += click;
            return b;
        }

        public static Label Label(string text, int x, int y, int width, int height)
        {
            Label l = new Label();
            l.Font = new Font("Arial", 14F, FontStyle.Bold, GraphicsUnit.Pixel, ((byte)(204)));
            l.ForeColor = Color.FromArgb(62, 62, 62);
            l.Location = new Point(x, y);
            l.Size = new Size(width, height);
            l.Text = text;
            l.TextAlign = ContentAlignment.MiddleCenter;
            return l;
        }
    }

    /// <summary>
    /// Heats a nozzle (M104) and raises eventTempIsReady once the printer reports the temperature
    /// (M105 polled every half second).
    /// </summary>
    public class NozzleService : UserControl
    {
        public event OnTempIsReady eventTempIsReady;
        private Label label1;
        private ProgressBar progress;
        private Timer timer;
        private int target;
        private int extruder;
        private bool asked;

        public NozzleService()
        {
            BackColor = Color.White;
            Size = new Size(376, 84);
            label1 = ServiceStyle.Label(String.Empty, 10, 5, 356, 40);
            progress = new ProgressBar();
            progress.Location = new Point(10, 50);
            progress.Size = new Size(356, 20);
            progress.Anchor = AnchorStyles.Left | AnchorStyles.Right | AnchorStyles.Top;
            label1.Anchor = AnchorStyles.Left | AnchorStyles.Right | AnchorStyles.Top;
            Controls.Add(label1);
            Controls.Add(progress);
            timer = new Timer();
            timer.Interval = 500;
            timer.Tick += timer_Tick;
        }

        /// <summary>
        /// temp: the target; extruder: the tool to heat, -1 for the active one. The flag is passed
        /// true by the service form and false by the pause dialog; both wait for the same target.
        /// </summary>
        public void Execute(int temp, bool flag, int extruder)
        {
            target = temp;
            this.extruder = extruder;
            asked = false;
            progress.Value = 0;
            label1.Text = String.Format("Нагрев сопла до {0} °C", temp);
            if (extruder < 0)
                Main.conn.injectManualCommand("M104 S" + temp, true);
            else
                Main.conn.injectManualCommand(String.Format("M104 T{0} S{1}", extruder, temp), true);
            timer.Start();
        }

        private void timer_Tick(object sender, EventArgs e)
        {
            if (!Main.conn.connected)
            {
                timer.Stop();
                label1.Text = RalriFen.model.Trans.T("MB_ERROR_PRINTER_CONNECTION");
                return;
            }
            // A temperature is read only once the M105 asked on an earlier tick has been answered.
            if (Main.conn.injectCommands.Count != 0) return;
            if (asked)
            {
                float cur = Main.conn.extruderTemp[extruder < 0 ? Main.conn.activeTool : extruder];
                label1.Text = String.Format("Нагрев сопла: {0:F0} из {1} °C", cur, target);
                progress.Value = Math.Max(0, Math.Min(100, (int)(cur * 100 / target)));
                if (cur >= target - 2)
                {
                    timer.Stop();
                    if (eventTempIsReady != null)
                        Main.main.BeginInvoke(eventTempIsReady);
                    return;
                }
            }
            Main.conn.injectManualCommand("M105", true);
            asked = true;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing) timer.Dispose();
            base.Dispose(disposing);
        }
    }

    /// <summary>
    /// The nozzle is hot and parked: the user cleans it and presses the button, which switches the
    /// heater off and raises eventExtruderIsOff.
    /// </summary>
    public class EndNozzleService : UserControl
    {
        public event OnTempIsReady eventExtruderIsOff;

        public EndNozzleService()
        {
            BackColor = Color.White;
            Size = new Size(675, 105);
            Controls.Add(ServiceStyle.Label("Очистите сопло от остатков пластика и нажмите кнопку \"Готово\".", 10, 10, 520, 60));
            Controls.Add(ServiceStyle.Button("Готово", 560, 20, 96, ready_button_Click));
        }

        private void ready_button_Click(object sender, EventArgs e)
        {
            Main.conn.injectManualCommand("M104 S0", true);
            if (eventExtruderIsOff != null)
                try { Main.main.Invoke(eventExtruderIsOff); } catch { }
        }
    }

    /// <summary>
    /// Loads filament: feeds it 1 mm at a time (as PauseRejectInject does) until the user presses
    /// Stop, then switches the heater off and raises eventExtruderIsOff.
    /// </summary>
    public class EjectFilament : UserControl
    {
        public event OnTempIsReady eventExtruderIsOff;
        private bool stop_inject;

        public EjectFilament()
        {
            BackColor = Color.White;
            Size = new Size(675, 125);
            Controls.Add(ServiceStyle.Label("Вставьте пластик, дождитесь его появления из сопла и нажмите кнопку \"Стоп\".", 10, 10, 520, 80));
            Controls.Add(ServiceStyle.Button("Стоп", 560, 30, 96, stop_button_Click));
        }

        public void Execute()
        {
            stop_inject = false;
            Main.conn.injectManualCommand("G92 E0", true);
            for (int i = 0; i < 1000 && !stop_inject; i++)
            {
                Main.conn.injectManualCommand("G1 E" + i + " F120", true);
                while (Main.conn.injectCommands.Count != 0)
                {
                    Application.DoEvents();
                }
            }
            Main.conn.injectManualCommand("G92 E0", true);
            Main.conn.injectManualCommand("M104 S0", true);
            if (eventExtruderIsOff != null)
                try { Main.main.Invoke(eventExtruderIsOff); } catch { }
        }

        private void stop_button_Click(object sender, EventArgs e)
        {
            stop_inject = true;
        }
    }
}
