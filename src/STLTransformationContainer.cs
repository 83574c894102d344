/*
 * Borderless popup form that hosts one transformation editor at a time: scale, rotate or copy.
 * Each mode method clears the inner panel and builds the matching control. It then sets this form
 * to a fixed height and moves ShadowForm just below it, so the two forms together cover Main's
 * area under up_panel. Each hosted control's ControlClosing event is routed to one handler, which
 * copies the DialogResult onto this form and closes it. GetCopies and GetAutoposition only return
 * real values while a CopyControl is hosted.
 */
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using RalriFen.model;
using RalriFen.view.utils;



namespace RalriFen.view
{
    public class STLTransformationContainer : Form
    {
        /// <summary>
        /// Tells which editor is hosted: 0 for copy, 1 for rotate and 2 for scale, as set by the
        /// three mode methods.
        /// </summary>
        public int Style = 0;
        /// <summary>
        /// Companion form supplied by the caller; this class only moves and resizes it so it sits
        /// directly under this form.
        /// </summary>
        private Form ShadowForm;
        private PanelWithDoubleBuffer containerPanel;

       
        public STLTransformationContainer(Form shadowForm)
        {
            this.ShadowForm = shadowForm;
            InitializeComponent();
        }

        public void SetScaleMode(STL stl, int count)
        {
            Style = 2;

            // Suspending both forms batches the height, panel and shadow changes into one layout
            // pass, and they resume in reverse order at the end.
            this.SuspendLayout();
            ShadowForm.SuspendLayout();

            this.Height          = 383;
            // The panel is hidden while editors are swapped so a half-built control is never
            // drawn, and Clear drops the previous editor so only one is hosted.
            containerPanel.Visible = false;     
            containerPanel.Controls.Clear();

            ScaleControl scaleControl = new ScaleControl(stl, count);
            // Loads the current values into the editor before it becomes visible.
            scaleControl.SetScaleValues();
            scaleControl.ControlClosing += new CloseControlEventHandler(InnerControl_ControlClosing);
            scaleControl.Dock = DockStyle.Fill;
             
            containerPanel.Controls.Add(scaleControl);
            containerPanel.Height  = this.Height;
            containerPanel.Visible = true;
            // ShadowForm's top edge lands this.Height below up_panel's top: with Main at Y 100,
            // up_panel at 40 and a height of 383, it goes to Y 523.
            ShadowForm.Location    = new Point(Main.main.Location.X + Main.main.Padding.Left, Main.main.Location.Y + Main.main.up_panel.Location.Y + this.Height);
            // ShadowForm fills the rest of the display height: 800 minus 40 minus 383 leaves 377.
            ShadowForm.Height      = Main.main.DisplayRectangle.Height - Main.main.up_panel.Location.Y - this.Height;

            ShadowForm.ResumeLayout();
            this.ResumeLayout();
        }

        public void SetRotateMode(STL stl, int count)
        {
            Style = 1;

            this.SuspendLayout();
            ShadowForm.SuspendLayout();

            // The rotate editor uses a 300-pixel form, and the remaining steps mirror
            // SetScaleMode.
            this.Height            = 300;
            containerPanel.Visible = false;
            containerPanel.Controls.Clear();  

            RotateControl rotateControl = new RotateControl(stl, count);
            rotateControl.SetRotateValues();
            rotateControl.ControlClosing += new CloseControlEventHandler(InnerControl_ControlClosing);
            rotateControl.Dock = DockStyle.Fill;
             
            containerPanel.Controls.Add(rotateControl);
            containerPanel.Height  = this.Height;
            containerPanel.Visible = true;
            ShadowForm.Location    = new Point(Main.main.Location.X + Main.main.Padding.Left, Main.main.Location.Y + Main.main.up_panel.Location.Y + this.Height);
            ShadowForm.Height      = Main.main.DisplayRectangle.Height - Main.main.up_panel.Location.Y - this.Height; ;


            ShadowForm.ResumeLayout();
            this.ResumeLayout();
        }


