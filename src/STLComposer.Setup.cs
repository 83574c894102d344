using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using LidorSystems.IntegralUI.Lists;
using RalriFen.model;
using RalriFen.view.utils;

namespace RalriFen.view
{
    public partial class STLComposer : UserControl
    {
        #region Designer fields
        private System.ComponentModel.IContainer components = null;
        private OpenFileDialog openFileSTL;
        private SaveFileDialog saveSTL;
        private ContextMenuStrip ClearTableСontextMenu;
        private ToolStripMenuItem clearAll;
        private ImageList imageList1;
        private System.Windows.Forms.Timer mainTimer;
        private ToolTip toolTip1;
        private ContextMenuStrip nodeContextMenu;
        private ToolStripMenuItem saveModel;
        private ToolStripMenuItem clearAllMenuItem;
        private PanelWithDoubleBuffer panelControls;
        private PanelWithDoubleBuffer panelWithDoubleBuffer1;
        public OvalPictureBox screenShot;
        private Label objectDimLabel;
        private TableLayoutPanel tableLayoutPanel4;
        private Label sh;
        private Label g;
        private Label v;
        private TableLayoutPanel tableLayoutPanel2;
        private ButtonWithCustomAlignmentClass buttonAddSTL;
        private ButtonWithCustomAlignmentClass buttonSave;
        private PanelWithDoubleBuffer panelWithDoubleBuffer4;
        private PanelWithDoubleBuffer panelWithDoubleBuffer5;
        public ButtonWithCustomAlignmentClass cancelButton;
        public ButtonWithCustomAlignmentClass buttonSlice;
        private TableLayoutPanel tableLayoutPanel1;
        private ButtonWithCustomAlignmentClass buttonLand;
        private ButtonWithCustomAlignmentClass buttonCenter;
        private ButtonWithCustomAlignmentClass buttonCopyObjects;
        private ButtonWithCustomAlignmentClass buttonAutoplace;
        private ButtonWithCustomAlignmentClass rotate_button;
        private ButtonWithCustomAlignmentClass scale_button;
        private Label filesListLabel;
        private PictureBox pictureBox2;
        private PictureBox pictureBox1;
        private Label projectLabel;
        public TreeListView treeSTLObjects;
        private TextBox projectNameTextBox;
        private PanelWithDoubleBuffer panelWithDoubleBuffer3;
        private PanelWithDoubleBuffer panelWithDoubleBuffer2;
        private System.Windows.Forms.Timer cancelButtonTimer;
        #endregion

        /// <summary> The models on the plate, drawn by the 3D view in model mode </summary>
        public ThreeDView cont;
        public bool autosizeFailed = false;
        /// <summary> The plate thumbnail handed to the task </summary>
        public Image ModelView;

        // State of the open rotate/scale dialog, kept for its close handler.
        private STL stl;
        private float x, y, z, xPos, yPos, zPos;
        private MoveSTLMemento msm;
        private bool canUseMoveHistory = false;
        private bool inRecheckFiles = false;
        private int oldModelsCount = 0;
        private bool scrollBarVisible = false;
        private TreeListViewSubItem imageSubItem, selectedSubItem;
        private ToolTip tt;
        private string toolTipText;
        private Point toolTipLocation;
        private BackgroundWorker model_loader, model_saver;

        public STLComposer()
        {
            InitializeComponent();
            // The Designer's image list has no stream: 0 left active, 1 left inactive, 2 right
            // active, 3 right inactive, 4 no choice (one-nozzle printers).
            Size iconSize = imageList1.ImageSize;
            imageList1.Images.Add(NozzleIcon(iconSize, Main.threeDSettings.filament.BackColor, true));
            imageList1.Images.Add(NozzleIcon(iconSize, Main.threeDSettings.filament.BackColor, false));
            imageList1.Images.Add(NozzleIcon(iconSize, Main.threeDSettings.filament2.BackColor, true));
            imageList1.Images.Add(NozzleIcon(iconSize, Main.threeDSettings.filament2.BackColor, false));
            imageList1.Images.Add(new Bitmap(iconSize.Width, iconSize.Height));

            cont = new ThreeDView();

            model_loader = new BackgroundWorker();
            model_loader.WorkerReportsProgress = true;
            model_loader.DoWork += new DoWorkEventHandler(model_loader_DoWork);
            model_loader.ProgressChanged += new ProgressChangedEventHandler(model_loader_ProgressChanged);
            model_loader.RunWorkerCompleted += new RunWorkerCompletedEventHandler(model_loader_RunWorkerCompleted);

            model_saver = new BackgroundWorker();
            model_saver.WorkerReportsProgress = true;
            model_saver.DoWork += new DoWorkEventHandler(model_saver_DoWork);
            model_saver.ProgressChanged += new ProgressChangedEventHandler(model_saver_ProgressChanged);
            model_saver.RunWorkerCompleted += new RunWorkerCompletedEventHandler(model_saver_RunWorkerCompleted);

            Main.main.threedview.eventObjectSelected += new onObjectSelected(objectSelected);
            Main.main.threedview.eventObjectMoved += new onObjectMoved(objectMoved);

            cancelButton.Visible = false;
            updateEnabled();
        }

