/*
 * Builds a fixed-size dialog with a serial field, a key field and two buttons, every caption taken
 * from Trans.T. Enter runs activateButton_Click through AcceptButton, and Escape or the close
 * button ends the dialog with Cancel. The click handler asks CheckActivation; a true result sets
 * DialogResult to OK and closes a modal dialog, a false one shows an error box and leaves the
 * dialog open.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using RalriFen.model;

namespace RalriFen.view
{
    /// <summary>
    /// Активация ПО для выбранного принтера (PrintersSettingsUC.tourButton_Click): серийный номер
    /// и ключ активации. Как производитель проверяет ключ, в программе нет, поэтому проверка не
    /// проходит ни для какого ввода и форма не возвращает OK.
    /// </summary>
    public class ActivationForm : Form
    {
        private Label serialLabel;
        private TextBox serial;
        private Label keyLabel;
        private TextBox key;
        private Button activateButton;
        private Button cancelButton;

        public ActivationForm()
        {
            serialLabel = new Label();
            serialLabel.Text = Trans.T("L_REG_SERIAL");
            serialLabel.Location = new Point(12, 15);
            serialLabel.Size = new Size(150, 20);
            serial = new TextBox();
            serial.Location = new Point(170, 12);
            serial.Size = new Size(250, 22);
            keyLabel = new Label();
            keyLabel.Text = Trans.T("L_ACT_KEY");
            keyLabel.Location = new Point(12, 47);
            keyLabel.Size = new Size(150, 20);
            key = new TextBox();
            key.Location = new Point(170, 44);
            key.Size = new Size(250, 22);

            activateButton = new Button();
            activateButton.Text = Trans.T("B_CONFIG_ACT");
            activateButton.Location = new Point(170, 80);
            activateButton.Size = new Size(120, 28);
            // Only the activate button gets a handler; the cancel button closes through its
            // DialogResult alone.
            activateButton.Click += new EventHandler(activateButton_Click);
            cancelButton = new Button();
            cancelButton.Text = Trans.T("B_CLOSE");
            cancelButton.Location = new Point(300, 80);
            cancelButton.Size = new Size(120, 28);
            // A button with a DialogResult closes a modal form with that result when clicked, so
            // Cancel needs no handler.
            cancelButton.DialogResult = DialogResult.Cancel;

            Text = Trans.T("B_CONFIG_ACT");
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterParent;
            ClientSize = new Size(435, 120);
            // AcceptButton makes Enter in either text box act as a click on activate, so Enter
            // runs the same check.
            AcceptButton = activateButton;
            CancelButton = cancelButton;
            Controls.AddRange(new Control[] { serialLabel, serial, keyLabel, key, activateButton, cancelButton });
        }

        /// <summary>
        /// Проверка ключа производителя отсутствует: ни один ключ не принимается.
        /// </summary>
        private bool CheckActivation()
        {
            return false;
        }

        private void activateButton_Click(object sender, EventArgs e)
        {
            if (CheckActivation())
            {
                // Setting DialogResult on a modal form closes it; the return skips the error box
                // below.
                DialogResult = DialogResult.OK;
                return;
            }
            // The form stays open with the typed serial and key, so the user can correct them or
            // close with Cancel.
            MessageBox.Show(Trans.T("MB_ACT_WRONG_KEY"), Trans.T("MB_ERROR_CAPTION"), MessageBoxButtons.OK, MessageBoxIcon.Error);
        }
    }
}
