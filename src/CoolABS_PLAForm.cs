/*
 * Lets the user pick ABS or PLA. Both buttons close a modal dialog with OK, and their Click
 * handlers record the choice in filament before the dialog closes. GetFilament is read after
 * ShowDialog returns.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using RalriFen.model;

namespace RalriFen.view
{
    /// <summary>
    /// Выбор пластика для сервисных операций: ABS - сопло T0, PLA - сопло T1.
    /// </summary>
    public class CoolABS_PLAForm : Form
    {
        /// <summary>
        /// Starts at 0, so after Cancel GetFilament still returns 0 (ABS); callers must check the
        /// dialog result first.
        /// </summary>
        private int filament;

        public CoolABS_PLAForm()
        {
            Button abs = new Button { Text = "ABS", Location = new Point(12, 12), Size = new Size(120, 60), DialogResult = DialogResult.OK };
            Button pla = new Button { Text = "PLA", Location = new Point(144, 12), Size = new Size(120, 60), DialogResult = DialogResult.OK };
            Button cancel = new Button { Text = Trans.T("B_CLOSE"), Location = new Point(144, 84), Size = new Size(120, 28), DialogResult = DialogResult.Cancel };
            abs.Click += (s, e) => { filament = 0; };
            pla.Click += (s, e) => { filament = 1; };
            Controls.Add(abs);
            Controls.Add(pla);
            Controls.Add(cancel);
            CancelButton = cancel;
            ClientSize = new Size(276, 124);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterParent;
            Text = Trans.T("L_CHOOSE_FILAMENT");
        }

        /// <summary>
        /// Номер сопла выбранного пластика (для T{n}).
        /// </summary>
        public int GetFilament()
        {
            // 0 after the ABS button, 1 after the PLA button.
            return filament;
        }
    }
}
