/*
 * Hosts a borderless form that shows one of four slicer settings panels, chosen by printer type
 * and by a mode number saved in the registry. The constructor opens a registry subkey for the
 * printer type and reads the saved mode. SetSliceMode must then be called to build the panel and
 * to size this form and the shadow form below it. The panels raise events back to the form:
 * starting a slice hands the event arguments to SliceClass and closes, and a mode change stores
 * the new mode, sets NeedRestart and closes. The mode is written back to the registry on every
 * close.
 */
#region

using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Microsoft.Win32;
using RalriFen.view.utils;

#endregion

namespace RalriFen.view
{
    public class STLSlicerXPRO : Form
    {
        /// <summary>
        /// Eleven infill percentages in falling order, from 100 down to 0.
        /// </summary>
        public static readonly int[] infillArray = new[] {100, 50, 33, 25, 20, 17, 13, 10, 5, 3, 0};

        /// <summary>
        /// Five speed values in rising order.
        /// </summary>
        public static readonly int[] speedArray = new[] {15, 30, 45, 60, 80};
        private readonly RegistryKey repetierKey;
        /// <summary>
        /// Subkey of repetierKey that is chosen per printer type in the constructor; it holds the
        /// saved "stype" mode.
        /// </summary>
        private readonly RegistryKey slicerKey;
        private IContainer components;
        private STLSlicerXPRO_PRO proControl;
        private STLSlicerDesigner_PRO proDesignerControl;
        /// <summary>
        /// Set to true only by Control_SettingsChanging, just before the form closes.
        /// </summary>
        public bool NeedRestart;
        private PanelWithDoubleBuffer infoPanel;
        private PanelWithDoubleBuffer containerPanel;
        private PanelWithDoubleBuffer WorkingArea;
        private PrinterType printerType;
        private STLSliceClass_X_PRO SliceClass;
        private Form ShadowForm;
        private ToolTip toolTip1;
        /// <summary>
        /// Mode read from and written to "stype": 0 builds a user panel and 1 builds a pro panel;
        /// SetSliceMode builds nothing for any other value.
        /// </summary>
        private int userType;
        private STLSlicerXPRO_USER userControl;
        private STLSlicerDesigner_USER userDesignerControl;

        public STLSlicerXPRO(STLSliceClass_X_PRO sliceClass, Form shadowForm, PrinterType type)
        {
            ShadowForm = shadowForm;
            SliceClass = sliceClass;
            InitializeComponent();
            // CreateSubKey opens the key under HKEY_CURRENT_USER, or creates it if absent, so a
            // first run still gets a writable key.
            repetierKey = Registry.CurrentUser.CreateSubKey("SOFTWARE\\Renvera 3D\\Designer X PRO");
            printerType = type;
            // Only the seven listed printer types assign slicerKey, and the GetValue call below
            // needs it to be set.
            switch (printerType)
            {
                case PrinterType.DesignerXPro:
                    slicerKey = repetierKey.CreateSubKey("Slicer");
                    break;
                case PrinterType.DesignerPRO250:
                    slicerKey = repetierKey.CreateSubKey("SlicerPro");
                    break;
                case PrinterType.Designer:
                    slicerKey = repetierKey.CreateSubKey("SlicerDesigner");
                    break;
                case PrinterType.DesignerClassic:
                    slicerKey = repetierKey.CreateSubKey("SlicerDesignerClassic");
                    break;
                case PrinterType.DesignerX:
                    slicerKey = repetierKey.CreateSubKey("SlicerDesignerX");
                    break;
                case PrinterType.DesignerXL:
                    slicerKey = repetierKey.CreateSubKey("SlicerDesignerXL");
                    break;
                case PrinterType.DesignerXLPro:
                    slicerKey = repetierKey.CreateSubKey("SlicerDesignerXLPro");
                    break;
            }
            // Falls back to 0 (user mode) when "stype" is absent. The int cast works because the
            // value is written from an int on close, which the registry stores as a DWORD.
            userType = (int) slicerKey.GetValue("stype", 0);
        }

