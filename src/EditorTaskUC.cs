using System.Drawing;
using System.Windows.Forms;

namespace RalriFen.view
{
    /// <summary>
    /// The editor's "Task" pane: the parameter tree of the loaded task, which
    /// RepetierEditor.SetLines fills.
    /// </summary>
    public class EditorTaskUC : UserControl
    {
        public TreeView ParamsTree;

        public EditorTaskUC()
        {
            InitializeComponent();
        }

        private void InitializeComponent()
        {
            this.ParamsTree = new System.Windows.Forms.TreeView();
            this.SuspendLayout();
            // 
            // ParamsTree
            // 
            this.ParamsTree.BackColor = System.Drawing.Color.Gainsboro;
            this.ParamsTree.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.ParamsTree.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ParamsTree.Font = new System.Drawing.Font("Trebuchet MS", 9F);
            this.ParamsTree.ForeColor = System.Drawing.Color.FromArgb(62, 62, 62);
            this.ParamsTree.Name = "ParamsTree";
            this.ParamsTree.ShowLines = false;
            // 
            // EditorTaskUC
            // 
            this.BackColor = System.Drawing.Color.Gainsboro;
            this.Controls.Add(this.ParamsTree);
            this.Name = "EditorTaskUC";
            this.Size = new System.Drawing.Size(339, 350);
            this.ResumeLayout(false);
        }

        /// <summary>
        /// The tree's texts are built translated by SetLines; the pane has no text of its own.
        /// </summary>
        public void translate()
        {
        }
    }
}
