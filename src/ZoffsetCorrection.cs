/*
 * A user control that reads the first-layer Z correction from the printer's EEPROM, lets the user
 * change it in 0.01 mm steps, and writes it back. Execute clears the storage, subscribes newline
 * and calls Update. newline keeps parameters 141 and 169 and unsubscribes after 169. Saving sends
 * both values back, turns the extruder heater off and raises eventExtruderIsOff.
 */
using System;
using RalriFen.model;
using System.Windows.Forms;

namespace RalriFen.view
{
    //Смещение.
    public partial class ZoffsetCorrection : UserControl
    {
        private EEPROMStorage storage;
        private float z_offset_float;
        private float initial_z_offset;
        private float initial_z_correction;

        public event OnTempIsReady eventExtruderIsOff;
        /// <summary>
        /// The event is invoked through Main.main, so handlers run on that control's thread; any
        /// exception they throw is swallowed.
        /// </summary>
        public void ExtruderIsOff() { if (eventExtruderIsOff != null)try { Main.main.Invoke(eventExtruderIsOff); } catch { } }

        public ZoffsetCorrection()
        {
            InitializeComponent();
            storage = Main.conn.eeprom;
        }

        void newline(EEPROMParameter p)
        {
            if (p.position == 141)
            {
                initial_z_offset = Convert.ToSingle(p.Value, Main.main.provider);
            }

            if (p.position == 169)
            {
                initial_z_correction = z_offset_float = -Convert.ToSingle(p.Value, Main.main.provider);
                z_offset.Text = z_offset_float.ToString("F", Main.main.provider);

                // Unsubscribing here means parameter 141 is captured only if it arrives before
                // 169.
                storage.eventAdded -= newline;
            }
        }

        public void Execute()
        {
            storage.Clear();
            storage.eventAdded += newline;
            storage.Update();
        }

        private void down_button_Click(object sender, EventArgs e)
        {
            z_offset_float += 0.01f;
            z_offset.Text = z_offset_float.ToString("F", Main.main.provider);
        }

        private void up_button_Click(object sender, EventArgs e)
        {
            z_offset_float -= 0.01f;
            z_offset.Text = z_offset_float.ToString("F", Main.main.provider);
        }

        private void save_button_Click(object sender, EventArgs e)
        {
            Main.conn.injectManualCommand(string.Format("M206 T3 X{0} P169", (-z_offset_float).ToString("F", Main.main.provider)), true);
            // The current 141 value plus the old correction, minus the new one. Example: 141 = 10,
            // stored 169 = 0.05, display -0.10 gives 10 - 0.05 + 0.10 = 10.05.
            Main.conn.injectManualCommand(string.Format("M206 T3 X{0} P141", (initial_z_offset - -initial_z_correction - z_offset_float).ToString("F", Main.main.provider)), true);
            Main.conn.injectManualCommand("M104 S0", true);
            ExtruderIsOff();
        }

        private void scale_button_MouseEnter(object sender, EventArgs e)
        {
            (sender as System.Windows.Forms.Button).BackgroundImage = RalriFen.Properties.Resources.nijnaya_navedenie;
        }

        private void scale_button_MouseLeave(object sender, EventArgs e)
        {
            (sender as System.Windows.Forms.Button).BackgroundImage = RalriFen.Properties.Resources.nijnaya;
        }
    }
}
