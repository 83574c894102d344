/*
 * Imports user32 GetWindowLong and the constants needed to read a window's style and test its
 * scrollbar bits.
 */
namespace RalriFen.view.utils {
	
	using System;
	using System.Windows.Forms;
	using System.Runtime.InteropServices; //For DLL Libraries	

	public class Win32 {

		public const int GWL_STYLE = -16;
		public const int WS_VSCROLL = 0x00200000;
		public const int WS_HSCROLL = 0x00100000;

        [DllImport("user32.dll", SetLastError = true)]
		public static extern int GetWindowLong(IntPtr hWnd, int nIndex);

	} // class

} // namespace
