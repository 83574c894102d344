using System;
using System.Drawing;
using System.Windows.Forms;
using RalriFen.model;
using RalriFen.view.utils;

namespace RalriFen.view
{
    /// <summary>
    /// Firmware step of the service form: flash a .hex chosen on disk (FirmwareUpdateForm runs
    /// avrdude on the printer's port), or check the Internet for a newer firmware
    /// (Main.CheckNewFirmware).
    /// </summary>
    public class FirmwareUpdate : UserControl
    {
        private CommonButton file_button;
        private CommonButton internet_button;
        private OpenFileDialog openHex;

        public FirmwareUpdate()
        {
            BackColor = Color.White;
            Size = new Size(675, 119);
            Controls.Add(ServiceStyle.Label("Выберите файл прошивки или загрузите новую версию из Интернета.", 10, 5, 655, 40));
            file_button = ServiceStyle.Button("Из файла", 150, 55, 170, file_button_Click);
            internet_button = ServiceStyle.Button("Из Интернета", 355, 55, 170, internet_button_Click);
            Controls.Add(file_button);
            Controls.Add(internet_button);
            openHex = new OpenFileDialog();
            openHex.Filter = "HEX (*.hex)|*.hex|*.*|*.*";
        }

        /// <summary>Marks the Internet button when the update was offered by the update check.</summary>
        public bool InternetButtonHighlight
        {
            get { return internet_button.ForeColor == Color.DarkOrange; }
            set { internet_button.ForeColor = value ? Color.DarkOrange : Color.FromArgb(62, 62, 62); }
        }

        private void file_button_Click(object sender, EventArgs e)
        {
            if (openHex.ShowDialog() != DialogResult.OK) return;
            // avrdude needs the port for itself.
            Main.conn.close();
            using (FirmwareUpdateForm fuForm = new FirmwareUpdateForm(openHex.FileName))
            {
                if (fuForm.ShowDialog() != DialogResult.OK)
                    MessageBox.Show(Trans.T("MB_UPDATE_PRINTER_ERROR"), Trans.T("MB_ERROR_CAPTION"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                else
                    MessageBox.Show(Trans.T("MB_UPDATE_PRINTER_OK"), Trans.T("MB_INFORMATION_CAPTION"), MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
            Main.conn.open();
        }

        private void internet_button_Click(object sender, EventArgs e)
        {
            InternetButtonHighlight = false;
            Main.CheckNewFirmware.StartDownload();
        }
    }
}