        /// <summary> A nozzle icon: filled in the filament colour when active, outlined when not </summary>
        private static Bitmap NozzleIcon(Size size, Color c, bool active)
        {
            Bitmap bmp = new Bitmap(size.Width, size.Height);
            using (Graphics gr = Graphics.FromImage(bmp))
            {
                Rectangle r = new Rectangle(1, 3, size.Width - 3, size.Height - 7);
                if (active)
                {
                    using (SolidBrush b = new SolidBrush(c)) gr.FillEllipse(b, r);
                }
                using (Pen p = new Pen(active ? Color.FromArgb(62, 62, 62) : Color.Silver)) gr.DrawEllipse(p, r);
            }
            return bmp;
        }

        private static bool IsDesignerFamily()
        {
            PrinterType t = ((PrinterItem)Main.main.printerTypeCombo.SelectedItem).Type;
            return t == PrinterType.Designer || t == PrinterType.DesignerClassic || t == PrinterType.DesignerX || t == PrinterType.DesignerXL;
        }

        private static string ImgContent(int index)
        {
            return "<div><table><tr height=\"48\" valign=\"center\"><td><img index=\"" + index + "\"></img></td></tr></table></div>";
        }

        /// <summary>
        /// Adds a row for the model: name, the icons of nozzle 1 and 2 and the delete cross, with
        /// a child row per surface when the model has several.
        /// </summary>
        public TreeListViewNode AddSTLToTreeListView(STL model)
        {
            TreeListViewNode node = new TreeListViewNode();
            node.Tag = model;
            model.node = node;
            node.ContextMenu = nodeContextMenu;

            int left = 4, right = 4;
            if (!IsDesignerFamily())
            {
                switch (model.extruder_map[0])
                {
                    case 2: left = 1; right = 2; break;
                    case 3: left = 0; right = 2; break;
                    default: left = 0; right = 3; break;
                }
            }
            TreeListViewSubItem subItem = new TreeListViewSubItem();
            subItem.Text = model.name;
            subItem.Tag = model.name;
            node.SubItems.Add(subItem);

            subItem = new TreeListViewSubItem();
            subItem.Content = ImgContent(left);
            subItem.Value = left;
            if (left != 4) subItem.Tag = "Объект будет напечатан первым (левым) соплом.";
            node.SubItems.Add(subItem);

            subItem = new TreeListViewSubItem();
            subItem.Content = ImgContent(right);
            subItem.Value = right;
            if (right != 4) subItem.Tag = "Объект будет напечатан вторым (правым) соплом. Рекомендуется для растворимых и легоотделяемых поддержек.";
            node.SubItems.Add(subItem);

            subItem = new TreeListViewSubItem();
            subItem.Image = Properties.Resources._28_Menu_krestik;
            node.SubItems.Add(subItem);

            if (model.nShells > 1)
            {
                AddShellsToNode(node, model);
            }
            treeSTLObjects.Nodes.Add(node);
            return node;
        }

        /// <summary>
        /// Enables the model actions when a row is selected and the plate actions when there are
        /// models.
        /// </summary>
        public void updateEnabled()
        {
            bool selected = treeSTLObjects.SelectedNode != null;
            bool any = treeSTLObjects.Nodes.Count > 0;
            rotate_button.Enabled = selected;
            scale_button.Enabled = selected;
            buttonCopyObjects.Enabled = selected;
            buttonCenter.Enabled = selected;
            buttonLand.Enabled = selected;
            buttonSave.Enabled = any;
            buttonAutoplace.Enabled = any;
            buttonSlice.Enabled = any;
        }

        /// <summary> Shows the X, Y and Z extents of the selected model </summary>
        public void UpdateSTLDimensions()
        {
            STL model = treeSTLObjects.SelectedNode == null ? null : treeSTLObjects.SelectedNode.Tag as STL;
            if (model == null || model.list == null || model.list.Count == 0)
            {
                sh.Text = "Ширина:";
                g.Text = "Глубина:";
                v.Text = "Высота:";
                return;
            }
            sh.Text = String.Format(Main.main.provider, "Ширина: {0:0.0}", model.xMax - model.xMin);
            g.Text = String.Format(Main.main.provider, "Глубина: {0:0.0}", model.yMax - model.yMin);
            v.Text = String.Format(Main.main.provider, "Высота: {0:0.0}", model.zMax - model.zMin);
        }

