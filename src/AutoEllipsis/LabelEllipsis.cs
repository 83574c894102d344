/*
 * Draws a Label's text shortened with "..." when it is wider than the client area. The
 * AutoEllipsis property hides Label's own one and holds EllipsisFormat flags; setting it repaints.
 * OnPaint hands the text, the width inside Padding and the flags to Compact, then draws the result
 * with TextRenderer using the alignment taken from TextAlign. OnResize repaints, so the shortening
 * is worked out again for every new width.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace AutoEllipsis {
  /// <summary>
  /// Label that shortens a text too wide for it with "...": at the end, the start or in the
  /// middle (AutoEllipsis). With Path the file name at the end is kept whole; with Word only
  /// whole words are cut.
  /// </summary>
  public class LabelEllipsis : Label {
    private const string EllipsisChars = "...";
    private EllipsisFormat _ellipsis = EllipsisFormat.None;

    public new EllipsisFormat AutoEllipsis {
      get { return _ellipsis; }
      // Invalidate makes OnPaint run again with the new mode.
      set { _ellipsis = value; Invalidate(); }
    }

    /// <summary>
    /// The text as shown in the given width.
    /// </summary>
    private static string Compact(string text, Graphics g, int width, Font font, EllipsisFormat options) {
      // Text is left alone when it is empty, or when no position bits (the Middle mask) and
      // neither Path nor Word are set.
      if (String.IsNullOrEmpty(text) || (options & EllipsisFormat.Middle) == 0 && (options & (EllipsisFormat.Path | EllipsisFormat.Word)) == 0)
        return text;
      // The same flags are used for drawing in OnPaint, so a measured width matches what is drawn.
      TextFormatFlags flags = TextFormatFlags.NoPadding | TextFormatFlags.NoPrefix | TextFormatFlags.SingleLine;
      // Text that already fits is drawn unchanged.
      if (TextRenderer.MeasureText(g, text, font, Size.Empty, flags).Width <= width)
        return text;

      // With Path the file name stays whole and only the folder part is shortened.
      string head = text, tail = String.Empty;
      if ((options & EllipsisFormat.Path) != 0) {
        int slash = text.LastIndexOfAny(new char[] { '\\', '/' });
        if (slash >= 0) {
          head = text.Substring(0, slash);
          // The tail keeps the separator: "C:\dir\file.txt" splits into "C:\dir" and "\file.txt".
          tail = text.Substring(slash);
        }
      }
      EllipsisFormat where = options & EllipsisFormat.Middle;
      // The position bits choose the cut; with none set, for example Path or Word alone, the text
      // is cut at the end.
      if (where == EllipsisFormat.None)
        where = EllipsisFormat.End;
      bool words = (options & EllipsisFormat.Word) != 0;

      // Fallback when no kept length fits: only the ellipsis and the file name, returned even if
      // still too wide.
      string best = EllipsisChars + tail;
      // Tries ever shorter kept parts of the head, longest first, and the first candidate that
      // fits wins.
      for (int keep = head.Length - 1; keep > 0; keep--) {
        int front, back;
        if (where == EllipsisFormat.End) { front = keep; back = 0; }
        else if (where == EllipsisFormat.Start) { front = 0; back = keep; }
        else { front = (keep + 1) / 2; back = keep / 2; }
        string left = head.Substring(0, front), right = head.Substring(head.Length - back);
        // A cut inside a word drops the partial word: "one two three" cut at the end with keep 6
        // gives "one tw", which becomes "one" and so "one...". If there is no space, that side
        // becomes empty.
        if (words) {
          // Cut back to the last whole word on each side.
          if (front > 0 && front < head.Length && !Char.IsWhiteSpace(head[front])) {
            int sp = left.LastIndexOf(' ');
            left = sp >= 0 ? left.Substring(0, sp) : String.Empty;
          }
          if (back > 0 && back < head.Length && !Char.IsWhiteSpace(head[head.Length - back - 1])) {
            int sp = right.IndexOf(' ');
            right = sp >= 0 ? right.Substring(sp) : String.Empty;
          }
        }
        string candidate = left + EllipsisChars + right + tail;
        if (TextRenderer.MeasureText(g, candidate, font, Size.Empty, flags).Width <= width) {
          best = candidate;
          break;
        }
      }
      return best;
    }

    protected override void OnPaint(PaintEventArgs e) {
      if (_ellipsis == EllipsisFormat.None) {
        base.OnPaint(e);
        return;
      }
      // The drawing area is the client area inside Padding, and its width is the limit for
      // Compact.
      Rectangle rc = new Rectangle(Padding.Left, Padding.Top, ClientSize.Width - Padding.Horizontal, ClientSize.Height - Padding.Vertical);
      string shown = Compact(Text, e.Graphics, rc.Width, Font, _ellipsis);
      TextFormatFlags flags = TextFormatFlags.NoPadding | TextFormatFlags.NoPrefix | TextFormatFlags.SingleLine;
      switch (TextAlign) {
        case ContentAlignment.TopLeft: flags |= TextFormatFlags.Top | TextFormatFlags.Left; break;
        case ContentAlignment.TopCenter: flags |= TextFormatFlags.Top | TextFormatFlags.HorizontalCenter; break;
        case ContentAlignment.TopRight: flags |= TextFormatFlags.Top | TextFormatFlags.Right; break;
        case ContentAlignment.MiddleLeft: flags |= TextFormatFlags.VerticalCenter | TextFormatFlags.Left; break;
        case ContentAlignment.MiddleCenter: flags |= TextFormatFlags.VerticalCenter | TextFormatFlags.HorizontalCenter; break;
        case ContentAlignment.MiddleRight: flags |= TextFormatFlags.VerticalCenter | TextFormatFlags.Right; break;
        case ContentAlignment.BottomLeft: flags |= TextFormatFlags.Bottom | TextFormatFlags.Left; break;
        case ContentAlignment.BottomCenter: flags |= TextFormatFlags.Bottom | TextFormatFlags.HorizontalCenter; break;
        // The default covers BottomRight, the last ContentAlignment value.
        default: flags |= TextFormatFlags.Bottom | TextFormatFlags.Right; break;
      }
      // A disabled label is drawn in the system grey text colour.
      TextRenderer.DrawText(e.Graphics, shown, Font, rc, Enabled ? ForeColor : SystemColors.GrayText, flags);
    }

    protected override void OnResize(EventArgs e) {
      base.OnResize(e);
      // The shortened text depends on the width, so every resize repaints.
      Invalidate();
    }
  }
}
