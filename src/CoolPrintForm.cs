/*
 * Offers three ways to start printing: the job already open, the SD card, or a G-code file picked
 * from disk. Each option hands off to Main.main.
 */
using RalriFen.model;
using System.IO;
using System.Windows.Forms;

namespace RalriFen.view
{
    public partial class CoolPrintForm : RalriFen.view.utils.ChildFormClass
    {
        public CoolPrintForm()
        {
            InitializeComponent();
            // Checked once, at construction: with no layers in the editor, the current-job button
            // stays disabled.
            if (Main.main.editor.MaxLayer == 0)
            {
                currgbutton.Enabled = false;
            }
        }

        

        private void sdbutton_Click(object sender, System.EventArgs e)
        {
             CoolSDCard.Execute(Main.main);
        }

        private void gbutton_Click(object sender, System.EventArgs e)
        {
            if (openGCode.ShowDialog() == DialogResult.OK)
            {
                FileInfo fi = new FileInfo(openGCode.FileName);
                // The window title becomes the file name without its folder before the file is
                // loaded in the background.
                Main.main.Title = fi.Name;
                Main.main.LoadGCodeInThread(openGCode.FileName, true);
            }
         
        }

        private void currgbutton_Click(object sender, System.EventArgs e)
        {
            Main.main.StartPrintJob();
        }
    }
}
