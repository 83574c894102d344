/*
 * Extends FlowLayoutPanel so it can take focus and mouse input, draws double-buffered, and
 * repaints on every scroll. It also exposes which native scrollbars its window currently shows.
 * That state is re-read from the window style only on resize, and VisibleScrollbarsChanged fires
 * only when the new state differs from the last one.
 */
namespace RalriFen.view.utils {
	using System;
	using System.Windows.Forms;

	/// <summary>
	/// This is a custom FlowLayoutPanel that reports which of its
	/// scrollbars are visible.
	/// </summary>
	public class MyFlowLayoutPanel : FlowLayoutPanel {
		private ScrollBars _visibleScrollbars = ScrollBars.None;

		public MyFlowLayoutPanel() {
			base.SetStyle(ControlStyles.Selectable, true);
			base.SetStyle(ControlStyles.UserMouse, true);
            this.DoubleBuffered = true;
		}

        public event EventHandler VisibleScrollbarsChanged;

        protected override void OnScroll(ScrollEventArgs se) {
            this.Invalidate();
            base.OnScroll(se);
		}

		protected static ScrollBars GetVisibleScrollbars(Control ctl) {
			// Reads the style bits through GetWindowLong. Reading Handle creates the control's
			// window handle if it does not exist yet.
			int wndStyle = Win32.GetWindowLong(ctl.Handle, Win32.GWL_STYLE);
			bool horizontal = ((wndStyle & Win32.WS_HSCROLL) != 0);
			bool vertical = ((wndStyle & Win32.WS_VSCROLL) != 0);

			if (horizontal == true) {
				if (vertical == false)
					return ScrollBars.Horizontal;
				else
					return ScrollBars.Both;
			} else {
				if (vertical == false)
					return ScrollBars.None;
				else
					return ScrollBars.Vertical;
			}
		}

		public ScrollBars VisibleScrollbars {
			get { return _visibleScrollbars; }
			// Assigning the same value again raises no event.
			private set {
				if (_visibleScrollbars != value) {
					_visibleScrollbars = value;
					OnVisibleScrollbarsChanged(EventArgs.Empty);
				}
			}
		}

		protected virtual void OnVisibleScrollbarsChanged(EventArgs e) {
			if (VisibleScrollbarsChanged != null)
                VisibleScrollbarsChanged(this, e);
		}

		protected override void OnResize(EventArgs e) {
			base.OnResize(e);
			// Scrollbars that appear or vanish without a resize are not reported until the next
			// resize.
			VisibleScrollbars = GetVisibleScrollbars(this);
		}

	} // class

} // namespace