        public void SetSliceMode()
        {
            // Layout is suspended on both forms so the size and visibility changes below are
            // applied together when layout resumes.
            SuspendLayout();
            ShadowForm.SuspendLayout();

            switch (userType)
            {
                case 0: // user settings
                    switch (printerType)
                    {
                        case PrinterType.DesignerXPro:
                        case PrinterType.DesignerX:
                        case PrinterType.DesignerXL:
                        case PrinterType.DesignerXLPro:
                        case PrinterType.DesignerClassic:
                            // The container gets the form height minus the info panel. With the
                            // 29-pixel info panel from InitializeComponent this gives 467 - 29 =
                            // 438.
                            Height = 467;
                            // The container is hidden while the old panel is removed and the new
                            // one is added, and is shown again once it has its final height.
                            containerPanel.Visible = false;
                            containerPanel.Controls.Clear();
                            userControl = new STLSlicerXPRO_USER(printerType);
                            userControl.Dock = DockStyle.Fill;
                            userControl.ControlClosing += Control_ControlClosing;
                            userControl.SliceStarting += UserControl_SliceStarting;
                            userControl.SettingsChanging += Control_SettingsChanging;
                            containerPanel.Controls.Add(userControl);
                            containerPanel.Height = Height - infoPanel.Height;
                            infoPanel.Visible = true;
                            containerPanel.Visible = true;
                            break;
                        case PrinterType.DesignerPRO250:
                            Height = 570;
                            containerPanel.Visible = false;
                            containerPanel.Controls.Clear();
                            userDesignerControl = new STLSlicerDesigner_USER(printerType);
                            userDesignerControl.Dock = DockStyle.Fill;
                            userDesignerControl.ControlClosing += Control_ControlClosing;
                            userDesignerControl.SliceStarting += UserControl_SliceStarting;
                            userDesignerControl.SettingsChanging += Control_SettingsChanging;
                            containerPanel.Controls.Add(userDesignerControl);
                            containerPanel.Height = Height - infoPanel.Height;
                            infoPanel.Visible = true;
                            containerPanel.Visible = true;
                            break;
                        case PrinterType.Designer:
                            Height = 570;
                            containerPanel.Visible = false;
                            containerPanel.Controls.Clear();
                            userDesignerControl = new STLSlicerDesigner_USER(printerType);
                            userDesignerControl.Dock = DockStyle.Fill;
                            userDesignerControl.ControlClosing += Control_ControlClosing;
                            userDesignerControl.SliceStarting += UserControl_SliceStarting;
                            userDesignerControl.SettingsChanging += Control_SettingsChanging;
                            containerPanel.Controls.Add(userDesignerControl);
                            containerPanel.Height = Height - infoPanel.Height;
                            infoPanel.Visible = true;
                            containerPanel.Visible = true;
                            break;
                    }
                    break;
                case 1:
                    // In pro mode the height follows the main window, capped at 794. For example,
                    // a main height of 900 gives h = 830, so the height is 794; a main height of
                    // 700 gives 630.
                    var h = Main.main.Height - 70;
                    switch (printerType)
                    {
                        case PrinterType.DesignerXPro:
                        case PrinterType.DesignerX:
                        case PrinterType.DesignerXL:
                        case PrinterType.DesignerXLPro:
                        case PrinterType.DesignerClassic:
                            Height = h >= 794 ? 794 : h;
                            containerPanel.Visible = false;
                            containerPanel.Controls.Clear();
                            proControl = new STLSlicerXPRO_PRO(printerType);
                            // Top docking keeps the pro panel at its own height. Because
                            // containerPanel has AutoScroll on, a panel taller than the container
                            // can be scrolled.
                            proControl.Dock = DockStyle.Top;
                            proControl.ControlClosing += Control_ControlClosing;
                            proControl.ProSliceStarting += ProControl_SliceStarting;
                            proControl.SettingsChanging += Control_SettingsChanging;
                            containerPanel.Controls.Add(proControl);
                            containerPanel.Height = Height;
                            // Pro mode hides the info panel and gives the container the whole form
                            // height.
                            infoPanel.Visible = false;
                            containerPanel.Visible = true;
                            // Gives the container focus once the new panel is in place.
                            containerPanel.Select();
                            break;
                        case PrinterType.DesignerPRO250:
                            Height = h >= 794 ? 794 : h;
                            containerPanel.Visible = false;
                            containerPanel.Controls.Clear();
                            proDesignerControl = new STLSlicerDesigner_PRO(printerType);
                            proDesignerControl.Dock = DockStyle.Top;
                            proDesignerControl.ControlClosing += Control_ControlClosing;
                            proDesignerControl.ProSliceStarting += ProControl_SliceStarting;
                            proDesignerControl.SettingsChanging += Control_SettingsChanging;
                            containerPanel.Controls.Add(proDesignerControl);
                            containerPanel.Height = Height;
                            infoPanel.Visible = false;
                            containerPanel.Visible = true;
                            containerPanel.Select();
                            break;
                        case PrinterType.Designer:
                            Height = h >= 794 ? 794 : h;
                            containerPanel.Visible = false;
                            containerPanel.Controls.Clear();
                            proDesignerControl = new STLSlicerDesigner_PRO(printerType);
                            proDesignerControl.Dock = DockStyle.Top;
                            proDesignerControl.ControlClosing += Control_ControlClosing;
                            proDesignerControl.ProSliceStarting += ProControl_SliceStarting;
                            proDesignerControl.SettingsChanging += Control_SettingsChanging;
                            containerPanel.Controls.Add(proDesignerControl);
                            containerPanel.Height = Height;
                            infoPanel.Visible = false;
                            containerPanel.Visible = true;
                            containerPanel.Select();
                            break;
                    }
                    break;
            }

            // Puts the shadow form right under this form. X is the main window's left edge plus
            // its left padding, and Y is the main top plus up_panel's Y plus this form's height.
            ShadowForm.Location = new Point(Main.main.Location.X + Main.main.Padding.Left,
                Main.main.Location.Y + Main.main.up_panel.Location.Y + Height);
            // The shadow form fills the rest of the main display area. For example, a display
            // height of 900, an up_panel Y of 60 and a height of 467 give 373.
            ShadowForm.Height = Main.main.DisplayRectangle.Height - Main.main.up_panel.Location.Y - Height;
            // A height of 2 or less leaves no useful strip, so the shadow form is hidden.
            if (ShadowForm.Height <= 2) ShadowForm.Visible = false;
            else ShadowForm.Visible = true;
            ShadowForm.ResumeLayout();
            ResumeLayout();
        }

