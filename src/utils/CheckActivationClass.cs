/*
 * Runs the slicer executable from the Kiss folder with an info argument as a hidden child process,
 * watches each line it prints for a mention of the pro edition, and raises CheckActivationEvent
 * with the result once the process exits.
 */
using System;

namespace RalriFen.view.utils
{
    class CheckActivationClass : System.Diagnostics.Process
    {
        /// <summary>
        /// Only the output handler sets this, and nothing resets it, so it stays false unless a
        /// matching line arrives.
        /// </summary>
        private bool activationState;

        public event CheckActivationEventHandler CheckActivationEvent;

        public void StartCheckActivation()
        {
            string exeName = STLSliceClass_X_PRO.is64BitOperatingSystem ? "kisslicer64.exe" : "kisslicer.exe";

            // Without this, Exited is never raised and the result is never reported.
            EnableRaisingEvents = true;
            Exited += new EventHandler(ConversionExited);

            StartInfo.FileName = Main.renveraPath + System.IO.Path.DirectorySeparatorChar + "Kiss" + System.IO.Path.DirectorySeparatorChar + exeName;
            StartInfo.Arguments = " -info";
            StartInfo.UseShellExecute = false;
            StartInfo.CreateNoWindow = true;
            StartInfo.WorkingDirectory = Main.renveraPath;
            // Redirection is required for BeginOutputReadLine to deliver lines to
            // OutputDataHandler.
            StartInfo.RedirectStandardOutput = true;

            OutputDataReceived += new System.Diagnostics.DataReceivedEventHandler(OutputDataHandler);

            Start();
            BeginOutputReadLine();
        }

        private void ConversionExited(object sender, EventArgs e)
        {
            OnCheckActivationEvent(activationState);
        }

        private void OutputDataHandler(object sendingProcess, System.Diagnostics.DataReceivedEventArgs outLine)
        {
            // Lowercasing first makes the match case-insensitive; null Data, which marks the end
            // of the stream, is skipped.
            if (!String.IsNullOrEmpty(outLine.Data) && outLine.Data.ToLower().Contains("kisslicer pro"))
            {
                this.activationState = true;
            }
        }

        protected virtual void OnCheckActivationEvent(Boolean isActivated)
        {
            // With no subscribers, the result is simply dropped.
            if (CheckActivationEvent != null)
                CheckActivationEvent(this, isActivated);
        }
    }
}
