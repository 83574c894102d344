/*
 * Holds the status, state, type, file and printer names, progress and connection flag read from a
 * PrinterNetControl when the object is built, in settable properties.
 */
using System;
using System.Windows.Forms;

namespace RalriFen.view.utils
{
	public class PrinterNetControlState
	{
		public NetPrinterStatus Status
    {
      get;
      set;
    }

    public NetPrinterState State
    {
      get;
      set;
    }

    public PrinterType Type
    {
      get;
      set;
    }

    public string FileName
    {
      get;
      set;
    }

    public string PrinterName
    {
      get;
      set;
    }

    public int Progress
    {
      get;
      set;
    }

    public bool ConnectionState
    {
      get;
      set;
    }

		/// <summary>
		/// Reads each value from pnc once, so pnc must not be null or the first read throws.
		/// </summary>
		public PrinterNetControlState(PrinterNetControl pnc)
		{
			Status = pnc.Status;
			State = pnc.State;
			Type = pnc.Type;
			FileName = pnc.FileName;
			PrinterName = pnc.PrinterName;
			Progress = pnc.Progress;
			ConnectionState = pnc.ConnectionState;
		}
	}
}
