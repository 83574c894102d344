using System.Drawing;
using System.Windows.Forms;
using RalriFen.view.utils;

namespace RalriFen.view
{
    partial class PrintersSettingsUC
    {
        /// <summary> 
        /// Необходимая переменная конструктора.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// Освободить все используемые ресурсы.
        /// </summary>
        /// <param name="disposing">истинно, если управляемый ресурс должен быть удален; иначе ложно.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Код, автоматически созданный конструктором компонентов

        /// <summary> 
        /// Требуемый метод для поддержки конструктора — не изменяйте 
        /// содержимое этого метода с помощью редактора кода.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PrintersSettingsUC));
            this.usedPrintersLabel = new System.Windows.Forms.Label();
            this.tourButton = new RalriFen.view.utils.ComplexButtonControl();
            this.activationReqButton = new RalriFen.view.utils.ComplexButtonControl();
            this.deleteButton = new RalriFen.view.utils.ButtonWithCustomAlignmentClass();
            this.addButton = new RalriFen.view.utils.ButtonWithCustomAlignmentClass();
            this.containerPanel = new RalriFen.view.utils.PanelWithDoubleBuffer();
            this.archPanel = new RalriFen.view.utils.PrinterPanelControl();
            this.printerIconControl7 = new RalriFen.view.utils.PrinterIconControl();
            this.printerIconControl6 = new RalriFen.view.utils.PrinterIconControl();
            this.eduPanel = new RalriFen.view.utils.PrinterPanelControl();
            this.printerIconControl5 = new RalriFen.view.utils.PrinterIconControl();
            this.profPanel = new RalriFen.view.utils.PrinterPanelControl();
            this.printerIconControl4 = new RalriFen.view.utils.PrinterIconControl();
            this.printerIconControl3 = new RalriFen.view.utils.PrinterIconControl();
            this.printerIconControl2 = new RalriFen.view.utils.PrinterIconControl();
            this.printerIconControl1 = new RalriFen.view.utils.PrinterIconControl();
            this.printersPanel = new RalriFen.view.utils.Background();
            this.containerPanel.SuspendLayout();
            this.archPanel.WorkingArea.SuspendLayout();
            this.archPanel.SuspendLayout();
            this.eduPanel.WorkingArea.SuspendLayout();
            this.eduPanel.SuspendLayout();
            this.profPanel.WorkingArea.SuspendLayout();
            this.profPanel.SuspendLayout();
            this.printersPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // usedPrintersLabel
            // 
            this.usedPrintersLabel.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.usedPrintersLabel.AutoSize = true;
            this.usedPrintersLabel.Font = new System.Drawing.Font("Trebuchet MS", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.usedPrintersLabel.ForeColor = System.Drawing.Color.Gray;
            this.usedPrintersLabel.Location = new System.Drawing.Point(536, 6);
            this.usedPrintersLabel.Name = "usedPrintersLabel";
            this.usedPrintersLabel.Size = new System.Drawing.Size(229, 24);
            this.usedPrintersLabel.TabIndex = 15;
            this.usedPrintersLabel.Text = "Используемые принтеры";
            // 
            // tourButton
            // 
            this.tourButton.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.tourButton.BackColor = System.Drawing.Color.Transparent;
            this.tourButton.Font = new System.Drawing.Font("Trebuchet MS", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.tourButton.Location = new System.Drawing.Point(829, 216);
            this.tourButton.Name = "tourButton";
            this.tourButton.Selected = false;
            this.tourButton.Size = new System.Drawing.Size(161, 37);
            this.tourButton.SmallButton = false;
            this.tourButton.Style = RalriFen.view.utils.ComplexButtonState.cbsDeactivatedButton;
            this.tourButton.TabIndex = 26;
            this.tourButton.Text = "Обзорный тур";
            this.tourButton.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.tourButton.TextColor = System.Drawing.Color.White;
            this.tourButton.TextFont = new System.Drawing.Font("Trebuchet MS", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.tourButton.Click += new System.EventHandler(this.tourButton_Click);
            // 
            // activationReqButton
            // 
            this.activationReqButton.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.activationReqButton.BackColor = System.Drawing.Color.Transparent;
            this.activationReqButton.Font = new System.Drawing.Font("Trebuchet MS", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.activationReqButton.Location = new System.Drawing.Point(656, 216);
            this.activationReqButton.Name = "activationReqButton";
            this.activationReqButton.Selected = false;
            this.activationReqButton.Size = new System.Drawing.Size(161, 37);
            this.activationReqButton.SmallButton = false;
            this.activationReqButton.Style = RalriFen.view.utils.ComplexButtonState.cbsDeactivatedButton;
            this.activationReqButton.TabIndex = 25;
            this.activationReqButton.Text = "Запрос активации";
            this.activationReqButton.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.activationReqButton.TextColor = System.Drawing.Color.White;
            this.activationReqButton.TextFont = new System.Drawing.Font("Trebuchet MS", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.activationReqButton.Click += new System.EventHandler(this.activationReqButton_Click);
            // 
            // deleteButton
            // 
            this.deleteButton.Active = false;
            this.deleteButton.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.deleteButton.BackColor = System.Drawing.Color.White;
            this.deleteButton.BackgroundImage = global::RalriFen.Properties.Resources._19_udalit_printer;
            this.deleteButton.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.deleteButton.FlatAppearance.BorderSize = 0;
            this.deleteButton.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            this.deleteButton.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            this.deleteButton.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.deleteButton.Font = new System.Drawing.Font("Trebuchet MS", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.deleteButton.ForeColor = System.Drawing.Color.White;
            this.deleteButton.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.deleteButton.Location = new System.Drawing.Point(483, 216);
            this.deleteButton.Margin = new System.Windows.Forms.Padding(0);
            this.deleteButton.Name = "deleteButton";
            this.deleteButton.Size = new System.Drawing.Size(161, 37);
            this.deleteButton.TabIndex = 24;
            this.deleteButton.Text = "    Удалить принтер";
            this.deleteButton.TextAndImageAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.deleteButton.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.deleteButton.TransparentImage = null;
            this.deleteButton.UseVisualStyleBackColor = false;
            this.deleteButton.Click += new System.EventHandler(this.deleteButton_Click);
            this.deleteButton.MouseEnter += new System.EventHandler(this.deleteButton_MouseEnter);
            this.deleteButton.MouseLeave += new System.EventHandler(this.deleteButton_MouseLeave);
            // 
            // addButton
            // 
            this.addButton.Active = false;
            this.addButton.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.addButton.BackColor = System.Drawing.Color.White;
            this.addButton.BackgroundImage = global::RalriFen.Properties.Resources._17_dobavit_printer;
            this.addButton.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.addButton.FlatAppearance.BorderSize = 0;
            this.addButton.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            this.addButton.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            this.addButton.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.addButton.Font = new System.Drawing.Font("Trebuchet MS", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.addButton.ForeColor = System.Drawing.Color.White;
            this.addButton.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.addButton.Location = new System.Drawing.Point(310, 216);
            this.addButton.Margin = new System.Windows.Forms.Padding(0);
            this.addButton.Name = "addButton";
            this.addButton.Size = new System.Drawing.Size(161, 37);
            this.addButton.TabIndex = 23;
            this.addButton.Text = "    Добавить принтер";
            this.addButton.TextAndImageAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.addButton.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.addButton.TransparentImage = null;
            this.addButton.UseVisualStyleBackColor = false;
            this.addButton.Click += new System.EventHandler(this.addButton_Click);
            this.addButton.MouseEnter += new System.EventHandler(this.addButton_MouseEnter);
            this.addButton.MouseLeave += new System.EventHandler(this.addButton_MouseLeave);
            // 
            // containerPanel
            // 
            this.containerPanel.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.containerPanel.Controls.Add(this.archPanel);
            this.containerPanel.Controls.Add(this.eduPanel);
            this.containerPanel.Controls.Add(this.profPanel);
            this.containerPanel.DoubleBuffer = true;
            this.containerPanel.IsMyBackgroundDraw = false;
            this.containerPanel.LeftBottomImage = null;
            this.containerPanel.Location = new System.Drawing.Point(93, 265);
            this.containerPanel.Name = "containerPanel";
            this.containerPanel.RightBottomImage = null;
            this.containerPanel.Size = new System.Drawing.Size(1115, 343);
            this.containerPanel.TabIndex = 27;
            // 
            // archPanel
            // 
            this.archPanel.BackColor = System.Drawing.Color.Transparent;
            this.archPanel.Collapsed = true;
            this.archPanel.Dock = System.Windows.Forms.DockStyle.Top;
            this.archPanel.HeaderText = "Архивная линейка";
            this.archPanel.Location = new System.Drawing.Point(0, 265);
            this.archPanel.Name = "archPanel";
            this.archPanel.Padding = new System.Windows.Forms.Padding(0, 0, 0, 10);
            this.archPanel.Size = new System.Drawing.Size(1115, 55);
            this.archPanel.TabIndex = 2;
            // 
            // archPanel.WorkingArea
            // 
            this.archPanel.WorkingArea.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("archPanel.WorkingArea.BackgroundImage")));
            this.archPanel.WorkingArea.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.archPanel.WorkingArea.Controls.Add(this.printerIconControl7);
            this.archPanel.WorkingArea.Controls.Add(this.printerIconControl6);
            this.archPanel.WorkingArea.Dock = System.Windows.Forms.DockStyle.Fill;
            this.archPanel.WorkingArea.DoubleBuffer = true;
            this.archPanel.WorkingArea.IsMyBackgroundDraw = false;
            this.archPanel.WorkingArea.LeftBottomImage = null;
            this.archPanel.WorkingArea.Location = new System.Drawing.Point(0, 40);
            this.archPanel.WorkingArea.Name = "WorkingArea";
            this.archPanel.WorkingArea.RightBottomImage = null;
            this.archPanel.WorkingArea.Size = new System.Drawing.Size(1115, 155);
            this.archPanel.WorkingArea.TabIndex = 2;
            this.archPanel.HeaderClick += new System.EventHandler(this.archPanel_HeaderClick);
            // 
            // printerIconControl7
            // 
            this.printerIconControl7.Activated = RalriFen.view.utils.ActivateType.NoActivation;
            this.printerIconControl7.BackColor = System.Drawing.Color.Transparent;
            this.printerIconControl7.Location = new System.Drawing.Point(146, 17);
            this.printerIconControl7.Name = "printerIconControl7";
            this.printerIconControl7.PrinterType = RalriFen.view.utils.PrinterType.Designer;
            this.printerIconControl7.Selected = false;
            this.printerIconControl7.ShowActivateState = false;
            this.printerIconControl7.Size = new System.Drawing.Size(126, 120);
            this.printerIconControl7.TabIndex = 2;
            this.printerIconControl7.Click += new System.EventHandler(this.printerIconControls_Click);
            this.printerIconControl7.DoubleClick += new System.EventHandler(this.printerIconControls_DoubleClick);
            // 
            // printerIconControl6
            // 
            this.printerIconControl6.Activated = RalriFen.view.utils.ActivateType.NoActivation;
            this.printerIconControl6.BackColor = System.Drawing.Color.Transparent;
            this.printerIconControl6.Location = new System.Drawing.Point(14, 17);
            this.printerIconControl6.Name = "printerIconControl6";
            this.printerIconControl6.PrinterType = RalriFen.view.utils.PrinterType.DesignerPRO250;
            this.printerIconControl6.Selected = false;
            this.printerIconControl6.ShowActivateState = false;
            this.printerIconControl6.Size = new System.Drawing.Size(126, 120);
            this.printerIconControl6.TabIndex = 1;
            this.printerIconControl6.Click += new System.EventHandler(this.printerIconControls_Click);
            this.printerIconControl6.DoubleClick += new System.EventHandler(this.printerIconControls_DoubleClick);
            // 
            // eduPanel
            // 
            this.eduPanel.BackColor = System.Drawing.Color.Transparent;
            this.eduPanel.Collapsed = true;
            this.eduPanel.Dock = System.Windows.Forms.DockStyle.Top;
            this.eduPanel.HeaderText = "Базовая линейка";
            this.eduPanel.Location = new System.Drawing.Point(0, 210);
            this.eduPanel.Name = "eduPanel";
            this.eduPanel.Padding = new System.Windows.Forms.Padding(0, 0, 0, 10);
            this.eduPanel.Size = new System.Drawing.Size(1115, 55);
            this.eduPanel.TabIndex = 3;
            this.eduPanel.Visible = false;
            // 
            // eduPanel.WorkingArea
            // 
            this.eduPanel.WorkingArea.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("eduPanel.WorkingArea.BackgroundImage")));
            this.eduPanel.WorkingArea.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.eduPanel.WorkingArea.Controls.Add(this.printerIconControl5);
            this.eduPanel.WorkingArea.Dock = System.Windows.Forms.DockStyle.Fill;
            this.eduPanel.WorkingArea.DoubleBuffer = true;
            this.eduPanel.WorkingArea.IsMyBackgroundDraw = false;
            this.eduPanel.WorkingArea.LeftBottomImage = null;
            this.eduPanel.WorkingArea.Location = new System.Drawing.Point(0, 40);
            this.eduPanel.WorkingArea.Name = "WorkingArea";
            this.eduPanel.WorkingArea.RightBottomImage = null;
            this.eduPanel.WorkingArea.Size = new System.Drawing.Size(1115, 155);
            this.eduPanel.WorkingArea.TabIndex = 2;
            this.eduPanel.HeaderClick += new System.EventHandler(this.eduPanel_HeaderClick);
            // 
            // printerIconControl5
            // 
            this.printerIconControl5.Activated = RalriFen.view.utils.ActivateType.NoActivation;
            this.printerIconControl5.BackColor = System.Drawing.Color.Transparent;
            this.printerIconControl5.Enabled = false;
            this.printerIconControl5.Location = new System.Drawing.Point(14, 17);
            this.printerIconControl5.Name = "printerIconControl5";
            this.printerIconControl5.PrinterType = RalriFen.view.utils.PrinterType.DesignerClassic;
            this.printerIconControl5.Selected = false;
            this.printerIconControl5.ShowActivateState = false;
            this.printerIconControl5.Size = new System.Drawing.Size(126, 120);
            this.printerIconControl5.TabIndex = 1;
            this.printerIconControl5.Click += new System.EventHandler(this.printerIconControls_Click);
            this.printerIconControl5.DoubleClick += new System.EventHandler(this.printerIconControls_DoubleClick);
            // 
            // profPanel
            // 
            this.profPanel.BackColor = System.Drawing.Color.Transparent;
            this.profPanel.Collapsed = false;
            this.profPanel.Dock = System.Windows.Forms.DockStyle.Top;
            this.profPanel.HeaderText = "Профессиональная линейка X";
            this.profPanel.Location = new System.Drawing.Point(0, 0);
            this.profPanel.Name = "profPanel";
            this.profPanel.Padding = new System.Windows.Forms.Padding(0, 0, 0, 10);
            this.profPanel.Size = new System.Drawing.Size(1115, 210);
            this.profPanel.TabIndex = 4;
            // 
            // profPanel.WorkingArea
            // 
            this.profPanel.WorkingArea.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("profPanel.WorkingArea.BackgroundImage")));
            this.profPanel.WorkingArea.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.profPanel.WorkingArea.Controls.Add(this.printerIconControl4);
            this.profPanel.WorkingArea.Controls.Add(this.printerIconControl3);
            this.profPanel.WorkingArea.Controls.Add(this.printerIconControl2);
            this.profPanel.WorkingArea.Controls.Add(this.printerIconControl1);
            this.profPanel.WorkingArea.Dock = System.Windows.Forms.DockStyle.Fill;
            this.profPanel.WorkingArea.DoubleBuffer = true;
            this.profPanel.WorkingArea.IsMyBackgroundDraw = false;
            this.profPanel.WorkingArea.LeftBottomImage = null;
            this.profPanel.WorkingArea.Location = new System.Drawing.Point(0, 40);
            this.profPanel.WorkingArea.Name = "WorkingArea";
            this.profPanel.WorkingArea.RightBottomImage = null;
            this.profPanel.WorkingArea.Size = new System.Drawing.Size(1115, 155);
            this.profPanel.WorkingArea.TabIndex = 2;
            this.profPanel.HeaderClick += new System.EventHandler(this.profPanel_HeaderClick);
            // 
            // printerIconControl4
            // 
            this.printerIconControl4.Activated = RalriFen.view.utils.ActivateType.NoActivation;
            this.printerIconControl4.BackColor = System.Drawing.Color.Transparent;
            this.printerIconControl4.Location = new System.Drawing.Point(410, 17);
            this.printerIconControl4.Name = "printerIconControl4";
            this.printerIconControl4.PrinterType = RalriFen.view.utils.PrinterType.DesignerXLPro;
            this.printerIconControl4.Selected = false;
            this.printerIconControl4.ShowActivateState = false;
            this.printerIconControl4.Size = new System.Drawing.Size(126, 120);
            this.printerIconControl4.TabIndex = 3;
            this.printerIconControl4.Click += new System.EventHandler(this.printerIconControls_Click);
            this.printerIconControl4.DoubleClick += new System.EventHandler(this.printerIconControls_DoubleClick);
            // 
            // printerIconControl3
            // 
            this.printerIconControl3.Activated = RalriFen.view.utils.ActivateType.NoActivation;
            this.printerIconControl3.BackColor = System.Drawing.Color.Transparent;
            this.printerIconControl3.Location = new System.Drawing.Point(278, 17);
            this.printerIconControl3.Name = "printerIconControl3";
            this.printerIconControl3.PrinterType = RalriFen.view.utils.PrinterType.DesignerXL;
            this.printerIconControl3.Selected = false;
            this.printerIconControl3.ShowActivateState = false;
            this.printerIconControl3.Size = new System.Drawing.Size(126, 120);
            this.printerIconControl3.TabIndex = 2;
            this.printerIconControl3.Click += new System.EventHandler(this.printerIconControls_Click);
            this.printerIconControl3.DoubleClick += new System.EventHandler(this.printerIconControls_DoubleClick);
            // 
            // printerIconControl2
            // 
            this.printerIconControl2.Activated = RalriFen.view.utils.ActivateType.NoActivation;
            this.printerIconControl2.BackColor = System.Drawing.Color.Transparent;
            this.printerIconControl2.Location = new System.Drawing.Point(146, 17);
            this.printerIconControl2.Name = "printerIconControl2";
            this.printerIconControl2.PrinterType = RalriFen.view.utils.PrinterType.DesignerXPro;
            this.printerIconControl2.Selected = false;
            this.printerIconControl2.ShowActivateState = false;
            this.printerIconControl2.Size = new System.Drawing.Size(126, 120);
            this.printerIconControl2.TabIndex = 1;
            this.printerIconControl2.Click += new System.EventHandler(this.printerIconControls_Click);
            this.printerIconControl2.DoubleClick += new System.EventHandler(this.printerIconControls_DoubleClick);
            // 
            // printerIconControl1
            // 
            this.printerIconControl1.Activated = RalriFen.view.utils.ActivateType.NoActivation;
            this.printerIconControl1.BackColor = System.Drawing.Color.Transparent;
            this.printerIconControl1.Location = new System.Drawing.Point(14, 17);
            this.printerIconControl1.Name = "printerIconControl1";
            this.printerIconControl1.PrinterType = RalriFen.view.utils.PrinterType.DesignerX;
            this.printerIconControl1.Selected = false;
            this.printerIconControl1.ShowActivateState = false;
            this.printerIconControl1.Size = new System.Drawing.Size(126, 120);
            this.printerIconControl1.TabIndex = 0;
            this.printerIconControl1.Click += new System.EventHandler(this.printerIconControls_Click);
            this.printerIconControl1.DoubleClick += new System.EventHandler(this.printerIconControls_DoubleClick);
            // 
            // printersPanel
            // 
            this.printersPanel.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.printersPanel.BackColor = System.Drawing.Color.Transparent;
            this.printersPanel.BottomImage = global::RalriFen.Properties.Resources._23_fon_niz;
            this.printersPanel.CenterImage = global::RalriFen.Properties.Resources._22_fon_centr;
            this.printersPanel.Location = new System.Drawing.Point(93, 39);
            this.printersPanel.Name = "printersPanel";
            this.printersPanel.Size = new System.Drawing.Size(1115, 165);
            this.printersPanel.TabIndex = 28;
            this.printersPanel.TopImage = global::RalriFen.Properties.Resources._21_fon_verh;
            // 
            // printersPanel.WorkingArea
            // 
            this.printersPanel.WorkingArea.BackgroundImage = global::RalriFen.Properties.Resources._22_fon_centr;
            this.printersPanel.WorkingArea.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.printersPanel.WorkingArea.Dock = System.Windows.Forms.DockStyle.Fill;
            this.printersPanel.WorkingArea.DoubleBuffer = true;
            this.printersPanel.WorkingArea.IsMyBackgroundDraw = false;
            this.printersPanel.WorkingArea.LeftBottomImage = null;
            this.printersPanel.WorkingArea.Location = new System.Drawing.Point(0, 5);
            this.printersPanel.WorkingArea.Name = "WorkingArea";
            this.printersPanel.WorkingArea.RightBottomImage = null;
            this.printersPanel.WorkingArea.Size = new System.Drawing.Size(1115, 155);
            this.printersPanel.WorkingArea.TabIndex = 2;
            // 
            // PrintersSettingsUC
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.Color.White;
            this.Controls.Add(this.printersPanel);
            this.Controls.Add(this.containerPanel);
            this.Controls.Add(this.tourButton);
            this.Controls.Add(this.activationReqButton);
            this.Controls.Add(this.deleteButton);
            this.Controls.Add(this.addButton);
            this.Controls.Add(this.usedPrintersLabel);
            this.DoubleBuffered = true;
            this.Name = "PrintersSettingsUC";
            this.Size = new System.Drawing.Size(1300, 620);
            this.containerPanel.ResumeLayout(false);
            this.archPanel.WorkingArea.ResumeLayout(false);
            this.archPanel.ResumeLayout(false);
            this.eduPanel.WorkingArea.ResumeLayout(false);
            this.eduPanel.ResumeLayout(false);
            this.profPanel.WorkingArea.ResumeLayout(false);
            this.profPanel.ResumeLayout(false);
            this.printersPanel.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion

        private Label usedPrintersLabel;
        private ButtonWithCustomAlignmentClass deleteButton;
        private ButtonWithCustomAlignmentClass addButton;
        private ComplexButtonControl tourButton;
        private ComplexButtonControl activationReqButton;
        private PanelWithDoubleBuffer containerPanel;
        private PrinterPanelControl archPanel;
        private PrinterIconControl printerIconControl7;
        private PrinterIconControl printerIconControl6;
        private PrinterPanelControl eduPanel;
        private PrinterIconControl printerIconControl5;
        private PrinterPanelControl profPanel;
        private PrinterIconControl printerIconControl4;
        private PrinterIconControl printerIconControl3;
        private PrinterIconControl printerIconControl2;
        private PrinterIconControl printerIconControl1;
        private Background printersPanel;
    }
}
