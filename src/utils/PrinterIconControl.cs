/*
 * Shows one printer as a clickable tile, with a model picture in the middle, a name button below
 * and an optional status row on top. The model picture depends on both PrinterType and Enabled, so
 * each of these setters repeats the same switch and picks the coloured or grey image from the
 * current pair of values. Clicks and double-clicks on every child part go to one pair of handlers,
 * which re-raise them as this control's own events only while the tile is enabled.
 * ShowActivateState hides or shows the status row and shrinks or restores the control height to
 * match.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using RalriFen.Properties;

namespace RalriFen.view.utils
{
    public class PrinterIconControl : UserControl
    {
        # region Fields

        /// <summary>
        /// Height of the tile with the status row shown. The constructor sets it to the designer
        /// height plus the row height (120 + 18 = 138), and hiding the row stores the current
        /// height here before shrinking.
        /// </summary>
        private int originalHeight;
        private bool enabled=true;
        private PrinterType printerType=PrinterType.Designer;

        /// <summary>
        /// Display names are read by index (int)PrinterType, so the entry order has to follow the
        /// enum's numeric values. A value past the last entry throws IndexOutOfRangeException when
        /// PrinterType is set.
        /// </summary>
        public static string[] PrinterTypeString = 
           {"Designer X Pro",
            "Designer PRO 250",
            "Designer",
            "Designer X",
            "Designer XL",
            "Designer XL Pro",
            "Designer Classic"
             };

        /// <summary>
        /// Starts false, matching the status row, which the designer creates hidden.
        /// </summary>
        private bool showActivateState;
        private ActivateType activated;

        # endregion Fields
        
        # region Properties
        
        [Browsable(true)]
        public PrinterType PrinterType
        {
            get { return printerType; }
            set
            {
                printerType = value;

                // The picture follows the current enabled flag, so setting PrinterType while
                // disabled shows the grey image. A value with no case keeps the previous picture.
                switch (printerType)
                {
                    case PrinterType.Designer:
                        centerPanel.BackgroundImage = enabled ? Resources._15_designer : Resources._15_designer_seriy;
                        break;
                    case PrinterType.DesignerClassic:
                        centerPanel.BackgroundImage = enabled ? Resources._13_designer_classic : Resources._13_designer_classic_seriy;
                        break;
                    case PrinterType.DesignerPRO250:
                        centerPanel.BackgroundImage = enabled ? Resources._14_designer_pro_250 : Resources._14_designer_pro_250_seriy;
                        break;
                    case PrinterType.DesignerX:
                        centerPanel.BackgroundImage = enabled ? Resources._9_designerX : Resources._9_designerX_seriy;
                        break;
                    case PrinterType.DesignerXL:
                        centerPanel.BackgroundImage = enabled ? Resources._11_designer_XL : Resources._11_designer_XL_seriy;
                        break;
                    case PrinterType.DesignerXLPro:
                        centerPanel.BackgroundImage = enabled ? Resources._12_designer_XL_pro : Resources._12_designer_XL_pro_seriy;
                        break;
                    case PrinterType.DesignerXPro:
                        centerPanel.BackgroundImage = enabled ? Resources._10_designerX_pro : Resources._10_designerX_pro_seriy;
                        break;
                }

                printerName.Text = PrinterTypeString[(int)printerType];
            }
        }

       
        /// <summary>State accomplish of printer</summary>
        public ActivateType Activated
        {
            get
            {
                return activated;
            }
            set
            {
                activated = value;

                // Each known state sets the status row's left padding, icon, text and colour
                // together; any other value is stored but leaves the row as it was. The padding
                // only shifts the icon and text inside the row and does not change the tile size.
                switch (activated)
                {
                    case ActivateType.NoActivation:
                        topPanel.Padding = new Padding(5, 0, 0, 0);

                        iconPanel.BackgroundImage = Resources._8_ne_aktivirovan;
                        activatedLabel.Text = model.Trans.T("PIC_NOT_ACT_TXT");
                        activatedLabel.ForeColor = Color.Red;
                        break;
                    case ActivateType.Registered:
                        topPanel.Padding = new Padding(0, 0, 0, 0);

                        iconPanel.BackgroundImage = Resources._7_aktivirovan;
                        activatedLabel.Text = model.Trans.T("PIC_REG_TXT");
                        activatedLabel.ForeColor = Color.YellowGreen;
                        break;
                    case ActivateType.Activated:
                        topPanel.Padding = new Padding(10, 0, 0, 0);

                        iconPanel.BackgroundImage = Resources._7_aktivirovan;
                        activatedLabel.Text = model.Trans.T("PIC_ACT_TXT");
                        activatedLabel.ForeColor = Color.Green;
                        break;
                }
            }
        }
        
        /// <summary>State allocated of printer</summary>
        public bool Selected
        {
            get
            {
                // Selection lives only in the name button; this property keeps no copy of its own.
                return printerName.Selected;
            }
            set
            {
                printerName.Selected = value;
            }
        }

        /// <summary>State valid or invalid printer</summary>
        public new bool Enabled
        {
            get { return enabled; }
            set
            {
                // Hides Control.Enabled instead of overriding it, so the base control and its
                // children stay enabled and still get mouse events. The handlers below check this
                // property to ignore them.
                enabled = value;
                if(enabled)
                    printerName.Enabled = true;
                else
                {
                    // deselect printer if it not valid
                    Selected = false;
                    printerName.Enabled = false;
                }
                
                // Same picture choice as in the PrinterType setter, repeated so the grey or
                // coloured image follows the new flag.
                switch (printerType)
                {
                    case PrinterType.Designer:
                        centerPanel.BackgroundImage = enabled?Resources._15_designer:Resources._15_designer_seriy;
                        break;
                    case PrinterType.DesignerClassic:
                        centerPanel.BackgroundImage = enabled ? Resources._13_designer_classic : Resources._13_designer_classic_seriy;
                        break;
                    case PrinterType.DesignerPRO250:
                        centerPanel.BackgroundImage = enabled ? Resources._14_designer_pro_250 : Resources._14_designer_pro_250_seriy;
                        break;
                    case PrinterType.DesignerX:
                        centerPanel.BackgroundImage = enabled ? Resources._9_designerX : Resources._9_designerX_seriy;
                        break;
                    case PrinterType.DesignerXL:
                        centerPanel.BackgroundImage = enabled ? Resources._11_designer_XL : Resources._11_designer_XL_seriy;
                        break;
                    case PrinterType.DesignerXLPro:
                        centerPanel.BackgroundImage = enabled ? Resources._12_designer_XL_pro : Resources._12_designer_XL_pro_seriy;
                        break;
                    case PrinterType.DesignerXPro:
                        centerPanel.BackgroundImage = enabled ? Resources._10_designerX_pro : Resources._10_designerX_pro_seriy;
                        break;
                }
            }
        }
        
        /// <summary>Show/hide states of printer</summary>
        public bool ShowActivateState
        {
            get
            {
                return showActivateState;
            }
            set
            {
                // Hiding an already hidden row returns here, so originalHeight is not overwritten
                // with the shrunk height and the tile is not shrunk twice. Showing is not guarded:
                // it only sets Visible and restores originalHeight.
                if(!value && !showActivateState)
                    return;
                showActivateState = value;
                if(!showActivateState)
                {
                    topPanel.Visible = false;
                    // Example: a shown tile at 138 pixels stores 138 here and drops to 120;
                    // showing the row again sets it back to 138.
                    originalHeight = this.Height;
                    this.Height -= topPanel.Height;
                }
                else
                {
                    topPanel.Visible = true;
                    this.Height = originalHeight;
                }
            }
        }
        # endregion Properties
        
        # region Events

        /// <summary>
        /// These reuse the names of the inherited Control events. Their subscribers get clicks from
        /// any child part, raised with this control as sender.
        /// </summary>
        public event EventHandler Click;
        public event EventHandler DoubleClick;

        # endregion Events

        #region Constructor

        public PrinterIconControl()
        {
            InitializeComponent();
            // The status row starts hidden, but the designer height of 120 already counts it, so
            // the middle panel fills that space. Adding the row height once more gives the height
            // used when the row is first shown.
            originalHeight = this.Height + topPanel.Height;
        }

        #endregion Constructor

        # region EventHandlers

        private void centerPanel_MouseEnter(object sender, EventArgs e)
        {
            // Hover feedback goes to the name button; the middle and bottom panels both use these
            // two handlers.
            if (Enabled)
            {
                printerName.SetMouseEnterParams();
            }
        }

        private void centerPanel_MouseLeave(object sender, EventArgs e)
        {
            if(Enabled)
            {
                printerName.SetMouseLeaveParams();
            }
        }

        private void centerPanel_Click(object sender, EventArgs e)
        {
            // Enabled here is the property above, not Control.Enabled. Nothing is raised while the
            // tile is disabled or has no subscribers.
            if (Enabled && Click != null)
                Click(this, e);
        }

        private void centerPanel_DoubleClick(object sender, EventArgs e)
        {
            if(Enabled && DoubleClick != null)
                DoubleClick(this, e);
        }

        # endregion EventHandlers

        #region Component Designer generated code

        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private IContainer components = null;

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

        #endregion

        #region Component Designer generated code

        private PanelWithDoubleBuffer centerPanel;
        private PanelWithDoubleBuffer bottomPanel;
        
        /// <summary>
        /// Backs the Selected property and shows the model name; disabling the tile disables only
        /// this child.
        /// </summary>
        private ComplexButtonControl printerName;

        /// <summary>
        /// Holds the status icon and label. ShowActivateState drives its visibility and Activated
        /// drives its content.
        /// </summary>
        private PanelWithDoubleBuffer topPanel;
        private Label activatedLabel;
        private PanelWithDoubleBuffer iconPanel;
        
        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.centerPanel = new RalriFen.view.utils.PanelWithDoubleBuffer();
            this.bottomPanel = new RalriFen.view.utils.PanelWithDoubleBuffer();
            this.printerName = new RalriFen.view.utils.ComplexButtonControl();
            this.topPanel = new RalriFen.view.utils.PanelWithDoubleBuffer();
            this.activatedLabel = new System.Windows.Forms.Label();
            this.iconPanel = new RalriFen.view.utils.PanelWithDoubleBuffer();
            this.bottomPanel.SuspendLayout();
            this.topPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // centerPanel
            // 
            this.centerPanel.BackgroundImage = global::RalriFen.Properties.Resources._15_designer;
            this.centerPanel.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.centerPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.centerPanel.DoubleBuffer = true;
            this.centerPanel.IsMyBackgroundDraw = false;
            this.centerPanel.LeftBottomImage = null;
            this.centerPanel.Location = new System.Drawing.Point(0, 18);
            this.centerPanel.Name = "centerPanel";
            this.centerPanel.RightBottomImage = null;
            this.centerPanel.Size = new System.Drawing.Size(126, 69);
            this.centerPanel.TabIndex = 2;
            this.centerPanel.Click += new System.EventHandler(this.centerPanel_Click);
            this.centerPanel.DoubleClick += new System.EventHandler(this.centerPanel_DoubleClick);
            this.centerPanel.MouseEnter += new System.EventHandler(this.centerPanel_MouseEnter);
            this.centerPanel.MouseLeave += new System.EventHandler(this.centerPanel_MouseLeave);
            // 
            // bottomPanel
            // 
            this.bottomPanel.Controls.Add(this.printerName);
            this.bottomPanel.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.bottomPanel.DoubleBuffer = true;
            this.bottomPanel.IsMyBackgroundDraw = false;
            this.bottomPanel.LeftBottomImage = null;
            this.bottomPanel.Location = new System.Drawing.Point(0, 87);
            this.bottomPanel.Name = "bottomPanel";
            this.bottomPanel.RightBottomImage = null;
            this.bottomPanel.Size = new System.Drawing.Size(126, 33);
            this.bottomPanel.TabIndex = 1;
            this.bottomPanel.Click += new System.EventHandler(this.centerPanel_Click);
            this.bottomPanel.DoubleClick += new System.EventHandler(this.centerPanel_DoubleClick);
            this.bottomPanel.MouseEnter += new System.EventHandler(this.centerPanel_MouseEnter);
            this.bottomPanel.MouseLeave += new System.EventHandler(this.centerPanel_MouseLeave);
            // 
            // printerName
            // 
            this.printerName.BackColor = System.Drawing.Color.Transparent;
            this.printerName.Location = new System.Drawing.Point(0, 5);
            this.printerName.Name = "printerName";
            this.printerName.Selected = false;
            this.printerName.Size = new System.Drawing.Size(126, 23);
            this.printerName.SmallButton = true;
            this.printerName.Style = RalriFen.view.utils.ComplexButtonState.cbsFlatButton;
            this.printerName.TabIndex = 0;
            this.printerName.Text = "Designer";
            this.printerName.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.printerName.TextColor = System.Drawing.Color.Black;
            this.printerName.TextFont = new System.Drawing.Font("Trebuchet MS", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.printerName.Click += new System.EventHandler(this.centerPanel_Click);
            this.printerName.DoubleClick += new System.EventHandler(this.centerPanel_DoubleClick);
            // 
            // topPanel
            // 
            this.topPanel.Controls.Add(this.activatedLabel);
            this.topPanel.Controls.Add(this.iconPanel);
            this.topPanel.Dock = System.Windows.Forms.DockStyle.Top;
            this.topPanel.DoubleBuffer = true;
            this.topPanel.IsMyBackgroundDraw = false;
            this.topPanel.LeftBottomImage = null;
            this.topPanel.Location = new System.Drawing.Point(0, 0);
            this.topPanel.Name = "topPanel";
            this.topPanel.Padding = new System.Windows.Forms.Padding(10, 0, 0, 0);
            this.topPanel.RightBottomImage = null;
            this.topPanel.Size = new System.Drawing.Size(126, 18);
            this.topPanel.TabIndex = 0;
            this.topPanel.Visible = false;
            this.topPanel.Click += new System.EventHandler(this.centerPanel_Click);
            this.topPanel.DoubleClick += new System.EventHandler(this.centerPanel_DoubleClick);
            // 
            // activatedLabel
            // 
            this.activatedLabel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.activatedLabel.Font = new System.Drawing.Font("Trebuchet MS", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.activatedLabel.ForeColor = System.Drawing.Color.Red;
            this.activatedLabel.Location = new System.Drawing.Point(28, 0);
            this.activatedLabel.Name = "activatedLabel";
            this.activatedLabel.Size = new System.Drawing.Size(98, 18);
            this.activatedLabel.TabIndex = 1;
            this.activatedLabel.Text = "Не активирован";
            this.activatedLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.activatedLabel.Click += new System.EventHandler(this.centerPanel_Click);
            this.activatedLabel.DoubleClick += new System.EventHandler(this.centerPanel_DoubleClick);
            // 
            // iconPanel
            // 
            this.iconPanel.BackgroundImage = global::RalriFen.Properties.Resources._8_ne_aktivirovan;
            this.iconPanel.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.iconPanel.Dock = System.Windows.Forms.DockStyle.Left;
            this.iconPanel.DoubleBuffer = true;
            this.iconPanel.IsMyBackgroundDraw = false;
            this.iconPanel.LeftBottomImage = null;
            this.iconPanel.Location = new System.Drawing.Point(10, 0);
            this.iconPanel.Name = "iconPanel";
            this.iconPanel.RightBottomImage = null;
            this.iconPanel.Size = new System.Drawing.Size(18, 18);
            this.iconPanel.TabIndex = 0;
            this.iconPanel.Click += new System.EventHandler(this.centerPanel_Click);
            this.iconPanel.DoubleClick += new System.EventHandler(this.centerPanel_DoubleClick);
            // 
            // PrinterIconControl
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.Color.Transparent;
            this.Controls.Add(this.centerPanel);
            this.Controls.Add(this.bottomPanel);
            this.Controls.Add(this.topPanel);
            this.DoubleBuffered = true;
            this.Name = "PrinterIconControl";
            this.Size = new System.Drawing.Size(126, 120);
            this.bottomPanel.ResumeLayout(false);
            this.topPanel.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion
    }
}
