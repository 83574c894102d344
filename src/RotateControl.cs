/*
 * Edits one axis of an STL model's rotation live, from a single 0–360 spin box plus five
 * preset-angle buttons, with three radio buttons choosing which axis the box shows and writes.
 * Each value change writes straight into the model's Rotation, lands the model, re-places it on
 * the bed and refreshes the composer and 3D view. Switching axis loads that axis's stored angle
 * into the box and sets Main.Transformation to 1, 2 or 3. Close and Apply only raise
 * ControlClosing with Cancel or OK; the rotation has already been applied either way.
 */
using OpenTK;
using RalriFen.model;
using RalriFen.view.utils;
using System;
using System.Windows.Forms;

namespace RalriFen.view
{
    public partial class RotateControl : UserControl
    {
        /// <summary>
        /// Model being edited in place; every change to axis_val is written into its Rotation at
        /// once.
        /// </summary>
        private STL _stl;
        /// <summary>
        /// Decides placement after each change: 1 means the model is centred on the bed, otherwise
        /// the composer auto-positions it (unless its autosize has failed).
        /// </summary>
        private int _count;

        public event CloseControlEventHandler ControlClosing;

        /// <summary>
        /// The stl and count are stored before InitializeComponent because the designer's initial X
        /// selection can fire handlers that read them. Transformation starts at 1 to match X being
        /// checked by default.
        /// </summary>
        public RotateControl(STL stl, int count)
        {
            this._stl = stl;
            this._count = count;
            InitializeComponent();
            Main.Transformation = 1;
            Main.main.threedview.UpdateChanges();
            translate();
        }

        /// <summary>
        /// Replaces the designer's fixed captions with lookups from Trans.T by key.
        /// </summary>
        private void translate()
        {
            this.formCaptionLabel.Text = RalriFen.model.Trans.T("L_ROTATE_CAPTION");
            this.XAxis.Text = RalriFen.model.Trans.T("RB_ROTATE_X");
            this.YAxis.Text = RalriFen.model.Trans.T("RB_ROTATE_Y");
            this.ZAxis.Text = RalriFen.model.Trans.T("RB_ROTATE_Z");
            this.closeBtn.Text = RalriFen.model.Trans.T("B_CLOSE");
            this.startSliceBtn.Text = RalriFen.model.Trans.T("B_ACCEPT");
        }

        /// <summary>
        /// Loads the checked axis's angle into the box. If the value differs, ValueChanged fires
        /// and re-applies it to the model, including landing and placement.
        /// </summary>
        public void SetRotateValues()
        {
            if (this.XAxis.Checked)
            {
                this.axis_val.Value = (decimal)this._stl.Rotation.x;
            }

            if (this.YAxis.Checked)
            {
                this.axis_val.Value = (decimal)this._stl.Rotation.y;
            }

            if (this.ZAxis.Checked)
            {
                this.axis_val.Value = (decimal)this._stl.Rotation.z;
            }
        }

        /// <summary>
        /// Only the checked axis is written, so the same box serves all three. After writing, Land
        /// runs before placement so centring uses the landed model. Example: BedLeft 0 and
        /// PrintAreaWidth 200 give a centre x of 0 + 200 / 2 = 100.
        /// </summary>
        private void axis_val_ValueChanged(object sender, EventArgs e)
        {
            if (this.XAxis.Checked)
            {
                this._stl.Rotation.x = (float)this.axis_val.Value;
            }

            if (this.YAxis.Checked)
            {
                this._stl.Rotation.y = (float)this.axis_val.Value;
            }
            
            if (this.ZAxis.Checked)
            {
                this._stl.Rotation.z = (float)this.axis_val.Value;
            }

            this._stl.Land();
            if (this._count == 1 || Main.main.stlComposer1.autosizeFailed)
            {
                this._stl.Center(Main.printerSettings.BedLeft + Main.printerSettings.PrintAreaWidth / 2.0f, Main.printerSettings.BedFront + Main.printerSettings.PrintAreaDepth / 2.0f);
            }
            else
            {
                Main.main.stlComposer1.Autoposition();
            }

            // State, view and dimensions are refreshed after placement so they reflect the final
            // position.
            Main.main.stlComposer1.updateSTLState(this._stl);
            Main.main.threedview.UpdateChanges();
            Main.main.stlComposer1.UpdateSTLDimensions();
        }

