/*
 * Hosts one caller-supplied control inside a nested double-buffered panel, and
 * ChangePrintListPanel swaps it for another.
 */
using RalriFen.view.utils;
using System.Windows.Forms;

namespace RalriFen.view
{
    public partial class NetControlPrinterTasks : System.Windows.Forms.UserControl
    {
        public NetControlPrinterTasks()
        {
            InitializeComponent();
        }

        public void ChangePrintListPanel(Control flowPanel)
        {
            // Layout is suspended so the clear and the add cause one layout pass; cleared controls
            // are removed but not disposed, so the caller still owns them.
            this.netQueueTaskPanel.SuspendLayout();
            this.netQueueTaskPanel.Controls.Clear();
            this.netQueueTaskPanel.Controls.Add(flowPanel);
            this.netQueueTaskPanel.ResumeLayout();
        }
    }
}