        /// <summary>
        /// The mode number from the panel replaces userType. The FormClosing handler then saves it,
        /// so the next SetSliceMode builds the other panel kind.
        /// </summary>
        private void Control_SettingsChanging(object sender, int settingsType)
        {
            userType = settingsType;
            NeedRestart = true;
            Close();
        }

        private void Control_ControlClosing(object sender, EventArgs e)
        {
            Close();
        }

        /// <summary>
        /// The pro panels raise ProSliceEventArgs, and the user panels raise SliceEventArgs in the
        /// handler below. Apart from the argument type the two handlers do the same thing: swap the
        /// slice button for the cancel button, start slicing, then close.
        /// </summary>
        private void ProControl_SliceStarting(object sender, ProSliceEventArgs e)
        {
            Main.main.stlComposer1.buttonSlice.Visible = false;
            Main.main.stlComposer1.cancelButton.Visible = true;
            SliceClass.StartSlicing(e);
            Close();
        }

        private void UserControl_SliceStarting(object sender, SliceEventArgs e)
        {
            Main.main.stlComposer1.buttonSlice.Visible = false;
            Main.main.stlComposer1.cancelButton.Visible = true;
            SliceClass.StartSlicing(e);
            Close();
        }

        /// <summary>
        /// Runs on every close path (slice, cancel or mode change), so the current mode is always
        /// saved.
        /// </summary>
        private void STLSlicerXPRO_FormClosing(object sender, FormClosingEventArgs e)
        {
            slicerKey.SetValue("stype", userType);
        }

