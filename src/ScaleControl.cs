/*
 * Keeps three percent fields in step with an STL model's Scale. SetScaleValues copies the model
 * into the fields. Every field change writes all three values back to the model, lands it and
 * places it again on the plate through Main.main.stlComposer1, then refreshes the 3D view. The
 * inUpdate flag is shared by both directions, so values set by code do not re-enter the handler.
 * The two buttons only raise ControlClosing with Cancel or OK.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using RalriFen.model;
using RalriFen.view.utils;

namespace RalriFen.view
{
    /// <summary>
    /// The scale page of STLTransformationContainer, as RotateControl is the rotate page: the
    /// scale of each axis in percent, applied to the model while it is edited.
    /// </summary>
    public class ScaleControl : UserControl
    {
        /// <summary>
        /// The model is edited in place: each field change writes straight into its Scale, so there
        /// is nothing to apply later.
        /// </summary>
        private STL _stl;
        /// <summary>
        /// When this is 1 the model is centred on the bed after each change; otherwise the whole
        /// plate is auto-positioned.
        /// </summary>
        private int _count;
        private bool inUpdate = false;

        private System.ComponentModel.IContainer components = null;
        private Label formCaptionLabel;
        private Background background3;
        private MyNumericUpDown scaleX, scaleY, scaleZ;
        private CustomCheckBox uniformCheck;
        private ButtonWithCustomAlignmentClass closeBtn;
        private ButtonWithCustomAlignmentClass startSliceBtn;

        public event CloseControlEventHandler ControlClosing;

        public ScaleControl(STL stl, int count)
        {
            this._stl = stl;
            this._count = count;
            InitializeComponent();
            // translate runs after InitializeComponent because it sets the text of buttons created
            // there.
            translate();
        }

        private void translate()
        {
            this.closeBtn.Text = Trans.T("B_CLOSE");
            this.startSliceBtn.Text = Trans.T("B_ACCEPT");
        }

        /// <summary> Loads the fields from the model's scale </summary>
        public void SetScaleValues()
        {
            inUpdate = true;
            // Converts the factor to a percent, rounded to the field's decimals and clamped,
            // because an out-of-range Value would throw. For example, a factor of 0.004 gives 0.4,
            // which rounds to 0 and is raised to the minimum of 1.
            scaleX.Value = Clamp(scaleX, (decimal)_stl.Scale.x * 100);
            scaleY.Value = Clamp(scaleY, (decimal)_stl.Scale.y * 100);
            scaleZ.Value = Clamp(scaleZ, (decimal)_stl.Scale.z * 100);
            // Proportional mode is turned on only when the three loaded values are equal.
            uniformCheck.Checked = scaleX.Value == scaleY.Value && scaleY.Value == scaleZ.Value;
            inUpdate = false;
        }

        private static decimal Clamp(NumericUpDown n, decimal v)
        {
            return Math.Max(n.Minimum, Math.Min(n.Maximum, Math.Round(v, n.DecimalPlaces)));
        }

        private void scale_ValueChanged(object sender, EventArgs e)
        {
            if (inUpdate) return;
            // Setting the other two fields raises this handler again. The flag makes those nested
            // calls return at once, so the model is written once per edit.
            inUpdate = true;
            // Proportional scaling gives the other two axes the value just typed.
            if (uniformCheck.Checked)
            {
                decimal val = ((NumericUpDown)sender).Value;
                scaleX.Value = val;
                scaleY.Value = val;
                scaleZ.Value = val;
            }
            inUpdate = false;

            // Converts the percent back to a factor: 150 becomes 1.5.
            _stl.Scale.x = (float)scaleX.Value / 100f;
            _stl.Scale.y = (float)scaleY.Value / 100f;
            _stl.Scale.z = (float)scaleZ.Value / 100f;

            // Placed again as RotateControl does: landed, then centred or the plate rearranged.
            _stl.Land();
            // The model is centred at the middle of the print area; for example, BedLeft 0 and
            // width 200 give x = 100.
            if (_count == 1 || Main.main.stlComposer1.autosizeFailed)
            {
                _stl.Center(Main.printerSettings.BedLeft + Main.printerSettings.PrintAreaWidth / 2.0f, Main.printerSettings.BedFront + Main.printerSettings.PrintAreaDepth / 2.0f);
            }
            else
            {
                Main.main.stlComposer1.Autoposition();
            }
            Main.main.stlComposer1.updateSTLState(_stl);
            Main.main.threedview.UpdateChanges();
            Main.main.stlComposer1.UpdateSTLDimensions();
        }

        protected virtual void OnControlClosing(DialogResult e)
        {
            if (ControlClosing != null)
                ControlClosing(this, e);
        }

        private void closeBtn_Click(object sender, EventArgs e)
        {
            // Close reports Cancel and Apply reports OK, but the scale has already been written to
            // the model in both cases.
            OnControlClosing(DialogResult.Cancel);
        }

        private void startSliceBtn_Click(object sender, EventArgs e)
        {
            OnControlClosing(DialogResult.OK);
        }

        private void closeBtn_MouseEnter(object sender, EventArgs e)
        {
            closeBtn.BackgroundImage = Properties.Resources._12_knopka_zakrit_navedenie;
        }

        private void closeBtn_MouseLeave(object sender, EventArgs e)
        {
            closeBtn.BackgroundImage = Properties.Resources._11_knopka_zakrit;
        }

        private void startSliceBtn_MouseEnter(object sender, EventArgs e)
        {
            startSliceBtn.BackgroundImage = Properties.Resources._24_knopka_podgotovit__navedenie;
        }

        private void startSliceBtn_MouseLeave(object sender, EventArgs e)
        {
            startSliceBtn.BackgroundImage = Properties.Resources._24_knopka_podgotovit_;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private MyNumericUpDown AddAxis(string name, int x)
        {
            Label label = new Label();
            label.AutoSize = true;
            label.BackColor = Color.Transparent;
            label.Font = new Font("Trebuchet MS", 14F, FontStyle.Regular, GraphicsUnit.Pixel, ((byte)(204)));
            label.Location = new Point(x, 25);
            label.Text = name;
            MyNumericUpDown n = new MyNumericUpDown();
            // Whole percents from 1 to 10000, which are factors from 0.01 to 100.
            n.DecimalPlaces = 0;
            n.Font = new Font("Trebuchet MS", 14F, FontStyle.Regular, GraphicsUnit.Pixel, ((byte)(204)));
            n.Location = new Point(x + 24, 16);
            n.Margin = new Padding(0);
            n.Minimum = 1;
            n.Maximum = 10000;
            n.Size = new Size(90, 34);
            // The start value is set before the handler is attached, so building the page does not
            // write into the model.
            n.Value = 100;
            n.ValueChanged += new EventHandler(scale_ValueChanged);
            background3.WorkingArea.Controls.Add(label);
            background3.WorkingArea.Controls.Add(n);
            return n;
        }

        private void InitializeComponent()
        {
            this.formCaptionLabel = new Label();
            this.background3 = new Background();
            this.uniformCheck = new CustomCheckBox();
            this.closeBtn = new ButtonWithCustomAlignmentClass();
            this.startSliceBtn = new ButtonWithCustomAlignmentClass();
            this.background3.WorkingArea.SuspendLayout();
            this.background3.SuspendLayout();
            this.SuspendLayout();
            // 
            // formCaptionLabel
            // 
            this.formCaptionLabel.Anchor = AnchorStyles.None;
            this.formCaptionLabel.AutoSize = true;
            this.formCaptionLabel.Font = new Font("Trebuchet MS", 21.75F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(204)));
            this.formCaptionLabel.Location = new Point(208, 92);
            this.formCaptionLabel.Name = "formCaptionLabel";
            this.formCaptionLabel.Text = "Масштабировать объект, %";
            // 
            // background3
            // 
            this.background3.Anchor = AnchorStyles.None;
            this.background3.BackColor = Color.Transparent;
            this.background3.BottomImage = Properties.Resources._9_Fon3_niz;
            this.background3.CenterImage = Properties.Resources._10_Fon3_centr;
            this.background3.Location = new Point(215, 145);
            this.background3.Name = "background3";
            this.background3.Size = new Size(504, 124);
            this.background3.TopImage = Properties.Resources._8_Fon3_verx;
            this.background3.WorkingArea.BackgroundImage = Properties.Resources._10_Fon3_centr;
            this.background3.WorkingArea.Dock = DockStyle.Fill;
            this.scaleX = AddAxis("X", 30);
            this.scaleY = AddAxis("Y", 185);
            this.scaleZ = AddAxis("Z", 340);
            // 
            // uniformCheck
            // 
            this.uniformCheck.AutoSize = true;
            this.uniformCheck.Checked = true;
            this.uniformCheck.Font = new Font("Trebuchet MS", 14F, FontStyle.Regular, GraphicsUnit.Pixel);
            this.uniformCheck.Location = new Point(54, 70);
            this.uniformCheck.Name = "uniformCheck";
            this.uniformCheck.Text = "Пропорционально";
            this.background3.WorkingArea.Controls.Add(this.uniformCheck);
            // 
            // closeBtn
            // 
            this.closeBtn.Anchor = AnchorStyles.None;
            this.closeBtn.BackColor = Color.Transparent;
            this.closeBtn.BackgroundImage = Properties.Resources._11_knopka_zakrit;
            this.closeBtn.BackgroundImageLayout = ImageLayout.None;
            this.closeBtn.FlatAppearance.BorderSize = 0;
            this.closeBtn.FlatStyle = FlatStyle.Flat;
            this.closeBtn.Font = new Font("Trebuchet MS", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(204)));
            this.closeBtn.ForeColor = Color.White;
            this.closeBtn.Location = new Point(1051, 92);
            this.closeBtn.Name = "closeBtn";
            this.closeBtn.Size = new Size(79, 23);
            this.closeBtn.Text = "Закрыть";
            this.closeBtn.TextAlign = ContentAlignment.MiddleLeft;
            this.closeBtn.Click += new EventHandler(this.closeBtn_Click);
            this.closeBtn.MouseEnter += new EventHandler(this.closeBtn_MouseEnter);
            this.closeBtn.MouseLeave += new EventHandler(this.closeBtn_MouseLeave);
            // 
            // startSliceBtn
            // 
            this.startSliceBtn.Anchor = AnchorStyles.None;
            this.startSliceBtn.BackColor = Color.Transparent;
            this.startSliceBtn.BackgroundImage = Properties.Resources._24_knopka_podgotovit_;
            this.startSliceBtn.BackgroundImageLayout = ImageLayout.None;
            this.startSliceBtn.DialogResult = DialogResult.OK;
            this.startSliceBtn.FlatAppearance.BorderSize = 0;
            this.startSliceBtn.FlatStyle = FlatStyle.Flat;
            this.startSliceBtn.Font = new Font("Trebuchet MS", 9.75F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(204)));
            this.startSliceBtn.ForeColor = Color.White;
            this.startSliceBtn.Location = new Point(746, 190);
            this.startSliceBtn.Name = "startSliceBtn";
            this.startSliceBtn.Size = new Size(226, 51);
            this.startSliceBtn.Text = "Применить";
            this.startSliceBtn.Click += new EventHandler(this.startSliceBtn_Click);
            this.startSliceBtn.MouseEnter += new EventHandler(this.startSliceBtn_MouseEnter);
            this.startSliceBtn.MouseLeave += new EventHandler(this.startSliceBtn_MouseLeave);
            // 
            // ScaleControl
            // 
            this.AutoScaleMode = AutoScaleMode.None;
            this.BackColor = Color.Transparent;
            this.Controls.Add(this.background3);
            this.Controls.Add(this.formCaptionLabel);
            this.Controls.Add(this.closeBtn);
            this.Controls.Add(this.startSliceBtn);
            this.Name = "ScaleControl";
            this.Size = new Size(1180, 383);
            this.background3.WorkingArea.ResumeLayout(false);
            this.background3.WorkingArea.PerformLayout();
            this.background3.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
