/*
 * Shows a panel that asks how many copies to make and whether to auto-arrange them, then reports
 * the user's choice to its host through ControlClosing. The accept button raises it with OK and
 * the close button with Cancel, and the host reads GetCopies and GetAutoposition for the values.
 * The constructor builds the controls first, then overwrites their captions with translated text.
 * Hover handlers swap the button images.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;


namespace RalriFen.view
{
    public class CopyControl : UserControl
    {
        private System.ComponentModel.IContainer components = null;
        private RalriFen.view.utils.Background background3;
        private RalriFen.view.utils.MyNumericUpDown numericCopies;
        private System.Windows.Forms.Label formCaptionLabel;
        private RalriFen.view.utils.ButtonWithCustomAlignmentClass closeBtn;
        private RalriFen.view.utils.ButtonWithCustomAlignmentClass startSliceBtn;
        private System.Windows.Forms.Label copyNumbersLabel;
        public RalriFen.view.utils.CustomCheckBox checkAutoposition;

        public event CloseControlEventHandler ControlClosing;

        public CopyControl()
        {
            InitializeComponent();
            // Must follow InitializeComponent, since it writes to labels and buttons created
            // there.
            translate();
        }

        private void translate() {
            formCaptionLabel.Text = RalriFen.model.Trans.T("L_COPY_CAPTION");
            checkAutoposition.Text = RalriFen.model.Trans.T("CHBX_COPY_AUTO_ARRANGE");
            copyNumbersLabel.Text = RalriFen.model.Trans.T("L_COPY_NUMBERS");
            closeBtn.Text = RalriFen.model.Trans.T("B_CLOSE");
            startSliceBtn.Text = RalriFen.model.Trans.T("B_ACCEPT");
        }

        protected virtual void OnControlClosing(DialogResult e)
        {
            // Skips raising when no one has subscribed, avoiding a NullReferenceException.
            if (ControlClosing != null)
            {
                ControlClosing(this, e);
            }
        }
               
        private void startSliceBtn_Click(object sender, EventArgs e)
        {
            OnControlClosing(DialogResult.OK);
        }

        private void closeBtn_Click(object sender, EventArgs e)
        {
            OnControlClosing(DialogResult.Cancel);
        }
       
        public int GetCopies()
        {
            // Designer settings of Minimum 1, Maximum 99 and no decimal places keep this cast
            // within 1 to 99, e.g. a spinner showing 3 returns 3.
            return (int)numericCopies.Value;
        }

        public bool GetAutoposition()
        {
            // Defaults to true, since InitializeComponent starts the box checked.
            return checkAutoposition.Checked;
        }

        private void closeBtn_MouseEnter(object sender, EventArgs e)
        {
            closeBtn.BackgroundImage = RalriFen.Properties.Resources._12_knopka_zakrit_navedenie;
        }

        /// <summary>
        /// Restores the same image that InitializeComponent assigns at startup, so the button looks
        /// as it did before hovering.
        /// </summary>
        private void closeBtn_MouseLeave(object sender, EventArgs e)
        {
            closeBtn.BackgroundImage = RalriFen.Properties.Resources._11_knopka_zakrit;
        }

        private void startSliceBtn_MouseEnter(object sender, EventArgs e)
        {
            startSliceBtn.BackgroundImage = RalriFen.Properties.Resources._24_knopka_podgotovit__navedenie;
        }

        private void startSliceBtn_MouseLeave(object sender, EventArgs e)
        {
            startSliceBtn.BackgroundImage = RalriFen.Properties.Resources._24_knopka_podgotovit_;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.formCaptionLabel = new System.Windows.Forms.Label();
            this.background3 = new RalriFen.view.utils.Background();
            this.checkAutoposition = new RalriFen.view.utils.CustomCheckBox();
            this.copyNumbersLabel = new System.Windows.Forms.Label();
            this.numericCopies = new RalriFen.view.utils.MyNumericUpDown();
            this.closeBtn = new RalriFen.view.utils.ButtonWithCustomAlignmentClass();
            this.startSliceBtn = new RalriFen.view.utils.ButtonWithCustomAlignmentClass();
            this.background3.WorkingArea.SuspendLayout();
            this.background3.SuspendLayout();
            this.SuspendLayout();
            // 
            // formCaptionLabel
            // 
            this.formCaptionLabel.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.formCaptionLabel.AutoSize = true;
            this.formCaptionLabel.Font = new System.Drawing.Font("Trebuchet MS", 21.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.formCaptionLabel.Location = new System.Drawing.Point(208, 127);
            this.formCaptionLabel.Name = "formCaptionLabel";
            this.formCaptionLabel.Size = new System.Drawing.Size(277, 37);
            this.formCaptionLabel.TabIndex = 20;
            this.formCaptionLabel.Text = "Копировать объект";
            // 
            // background3
            // 
            this.background3.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.background3.BackColor = System.Drawing.Color.Transparent;
            this.background3.BottomImage = RalriFen.Properties.Resources._9_Fon3_niz;
            this.background3.CenterImage = RalriFen.Properties.Resources._10_Fon3_centr;
            this.background3.Location = new System.Drawing.Point(215, 200);
            this.background3.Name = "background3";
            this.background3.Size = new System.Drawing.Size(504, 76);
            this.background3.TabIndex = 23;
            this.background3.TopImage = RalriFen.Properties.Resources._8_Fon3_verx;
            // 
            // background3.WorkingArea
            // 
            this.background3.WorkingArea.BackgroundImage = RalriFen.Properties.Resources._10_Fon3_centr;
            this.background3.WorkingArea.Controls.Add(this.checkAutoposition);
            this.background3.WorkingArea.Controls.Add(this.copyNumbersLabel);
            this.background3.WorkingArea.Controls.Add(this.numericCopies);
            this.background3.WorkingArea.Dock = System.Windows.Forms.DockStyle.Fill;
            this.background3.WorkingArea.DoubleBuffer = true;
            this.background3.WorkingArea.IsMyBackgroundDraw = false;
            this.background3.WorkingArea.LeftBottomImage = null;
            this.background3.WorkingArea.Location = new System.Drawing.Point(0, 5);
            this.background3.WorkingArea.Name = "WorkingArea";
            this.background3.WorkingArea.RightBottomImage = null;
            this.background3.WorkingArea.Size = new System.Drawing.Size(504, 66);
            this.background3.WorkingArea.TabIndex = 5;
            // 
            // checkAutoposition
            // 
            this.checkAutoposition.AutoSize = true;
            this.checkAutoposition.Checked = true;
            this.checkAutoposition.CheckState = System.Windows.Forms.CheckState.Checked;
            this.checkAutoposition.Font = new System.Drawing.Font("Trebuchet MS", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.checkAutoposition.ForeColor = System.Drawing.SystemColors.ControlText;
            this.checkAutoposition.Location = new System.Drawing.Point(314, 24);
            this.checkAutoposition.Name = "checkAutoposition";
            this.checkAutoposition.Size = new System.Drawing.Size(138, 22);
            this.checkAutoposition.TabIndex = 78;
            this.checkAutoposition.Text = "Авторазмещение";
            this.checkAutoposition.UseVisualStyleBackColor = false;
            // 
            // copyNumbersLabel
            // 
            this.copyNumbersLabel.AutoSize = true;
            this.copyNumbersLabel.BackColor = System.Drawing.Color.Transparent;
            this.copyNumbersLabel.Font = new System.Drawing.Font("Trebuchet MS", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(204)));
            this.copyNumbersLabel.ForeColor = System.Drawing.SystemColors.ControlText;
            this.copyNumbersLabel.Location = new System.Drawing.Point(52, 25);
            this.copyNumbersLabel.Name = "copyNumbersLabel";
            this.copyNumbersLabel.Size = new System.Drawing.Size(132, 18);
            this.copyNumbersLabel.TabIndex = 77;
            this.copyNumbersLabel.Text = "Количество копий:";
            // 
            // numericCopies
            // 
            this.numericCopies.BackColor = System.Drawing.Color.Transparent;
            this.numericCopies.DecimalPlaces = 0;
            this.numericCopies.Font = new System.Drawing.Font("Trebuchet MS", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(204)));
            this.numericCopies.Increment = new decimal(new int[] { 1, 0, 0, 0 });
            this.numericCopies.Location = new System.Drawing.Point(184, 16);
            this.numericCopies.Margin = new System.Windows.Forms.Padding(0);
            this.numericCopies.Maximum = new decimal(new int[] { 99, 0, 0, 0 });
            this.numericCopies.Minimum = new decimal(new int[] { 1, 0, 0, 0 });
            this.numericCopies.Name = "numericCopies";
            this.numericCopies.Size = new System.Drawing.Size(78, 34);
            this.numericCopies.TabIndex = 76;
            this.numericCopies.TextAlign = System.Windows.Forms.HorizontalAlignment.Left;
            this.numericCopies.Value = new decimal(new int[] { 1, 0, 0, 0 });
            // 
            // closeBtn
            // 
            this.closeBtn.Active = false;
            this.closeBtn.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.closeBtn.BackColor = System.Drawing.Color.Transparent;
            this.closeBtn.BackgroundImage = RalriFen.Properties.Resources._11_knopka_zakrit;
            this.closeBtn.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.closeBtn.FlatAppearance.BorderSize = 0;
            this.closeBtn.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            this.closeBtn.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            this.closeBtn.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.closeBtn.Font = new System.Drawing.Font("Trebuchet MS", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.closeBtn.ForeColor = System.Drawing.Color.White;
            this.closeBtn.Location = new System.Drawing.Point(1051, 127);
            this.closeBtn.Margin = new System.Windows.Forms.Padding(0);
            this.closeBtn.Name = "closeBtn";
            this.closeBtn.Size = new System.Drawing.Size(79, 23);
            this.closeBtn.TabIndex = 22;
            this.closeBtn.Text = "Закрыть";
            this.closeBtn.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.closeBtn.TextAndImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.closeBtn.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.closeBtn.TransparentImage = null;
            this.closeBtn.UseVisualStyleBackColor = false;
            this.closeBtn.Click += new System.EventHandler(this.closeBtn_Click);
            this.closeBtn.MouseEnter += new System.EventHandler(this.closeBtn_MouseEnter);
            this.closeBtn.MouseLeave += new System.EventHandler(this.closeBtn_MouseLeave);
            // 
            // startSliceBtn
            // 
            this.startSliceBtn.Active = false;
            this.startSliceBtn.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.startSliceBtn.BackColor = System.Drawing.Color.Transparent;
            this.startSliceBtn.BackgroundImage = RalriFen.Properties.Resources._24_knopka_podgotovit_;
            this.startSliceBtn.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.startSliceBtn.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.startSliceBtn.FlatAppearance.BorderSize = 0;
            this.startSliceBtn.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            this.startSliceBtn.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            this.startSliceBtn.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.startSliceBtn.Font = new System.Drawing.Font("Trebuchet MS", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.startSliceBtn.ForeColor = System.Drawing.Color.White;
            this.startSliceBtn.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.startSliceBtn.Location = new System.Drawing.Point(746, 212);
            this.startSliceBtn.Margin = new System.Windows.Forms.Padding(0);
            this.startSliceBtn.Name = "startSliceBtn";
            this.startSliceBtn.Padding = new System.Windows.Forms.Padding(3, 0, 0, 0);
            this.startSliceBtn.Size = new System.Drawing.Size(226, 51);
            this.startSliceBtn.TabIndex = 21;
            this.startSliceBtn.Text = "Применить";
            this.startSliceBtn.TextAndImageAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.startSliceBtn.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.startSliceBtn.TransparentImage = null;
            this.startSliceBtn.UseVisualStyleBackColor = false;
            this.startSliceBtn.Click += new System.EventHandler(this.startSliceBtn_Click);
            this.startSliceBtn.MouseEnter += new System.EventHandler(this.startSliceBtn_MouseEnter);
            this.startSliceBtn.MouseLeave += new System.EventHandler(this.startSliceBtn_MouseLeave);
            // 
            // CopyControl
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.Color.Transparent;
            this.Controls.Add(this.background3);
            this.Controls.Add(this.formCaptionLabel);
            this.Controls.Add(this.closeBtn);
            this.Controls.Add(this.startSliceBtn);
            this.Name = "CopyControl";
            this.Size = new System.Drawing.Size(1180, 420);
            this.background3.WorkingArea.ResumeLayout(false);
            this.background3.WorkingArea.PerformLayout();
            this.background3.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
