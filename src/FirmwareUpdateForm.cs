/*
 * Flashes a firmware hex file to the printer controller by running avrdude and turning its output
 * into three stage displays. The start button writes sw.hex, launches avrdude with redirected
 * output and starts both timers. Output lines go through Main.main.Invoke to ShowInfo, where each
 * "100%" line completes the current stage. When avrdude exits, ConversionExited stops the timers
 * and FinishUpdate closes the dialog with OK for exit code 0, Abort otherwise.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Windows.Forms;
using System.Linq;

namespace RalriFen.view
{
    public partial class FirmwareUpdateForm : Form
    {
        /// <summary>
        /// The running avrdude process; null when idle, and cleared again by ConversionExited.
        /// </summary>
        private Process avrdude;

        private String _filename;
        /// <summary>
        /// Temporary copy of the hex file that avrdude flashes; written on each start and deleted
        /// in FinishUpdate.
        /// </summary>
        private String sw_filename;
        // The Prog folder the update check downloads into (Main.CheckNewFirmware).
        private String prog_path;

        /// <summary>
        /// Stages run wsClear, wsWrite, wsCheck, then wsNone; ShowInfo has no wsNone case, so a
        /// fourth "100%" line changes nothing.
        /// </summary>
        private enum WorkStatus
        {
            wsNone,
            wsClear,
            wsWrite,
            wsCheck
        };

        private WorkStatus Status;

        private delegate void _FinishUpdate(int code);

        /// <summary>
        /// Setting DialogResult closes the form when it is shown modally; a run ended by Kill also
        /// gets here through Exited.
        /// </summary>
        private void FinishUpdate(int code)
        {
            File.Delete(this.sw_filename);
            this.release_reset.Text = String.Empty;
            if (code == 0)
                this.DialogResult = DialogResult.OK;
            else
                this.DialogResult = DialogResult.Abort;
        }

        private void ConversionExited(object sender, EventArgs e)
        {
            // Nothing to finish once the process has been closed and cleared.
            if (avrdude == null)
                return;
            try
            {
                // остановка двух таймеров
                this.timeout.Stop();
                this.work_timer.Stop();
                // получение кода завершения процесса
                var exitCode = avrdude.ExitCode;
                // ExitCode has to be read before Close, which releases the process handle.
                avrdude.Close();
                avrdude = null;
                // завершение обновления ПО
                _FinishUpdate d = this.FinishUpdate;
                // Exited is raised off the UI thread, so the form update goes through
                // Main.main.Invoke with the captured code.
                Main.main.Invoke(d, new object[] { exitCode });
            }
            catch
            {
            }
        }

        private delegate void _ShowInfo(String str);

        /// <summary>
        /// Any output line stops the 2000 ms timeout and nothing restarts it, so it only catches a
        /// run that prints nothing at all.
        /// </summary>
        private void ShowInfo(String str)
        {
            // For example, in wsWrite a "100%" line shows the ready text, pins write_progress at
            // 100 and moves to wsCheck.
            if (str.Contains("100%"))
            {
                switch (this.Status)
                {
                    case WorkStatus.wsClear:
                        this.clear_ready.Text = "Готово!";
                        this.Status = WorkStatus.wsWrite;
                        this.clear_progress.Value = 100;
                        break;
                    case WorkStatus.wsWrite:
                        this.write_ready.Text = "Готово!";
                        this.Status = WorkStatus.wsCheck;
                        this.write_progress.Value = 100;
                        break;
                    case WorkStatus.wsCheck:
                        this.check_ready.Text = "Готово!";
                        this.Status = WorkStatus.wsNone;
                        this.check_progress.Value = 100;
                        break;
                }
            }
            // остановка таймера
            this.timeout.Stop();
        }

        private void OutputDataHandler(object sendingProcess, DataReceivedEventArgs outLine)
        {
            // Null Data marks the end of a redirected stream; it is skipped along with empty
            // lines.
            if (!String.IsNullOrEmpty(outLine.Data))
            {
                // Killing avrdude raises Exited, so the dialog closes through ConversionExited.
                if (outLine.Data.Contains("timeout")) // произошла ошибка записи
                {
                    // The field is read once: the exit handler may close and null it meanwhile.
                    try
                    {
                        avrdude?.Kill();
                    }
                    catch
                    {
                    }
                }
                else
                {
                    _ShowInfo d = this.ShowInfo;
                    // Both stdout and stderr come here, so progress text is seen whichever stream
                    // carries it.
                    Main.main.Invoke(d, new object[] { outLine.Data });
                }
            }
        }

        public FirmwareUpdateForm(String filename)
        {
            this._filename = filename;
            this.prog_path = (string)Main.main.repetierKey.GetValue("installPath", String.Empty) + Path.DirectorySeparatorChar + "Prog" + Path.DirectorySeparatorChar;
            this.sw_filename = this.prog_path + "sw.hex";
            this.InitializeComponent();
        }

        private void button1_Click(object sender, EventArgs e)
        {
            this.clear_progress.Value = 0;
            this.write_progress.Value = 0;
            this.check_progress.Value = 0;

            this.clear_ready.Text = String.Empty;
            this.write_ready.Text = String.Empty;
            this.check_ready.Text = String.Empty;

            // The first line of the source file is dropped; the source file itself is not changed.
            File.WriteAllLines(this.sw_filename, File.ReadAllLines(this._filename).Skip(1).ToArray());

            avrdude = new Process();
            avrdude.EnableRaisingEvents = true;
            avrdude.Exited += new EventHandler(this.ConversionExited);
            avrdude.StartInfo.CreateNoWindow = true;
            // Under Mono only the name is given, so avrdude must be found on the search path
            // rather than in Prog.
            if (Main.IsMono)
                avrdude.StartInfo.FileName = "avrdude";
            else
                avrdude.StartInfo.FileName = this.prog_path + "avrdude";
            // Quotes are stripped from the port so it cannot close the quoted -P argument early; a
            // null port gives an empty one.
            avrdude.StartInfo.Arguments = "-C \"" + this.prog_path + "avrdude.conf\" -c stk500v2 -P \"" + (Main.conn.port ?? String.Empty).Replace("\"", String.Empty) + "\" -b 115200 -p m1284p -U flash:w:\"" + this.sw_filename + "\":a";
            avrdude.StartInfo.UseShellExecute = false;
            avrdude.StartInfo.RedirectStandardOutput = true;
            avrdude.OutputDataReceived += new DataReceivedEventHandler(this.OutputDataHandler);
            avrdude.StartInfo.RedirectStandardError = true;
            avrdude.ErrorDataReceived += new DataReceivedEventHandler(this.OutputDataHandler);
            avrdude.Start();
            // Asynchronous reading only starts here, after Start; no data events are raised before
            // it.
            avrdude.BeginOutputReadLine();
            avrdude.BeginErrorReadLine();
            
            this.release_reset.Text = "Отпустите кнопку сброса принтера!";

            this.timeout.Start();
            this.work_timer.Start();
            this.Status = WorkStatus.wsClear;
        }

        private void timeout_Tick(object sender, EventArgs e)
        {
            if (avrdude != null)
            {
                avrdude.Kill();
            }
        }

        private void work_timer_Tick(object sender, EventArgs e)
        {
            switch (this.Status)
            {
                // With the default Step of 10, Maximum of 100 and timer interval of 100 ms, the
                // bar goes 10, 20 … 100, then resets to 0 and steps to 10, looping once per
                // second.
                case WorkStatus.wsClear:
                    if (this.clear_progress.Value == 100)
                        this.clear_progress.Value = 0;
                    this.clear_progress.PerformStep();
                    break;
                case WorkStatus.wsWrite:
                    if (this.write_progress.Value == 100)
                        this.write_progress.Value = 0;
                    this.write_progress.PerformStep();
                    break;
                case WorkStatus.wsCheck:
                    if (this.check_progress.Value == 100)
                        this.check_progress.Value = 0;
                    this.check_progress.PerformStep();
                    break;
                default:
                    break;
            };
        }
    }
}