        public void SetCopyMode()
        {
            Style = 0;

            this.SuspendLayout();
            ShadowForm.SuspendLayout();

            // The copy editor takes no STL, so no values are loaded before it is shown.
            this.Height            = 250;
            containerPanel.Visible = false;
            containerPanel.Controls.Clear();  

            CopyControl copyControl = new CopyControl();
            copyControl.ControlClosing += new CloseControlEventHandler(InnerControl_ControlClosing);
            copyControl.Dock = DockStyle.Fill;
             
            containerPanel.Controls.Add(copyControl);
            containerPanel.Height  = this.Height;
            containerPanel.Visible = true;
            ShadowForm.Location    = new Point(Main.main.Location.X + Main.main.Padding.Left, Main.main.Location.Y + Main.main.up_panel.Location.Y + this.Height);
            ShadowForm.Height      = Main.main.DisplayRectangle.Height - Main.main.up_panel.Location.Y - this.Height;

            ShadowForm.ResumeLayout();
            this.ResumeLayout();
        }

        /// <summary>
        /// Scans the hosted controls for a CopyControl and returns its copy count, or -1 when the
        /// copy editor is not hosted.
        /// </summary>
        public int GetCopies()
        {
            int copies = -1;
            foreach (Control C in containerPanel.Controls)
            {
                if (C is CopyControl)
                {
                    copies = (C as CopyControl).GetCopies();
                    break;
                }
            }
            return copies;
        }

        /// <summary>
        /// Returns null when no CopyControl is hosted, so callers can tell that case apart from a
        /// real false.
        /// </summary>
        public bool? GetAutoposition()
        {
            bool? autopos = null;
            foreach (Control C in containerPanel.Controls)
            {
                if (C is CopyControl)
                {
                    autopos = (C as CopyControl).GetAutoposition();
                    break;
                }
            }
            return autopos;
        }

        /// <summary>
        /// Shared handler for all three editors: it passes the editor's result on as this form's
        /// DialogResult and then closes the form.
        /// </summary>
        private void InnerControl_ControlClosing(object sender, DialogResult e)
        {
            this.DialogResult = e;
            this.Close();
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// This method is required for Windows Forms designer support.
        /// Do not change the method contents inside the source code editor. The Forms designer might
        /// not be able to load this method if it was changed manually.
        /// </summary>
        private void InitializeComponent()
        {
            this.containerPanel = new RalriFen.view.utils.PanelWithDoubleBuffer();
            this.SuspendLayout();
            // 
            // containerPanel
            // 
            this.containerPanel.BackColor = System.Drawing.Color.White;
            this.containerPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.containerPanel.DoubleBuffer = false;
            this.containerPanel.IsMyBackgroundDraw = false;
            this.containerPanel.LeftBottomImage = null;
            this.containerPanel.Location = new System.Drawing.Point(0, 0);
            this.containerPanel.Name = "containerPanel";
            this.containerPanel.RightBottomImage = null;
            this.containerPanel.Size = new System.Drawing.Size(967, 561);
            this.containerPanel.TabIndex = 1;
            // 
            // STLTransformationContainer
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.ClientSize = new System.Drawing.Size(967, 561);
            this.Controls.Add(this.containerPanel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Name = "STLTransformationContainer";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            this.Text = "STLTransformationContainer";
            this.ResumeLayout(false);

        }

        #endregion

        /// <summary>
        /// Adds the composited extended style so the window and its children paint together with
        /// double buffering, which reduces flicker when editors are swapped.
        /// </summary>
        protected override CreateParams CreateParams
        {
            get
            {
                CreateParams par = base.CreateParams;
                par.ExStyle |= 0x02000000;   // Turn on WS_EX_COMPOSITED
                return par;
            }
        }

      
        /// <summary>
        /// InitializeComponent never assigns this designer container, so it stays null and Dispose
        /// skips it.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
