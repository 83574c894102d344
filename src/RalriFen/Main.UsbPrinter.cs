/*
 * Adds the USB printer's menu items to the main window and keeps them in step with the shared
 * printer connection conn. InitPrinterConnection must run once conn, printerSettings and the menus
 * exist: it subscribes to conn's connection-change and job-progress events, inserts the items, and
 * re-translates them on every languageChanged. StartPrintJob connects through ConnectPrinter,
 * hands the editor's content and pauseList to conn.job, and shows a progress form. Progress events
 * move that form's bar while the job mode is 1 and close it otherwise; a lost connection or a
 * confirmed stop also closes it, and ClosePrintInfo is the only place printInfo is cleared.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using RalriFen.model;
using RalriFen.view;

namespace RalriFen
{
    /// <summary>
    /// The directly connected (USB) printer in the main window: the menu items that choose its
    /// port, connect it, print on it and open its service form, the print job and its progress.
    /// </summary>
    public partial class Main
    {
        private PrintPanel _printPanel;
        /// <summary>
        /// Progress form of the running job; null while none is shown, and reused by StartPrintJob
        /// when it already exists.
        /// </summary>
        private CoolInfoForm printInfo;
        private ToolStripMenuItem usbPrintMenuItem;
        private ToolStripMenuItem usbPortMenuItem;
        private ToolStripMenuItem usbConnectMenuItem;
        private ToolStripMenuItem usbServiceMenuItem;

        /// <summary>Manual control panel of the USB printer (shown by CubeCoolServiceForm).</summary>
        public Control printPanel
        {
            get
            {
                // Created on first read, so every caller gets the same panel and its state
                // persists between service-form openings.
                if (_printPanel == null)
                    _printPanel = new PrintPanel();
                return _printPanel;
            }
        }

        /// <summary>Called by the constructor once conn, printerSettings and the menus exist.</summary>
        public void InitPrinterConnection()
        {
            conn.eventConnectionChange += UpdateUsbConnectMenu;
            conn.eventJobProgress += ShowPrintProgress;

            usbPrintMenuItem = new ToolStripMenuItem("", null, usbPrintMenuItem_Click);
            // Goes right after the load-G-code item; if that item were absent, IndexOf gives -1
            // and the insert lands at position 0.
            fileToolStripMenuItem.DropDownItems.Insert(fileToolStripMenuItem.DropDownItems.IndexOf(loadGCodeToolStripMenuItem) + 1, usbPrintMenuItem);
            usbPortMenuItem = new ToolStripMenuItem("", null, usbPortMenuItem_Click);
            usbConnectMenuItem = new ToolStripMenuItem("", null, usbConnectMenuItem_Click);
            usbServiceMenuItem = new ToolStripMenuItem("", null, usbServiceMenuItem_Click);
            settingsToolStripMenuItem.DropDownItems.AddRange(new ToolStripItem[] { usbPortMenuItem, usbConnectMenuItem, usbServiceMenuItem });
            foreach (ToolStripMenuItem item in new ToolStripMenuItem[] { usbPrintMenuItem, usbPortMenuItem, usbConnectMenuItem, usbServiceMenuItem })
                item.ForeColor = Color.FromArgb(62, 62, 62);
            languageChanged += TranslateUsbMenu;
            // Sets the texts once at start; the connect item's text depends on the connection
            // state, so UpdateUsbConnectMenu computes it.
            TranslateUsbMenu();
        }

        private void TranslateUsbMenu()
        {
            usbPrintMenuItem.Text = Trans.T("M_USB_PRINT");
            usbPortMenuItem.Text = Trans.T("M_USB_PORT");
            usbServiceMenuItem.Text = Trans.T("M_USB_SERVICE");
            // The msg argument is not read by UpdateUsbConnectMenu, so null is enough here; while
            // disconnected this call also closes any progress form.
            UpdateUsbConnectMenu(null);
        }

        /// <summary>Opens the connection if needed; false (after the error message) if the printer is not reachable.</summary>
        private bool ConnectPrinter()
        {
            if (!conn.connected)
                conn.open();
            // Checked again after open(), because a failed open leaves conn.connected false and
            // the user gets the error box.
            if (!conn.connected)
            {
                MessageBox.Show(Trans.T("MB_ERROR_PRINTER_CONNECTION"), Trans.T("MB_ERROR_CAPTION"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }
            return true;
        }

        /// <summary>Prints the editor's task on the USB printer, pausing at the task's pause layers.</summary>
        public void StartPrintJob()
        {
            // Mode 1 counts as a running job, so a second start does nothing; the || short-circuit
            // skips connecting in that case.
            if (conn.job.mode == 1 || !ConnectPrinter())
                return;
            conn.job.BeginJob(editor.getContentArray(), pauseList);
            // The form and its stop handler are created once and kept until ClosePrintInfo, so the
            // handler is never attached twice.
            if (printInfo == null)
            {
                printInfo = new CoolInfoForm();
                printInfo.Caption = "Печать задания";
                printInfo.eventStopSlicing += StopPrintJob;
            }
            // Resets the bar to 0 for the new job, including when an existing form is reused.
            printInfo.SetPBStyle(ProgressBarStyle.Blocks, 0);
            printInfo.ShowInfoLabel(TaskName);
            if (!printInfo.Visible)
                printInfo.Start(this);
        }

        /// <summary>Stops the running job after the user confirms.</summary>
        public void StopPrintJob()
        {
            if (conn.job.mode != 1)
                return;
            // A declined or closed prompt leaves the job running.
            if (MessageBox.Show("Остановить печать?", Trans.T("MB_WARNING_CAPTION"), MessageBoxButtons.YesNo, MessageBoxIcon.Question) != DialogResult.Yes)
                return;
            conn.job.KillJob();
            ClosePrintInfo();
        }

        private void ClosePrintInfo()
        {
            if (printInfo == null) return;
            CoolInfoForm f = printInfo;
            // The field is cleared before Close, so a progress or connection event arriving while
            // the form closes finds null and returns instead of closing it twice.
            printInfo = null;
            f.eventStopSlicing -= StopPrintJob;
            f.Close();
            f.Dispose();
        }

        private void ShowPrintProgress(float percent)
        {
            if (printInfo == null) return;
            if (conn.job.mode == 1)
                printInfo.SetPBStyle(ProgressBarStyle.Blocks, (int)percent);
            else
                ClosePrintInfo();
        }

        private void UpdateUsbConnectMenu(string msg)
        {
            usbConnectMenuItem.Text = Trans.T(conn.connected ? "M_USB_DISCONNECT" : "M_USB_CONNECT");
            if (!conn.connected)
                ClosePrintInfo();
        }

        private void usbPrintMenuItem_Click(object sender, EventArgs e)
        {
            new CoolPrintForm().Show(this);
        }

        private void usbPortMenuItem_Click(object sender, EventArgs e)
        {
            // printerSettings is one shared form: shown on first use, then only brought to the
            // front.
            if (!printerSettings.Visible)
                printerSettings.Show(this);
            printerSettings.BringToFront();
        }

        private void usbConnectMenuItem_Click(object sender, EventArgs e)
        {
            // One item toggles the connection; its text is updated by the connection-change event.
            if (conn.connected)
                conn.close();
            else
                ConnectPrinter();
        }

        private void usbServiceMenuItem_Click(object sender, EventArgs e)
        {
            // The service form opens only after a successful connection; otherwise ConnectPrinter
            // has already shown the error.
            if (ConnectPrinter())
                new CubeCoolServiceForm().Show(this);
        }
    }
}
