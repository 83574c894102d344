/*
 * Builds a panel framed by image strips. Top and bottom panels docked to the edges take their
 * images' heights, and a center panel fills the rest with its image stretched. The center image's
 * width fixes the width of the whole control and all three strips, and the Resize handler snaps
 * any other width back to it. BackgroundDesigner exposes the center panel as WorkingArea so child
 * controls can be placed inside it in the designer.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Design;
using System.Windows.Forms;
using System.Windows.Forms.Design;

namespace RalriFen.view.utils
{
    [Designer(typeof(BackgroundDesigner))]
    public class Background : UserControl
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
        private Bitmap _topImage;
        private Bitmap _centerImage;
        private Bitmap _bottomImage;
        private PanelWithDoubleBuffer topPanel;
        private PanelWithDoubleBuffer bottomPanel;
        private PanelWithDoubleBuffer centerPanel;

        public Bitmap TopImage
        {
            get
            {
                return _topImage;
            }
            set
            {
                // Null is ignored, so an image cannot be cleared once set; the same holds for the
                // other two images.
                if (value != null)
                {
                    _topImage = value;
                    topPanel.BackgroundImage = value;
                    topPanel.Height = value.Height;
                }
            }
        }

        public Bitmap CenterImage
        {
            get
            {
                return _centerImage;
            }
            set
            {
                if (value != null)
                {
                    _centerImage = value;
                    centerPanel.BackgroundImage = value;
                    // Setting Width raises Resize, and the handler then finds the widths equal and
                    // does nothing.
                    topPanel.Width = bottomPanel.Width = centerPanel.Width = Width = value.Width;
                }
            }
        }

        public Bitmap BottomImage
        {
            get
            {
                return _bottomImage;
            }
            set
            {
                if (value != null)
                {
                    _bottomImage = value;
                    bottomPanel.BackgroundImage = value;
                    bottomPanel.Height = value.Height;
                }
            }
        }

        public Background()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Content serialization makes the designer write out the center panel's own children and
        /// properties rather than a replaceable reference.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public PanelWithDoubleBuffer WorkingArea
        {
            get
            {
                return centerPanel;
            }
        }

        /// <summary>
        /// Assigning Width here raises Resize again, and the inequality check stops it on the
        /// second call. Without a center image, any width is kept.
        /// </summary>
        private void Background_Resize(object sender, EventArgs e)
        {
            if (CenterImage != null && Width != CenterImage.Width)
            {
                topPanel.Width = bottomPanel.Width = centerPanel.Width = Width = CenterImage.Width;
            }
        }

        /// <summary>
        /// centerPanel is added first, which puts it at the front of the z-order. WinForms
        /// therefore docks it last, and it fills whatever the top and bottom strips leave.
        /// </summary>
        private void InitializeComponent()
        {
            this.topPanel = new RalriFen.view.utils.PanelWithDoubleBuffer();
            this.bottomPanel = new RalriFen.view.utils.PanelWithDoubleBuffer();
            this.centerPanel = new RalriFen.view.utils.PanelWithDoubleBuffer();
            this.SuspendLayout();
            // 
            // topPanel
            // 
            this.topPanel.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.topPanel.Dock = System.Windows.Forms.DockStyle.Top;
            this.topPanel.DoubleBuffer = true;
            this.topPanel.IsMyBackgroundDraw = false;
            this.topPanel.LeftBottomImage = null;
            this.topPanel.Location = new System.Drawing.Point(0, 0);
            this.topPanel.Name = "topPanel";
            this.topPanel.RightBottomImage = null;
            this.topPanel.Size = new System.Drawing.Size(315, 5);
            this.topPanel.TabIndex = 0;
            // 
            // bottomPanel
            // 
            this.bottomPanel.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.bottomPanel.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.bottomPanel.DoubleBuffer = true;
            this.bottomPanel.IsMyBackgroundDraw = false;
            this.bottomPanel.LeftBottomImage = null;
            this.bottomPanel.Location = new System.Drawing.Point(0, 145);
            this.bottomPanel.Name = "bottomPanel";
            this.bottomPanel.RightBottomImage = null;
            this.bottomPanel.Size = new System.Drawing.Size(315, 5);
            this.bottomPanel.TabIndex = 1;
            // 
            // centerPanel
            // 
            this.centerPanel.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.centerPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.centerPanel.DoubleBuffer = true;
            this.centerPanel.IsMyBackgroundDraw = false;
            this.centerPanel.LeftBottomImage = null;
            this.centerPanel.Location = new System.Drawing.Point(0, 5);
            this.centerPanel.Name = "centerPanel";
            this.centerPanel.RightBottomImage = null;
            this.centerPanel.Size = new System.Drawing.Size(315, 140);
            this.centerPanel.TabIndex = 2;
            // 
            // Background
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.Color.Transparent;
            this.Controls.Add(this.centerPanel);
            this.Controls.Add(this.bottomPanel);
            this.Controls.Add(this.topPanel);
            this.DoubleBuffered = true;
            this.Name = "Background";
            this.Size = new System.Drawing.Size(315, 150);
            this.Resize += new System.EventHandler(this.Background_Resize);
            this.ResumeLayout(false);

        }
    }

    public class BackgroundDesigner : ParentControlDesigner
    {
        public override void Initialize(IComponent component)
        {
            base.Initialize(component);
            // EnableDesignMode registers the center panel under the name WorkingArea so it accepts
            // dropped controls at design time.
            if (this.Control is Background)
            {
                this.EnableDesignMode(
                  ((Background)this.Control).WorkingArea, "WorkingArea");
            }
        }
    }
}