        /// <summary>
        /// CheckedChanged fires on both check and uncheck; returning on uncheck leaves only the
        /// newly selected axis to act.
        /// </summary>
        private void XAxis_CheckedChanged(object sender, EventArgs e)
        {
            if (!this.XAxis.Checked)
                return;
            this.axis_val.Value = (decimal)this._stl.Rotation.x;
            Main.Transformation = 1;
            Main.main.threedview.UpdateChanges();
        }

        private void YAxis_CheckedChanged(object sender, EventArgs e)
        {
            if (!this.YAxis.Checked)
                return;
            this.axis_val.Value = (decimal)this._stl.Rotation.y;
            Main.Transformation = 2;
            Main.main.threedview.UpdateChanges();
        }

        private void ZAxis_CheckedChanged(object sender, EventArgs e)
        {
            if (!this.ZAxis.Checked)
                return;
            this.axis_val.Value = (decimal)this._stl.Rotation.z;
            Main.Transformation = 3;
            Main.main.threedview.UpdateChanges();
        }

        /// <summary>
        /// The preset angles 0–270 lie inside the box's 0–360 range. The empty catch swallows any
        /// exception raised while the ValueChanged chain runs.
        /// </summary>
        private void b0_Click(object sender, EventArgs e)
        {
            try
            {
                this.axis_val.Value = new decimal(0);
            } 
            catch { }
        }

        private void b45_Click(object sender, EventArgs e)
        {
            try
            {
                this.axis_val.Value = new decimal(45);
            } 
            catch { }
        }

        private void b90_Click(object sender, EventArgs e)
        {
            try
            {
                this.axis_val.Value = new decimal(90);
            } 
            catch { }
        }

        private void b180_Click(object sender, EventArgs e)
        {
            try
            {
                this.axis_val.Value = new decimal(180);
            } 
            catch { }
        }

        private void b270_Click(object sender, EventArgs e)
        {
            try 
            {
                this.axis_val.Value = new decimal(270);
            }
            catch { }
        }

        /// <summary>
        /// Does nothing when no handler is subscribed.
        /// </summary>
        protected virtual void OnControlClosing(DialogResult e)
        {
            if (ControlClosing != null)
                ControlClosing(this, e);
        }

        /// <summary>
        /// Cancel here restores no rotation; the changes stay applied unless the subscriber undoes
        /// them.
        /// </summary>
        private void closeBtn_Click(object sender, EventArgs e)
        {
            OnControlClosing(DialogResult.Cancel);
        }
        private void startSliceBtn_Click(object sender, EventArgs e)
        {
            OnControlClosing(DialogResult.OK);
        }

        private void closeBtn_MouseEnter(object sender, EventArgs e)
        {
            this.closeBtn.BackgroundImage = Properties.Resources._12_knopka_zakrit_navedenie;
        }

        private void closeBtn_MouseLeave(object sender, EventArgs e)
        {
            this.closeBtn.BackgroundImage = Properties.Resources._11_knopka_zakrit;
        }

        private void startSliceBtn_MouseEnter(object sender, EventArgs e)
        {
            this.startSliceBtn.BackgroundImage = Properties.Resources._24_knopka_podgotovit__navedenie;
        }

        private void startSliceBtn_MouseLeave(object sender, EventArgs e)
        {
            this.startSliceBtn.BackgroundImage = Properties.Resources._24_knopka_podgotovit_;
        }

        /// <summary>
        /// One handler serves all five preset buttons, acting on whichever one raised the event.
        /// </summary>
        private void presetButton_MouseEnter(object sender, EventArgs e)
        {
            (sender as Button).BackgroundImage = Properties.Resources.knopka2;
        }

        private void presetButton_MouseLeave(object sender, EventArgs e)
        {
            (sender as Button).BackgroundImage = Properties.Resources.knopka1;
        }
    }
}