        /// <summary> Keeps the shadow directly under the transformation dialog </summary>
        private void StlForm_Move(object sender, EventArgs e)
        {
            Form stc = Main.main.stcForm;
            Form shadow = Main.main.shadowForm;
            if (stc == null || shadow == null) return;
            if (sender == stc)
                shadow.Location = new Point(stc.Left - Main.main.up_panel.Location.X, stc.Top + stc.Height);
            else
                stc.Location = new Point(shadow.Left + Main.main.up_panel.Location.X, shadow.Top - stc.Height);
        }

        #region model_loader
        private void model_loader_DoWork(object sender, DoWorkEventArgs e)
        {
            BackgroundWorker bw = (BackgroundWorker)sender;
            ModelLoadParams prms = (ModelLoadParams)e.Argument;
            string ext = Path.GetExtension(prms.fileName).ToLower();
            if (ext == ".amf")
                importAMF_list(prms.fileName, prms.printerType, bw);
            else if (ext == ".obj")
                importObj_list(prms.fileName, bw);
            else if (ext == ".3ds")
                import3Ds_list(prms.fileName, bw);
            else
                importSTL_list(prms.fileName, bw);
        }

        /// <summary>
        /// 252/253 bring a text, 254 an error text, 255 the loaded models, other values percent.
        /// </summary>
        private void model_loader_ProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            switch (e.ProgressPercentage)
            {
                case 252:
                case 253:
                    Main.main.animatedPP.SetInfoLabelText((string)e.UserState, ProgressID.MODEL_FILE_READ);
                    break;
                case 254:
                    Main.main.animatedPP.HideInfoText(ProgressID.MODEL_FILE_READ);
                    MessageBox.Show((string)e.UserState, Trans.T("MB_ERROR_CAPTION"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                    break;
                case 255:
                    Main.main.animatedPP.HideInfoText(ProgressID.MODEL_FILE_READ);
                    AddLoadedModels(e.UserState as List<STL>);
                    break;
                default:
                    Main.main.animatedPP.SetInfoProgress(e.ProgressPercentage, ProgressID.MODEL_FILE_READ);
                    break;
            }
        }

        private void AddLoadedModels(List<STL> models)
        {
            if (models == null || models.Count == 0) return;
            CoolFormPrinterSettings ps = Main.printerSettings;
            foreach (STL model in models)
            {
                model.ForceViewRegeneration();
                model.Center(ps.BedLeft + ps.PrintAreaWidth / 2, ps.BedFront + ps.PrintAreaDepth / 2);
                TreeListViewNode node = AddSTLToTreeListView(model);
                cont.models.AddLast(model);
                Main.main.history.Do(new AddSTLMemento());
                updateSTLState(model);
                treeSTLObjects.SelectedNode = node;
            }
            autosizeFailed = false;
            if (treeSTLObjects.Nodes.Count > 1)
            {
                Autoposition();
            }
            updateEnabled();
            UpdateSTLDimensions();
            Main.main.threedview.UpdateChanges();
            Main.main.threedview.PrepareScreenShotView();
        }

        private void model_loader_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            if (e.Error != null)
            {
                Main.main.animatedPP.HideInfoText(ProgressID.MODEL_FILE_READ);
                MessageBox.Show(Trans.T("MB_MODEL_LOAD_ERROR") + "\n" + e.Error.Message, Trans.T("MB_ERROR_CAPTION"), MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
        #endregion

        #region model_saver
        private void model_saver_DoWork(object sender, DoWorkEventArgs e)
        {
            saveSTLforCura((BackgroundWorker)sender);
        }

        /// <summary> 253 brings a text, 255 the STLInfo of the written files, other values percent </summary>
        private void model_saver_ProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            switch (e.ProgressPercentage)
            {
                case 253:
                    Main.main.animatedPP.SetInfoLabelText((string)e.UserState, ProgressID.MODEL_FILE_WRITE);
                    break;
                case 255:
                    Main.main.animatedPP.HideInfoText(ProgressID.MODEL_FILE_WRITE);
                    OpenSliceForm(e.UserState as STLInfo);
                    break;
                default:
                    Main.main.animatedPP.SetInfoProgress(e.ProgressPercentage, ProgressID.MODEL_FILE_WRITE);
                    break;
            }
        }

        private void model_saver_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            if (e.Error != null)
            {
                Main.main.animatedPP.HideInfoText(ProgressID.MODEL_FILE_WRITE);
                MessageBox.Show(e.Error.Message, Trans.T("MB_ERROR_CAPTION"), MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
        #endregion
    }
}