        protected override CreateParams CreateParams
        {
            get
            {
                var cp = base.CreateParams;
                // 0x02000000 is the Win32 WS_EX_COMPOSITED extended style, which paints the window
                // and its children double-buffered, bottom to top, to reduce flicker while panels
                // are swapped.
                cp.ExStyle |= 0x02000000;
                return cp;
            }
        }

        protected override void Dispose(bool disposing)
        {
            // components owns the tooltip created in InitializeComponent, so disposing it releases
            // the tooltip too.
            if (disposing && components != null)
                components.Dispose();
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the fixed layout: a 532-pixel container at the top and a 29-pixel info panel
        /// anchored below it at y 532, inside a 967 by 561 client area. It also hooks FormClosing
        /// so the mode is saved on close.
        /// </summary>
        private void InitializeComponent()
        {
            components = new Container();
            toolTip1 = new ToolTip(components);
            infoPanel = new PanelWithDoubleBuffer();
            containerPanel = new PanelWithDoubleBuffer();
            WorkingArea = new PanelWithDoubleBuffer();
            SuspendLayout();
            infoPanel.Anchor = AnchorStyles.Left | AnchorStyles.Bottom | AnchorStyles.Right;
            infoPanel.BackColor = Color.Gainsboro;
            infoPanel.DoubleBuffer = false;
            infoPanel.IsMyBackgroundDraw = false;
            infoPanel.LeftBottomImage = null;
            infoPanel.Location = new Point(0, 532);
            infoPanel.Name = "infoPanel";
            infoPanel.RightBottomImage = null;
            infoPanel.Size = new Size(967, 29);
            infoPanel.TabIndex = 1;
            containerPanel.Anchor = (AnchorStyles.Top | AnchorStyles.Left) | AnchorStyles.Bottom | AnchorStyles.Right;
            containerPanel.AutoScroll = true;
            containerPanel.BackColor = Color.White;
            containerPanel.DoubleBuffer = false;
            containerPanel.IsMyBackgroundDraw = false;
            containerPanel.LeftBottomImage = null;
            containerPanel.Location = new Point(0, 0);
            containerPanel.Name = "containerPanel";
            containerPanel.RightBottomImage = null;
            containerPanel.Size = new Size(967, 532);
            containerPanel.TabIndex = 0;
            WorkingArea.BackgroundImage = Properties.Resources._4_Fon1_centr;
            WorkingArea.Dock = DockStyle.Fill;
            WorkingArea.DoubleBuffer = true;
            WorkingArea.IsMyBackgroundDraw = false;
            WorkingArea.LeftBottomImage = null;
            WorkingArea.Location = new Point(0, 5);
            WorkingArea.Name = "WorkingArea";
            WorkingArea.RightBottomImage = null;
            WorkingArea.Size = new Size(370, 85);
            WorkingArea.TabIndex = 2;
            AutoScaleMode = AutoScaleMode.None;
            ClientSize = new Size(967, 561);
            Controls.Add(infoPanel);
            Controls.Add(containerPanel);
            FormBorderStyle = FormBorderStyle.None;
            Name = "STLSlicerXPRO";
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.Manual;
            Text = "STLSlicerXPRO";
            FormClosing += STLSlicerXPRO_FormClosing;
            ResumeLayout(false);
        }
    }
}
