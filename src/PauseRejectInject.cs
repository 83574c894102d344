/*
 * Panel that moves the printer's extruder through manually injected G-code until the user presses
 * its button. Execute either lifts the head, moves it aside and backs E off one unit at a time, or
 * advances E one unit at a time. After each move it waits for the injected queue to drain while
 * pumping messages, which lets a click end the loop and raise eventEndOfExecution.
 */
using System;
using System.Windows.Forms;

namespace RalriFen.view {
    public partial class PauseRejectInject : UserControl {
        public event OnTempIsReady eventEndOfExecution;
    	private bool stop_inject;

        public PauseRejectInject() {
            InitializeComponent();
        }

        public void SetText(string labelText, string buttonText) {
            label1.Text = labelText;
            stop_button.Text = buttonText;
        }

        public void Execute(bool IsRejection) {
            if (IsRejection) {
                Main.conn.injectManualCommand("G91", false);
                Main.conn.injectManualCommand("G1 Z50 F400", false);
                Main.conn.injectManualCommand("G90", false);
                Main.conn.injectManualCommand("G1 X100 Y0 F6000", false);
                Main.conn.injectManualCommand("G92 E0", false);
                // One move per unit, from E0 down to E-59, each waiting for the queue to empty
                // before the next is sent.
                for (int i=0; i > -60; i--) {
                    Main.conn.injectManualCommand("G1 E" + i + " F400", false);
                    while (Main.conn.injectCommands.Count != 0) { 
                        // Pumping messages here lets stop_button_Click run during the loop.
                        Application.DoEvents();
                    }    
                }
                Main.conn.injectManualCommand("G92 E0", false);
            } else {
                // Reset so that a click from an earlier run does not stop this one at once.
                stop_inject = false;
                Main.conn.injectManualCommand("G92 E0", false);
                for (int i = 0; i < 1000; i++) {
                    Main.conn.injectManualCommand("G1 E" + i + " F120", false);
                    while (Main.conn.injectCommands.Count != 0) {
                        Application.DoEvents();
                    }
                    // The flag is checked only after the queue drains, so the current move
                    // finishes first.
                    if (stop_inject) {
                        break;
                    }
                }
                Main.conn.injectManualCommand("G92 E0", false);
            }
        }

        private void EndOfExecution() {
            if (eventEndOfExecution != null) {
                try {
                    // Runs the handlers on the thread of Main.main, and any exception they throw
                    // is swallowed.
                    Main.main.Invoke(eventEndOfExecution);    
                } catch {  }
            }
        }
        
        private void stop_button_Click(object sender, EventArgs e) {
            stop_inject = true;
            EndOfExecution();
        }
    }
}
