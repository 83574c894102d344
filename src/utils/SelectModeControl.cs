/*
 * Shows three numbered step buttons in a row with two strip panels between them, and keeps one
 * button selected. Button tags "1" to "3" give the step: 1 is the left button, 2 the middle and 3
 * the right. A click on an unselected button selects it, deselects the others and raises this
 * control's Click, while SelectedIndex performs the same selection without raising it.
 * AnimatedProgressPanels are placed into the two strips, and the Resize handler splits the width
 * evenly between them.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing;
using RalriFen.Properties;

namespace RalriFen.view.utils
{
    public class SelectModeControl : UserControl
    {
        private IContainer components = null;
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        private SelectModeRoundButton modelModeButton;
        private SelectModeRoundButton netModeButton;
        private PBPanel pbPanel1;
        private PBPanel pbPanel2;
        private SelectModeRoundButton gCodeModeButton;

        /// <summary>
        /// Starts at 1, matching the designer's selection of the left button.
        /// </summary>
        private int selectedIndex = 1;

        public int SelectedIndex
        {
            get
            {
                return selectedIndex;
            }
            // Values outside 1 to 3 are stored but leave the buttons unchanged. Unlike a click,
            // this raises no Click and runs even when the index is unchanged.
            set
            {
                selectedIndex = value;

                switch (selectedIndex)
                {
                    case 1:
                        netModeButton.Selected = false;
                        gCodeModeButton.Selected = false;
                        modelModeButton.Selected = true;
                        break;
                    case 2:
                        netModeButton.Selected = false;
                        modelModeButton.Selected = false;
                        gCodeModeButton.Selected = true;
                        break;
                    case 3:
                        gCodeModeButton.Selected = false;
                        modelModeButton.Selected = false;
                        netModeButton.Selected = true;
                        break;
                }
            }
        }

        /// <summary>
        /// Raised only when a click changes the selected step; read SelectedIndex for the new step.
        /// </summary>
        public event EventHandler Click;

        public SelectModeControl()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Adds the panel as a child of the left strip without sizing or positioning it.
        /// </summary>
        public void SetFirstAnimatedControl(AnimatedProgressPanel app)
        {
            pbPanel1.Controls.Add(app);
        }

        public void SetSecondAnimatedControl(AnimatedProgressPanel app)
        {
            pbPanel2.Controls.Add(app);
        }

        /// <summary>
        /// Splits the width left after the three 43-pixel buttons (129) between the strips. The
        /// second strip starts after the left button, the first strip and the middle button (86 +
        /// half), plus any odd pixel. Width 869 gives 740, half 370 and rem 0, so the second strip
        /// sits at 456; width 870 gives half 370, rem 1 and 457.
        /// </summary>
        private void SelectModeControl_Resize(object sender, EventArgs e)
        {
            this.SuspendLayout();

            pbPanel1.SuspendLayout();
            pbPanel2.SuspendLayout();

            int half = (this.Width - 129) / 2;
            int rem = (this.Width - 129) % 2;

            pbPanel1.Width = half;
            pbPanel2.Width = half;
            pbPanel2.Left = 86 + pbPanel1.Width + rem;

            pbPanel2.ResumeLayout();
            pbPanel1.ResumeLayout();

            this.ResumeLayout();
        }

        private void modelModeButton_Click(object sender, EventArgs e)
        {
            // Shared by all three buttons, and a click on the already selected button is ignored.
            if (sender is SelectModeRoundButton)
            {
                SelectModeRoundButton buttonClicked = sender as SelectModeRoundButton;

                if (!buttonClicked.Selected)
                {
                    int mode = 0;
                    // The Tag text gives the step; if parsing fails, mode stays 0, which is stored
                    // but selects no button.
                    int.TryParse((string)buttonClicked.Tag, out mode);

                    // Assigns the field rather than the property, so the switch below is the only
                    // selection update.
                    selectedIndex = mode;

                    switch (mode)
                    {
                        case 1:
                            netModeButton.Selected = false;
                            gCodeModeButton.Selected = false;
                            modelModeButton.Selected = true;                            
                            break;
                        case 2:
                            netModeButton.Selected = false;
                            modelModeButton.Selected = false;
                            gCodeModeButton.Selected = true;                            
                            break;
                        case 3:
                            gCodeModeButton.Selected = false;
                            modelModeButton.Selected = false;
                            netModeButton.Selected = true;
                            break;
                    }
                    if (Click != null)
                    {
                        Click(this, e);
                    }
                }                
            }
        }

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SelectModeControl));
            this.modelModeButton = new RalriFen.view.utils.SelectModeRoundButton();
            this.netModeButton = new RalriFen.view.utils.SelectModeRoundButton();
            this.pbPanel1 = new RalriFen.view.utils.PBPanel();
            this.pbPanel2 = new RalriFen.view.utils.PBPanel();
            this.gCodeModeButton = new RalriFen.view.utils.SelectModeRoundButton();
            this.SuspendLayout();
            // 
            // modelModeButton
            // 
            this.modelModeButton.BackColor = System.Drawing.Color.Transparent;
            this.modelModeButton.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("modelModeButton.BackgroundImage")));
            this.modelModeButton.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.modelModeButton.ButtonText = "1";
            this.modelModeButton.Dock = System.Windows.Forms.DockStyle.Left;
            this.modelModeButton.Font = new System.Drawing.Font("Trebuchet MS", 14.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.modelModeButton.Location = new System.Drawing.Point(0, 0);
            this.modelModeButton.Name = "modelModeButton";
            this.modelModeButton.Selected = true;
            this.modelModeButton.Size = new System.Drawing.Size(43, 43);
            this.modelModeButton.TabIndex = 0;
            this.modelModeButton.Tag = "1";
            this.modelModeButton.Click += new System.EventHandler(this.modelModeButton_Click);
            // 
            // netModeButton
            // 
            this.netModeButton.BackColor = System.Drawing.Color.Transparent;
            this.netModeButton.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("netModeButton.BackgroundImage")));
            this.netModeButton.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.netModeButton.ButtonText = "3";
            this.netModeButton.Dock = System.Windows.Forms.DockStyle.Right;
            this.netModeButton.Font = new System.Drawing.Font("Trebuchet MS", 14.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.netModeButton.Location = new System.Drawing.Point(826, 0);
            this.netModeButton.Name = "netModeButton";
            this.netModeButton.Selected = false;
            this.netModeButton.Size = new System.Drawing.Size(43, 43);
            this.netModeButton.TabIndex = 1;
            this.netModeButton.Tag = "3";
            this.netModeButton.Click += new System.EventHandler(this.modelModeButton_Click);
            // 
            // pbPanel1
            // 
            this.pbPanel1.BackColor = System.Drawing.Color.Transparent;
            this.pbPanel1.Location = new System.Drawing.Point(43, 18);
            this.pbPanel1.Name = "pbPanel1";
            this.pbPanel1.Size = new System.Drawing.Size(370, 7);
            this.pbPanel1.TabIndex = 2;
            // 
            // pbPanel2
            // 
            this.pbPanel2.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
            this.pbPanel2.BackColor = System.Drawing.Color.Transparent;
            this.pbPanel2.Location = new System.Drawing.Point(456, 18);
            this.pbPanel2.Name = "pbPanel2";
            this.pbPanel2.Size = new System.Drawing.Size(370, 7);
            this.pbPanel2.TabIndex = 3;
            // 
            // gCodeModeButton
            // 
            this.gCodeModeButton.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.gCodeModeButton.BackColor = System.Drawing.Color.Transparent;
            this.gCodeModeButton.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("gCodeModeButton.BackgroundImage")));
            this.gCodeModeButton.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.gCodeModeButton.ButtonText = "2";
            this.gCodeModeButton.Font = new System.Drawing.Font("Trebuchet MS", 14.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.gCodeModeButton.Location = new System.Drawing.Point(413, 0);
            this.gCodeModeButton.Name = "gCodeModeButton";
            this.gCodeModeButton.Selected = false;
            this.gCodeModeButton.Size = new System.Drawing.Size(43, 43);
            this.gCodeModeButton.TabIndex = 4;
            this.gCodeModeButton.Tag = "2";
            this.gCodeModeButton.Click += new System.EventHandler(this.modelModeButton_Click);
            // 
            // SelectModeControl
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.Color.Transparent;
            this.Controls.Add(this.gCodeModeButton);
            this.Controls.Add(this.pbPanel2);
            this.Controls.Add(this.pbPanel1);
            this.Controls.Add(this.netModeButton);
            this.Controls.Add(this.modelModeButton);
            this.DoubleBuffered = true;
            this.MaximumSize = new System.Drawing.Size(0, 43);
            this.Name = "SelectModeControl";
            this.Size = new System.Drawing.Size(869, 43);
            this.Resize += new System.EventHandler(this.SelectModeControl_Resize);
            this.ResumeLayout(false);

        }
    }

    /// <summary>
    /// Round step button whose label fills the whole control, so mouse events arrive at the label
    /// and are relayed from there.
    /// </summary>
    public class SelectModeRoundButton : UserControl
    {
        private IContainer components = null;
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private System.Windows.Forms.Label textValue;

        private bool selected = true;
        /// <summary>
        /// Swaps the background image and the label font: 14.25 pt when selected, 8.25 pt
        /// otherwise. The setter uses textValue, so it works only after InitializeComponent.
        /// </summary>
        public bool Selected
        {
            get
            {
                return selected;
            }
            set
            {
                selected = value;
                if (selected)
                {
                    BackgroundImage = Resources._2_progress_shag_aktiv;
                    textValue.Font = new Font("Trebuchet MS", 14.25F, FontStyle.Bold);
                }
                else
                {
                    BackgroundImage = Resources._1_progress_shag_neaktiv;
                    textValue.Font = new Font("Trebuchet MS", 8.25F, FontStyle.Bold);
                }
            }
        }        

        public string ButtonText
        {
            get
            {
                return textValue.Text;
            }
            set
            {
                textValue.Text = value;
            }
        }

        public event EventHandler Click;

        public SelectModeRoundButton()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Hovering an unselected button shows the active image as a preview, and MouseLeave
        /// restores the inactive one; selected buttons are left alone.
        /// </summary>
        private void textValue_MouseEnter(object sender, EventArgs e)
        {
            if (!Selected)
            {
                BackgroundImage = Resources._2_progress_shag_aktiv;
            }
        }

        private void textValue_MouseLeave(object sender, EventArgs e)
        {
            if (!Selected)
            {
                BackgroundImage = Resources._1_progress_shag_neaktiv;
            }
        }

        /// <summary>
        /// Re-raises the label's click as this control's Click with the button as sender, which
        /// SelectModeControl uses to read the Tag.
        /// </summary>
        private void textValue_Click(object sender, EventArgs e)
        {
            if (Click != null)
            {
                Click(this, e);
            }
        }

        private void InitializeComponent()
        {
            this.textValue = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // textValue
            // 
            this.textValue.Dock = System.Windows.Forms.DockStyle.Fill;
            this.textValue.Font = new System.Drawing.Font("Trebuchet MS", 14.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.textValue.ForeColor = System.Drawing.Color.White;
            this.textValue.Location = new System.Drawing.Point(0, 0);
            this.textValue.Name = "textValue";
            this.textValue.Size = new System.Drawing.Size(43, 43);
            this.textValue.TabIndex = 0;
            this.textValue.Text = "1";
            this.textValue.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.textValue.Click += new System.EventHandler(this.textValue_Click);
            this.textValue.MouseEnter += new System.EventHandler(this.textValue_MouseEnter);
            this.textValue.MouseLeave += new System.EventHandler(this.textValue_MouseLeave);
            // 
            // SelectModeRoundButton
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.Color.Transparent;
            this.BackgroundImage = Properties.Resources._2_progress_shag_aktiv; 
            this.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.Controls.Add(this.textValue);
            this.DoubleBuffered = true;
            this.Font = new System.Drawing.Font("Trebuchet MS", 14.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.Name = "SelectModeRoundButton";
            this.Size = new System.Drawing.Size(43, 43);
            this.ResumeLayout(false);

        }
    }
}
