using System;
using System.Drawing;
using System.Windows.Forms;

namespace RalriFen.view.utils
{
    /// <summary>
    /// Base of the program's dialogs: a borderless form with a thin frame and a caption strip
    /// showing Caption; the strip drags the form. The dialogs put their content into main_panel,
    /// which fills the form below the strip.
    /// </summary>
    public class ChildFormClass : Form
    {
        private const int CaptionHeight = 42;
        private const int FrameWidth = 5;

        protected Panel main_panel;

        private string _caption = String.Empty;
        private Point dragStart;
        private bool dragging;

        public ChildFormClass()
        {
            SetStyle(ControlStyles.OptimizedDoubleBuffer | ControlStyles.AllPaintingInWmPaint | ControlStyles.ResizeRedraw, true);
            FormBorderStyle = FormBorderStyle.None;
            Padding = new Padding(FrameWidth, CaptionHeight, FrameWidth, FrameWidth);
            BackColor = Color.FromArgb(230, 230, 230);

            PanelWithDoubleBuffer panel = new PanelWithDoubleBuffer();
            panel.DoubleBuffer = true;
            panel.BackColor = Color.White;
            panel.Dock = DockStyle.Fill;
            panel.Name = "main_panel";
            main_panel = panel;
            Controls.Add(main_panel);
        }

        public string Caption
        {
            get { return _caption; }
            set
            {
                _caption = value ?? String.Empty;
                Text = _caption;
                Invalidate(new Rectangle(0, 0, ClientSize.Width, CaptionHeight));
            }
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            Graphics g = e.Graphics;
            using (Font font = new Font("Arial", 16F, FontStyle.Bold, GraphicsUnit.Pixel))
            {
                Rectangle strip = new Rectangle(FrameWidth + 10, 0, ClientSize.Width - 2 * FrameWidth - 20, CaptionHeight);
                TextRenderer.DrawText(g, _caption, font, strip, Color.FromArgb(62, 62, 62),
                    TextFormatFlags.Left | TextFormatFlags.VerticalCenter | TextFormatFlags.EndEllipsis | TextFormatFlags.NoPrefix);
            }
            using (Pen frame = new Pen(Color.FromArgb(160, 160, 160)))
            {
                g.DrawRectangle(frame, 0, 0, ClientSize.Width - 1, ClientSize.Height - 1);
            }
        }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            base.OnMouseDown(e);
            if (e.Button == MouseButtons.Left && e.Y < CaptionHeight)
            {
                dragging = true;
                dragStart = e.Location;
            }
        }

        protected override void OnMouseMove(MouseEventArgs e)
        {
            base.OnMouseMove(e);
            if (dragging)
            {
                Location = new Point(Location.X + e.X - dragStart.X, Location.Y + e.Y - dragStart.Y);
            }
        }

        protected override void OnMouseUp(MouseEventArgs e)
        {
            base.OnMouseUp(e);
            dragging = false;
        }
    }
}
