/*
 * Shows the application-wide wait cursor while an instance lives: the constructor turns it on and
 * Dispose turns it off through one static flag, so disposing any instance clears it.
 */
using System;
using System.Windows.Forms;

namespace RalriFen.view {
    public class HourGlass : IDisposable {
        public HourGlass() {
            Enabled = true;
        }

        public void Dispose() {
            Enabled = false;
        }

        public static bool Enabled {
            get { return Application.UseWaitCursor; }
            set {
                if (value == Application.UseWaitCursor)
                    return;

                Application.UseWaitCursor = value;
            }
        }                   
    }
}
