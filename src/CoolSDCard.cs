/*
 * Drives SD card work on the connected printer through Main.conn, with standard G-code: M21 and
 * M20 list the card, M23 selects a file, M24 starts it and M27 asks for progress. Execute connects
 * if needed, creates the single form on first use, shows it and reloads the list. All replies
 * arrive in analyzeEvent, which fills the list, starts printing once a file is selected and
 * updates the progress bar. A one-second timer sends M27 while a print runs, and closing by the
 * user only hides the form, so the instance and its event subscription stay alive.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using RalriFen.model;
using RalriFen.view.utils;

namespace RalriFen.view
{
    /// <summary>
    /// The printer's SD card: lists its files (M20), prints the chosen one (M23, M24) and shows the
    /// progress the printer reports (M27). One instance, hidden on close.
    /// </summary>
    public class CoolSDCard : ChildFormClass
    {
        /// <summary>
        /// The single instance shared by Execute and Disconnected; it stays null until the first
        /// Execute.
        /// </summary>
        private static CoolSDCard form;
        private ListBox files;
        private ProgressBar progress;
        private Label info_label;
        private Timer timer;
        /// <summary>
        /// True between the "Begin file list" and "End file list" replies; the lines in between are
        /// read as file names.
        /// </summary>
        private bool readingList;

        public static void Execute(Main main)
        {
            // One attempt to open the connection; if it still is not connected, an error is shown
            // and nothing opens.
            if (!Main.conn.connected)
                Main.conn.open();
            if (!Main.conn.connected)
            {
                MessageBox.Show(Trans.T("MB_ERROR_PRINTER_CONNECTION"), Trans.T("MB_ERROR_CAPTION"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }
            if (form == null)
                form = new CoolSDCard();
            // Show with main as owner only when hidden, so a second call does not show it again.
            if (!form.Visible)
                form.Show(main);
            // The list is reloaded on every call, even when the form was already open.
            form.ReadList();
        }

        /// <summary>The printer went away: the card is no longer reachable.</summary>
        public static void Disconnected()
        {
            if (form == null) return;
            // Stopping the timer ends M27 polling, since there is no connection to send it on.
            form.timer.Stop();
            form.files.Items.Clear();
            form.Hide();
        }

        public CoolSDCard()
        {
            Caption = "SD-карта принтера";
            ClientSize = new Size(460, 360);
            StartPosition = FormStartPosition.CenterParent;
            main_panel.Size = new Size(450, 310);
            files = new ListBox { Location = new Point(15, 15), Size = new Size(300, 210), Font = new Font("Arial", 14F, GraphicsUnit.Pixel) };
            progress = new ProgressBar { Location = new Point(15, 270), Size = new Size(420, 20) };
            info_label = ServiceStyle.Label(String.Empty, 15, 235, 420, 30);
            main_panel.Controls.Add(files);
            main_panel.Controls.Add(progress);
            main_panel.Controls.Add(info_label);
            main_panel.Controls.Add(ServiceStyle.Button("Обновить", 325, 15, 110, refresh_button_Click));
            main_panel.Controls.Add(ServiceStyle.Button("Печать", 325, 65, 110, print_button_Click));
            main_panel.Controls.Add(ServiceStyle.Button("Стоп", 325, 115, 110, stop_button_Click));
            timer = new Timer { Interval = 1000 };
            timer.Tick += timer_Tick;
            // The form listens to every printer reply for as long as the instance lives.
            Main.conn.eventResponse += analyzeEvent;
            FormClosing += CoolSDCard_FormClosing;
        }

        private void ReadList()
        {
            files.Items.Clear();
            // M21 initialises the card before M20 asks for its file list.
            Main.conn.injectManualCommand("M21", true);
            Main.conn.injectManualCommand("M20", true);
        }

        private void analyzeEvent(string res)
        {
            // Branch order matters: while readingList is set, every line not starting with "ok" is
            // taken as a file name, keeping the text before the first space ("TEST.GCO 1234" gives
            // "TEST.GCO").
            if (res.StartsWith("Begin file list"))
            {
                files.Items.Clear();
                readingList = true;
            }
            else if (res.StartsWith("End file list"))
                readingList = false;
            else if (readingList && !res.StartsWith("ok"))
                files.Items.Add(res.Split(' ')[0]);
            else if (res.StartsWith("File selected"))
            {
                // The printer's reply to M23: the job is marked as an SD print in mode 1, M24
                // starts it and the timer starts polling progress.
                Main.conn.job.isSDprint = true;
                Main.conn.job.mode = 1;
                Main.conn.injectManualCommand("M24", true);
                info_label.Text = String.Empty;
                progress.Value = 0;
                timer.Start();
            }
            else if (res.StartsWith("open failed"))
                info_label.Text = res;
            else if (res.StartsWith("SD printing byte"))
            {
                // "SD printing byte 2500/10000" splits into 2500 and 10000, giving 25 %.
                string[] ab = res.Substring("SD printing byte".Length).Trim().Split('/');
                long a, b;
                // Lines that do not parse into two numbers, or have a zero total, are ignored.
                if (ab.Length == 2 && long.TryParse(ab[0], out a) && long.TryParse(ab[1], out b) && b > 0)
                {
                    progress.Value = (int)(a * 100 / b);
                    info_label.Text = progress.Value + " %";
                }
            }
            else if (res.StartsWith("Done printing file"))
            {
                timer.Stop();
                progress.Value = 100;
                info_label.Text = "Печать завершена";
                // Mode 2 after the print ends; print_button_Click only refuses while mode is 1.
                Main.conn.job.mode = 2;
                Main.conn.job.isSDprint = false;
            }
        }

        private void refresh_button_Click(object sender, EventArgs e)
        {
            ReadList();
        }

        private void print_button_Click(object sender, EventArgs e)
        {
            // Nothing is sent without a selection or while an SD print is running (mode 1).
            if (files.SelectedItem == null || Main.conn.job.mode == 1) return;
            // The printer replies "File selected" or "open failed", and analyzeEvent starts the
            // print or shows the error.
            Main.conn.injectManualCommand("M23 " + files.SelectedItem, true);
        }

        private void stop_button_Click(object sender, EventArgs e)
        {
            // Only a print started from this form can be stopped here.
            if (!Main.conn.job.isSDprint) return;
            timer.Stop();
            Main.conn.job.KillJob();
            info_label.Text = "Печать остановлена";
        }

        private void timer_Tick(object sender, EventArgs e)
        {
            // M27 is sent only when no injected commands are waiting and the printer is not
            // paused, so polls do not pile up behind queued commands.
            if (Main.conn.injectCommands.Count == 0 && !Main.conn.paused)
                Main.conn.injectManualCommand("M27", true);
        }

        private void CoolSDCard_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Only a close by the user is turned into hiding; other reasons, such as the
            // application closing, close the form for real.
            if (e.CloseReason == CloseReason.UserClosing)
            {
                Hide();
                e.Cancel = true;
            }
        }
    }
}
