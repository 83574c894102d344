/*
 * Hosts two task views and lets two header buttons switch which one fills gcodePanel. Both views
 * are created once in the constructor and reused. The IsPolygonTasks setter is the only switch
 * point: it swaps the button images, toggles the main slider and replaces the panel's content.
 * gcodePanel stays empty until IsPolygonTasks is first set.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using RalriFen.model;
using RalriFen.Properties;
using RalriFen.view.utils;

namespace RalriFen.view
{
    public class NetControl : UserControl
    {
        /// <summary>
        /// Null means no view has been chosen yet, so the first assignment always applies, even
        /// false; the getter reads null as false.
        /// </summary>
        private bool? _isPolygonTasks;
        public NetControlPolygonTasks ncPolygonTasks;
        public NetControlPrinterTasks ncPrinterTasks;

        private IContainer components;
        private PanelWithDoubleBuffer panelControls;
        private PanelWithDoubleBuffer panelWithDoubleBuffer2;
        private PanelWithDoubleBuffer panelWithDoubleBuffer3;
        private PanelWithDoubleBuffer panelWithDoubleBuffer1;
        private PanelWithDoubleBuffer gcodePanel;
        private ButtonWithCustomAlignmentClass visualButton;
        private ButtonWithCustomAlignmentClass taskButton;

        public NetControl()
        {
            InitializeComponent();
            // Fill docking lets whichever view is added occupy all of gcodePanel.
            ncPolygonTasks = new NetControlPolygonTasks(){Dock = DockStyle.Fill};
            ncPrinterTasks = new NetControlPrinterTasks(){Dock = DockStyle.Fill};
            translate();
        }

        public void translate()
        {
            taskButton.Text = Trans.T("B_POLYGON_QUEUE");
            visualButton.Text = Trans.T("B_PRINTER_QUEUE");
            // Only the polygon view is told to translate here.
            ncPolygonTasks.translate();
        }


        public bool IsPolygonTasks
        {
            get { return _isPolygonTasks.HasValue && _isPolygonTasks.Value; }
            set
            {
                // Setting the current value again returns early, so the panel isn't rebuilt.
                if (_isPolygonTasks != null && _isPolygonTasks == value)
                    return;

                _isPolygonTasks = value;

                // Needs Main.main.slider to exist whenever this runs; the slider is visible only
                // for the polygon view.
                Main.main.slider.Visible = _isPolygonTasks.Value;

                if (_isPolygonTasks == true)
                {
                    taskButton.BackgroundImage = Resources._19_Menu_knopka_aktiv;
                    visualButton.BackgroundImage = Resources._18_Menu_Knopka_neaktiv;

                    // Clearing removes the other view without disposing it, so it can be added
                    // back later.
                    gcodePanel.Controls.Clear();
                    gcodePanel.Controls.Add(ncPolygonTasks);
                }
                else
                {
                    taskButton.BackgroundImage = Resources._18_Menu_Knopka_neaktiv;
                    visualButton.BackgroundImage = Resources._19_Menu_knopka_aktiv;
                    gcodePanel.Controls.Clear();
                    gcodePanel.Controls.Add(ncPrinterTasks);
                }
            }
        }


        private void taskButton_Click(object sender, EventArgs e)
        {
            IsPolygonTasks = true;
        }

        private void visualButton_Click(object sender, EventArgs e)
        {
            IsPolygonTasks = false;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// The Text values set here are replaced by translate() right after construction.
        /// </summary>
        private void InitializeComponent()
        {
            panelControls = new PanelWithDoubleBuffer();
            panelWithDoubleBuffer1 = new PanelWithDoubleBuffer();
            gcodePanel = new PanelWithDoubleBuffer();
            visualButton = new ButtonWithCustomAlignmentClass();
            taskButton = new ButtonWithCustomAlignmentClass();
            panelWithDoubleBuffer3 = new PanelWithDoubleBuffer();
            panelWithDoubleBuffer2 = new PanelWithDoubleBuffer();
            panelControls.SuspendLayout();
            panelWithDoubleBuffer1.SuspendLayout();
            SuspendLayout();
            // 
            // panelControls
            // 
            panelControls.BackColor = Color.Gainsboro;
            panelControls.Controls.Add(panelWithDoubleBuffer1);
            panelControls.Controls.Add(panelWithDoubleBuffer3);
            panelControls.Controls.Add(panelWithDoubleBuffer2);
            panelControls.Dock = DockStyle.Fill;
            panelControls.DoubleBuffer = true;
            panelControls.IsMyBackgroundDraw = false;
            panelControls.LeftBottomImage = null;
            panelControls.Location = new Point(0, 0);
            panelControls.Name = "panelControls";
            panelControls.Padding = new Padding(13, 20, 13, 13);
            panelControls.RightBottomImage = null;
            panelControls.Size = new Size(365, 800);
            panelControls.TabIndex = 0;
            // 
            // panelWithDoubleBuffer1
            // 
            panelWithDoubleBuffer1.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            panelWithDoubleBuffer1.BackColor = Color.FromArgb(235, 235, 235);
            panelWithDoubleBuffer1.Controls.Add(gcodePanel);
            panelWithDoubleBuffer1.Controls.Add(visualButton);
            panelWithDoubleBuffer1.Controls.Add(taskButton);
            panelWithDoubleBuffer1.DoubleBuffer = true;
            panelWithDoubleBuffer1.Font = new Font("Trebuchet MS", 9f, FontStyle.Regular, GraphicsUnit.Point, 204);
            panelWithDoubleBuffer1.IsMyBackgroundDraw = false;
            panelWithDoubleBuffer1.LeftBottomImage = null;
            panelWithDoubleBuffer1.Location = new Point(13, 30);
            panelWithDoubleBuffer1.Name = "panelWithDoubleBuffer1";
            panelWithDoubleBuffer1.RightBottomImage = null;
            panelWithDoubleBuffer1.Size = new Size(339, 749);
            panelWithDoubleBuffer1.TabIndex = 4;
            // 
            // gcodePanel
            // 
            gcodePanel.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            gcodePanel.DoubleBuffer = true;
            gcodePanel.IsMyBackgroundDraw = false;
            gcodePanel.LeftBottomImage = null;
            gcodePanel.Location = new Point(0, 54);
            gcodePanel.Name = "gcodePanel";
            gcodePanel.RightBottomImage = null;
            gcodePanel.Size = new Size(339, 695);
            gcodePanel.TabIndex = 41;
            // 
            // visualButton
            // 
            visualButton.Active = false;
            visualButton.BackgroundImage = Resources._18_Menu_Knopka_neaktiv;
            visualButton.BackgroundImageLayout = ImageLayout.None;
            visualButton.FlatAppearance.BorderColor = Color.FromArgb(224, 224, 224);
            visualButton.FlatStyle = FlatStyle.Flat;
            visualButton.Font = new Font("Trebuchet MS", 9.75f, FontStyle.Regular, GraphicsUnit.Point, 204);
            visualButton.ForeColor = Color.Black;
            visualButton.ImageAlign = ContentAlignment.MiddleLeft;
            visualButton.Location = new Point(172, 0);
            visualButton.Margin = new Padding(0);
            visualButton.Name = "visualButton";
            visualButton.Size = new Size(161, 49);
            visualButton.TabIndex = 40;
            visualButton.Text = "Визуализация";
            visualButton.TextAndImageAlign = ContentAlignment.MiddleCenter;
            visualButton.TextImageRelation = TextImageRelation.ImageBeforeText;
            visualButton.TransparentImage = null;
            visualButton.UseVisualStyleBackColor = false;
            visualButton.Click += visualButton_Click;
            // 
            // taskButton
            // 
            taskButton.Active = false;
            taskButton.BackgroundImage = Resources._19_Menu_knopka_aktiv;
            taskButton.BackgroundImageLayout = ImageLayout.None;
            taskButton.FlatAppearance.BorderColor = Color.FromArgb(224, 224, 224);
            taskButton.FlatStyle = FlatStyle.Flat;
            taskButton.Font = new Font("Trebuchet MS", 9.75f, FontStyle.Regular, GraphicsUnit.Point, 204);
            taskButton.ForeColor = Color.Black;
            taskButton.ImageAlign = ContentAlignment.MiddleLeft;
            taskButton.Location = new Point(6, 0);
            taskButton.Margin = new Padding(0);
            taskButton.Name = "taskButton";
            taskButton.Size = new Size(161, 49);
            taskButton.TabIndex = 39;
            taskButton.Text = "Обзор задания";
            taskButton.TextAndImageAlign = ContentAlignment.MiddleCenter;
            taskButton.TextImageRelation = TextImageRelation.ImageBeforeText;
            taskButton.TransparentImage = null;
            taskButton.UseVisualStyleBackColor = false;
            taskButton.Click += taskButton_Click;
            // 
            // panelWithDoubleBuffer3
            // 
            panelWithDoubleBuffer3.BackgroundImage = Resources.menu_bottom;
            panelWithDoubleBuffer3.BackgroundImageLayout = ImageLayout.None;
            panelWithDoubleBuffer3.Dock = DockStyle.Bottom;
            panelWithDoubleBuffer3.DoubleBuffer = true;
            panelWithDoubleBuffer3.IsMyBackgroundDraw = false;
            panelWithDoubleBuffer3.LeftBottomImage = null;
            panelWithDoubleBuffer3.Location = new Point(13, 777);
            panelWithDoubleBuffer3.Name = "panelWithDoubleBuffer3";
            panelWithDoubleBuffer3.RightBottomImage = null;
            panelWithDoubleBuffer3.Size = new Size(339, 10);
            panelWithDoubleBuffer3.TabIndex = 3;
            // 
            // panelWithDoubleBuffer2
            // 
            panelWithDoubleBuffer2.BackgroundImage = Resources.menu_top;
            panelWithDoubleBuffer2.BackgroundImageLayout = ImageLayout.None;
            panelWithDoubleBuffer2.Dock = DockStyle.Top;
            panelWithDoubleBuffer2.DoubleBuffer = true;
            panelWithDoubleBuffer2.IsMyBackgroundDraw = false;
            panelWithDoubleBuffer2.LeftBottomImage = null;
            panelWithDoubleBuffer2.Location = new Point(13, 20);
            panelWithDoubleBuffer2.Name = "panelWithDoubleBuffer2";
            panelWithDoubleBuffer2.RightBottomImage = null;
            panelWithDoubleBuffer2.Size = new Size(339, 10);
            panelWithDoubleBuffer2.TabIndex = 2;
            // 
            // NetControl
            // 
            AutoScaleMode = AutoScaleMode.None;
            BackColor = Color.Gainsboro;
            Controls.Add(panelControls);
            DoubleBuffered = true;
            Margin = new Padding(0);
            Name = "NetControl";
            Size = new Size(365, 800);
            panelControls.ResumeLayout(false);
            panelWithDoubleBuffer1.ResumeLayout(false);
            ResumeLayout(false);
        }

    }
}
