/*
 * Progress dialog shown over an owner form while a job runs. Callers open it with Start and then
 * update the label and the progress bar. Pressing the cancel button, or closing the form for any
 * reason, raises eventStopSlicing on the main form's thread through Invoke, and any exception from
 * that call is swallowed.
 */
using RalriFen.view.utils;
using System;
using System.Drawing;
using System.Windows.Forms;
using RalriFen.model;

namespace RalriFen.view
{
    public partial class CoolInfoForm : RalriFen.view.utils.ChildFormClass
    {
        public CoolInfoForm()
        {
            InitializeComponent();

           
        }

        
   
        public void Start(Form f)
        {
            this.Show(f);
        }

        public void SetPBStyle(ProgressBarStyle style,int value)
        {
            this.progress.Style = style;
            // The style is always applied, but the value is used only in Blocks mode and is capped
            // at 100, so 130 shows as 100; Marquee mode ignores it.
            if (this.progress.Style == ProgressBarStyle.Blocks)
            {
                this.progress.Maximum = 100;
                if (value > 100) this.progress.Value = 100;
                   else this.progress.Value = value;

            }

        }

        public void ShowInfoLabel(string str)
        {
            this.info_label.Text = str;
        }

        private void CoolInfoForm_Paint(object sender, PaintEventArgs e)
        {
            // Runs on every repaint, so the dialog keeps coming back above its siblings.
            this.BringToFront();
        }

        private void CoolInfoForm_VisibleChanged(object sender, EventArgs e)
        {
            if (this.Visible && Owner != null)
            {
                this.Location = new Point(Owner.Location.X + Owner.Width / 2 - this.Width / 2,
                    Owner.Location.Y + Owner.Height / 2 - this.Height / 2);
            }
        }

        private void cancel_button_Click(object sender, EventArgs e)
        {
            if (eventStopSlicing != null)
            {
                try
                {
                    Main.main.Invoke(eventStopSlicing);
                }
                catch (Exception ex)
                {

                }
            }
        }

        private void CoolInfoForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Runs for every close reason, not only user closes, so the stop handlers also run
            // when the form is closed from code.
            if (eventStopSlicing != null)
            {
                try
                {
                    Main.main.Invoke(eventStopSlicing);
                }
                catch (Exception ex)
                {

                }
            }
        }
    }
}
