namespace RalriFen.view.utils
{
    partial class PrinterQueueItem
    {
        /// <summary> 
        /// Обязательная переменная конструктора.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        #region Код, автоматически созданный конструктором компонентов

        /// <summary> 
        /// Требуемый метод для поддержки конструктора — не изменяйте 
        /// содержимое этого метода с помощью редактора кода.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.errorToolTip = new System.Windows.Forms.ToolTip(this.components);
            this.taskNamePanel = new RalriFen.view.utils.PanelWithDoubleBuffer();
            this.refreshPanel = new RalriFen.view.utils.PanelWithDoubleBuffer();
            this.printPanel = new RalriFen.view.utils.PanelWithDoubleBuffer();
            this.errorPanel = new RalriFen.view.utils.PanelWithDoubleBuffer();
            this.taskName = new System.Windows.Forms.Label();
            this.tasksQtyPanel = new RalriFen.view.utils.PanelWithDoubleBuffer();
            this.qtyLabel = new System.Windows.Forms.Label();
            this.pausedIconPanel = new RalriFen.view.utils.PanelWithDoubleBuffer();
            this.progressPanel = new RalriFen.view.utils.PanelWithDoubleBuffer();
            this.progress = new RalriFen.view.utils.EasyProgress();
            this.closeButtonPanel = new RalriFen.view.utils.PanelWithDoubleBuffer();
            this.toolTipTimer = new System.Windows.Forms.Timer(this.components);
            this.taskNamePanel.SuspendLayout();
            this.tasksQtyPanel.SuspendLayout();
            this.progressPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // taskNamePanel
            // 
            this.taskNamePanel.AutoSize = true;
            this.taskNamePanel.Controls.Add(this.refreshPanel);
            this.taskNamePanel.Controls.Add(this.printPanel);
            this.taskNamePanel.Controls.Add(this.errorPanel);
            this.taskNamePanel.Controls.Add(this.taskName);
            this.taskNamePanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.taskNamePanel.DoubleBuffer = true;
            this.taskNamePanel.IsMyBackgroundDraw = false;
            this.taskNamePanel.LeftBottomImage = null;
            this.taskNamePanel.Location = new System.Drawing.Point(0, 1);
            this.taskNamePanel.Name = "taskNamePanel";
            this.taskNamePanel.RightBottomImage = null;
            this.taskNamePanel.Size = new System.Drawing.Size(171, 21);
            this.taskNamePanel.TabIndex = 4;
            this.taskNamePanel.MouseClick += new System.Windows.Forms.MouseEventHandler(this.UC_Child_MouseClick);
            this.taskNamePanel.MouseDown += new System.Windows.Forms.MouseEventHandler(this.UC_Child_MouseDown);
            this.taskNamePanel.MouseLeave += new System.EventHandler(this.UC_Child_MouseLeave);
            this.taskNamePanel.MouseHover += new System.EventHandler(this.UC_Child_MouseHover);
            this.taskNamePanel.MouseMove += new System.Windows.Forms.MouseEventHandler(this.UC_Child_MouseMove);
            this.taskNamePanel.MouseUp += new System.Windows.Forms.MouseEventHandler(this.UC_Child_MouseUp);
            // 
            // refreshPanel
            // 
            this.refreshPanel.BackgroundImage = global::RalriFen.Properties.Resources.taskRefresh;
            this.refreshPanel.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.refreshPanel.Dock = System.Windows.Forms.DockStyle.Left;
            this.refreshPanel.DoubleBuffer = true;
            this.refreshPanel.IsMyBackgroundDraw = false;
            this.refreshPanel.LeftBottomImage = null;
            this.refreshPanel.Location = new System.Drawing.Point(36, 0);
            this.refreshPanel.Name = "refreshPanel";
            this.refreshPanel.RightBottomImage = null;
            this.refreshPanel.Size = new System.Drawing.Size(22, 21);
            this.refreshPanel.TabIndex = 2;
            this.refreshPanel.Visible = false;
            this.refreshPanel.Click += new System.EventHandler(this.refreshPanel_Click);
            this.refreshPanel.MouseEnter += new System.EventHandler(this.refreshPanel_MouseEnter);
            this.refreshPanel.MouseLeave += new System.EventHandler(this.refreshPanel_MouseLeave);
            // 
            // printPanel
            // 
            this.printPanel.BackgroundImage = global::RalriFen.Properties.Resources.taskPrinting;
            this.printPanel.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.printPanel.Dock = System.Windows.Forms.DockStyle.Left;
            this.printPanel.DoubleBuffer = true;
            this.printPanel.IsMyBackgroundDraw = false;
            this.printPanel.LeftBottomImage = null;
            this.printPanel.Location = new System.Drawing.Point(18, 0);
            this.printPanel.Name = "printPanel";
            this.printPanel.RightBottomImage = null;
            this.printPanel.Size = new System.Drawing.Size(18, 21);
            this.printPanel.TabIndex = 1;
            this.printPanel.Visible = false;
            this.printPanel.MouseClick += new System.Windows.Forms.MouseEventHandler(this.UC_Child_MouseClick);
            this.printPanel.MouseDown += new System.Windows.Forms.MouseEventHandler(this.UC_Child_MouseDown);
            this.printPanel.MouseLeave += new System.EventHandler(this.UC_Child_MouseLeave);
            this.printPanel.MouseHover += new System.EventHandler(this.UC_Child_MouseHover);
            this.printPanel.MouseMove += new System.Windows.Forms.MouseEventHandler(this.UC_Child_MouseMove);
            this.printPanel.MouseUp += new System.Windows.Forms.MouseEventHandler(this.UC_Child_MouseUp);
            // 
            // errorPanel
            // 
            this.errorPanel.BackgroundImage = global::RalriFen.Properties.Resources.printListError;
            this.errorPanel.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.errorPanel.Dock = System.Windows.Forms.DockStyle.Left;
            this.errorPanel.DoubleBuffer = true;
            this.errorPanel.IsMyBackgroundDraw = false;
            this.errorPanel.LeftBottomImage = null;
            this.errorPanel.Location = new System.Drawing.Point(0, 0);
            this.errorPanel.Name = "errorPanel";
            this.errorPanel.RightBottomImage = null;
            this.errorPanel.Size = new System.Drawing.Size(18, 21);
            this.errorPanel.TabIndex = 1;
            this.errorPanel.Visible = false;
            this.errorPanel.MouseClick += new System.Windows.Forms.MouseEventHandler(this.UC_Child_MouseClick);
            this.errorPanel.MouseDown += new System.Windows.Forms.MouseEventHandler(this.UC_Child_MouseDown);
            this.errorPanel.MouseLeave += new System.EventHandler(this.UC_Child_MouseLeave);
            this.errorPanel.MouseHover += new System.EventHandler(this.UC_Child_MouseHover);
            this.errorPanel.MouseMove += new System.Windows.Forms.MouseEventHandler(this.UC_Child_MouseMove);
            this.errorPanel.MouseUp += new System.Windows.Forms.MouseEventHandler(this.UC_Child_MouseUp);
            // 
            // taskName
            // 
            this.taskName.AutoEllipsis = true;
            this.taskName.AutoSize = true;
            this.taskName.Dock = System.Windows.Forms.DockStyle.Left;
            this.taskName.Font = new System.Drawing.Font("Trebuchet MS", 9.75F);
            this.taskName.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(38)))), ((int)(((byte)(38)))), ((int)(((byte)(38)))));
            this.taskName.Location = new System.Drawing.Point(0, 0);
            this.taskName.MaximumSize = new System.Drawing.Size(196, 18);
            this.taskName.Name = "taskName";
            this.taskName.Size = new System.Drawing.Size(0, 18);
            this.taskName.TabIndex = 0;
            this.taskName.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.taskName.MouseClick += new System.Windows.Forms.MouseEventHandler(this.UC_Child_MouseClick);
            this.taskName.MouseDown += new System.Windows.Forms.MouseEventHandler(this.UC_Child_MouseDown);
            this.taskName.MouseLeave += new System.EventHandler(this.UC_Child_MouseLeave);
            this.taskName.MouseHover += new System.EventHandler(this.UC_Child_MouseHover);
            this.taskName.MouseMove += new System.Windows.Forms.MouseEventHandler(this.UC_Child_MouseMove);
            this.taskName.MouseUp += new System.Windows.Forms.MouseEventHandler(this.UC_Child_MouseUp);
            // 
            // tasksQtyPanel
            // 
            this.tasksQtyPanel.Controls.Add(this.qtyLabel);
            this.tasksQtyPanel.Dock = System.Windows.Forms.DockStyle.Right;
            this.tasksQtyPanel.DoubleBuffer = true;
            this.tasksQtyPanel.IsMyBackgroundDraw = false;
            this.tasksQtyPanel.LeftBottomImage = null;
            this.tasksQtyPanel.Location = new System.Drawing.Point(171, 1);
            this.tasksQtyPanel.Name = "tasksQtyPanel";
            this.tasksQtyPanel.RightBottomImage = null;
            this.tasksQtyPanel.Size = new System.Drawing.Size(43, 21);
            this.tasksQtyPanel.TabIndex = 5;
            this.tasksQtyPanel.MouseClick += new System.Windows.Forms.MouseEventHandler(this.UC_Child_MouseClick);
            this.tasksQtyPanel.MouseDown += new System.Windows.Forms.MouseEventHandler(this.UC_Child_MouseDown);
            this.tasksQtyPanel.MouseLeave += new System.EventHandler(this.UC_Child_MouseLeave);
            this.tasksQtyPanel.MouseHover += new System.EventHandler(this.UC_Child_MouseHover);
            this.tasksQtyPanel.MouseMove += new System.Windows.Forms.MouseEventHandler(this.UC_Child_MouseMove);
            this.tasksQtyPanel.MouseUp += new System.Windows.Forms.MouseEventHandler(this.UC_Child_MouseUp);
            // 
            // qtyLabel
            // 
            this.qtyLabel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.qtyLabel.Font = new System.Drawing.Font("Trebuchet MS", 9.75F);
            this.qtyLabel.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(38)))), ((int)(((byte)(38)))), ((int)(((byte)(38)))));
            this.qtyLabel.Location = new System.Drawing.Point(0, 0);
            this.qtyLabel.Name = "qtyLabel";
            this.qtyLabel.Size = new System.Drawing.Size(43, 21);
            this.qtyLabel.TabIndex = 0;
            this.qtyLabel.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.qtyLabel.MouseClick += new System.Windows.Forms.MouseEventHandler(this.UC_Child_MouseClick);
            this.qtyLabel.MouseDown += new System.Windows.Forms.MouseEventHandler(this.UC_Child_MouseDown);
            this.qtyLabel.MouseLeave += new System.EventHandler(this.UC_Child_MouseLeave);
            this.qtyLabel.MouseHover += new System.EventHandler(this.UC_Child_MouseHover);
            this.qtyLabel.MouseMove += new System.Windows.Forms.MouseEventHandler(this.UC_Child_MouseMove);
            this.qtyLabel.MouseUp += new System.Windows.Forms.MouseEventHandler(this.UC_Child_MouseUp);
            // 
            // pausedIconPanel
            // 
            this.pausedIconPanel.BackgroundImage = global::RalriFen.Properties.Resources._30_icon_time;
            this.pausedIconPanel.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.pausedIconPanel.Dock = System.Windows.Forms.DockStyle.Right;
            this.pausedIconPanel.DoubleBuffer = true;
            this.pausedIconPanel.IsMyBackgroundDraw = false;
            this.pausedIconPanel.LeftBottomImage = null;
            this.pausedIconPanel.Location = new System.Drawing.Point(214, 1);
            this.pausedIconPanel.Name = "pausedIconPanel";
            this.pausedIconPanel.RightBottomImage = null;
            this.pausedIconPanel.Size = new System.Drawing.Size(9, 21);
            this.pausedIconPanel.TabIndex = 2;
            this.pausedIconPanel.Visible = false;
            this.pausedIconPanel.MouseClick += new System.Windows.Forms.MouseEventHandler(this.UC_Child_MouseClick);
            this.pausedIconPanel.MouseDown += new System.Windows.Forms.MouseEventHandler(this.UC_Child_MouseDown);
            this.pausedIconPanel.MouseLeave += new System.EventHandler(this.UC_Child_MouseLeave);
            this.pausedIconPanel.MouseHover += new System.EventHandler(this.UC_Child_MouseHover);
            this.pausedIconPanel.MouseMove += new System.Windows.Forms.MouseEventHandler(this.UC_Child_MouseMove);
            this.pausedIconPanel.MouseUp += new System.Windows.Forms.MouseEventHandler(this.UC_Child_MouseUp);
            // 
            // progressPanel
            // 
            this.progressPanel.Controls.Add(this.progress);
            this.progressPanel.Dock = System.Windows.Forms.DockStyle.Right;
            this.progressPanel.DoubleBuffer = true;
            this.progressPanel.IsMyBackgroundDraw = false;
            this.progressPanel.LeftBottomImage = null;
            this.progressPanel.Location = new System.Drawing.Point(223, 1);
            this.progressPanel.Name = "progressPanel";
            this.progressPanel.RightBottomImage = null;
            this.progressPanel.Size = new System.Drawing.Size(70, 21);
            this.progressPanel.TabIndex = 1;
            this.progressPanel.Visible = false;
            this.progressPanel.MouseClick += new System.Windows.Forms.MouseEventHandler(this.UC_Child_MouseClick);
            this.progressPanel.MouseDown += new System.Windows.Forms.MouseEventHandler(this.UC_Child_MouseDown);
            this.progressPanel.MouseLeave += new System.EventHandler(this.UC_Child_MouseLeave);
            this.progressPanel.MouseHover += new System.EventHandler(this.UC_Child_MouseHover);
            this.progressPanel.MouseMove += new System.Windows.Forms.MouseEventHandler(this.UC_Child_MouseMove);
            this.progressPanel.MouseUp += new System.Windows.Forms.MouseEventHandler(this.UC_Child_MouseUp);
            // 
            // progress
            // 
            this.progress.BackColor = System.Drawing.Color.White;
            this.progress.Location = new System.Drawing.Point(11, 6);
            this.progress.Maximum = 100;
            this.progress.Name = "progress";
            this.progress.Progress = 0;
            this.progress.Size = new System.Drawing.Size(49, 9);
            this.progress.Status = NetPrinterStatus.npsInitialState;
            this.progress.TabIndex = 0;
            this.progress.MouseClick += new System.Windows.Forms.MouseEventHandler(this.UC_Child_MouseClick);
            this.progress.MouseDown += new System.Windows.Forms.MouseEventHandler(this.UC_Child_MouseDown);
            this.progress.MouseLeave += new System.EventHandler(this.UC_Child_MouseLeave);
            this.progress.MouseHover += new System.EventHandler(this.UC_Child_MouseHover);
            this.progress.MouseMove += new System.Windows.Forms.MouseEventHandler(this.UC_Child_MouseMove);
            this.progress.MouseUp += new System.Windows.Forms.MouseEventHandler(this.UC_Child_MouseUp);
            // 
            // closeButtonPanel
            // 
            this.closeButtonPanel.BackgroundImage = global::RalriFen.Properties.Resources._28_Menu_krestik;
            this.closeButtonPanel.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.closeButtonPanel.Dock = System.Windows.Forms.DockStyle.Right;
            this.closeButtonPanel.DoubleBuffer = true;
            this.closeButtonPanel.IsMyBackgroundDraw = false;
            this.closeButtonPanel.LeftBottomImage = null;
            this.closeButtonPanel.Location = new System.Drawing.Point(293, 1);
            this.closeButtonPanel.Name = "closeButtonPanel";
            this.closeButtonPanel.RightBottomImage = null;
            this.closeButtonPanel.Size = new System.Drawing.Size(14, 21);
            this.closeButtonPanel.TabIndex = 0;
            this.closeButtonPanel.Click += new System.EventHandler(this.closeButtonPanel_Click);
            this.closeButtonPanel.MouseEnter += new System.EventHandler(this.closeButtonPanel_MouseEnter);
            this.closeButtonPanel.MouseLeave += new System.EventHandler(this.closeButtonPanel_MouseLeave);
            // 
            // toolTipTimer
            // 
            this.toolTipTimer.Interval = 500;
            // 
            // PrinterQueueItem
            // 
            this.AllowDrop = true;
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(235)))), ((int)(((byte)(235)))), ((int)(((byte)(235)))));
            this.Controls.Add(this.taskNamePanel);
            this.Controls.Add(this.tasksQtyPanel);
            this.Controls.Add(this.pausedIconPanel);
            this.Controls.Add(this.progressPanel);
            this.Controls.Add(this.closeButtonPanel);
            this.DoubleBuffered = true;
            this.Margin = new System.Windows.Forms.Padding(0);
            this.Name = "PrinterQueueItem";
            this.Padding = new System.Windows.Forms.Padding(0, 1, 13, 1);
            this.Size = new System.Drawing.Size(320, 23);
            this.DragEnter += new System.Windows.Forms.DragEventHandler(this.PrinterQueueItem_DragEnter);
            this.MouseClick += new System.Windows.Forms.MouseEventHandler(this.UC_Child_MouseClick);
            this.MouseDown += new System.Windows.Forms.MouseEventHandler(this.UC_Child_MouseDown);
            this.MouseMove += new System.Windows.Forms.MouseEventHandler(this.UC_Child_MouseMove);
            this.MouseUp += new System.Windows.Forms.MouseEventHandler(this.UC_Child_MouseUp);
            this.taskNamePanel.ResumeLayout(false);
            this.taskNamePanel.PerformLayout();
            this.tasksQtyPanel.ResumeLayout(false);
            this.progressPanel.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private PanelWithDoubleBuffer closeButtonPanel;
        private PanelWithDoubleBuffer progressPanel;
        private EasyProgress progress;
        private PanelWithDoubleBuffer pausedIconPanel;
        private PanelWithDoubleBuffer taskNamePanel;
        private System.Windows.Forms.Label taskName;
        private System.Windows.Forms.ToolTip errorToolTip;
        private PanelWithDoubleBuffer tasksQtyPanel;
        private System.Windows.Forms.Label qtyLabel;
        private PanelWithDoubleBuffer errorPanel;
        private PanelWithDoubleBuffer printPanel;
        private PanelWithDoubleBuffer refreshPanel;
        private System.Windows.Forms.Timer toolTipTimer;
    }
}
