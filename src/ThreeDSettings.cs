using System;
using System.Drawing;
using System.Windows.Forms;
using RalriFen.model;

namespace RalriFen.view
{
    /// <summary>
    /// The 3D viewer configuration (Main.threeDSettings): how models are drawn and the colours of
    /// the two filaments. A click on a colour opens the colour dialog.
    /// </summary>
    public class ThreeDSettings : Form
    {
        /// <summary> 2 = vertex buffers, the only method STL draws </summary>
        public int drawMethod = 2;
        public Panel filament;
        public Panel filament2;

        public ThreeDSettings()
        {
            Text = "3D";
            FormBorderStyle = FormBorderStyle.FixedToolWindow;
            StartPosition = FormStartPosition.CenterParent;
            ClientSize = new Size(220, 90);
            filament = AddColor("1", Color.FromArgb(255, 140, 30), 10);
            filament2 = AddColor("2", Color.FromArgb(70, 150, 240), 50);
        }

        private Panel AddColor(string name, Color color, int top)
        {
            Label label = new Label();
            label.Text = Trans.T("L_TASK_NOZZLE" + name);
            label.SetBounds(10, top + 6, 120, 20);
            Panel panel = new Panel();
            panel.BackColor = color;
            panel.BorderStyle = BorderStyle.FixedSingle;
            panel.SetBounds(140, top, 60, 30);
            panel.Cursor = Cursors.Hand;
            panel.Click += new EventHandler(color_Click);
            Controls.Add(label);
            Controls.Add(panel);
            return panel;
        }

        private void color_Click(object sender, EventArgs e)
        {
            Panel panel = (Panel)sender;
            using (ColorDialog dlg = new ColorDialog())
            {
                dlg.Color = panel.BackColor;
                if (dlg.ShowDialog(this) != DialogResult.OK) return;
                panel.BackColor = dlg.Color;
            }
            // The model colours are baked into the vertex buffers, so every model is rebuilt.
            if (Main.main != null && Main.main.threedview != null)
            {
                Main.main.threedview.updateCuts = true;
                Main.main.threedview.UpdateChanges();
            }
        }
    }
}
