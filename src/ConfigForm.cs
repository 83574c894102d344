/*
 * Shows the network printer settings and the user's printers on two tabs of a fixed-size dialog.
 * The network control gets Main.main's network printer list and its key. OK saves the network
 * settings, then the printer list, and closes with OK; Cancel or Escape closes without saving.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using RalriFen.model;

namespace RalriFen.view
{
    /// <summary>
    /// Настройка программы (Config → Настройка RalriFen): страница сетевых принтеров
    /// (NetworkSettingsUC) и страница принтеров пользователя (PrintersSettingsUC). OK сохраняет обе.
    /// </summary>
    public class ConfigForm : Form
    {
        private TabControl tabs;
        private TabPage networkPage;
        private TabPage printersPage;
        private NetworkSettingsUC networkSettings;
        private PrintersSettingsUC printersSettings;
        private Button okButton;
        private Button cancelButton;

        public ConfigForm(ConfigFormMode mode)
        {
            networkSettings = new NetworkSettingsUC(Main.main.NetPrintersList, Main.main.netPrintersListKey);
            networkSettings.Dock = DockStyle.Fill;
            printersSettings = new PrintersSettingsUC();
            printersSettings.Dock = DockStyle.Fill;

            networkPage = new TabPage(Trans.T("L_NET_PRINTERS_SETTINGS"));
            networkPage.Controls.Add(networkSettings);
            printersPage = new TabPage(Trans.T("L_USED_PRINTERS"));
            printersPage.Controls.Add(printersSettings);

            tabs = new TabControl();
            tabs.Dock = DockStyle.Fill;
            tabs.TabPages.Add(networkPage);
            tabs.TabPages.Add(printersPage);
            // Only cfmPrinterSettings opens on the printers tab; any other mode opens the network
            // tab.
            tabs.SelectedTab = mode == ConfigFormMode.cfmPrinterSettings ? printersPage : networkPage;

            okButton = new Button();
            okButton.Text = Trans.T("B_ACCEPT");
            okButton.Size = new Size(120, 30);
            okButton.Click += new EventHandler(okButton_Click);
            cancelButton = new Button();
            cancelButton.Text = Trans.T("B_CLOSE");
            cancelButton.Size = new Size(120, 30);
            cancelButton.DialogResult = DialogResult.Cancel;

            Panel buttons = new Panel();
            buttons.Dock = DockStyle.Bottom;
            buttons.Height = 44;
            // The buttons are placed from the right edge of the 1320-pixel client width set below,
            // so changing that width means moving them too.
            okButton.Location = new Point(1320 - 260, 7);
            cancelButton.Location = new Point(1320 - 130, 7);
            buttons.Controls.Add(okButton);
            buttons.Controls.Add(cancelButton);

            Text = Trans.T("M_POLYGON_CONFIG");
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterScreen;
            ClientSize = new Size(1320, 700);
            // No AcceptButton is set, so Enter inside the settings pages does not save and close.
            CancelButton = cancelButton;
            Controls.Add(tabs);
            // The button panel, added last, is docked first, so the Fill tab control takes only
            // the space above it; swapping the two Add calls lets the tabs cover the panel.
            Controls.Add(buttons);
        }

        private void okButton_Click(object sender, EventArgs e)
        {
            // If either save throws, DialogResult is not set and the dialog stays open.
            networkSettings.SaveNetworkSettings();
            printersSettings.SavePrinterList();
            // Setting DialogResult closes the modal dialog with OK.
            DialogResult = DialogResult.OK;
        }
    }
}
