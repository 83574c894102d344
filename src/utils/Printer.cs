/*
 * Talks to one networked printer over a small UDP request/reply protocol and keeps the printer's
 * identity and nozzle settings in the Windows registry. Every public command builds an 8-byte
 * header in a fresh 1024-byte buffer and may add a payload after it. The header holds a byte-order
 * marker of 1, the command code, an extra parameter and the total length. The command then calls
 * SendRequest, which sends one datagram to UDPInformationPort and gathers the reply under a
 * receive timeout. Commands run one at a time per printer because each waits on requestSemaphore
 * and releases it in finally, and each retries up to UDPRetryCnt times. SaveParams and LoadParams
 * round-trip the descriptive fields through a registry subkey named by the MAC string, and
 * CopyFrom moves newly learned values into an existing object.
 */
using Microsoft.Win32;
using System;
using System.Linq;
using System.Threading.Tasks;
using RalriFen.view.utils;
using System.Windows.Forms;
using System.Collections.Generic;
using System.Net;

using RalriFen;
using System.Text;
using System.Threading;
using System.Net.Sockets;

namespace RalriFen.view.utils
{
  /// <summary>
  /// One instance per printer: it holds what the printer reported about itself plus a UI link. Its
  /// async methods are the only way the rest of the program sends commands to that printer.
  /// Instances are independent of each other, so commands to different printers can overlap while
  /// commands to the same printer queue on requestSemaphore.
  /// </summary>
  public class Printer : IDisposable
  {
    /// <summary>
    /// UI control bound to this printer, exposed through PrinterGUI; nothing in this class reads
    /// it, and CopyFrom leaves it alone.
    /// </summary>
    private PrinterNetControl printerGUI;

    /// <summary>
    /// Destination UDP port for every command sent by SendRequest.
    /// </summary>
    private static readonly int UDPInformationPort = 54321;
    /// <summary>
    /// Attempt count for each command's retry loop; with the do/while and pre-decrement used below,
    /// a value of 3 gives at most three sends (3 → send, 2 → send, 1 → send, 0 → stop).
    /// </summary>
    private static readonly int UDPRetryCnt = 3;
    /// <summary>
    /// Milliseconds SendRequest waits for each datagram of a reply before treating the exchange as
    /// timed out.
    /// </summary>
    private static readonly int UDPReceiveTimeout = 2000;
    /// <summary>
    /// Порт TFTP принтера, на который PrinterQueueItem отправляет файлы заданий: 69, если значение
    /// "TftpPort" ключа списка сетевых принтеров не задаёт другой (Main.UDPServerTimer_Tick).
    /// </summary>
    public static int TftpPort = 69;

    /// <summary>
    /// Persisted by SaveParams and restored by LoadParams, but deliberately not overwritten by
    /// CopyFrom, so a rediscovered printer keeps the user's on/off choice.
    /// </summary>
    public bool Enabled = false;

    public IPAddress IP;

    public byte HW_ver_low;
    public byte HW_ver_hi;
    public UInt16 FW_ver_low;
    public byte FW_ver_hi;
    public PrinterType Type;
    public string Name = String.Empty;
    public string Serial = String.Empty;
    public string MAC = String.Empty;
    public string Nozzle1Name = String.Empty;
    public byte Nozzle1Type = 0;
    public string Profile1Name = String.Empty;
    public string Nozzle2Name = String.Empty;
    public byte Nozzle2Type = 0;
    public string Profile2Name = String.Empty;
    /// <summary>
    /// Set by Search only after the printer acknowledged the start or stop request, so it tracks
    /// the last confirmed state rather than the last attempted one.
    /// </summary>
    public bool Searching = false;

    /// <summary>
    /// Parent registry key passed to the constructor; each printer lives in a subkey of it named by
    /// the MAC string.
    /// </summary>
    public RegistryKey RegPrinterKey;

    /// <summary>
    /// Set once by Dispose so repeat calls return at the first check.
    /// </summary>
    private bool disposed = false;

    /// <summary>
    /// Eight-entry lookup from a small index to a PrinterType; indexes 0 to 3 map to None, 4 to 7
    /// to the named models, and any index outside 0 to 7 throws IndexOutOfRangeException.
    /// </summary>
    public static PrinterType[] HW_to_type = { PrinterType.None,
                                             PrinterType.None,
                                             PrinterType.None,
                                             PrinterType.None,
                                             PrinterType.DesignerXPro,
                                             PrinterType.DesignerX,
                                             PrinterType.DesignerXL,
                                             PrinterType.DesignerXLPro};

    /// <summary>
    /// Plain get/set wrapper over printerGUI with no side effects.
    /// </summary>
    public PrinterNetControl PrinterGUI
    {
      set { printerGUI = value; }
      get { return printerGUI; }
    }

    /// <summary>
    /// Only records that disposal happened; it releases no socket or registry handle, since
    /// SendRequest closes its own UdpClient per call.
    /// </summary>
    public void Dispose()
    {
      if (disposed)
        return;
      disposed = true;
    }

    /// <summary>
    /// Keeps the parent registry key so SaveParams and LoadParams can open the per-printer subkey
    /// later; no other field is initialised here.
    /// </summary>
    public Printer(RegistryKey key)
    {
      RegPrinterKey = key;
    }

    /// <summary>
    /// Copy from Printer class to this class oject.
    /// </summary>
    /// <param name="copy"></param>
    public void CopyFrom(Printer copy)
    {
      // Enabled не копируется!
      this.IP = copy.IP;
      // Fields are copied by plain assignment, so the IPAddress and string references are shared
      // with the source. RegPrinterKey, Searching and the GUI link are also not copied, so the
      // target keeps its own registry location and UI binding.
      this.HW_ver_low = copy.HW_ver_low;
      this.HW_ver_hi = copy.HW_ver_hi;
      this.FW_ver_low = copy.FW_ver_low;
      this.FW_ver_hi = copy.FW_ver_hi;
      this.Type = copy.Type;
      this.Name = copy.Name;
      this.Serial = copy.Serial;
      this.MAC = copy.MAC;
      this.Nozzle1Name = copy.Nozzle1Name;
      this.Nozzle1Type = copy.Nozzle1Type;
      this.Profile1Name = copy.Profile1Name;
      this.Nozzle2Name = copy.Nozzle2Name;
      this.Nozzle2Type = copy.Nozzle2Type;
      this.Profile2Name = copy.Profile2Name;
    }

    /// <summary>
    /// Save params to registry.
    /// </summary>
    public void SaveParams(int index = -1)
    {
      // CreateSubKey opens the MAC-named subkey or creates it if absent, so calling this twice
      // overwrites the same values instead of adding a second entry; MAC should be set before
      // saving because it names the subkey.
      RegistryKey key = RegPrinterKey.CreateSubKey(MAC);

      // Index defaults to -1 when the caller gives no position; LoadParams returns this same value
      // so the caller can restore list order.
      key.SetValue("Index", index);
      key.SetValue("Enabled", Enabled);
      // The address is stored as text and parsed back by IPAddress.Parse in LoadParams, so IP must
      // be non-null here or ToString throws.
      key.SetValue("IP", IP.ToString());
      // Byte and UInt16 fields are widened to int so the registry stores them as DWORDs;
      // LoadParams unboxes them as int before narrowing, and that pairing must be kept.
      key.SetValue("HW_low", (int)HW_ver_low);
      key.SetValue("HW_hi", (int)HW_ver_hi);
      key.SetValue("FW_low", (int)FW_ver_low);
      key.SetValue("FW_hi", (int)FW_ver_hi);
      key.SetValue("Type", (int)Type);
      // Name and Serial are strings, so SetValue stores them as string values that LoadParams
      // casts straight back to String.
      key.SetValue("Name", Name);
      key.SetValue("Serial", Serial);
      // The registry names differ from the field names ("Nozzle1" for Nozzle1Name, "Filament1" for
      // Profile1Name, likewise for slot 2); LoadParams reads the same names, so renaming one side
      // breaks the round trip.
      key.SetValue("Nozzle1", Nozzle1Name);
      key.SetValue("Nozzle1Type", (int)Nozzle1Type);
      key.SetValue("Filament1", Profile1Name);
      key.SetValue("Nozzle2", Nozzle2Name);
      key.SetValue("Nozzle2Type", (int)Nozzle2Type);
      key.SetValue("Filament2", Profile2Name);
    }

    /// <summary>
    /// Load params from registry.
    /// </summary>
    public int LoadParams(string key)
    {
      // OpenSubKey returns null for a missing subkey, and the next GetValue call then throws;
      // nothing here catches it, so the caller sees the exception.
      RegistryKey regKey = RegPrinterKey.OpenSubKey(key);
      this.MAC = key;
      // Convert.ToBoolean handles the string form that SetValue writes for a bool, and the false
      // default covers entries saved without this value.
      this.Enabled = Convert.ToBoolean(regKey.GetValue("Enabled", false));
      IP = IPAddress.Parse((String)regKey.GetValue("IP", "192.168.1.1"));
      // The double cast (byte)(int) first unboxes the DWORD as int and then narrows it; a direct
      // (byte) cast of the boxed object would throw InvalidCastException.
      HW_ver_low = (byte)(int)regKey.GetValue("HW_low", 0);
      HW_ver_hi = (byte)(int)regKey.GetValue("HW_hi", 0);
      FW_ver_low = (UInt16)(int)regKey.GetValue("FW_low", 0);
      FW_ver_hi = (byte)(int)regKey.GetValue("FW_hi", 0);
      // The stored DWORD is unboxed straight to the enum, which works because the enum and the
      // stored value share int as their underlying type; a missing value defaults to DesignerXPro.
      Type = (PrinterType)regKey.GetValue("Type", PrinterType.DesignerXPro);
      Name = (String)regKey.GetValue("Name", String.Empty);
      Serial = (String)regKey.GetValue("Serial", String.Empty);
      Nozzle1Name = (String)regKey.GetValue("Nozzle1", String.Empty);
      Nozzle1Type = (byte)(int)regKey.GetValue("Nozzle1Type", 0);
      Profile1Name = (String)regKey.GetValue("Filament1", String.Empty);
      Nozzle2Name = (String)regKey.GetValue("Nozzle2", String.Empty);
      Nozzle2Type = (byte)(int)regKey.GetValue("Nozzle2Type", 0);
      Profile2Name = (String)regKey.GetValue("Filament2", String.Empty);

      // Returns the position saved by SaveParams, or -1 when no index was stored.
      return (int)regKey.GetValue("Index", -1);
    }

    /// <summary>
    /// One-slot gate shared by every public command on this instance. It keeps a second request
    /// from being sent before the first has finished its retries, so replies cannot be matched to
    /// the wrong command. It is not re-entrant: a command must not call another command while
    /// holding it.
    /// </summary>
    private System.Threading.SemaphoreSlim requestSemaphore = new System.Threading.SemaphoreSlim(1);
    /// <summary>
    /// Sends dataLength bytes of data as one datagram to this printer's IP and UDPInformationPort,
    /// then reads reply datagrams into a 2048-byte buffer until the declared length is reached, no
    /// more data is waiting, or a timeout occurs. It returns (true, buffer) when the last read
    /// succeeded, or (false, buffer) on a timeout or an oversized reply. It returns (false, null)
    /// if the send was short or anything threw. It never takes requestSemaphore itself; the public
    /// commands do that around it.
    /// </summary>
    private async Task<Tuple<Boolean, Byte[]>> SendRequest(IPAddress server, Byte[] data, Int32 dataLength)
    {
      Tuple<Boolean, Byte[]> answer = null;
      // A new socket per request gets a fresh ephemeral local port, so a late reply to an earlier
      // request cannot be read by this one; the finally block closes it on every path.
      UdpClient sender = new UdpClient();
      try
      {
        // The datagram always goes to the IP field of this instance.
        Task<Int32> saResult = sender.SendAsync(data, dataLength, new IPEndPoint(IP, UDPInformationPort));
        await saResult.ConfigureAwait(false);

        // A short send counts as failure with no buffer, and the callers' retry loops then try
        // again.
        if (saResult.Result == dataLength)
        {
          // Fixed-size accumulation buffer that is handed back untrimmed, so callers must use the
          // length in bytes 6 and 7 rather than the array length; bytes past the received data
          // stay zero.
          Byte[] myReadBuffer = new Byte[2048];

          Boolean result = false;
          Int32 offset = 0;
          // Each pass races one receive against a fresh delay of UDPReceiveTimeout, so the full
          // wait can exceed that value when several datagrams arrive.
          do
          {
            // A new receive is started on each pass; when the delay wins, the pending receive is
            // left to end when the socket closes in finally.
            Task<UdpReceiveResult> readTask = sender.ReceiveAsync();
            Task timeoutTask = Task.Delay(UDPReceiveTimeout);

            // ContinueWhenAny runs the lambda for whichever task finishes first, and its Boolean
            // result decides the loop: false for a timeout or overflow, true once a datagram has
            // been appended.
            result = await Task.Factory.ContinueWhenAny(new[] { readTask, timeoutTask }, completedTask =>
            {
              if (completedTask == timeoutTask)
                return false;
              // A datagram that would not fit in the space left is treated as failure rather than
              // copied partly. For example, after 2000 bytes, a 100-byte datagram exceeds the 48
              // free bytes and ends the read with false.
              if (readTask.Result.Buffer.Length > myReadBuffer.Length - offset)
                return false;
              readTask.Result.Buffer.CopyTo(myReadBuffer, offset);
              offset += readTask.Result.Buffer.Length;
              return true;
            }).ConfigureAwait(false);

            // More than 8 bytes must be held before bytes 6 and 7 can be trusted as the declared
            // length; with exactly 8 or fewer, the loop only goes on if more data is already
            // waiting.
            if ((result == true) && (offset > 8))
            {
              // The length is little-endian, with the low byte at 6. For example, bytes 0x57 and
              // 0x01 give 0x0157 = 343, the status reply size GetStatus expects. The length counts
              // the whole reply, header included.
              Int32 answerLength = (myReadBuffer[7] << 8) | myReadBuffer[6];
              if (offset >= answerLength)
                break;
            }
            else if (result == false)
              break; // Timeout!
            // The short pause gives further datagrams time to arrive before Available is tested.
            // The loop ends as soon as nothing is queued, so a reply whose next part comes later
            // than this still returns true with fewer bytes than declared.
            await Task.Delay(100).ConfigureAwait(false);
          } while (sender.Available > 0);

          // The flag reflects only the last read, so true means "something was received" and not
          // "the declared length was reached"; the callers' header and length checks decide the
          // rest.
          answer = new Tuple<Boolean, Byte[]>(result, myReadBuffer);
        }
        else
        {
          // Reached when SendAsync reported a different byte count than requested.
          answer = new Tuple<Boolean, Byte[]>(false, null);
        }

        // Returning from inside try still runs the finally block, so the socket is closed on this
        // path too.
        return answer;
      }
      catch
      {
        // Any exception from sending, receiving or copying becomes the same (false, null) as a
        // short send, so callers cannot tell the causes apart.
        answer = new Tuple<Boolean, Byte[]>(false, null);
      }
      finally
      {
        // Closing here also ends any receive still pending after a timeout.
        sender.Close();
      }

      return answer;
    }

    /// <summary>
    /// Asks for the status block (command 1) and returns the raw reply buffer. Item1 is true only
    /// for a reply whose command code is 1, byte-order marker is 1 and declared length is exactly
    /// 343. When a reply arrives but fails a check, Item1 is false and byte 0 of the returned
    /// buffer is overwritten with a code naming the failed check. When no reply arrives, Item2 is
    /// null.
    /// </summary>
    public async Task<Tuple<Boolean, Byte[]>> GetStatus()
    {
      Tuple<Boolean, Byte[]> answer = null;

      // Waiting asynchronously keeps the calling thread free; every exit path releases the slot in
      // finally.
      await requestSemaphore.WaitAsync().ConfigureAwait(false);
      try
      {
        // A new zeroed buffer per call; only the first 8 bytes are sent for this header-only
        // command.
        Byte[] sendBuff = new Byte[1024];

        // Make command.
        sendBuff[0] = 1;
        sendBuff[1] = 0;
        sendBuff[2] = 1;
        sendBuff[3] = 0;
        sendBuff[4] = 0;
        sendBuff[5] = 0;
        sendBuff[6] = 8;
        sendBuff[7] = 0;

        // Each attempt calls SendRequest again, which opens a new socket, and the loop stops at
        // the first attempt that passes all checks.
        Int32 errCnt = UDPRetryCnt;
        do
        {
          Task<Tuple<Boolean, Byte[]>> result = SendRequest(IP, sendBuff, 8);
          await result.ConfigureAwait(false);
          Boolean boolResult = false;
          Byte[] rcvBuff = null;

          // Both a true flag and a buffer are needed before parsing; otherwise rcvBuff stays null
          // and this attempt yields (false, null).
          if ((result.Result.Item1 == true) && (result.Result.Item2 != null))
          { // Received response
            rcvBuff = result.Result.Item2;

            // The buffer from SendRequest is always 2048 bytes, so this test passes for any
            // received reply. Short replies show up as zero fields and fail the checks below.
            if (rcvBuff.Length >= 8)
            {
              // Fields are read with the host's byte order, so on a little-endian machine they
              // match the little-endian layout the header builders write.
              UInt16 byteOrder = BitConverter.ToUInt16(rcvBuff, 0);
              UInt16 commandCode = BitConverter.ToUInt16(rcvBuff, 2);
              UInt16 dataLength = BitConverter.ToUInt16(rcvBuff, 6);

              // The checks run in a fixed order: command code, then byte-order marker, then
              // length. Only the first failing check leaves its code in byte 0.
              if (commandCode == 1)
              {
                if (byteOrder == 1)
                {
                  // 343 is the full reply size including the 8-byte header, the same value
                  // SendRequest read from bytes 6 and 7.
                  if (dataLength == 343)
                  {
                    boolResult = true;
                  }
                  else
                  {
                    // Codes 240 to 243 replace the byte-order marker in the returned buffer, so a
                    // caller can tell which check failed: 240 means too short, 241 a wrong
                    // command, 242 a wrong marker, 243 a wrong length.
                    rcvBuff[0] = 243; //Received uncorrect answer.
                    boolResult = false;
                  }
                }
                else
                {
                  rcvBuff[0] = 242; //Received uncorrect answer.
                  boolResult = false;
                }
              }
              else
              {
                rcvBuff[0] = 241; //Received uncorrect answer.
                boolResult = false;
              }
            }
            else
            {
              rcvBuff[0] = 240; //Received uncorrect answer.
              boolResult = false;
            }
          }

          // The answer is rebuilt on every attempt, so after the last failed attempt the caller
          // gets that attempt's buffer and failure code.
          answer = new Tuple<Boolean, Byte[]>(boolResult, rcvBuff);

          // A valid reply ends retrying at once; otherwise the pre-decrement allows UDPRetryCnt
          // attempts in total.
          if (answer.Item1)
            break;
        } while ((--errCnt) > 0);
      }
      catch
      {
        // An exception during parsing or sending gives (false, null) without further retries.
        answer = new Tuple<Boolean, Byte[]>(false, null);
      }
      finally
      {
        // Released in finally so a failed or thrown attempt cannot leave later commands waiting
        // forever.
        requestSemaphore.Release();
      }
      return answer;
    }

    /// <summary>
    /// Sends command 10 with no payload and reports whether any reply arrived; the reply content is
    /// not examined, so any datagram from the printer counts as success.
    /// </summary>
    public async Task<Boolean> Stop()
    {
      Boolean result = false;

      await requestSemaphore.WaitAsync().ConfigureAwait(false);
      try
      {
        Byte[] sendBuff = new Byte[1024];

        // Make command.
        sendBuff[0] = 1;
        sendBuff[1] = 0;
        // Only byte 2 differs between the header-only commands; bytes 6 and 7 give a total length
        // of 8.
        sendBuff[2] = 10;
        sendBuff[3] = 0;
        sendBuff[4] = 0;
        sendBuff[5] = 0;
        sendBuff[6] = 8;
        sendBuff[7] = 0;

        // Same three-attempt loop as GetStatus, ending at the first attempt SendRequest reports as
        // received.
        Int32 errCnt = UDPRetryCnt;
        do
        {
          Task<Tuple<Boolean, Byte[]>> srResult = SendRequest(IP, sendBuff, 8);
          await srResult.ConfigureAwait(false);

          // Only SendRequest's flag is used; the reply bytes are discarded.
          result = srResult.Result.Item1;
          if (result)
            break;
        } while ((--errCnt) > 0);
      }
      catch
      {
        result = false;
      }
      finally
      {
        requestSemaphore.Release();
      }
      return result;
    }

    /// <summary>
    /// Sends command 11 when resume is true and 9 when it is false. Like Stop, it counts any
    /// received reply as success without inspecting it.
    /// </summary>
    public async Task<Boolean> Pause(Boolean resume)
    {
      Boolean result = false;

      await requestSemaphore.WaitAsync().ConfigureAwait(false);
      try
      {
        Byte[] sendBuff = new Byte[1024];

        // Make command.
        sendBuff[0] = 1;
        sendBuff[1] = 0;
        // The single flag chooses the command code, so one method covers both directions; with
        // resume false the code is 9.
        sendBuff[2] = (resume) ? (Byte)11 : (Byte)9;
        sendBuff[3] = 0;
        sendBuff[4] = 0;
        sendBuff[5] = 0;
        sendBuff[6] = 8;
        sendBuff[7] = 0;

        Int32 errCnt = UDPRetryCnt;
        do
        {
          Task<Tuple<Boolean, Byte[]>> srResult = SendRequest(IP, sendBuff, 8);
          await srResult.ConfigureAwait(false);

          result = srResult.Result.Item1;
          if (result)
            break;
        } while ((--errCnt) > 0);
      }
      catch
      {
        result = false;
      }
      finally
      {
        requestSemaphore.Release();
      }
      return result;
    }

    /// <summary>
    /// Sends command 13 with a fixed 20-byte name field and reports whether any reply arrived. The
    /// reply is not checked, and the Name field of this object is not updated here.
    /// </summary>
    public async Task<Boolean> ChangeName(String name)
    {
      Boolean result = false;

      await requestSemaphore.WaitAsync().ConfigureAwait(false);
      try
      {
        Byte[] sendBuff = new Byte[1024];

        sendBuff[0] = 1;
        sendBuff[1] = 0;
        sendBuff[2] = 13;
        sendBuff[3] = 0;
        sendBuff[4] = 0;
        sendBuff[5] = 0;
        // 28 is the 8-byte header plus the 20-byte name field.
        sendBuff[6] = 28;
        sendBuff[7] = 0;

        // Code page 1251 is a single-byte encoding, so nameBuff has one byte per character and
        // index i in the string matches index i in nameBuff.
        Byte[] nameBuff = System.Text.Encoding.GetEncoding(1251).GetBytes(name);
        // Copies at most 20 bytes and zero-fills the rest. For example, "Lab" becomes its 3 bytes
        // followed by 17 zeros. A 25-character name is cut to its first 20 bytes with no trailing
        // zero.
        for (Int32 i = 0; i < 20; i++)
          if (i + 1 > name.Length)
            sendBuff[8 + i] = 0x00;
          else
            sendBuff[8 + i] = nameBuff[i];

        Int32 errCnt = UDPRetryCnt;
        do
        {
          Task<Tuple<Boolean, Byte[]>> srResult = SendRequest(IP, sendBuff, 28);
          await srResult.ConfigureAwait(false);

          result = srResult.Result.Item1;
          if (result)
            break;
        } while ((--errCnt) > 0);
      }
      catch
      {
        result = false;
      }
      finally
      {
        requestSemaphore.Release();
      }

      return result;
    }

    /// <summary>
    /// Sends command 14 to start the search function or 15 to stop it. Any reply counts as success,
    /// and only on success is Searching updated.
    /// </summary>
    public async Task<Boolean> Search(Boolean startSearch)
    {
      Boolean result = false;

      await requestSemaphore.WaitAsync().ConfigureAwait(false);
      try
      {
        Byte[] sendBuff = new Byte[1024];

        //Make command.
        sendBuff[0] = 1;
        sendBuff[1] = 0;
        // startSearch true gives code 14 and false gives 15.
        sendBuff[2] = (startSearch)?(Byte)14:(Byte)15;
        sendBuff[3] = 0;
        sendBuff[4] = 0;
        sendBuff[5] = 0;
        sendBuff[6] = 8;
        sendBuff[7] = 0;

        Int32 errCnt = UDPRetryCnt;
        do
        {
          Task<Tuple<Boolean, Byte[]>> srResult = SendRequest(IP, sendBuff, 8);
          await srResult.ConfigureAwait(false);

          result = srResult.Result.Item1;
          if (result)
            break;
        } while ((--errCnt) > 0);
      }
      catch
      {
        result = false;
      }
      finally
      {
        requestSemaphore.Release();
      }

      // Runs after the semaphore is released, so Searching changes only when the printer answered.
      // On failure it keeps its previous value.
      if (result)
        Searching = startSearch;
      
      return result;
    }

    /// <summary>
    /// Asks for the free space on the printer's USB drive (command 19). It returns (true, bytes)
    /// only when the reply has marker 1, command 19 and a total length of 16. A failed check
    /// returns (false, 0) for that attempt.
    /// </summary>
    public async Task<Tuple<Boolean, UInt64>> GetFreeSpaceOnUSBDrive()
    {
      Tuple<Boolean, UInt64> answer = null;

      await requestSemaphore.WaitAsync().ConfigureAwait(false);
      try
      {
        Byte[] sendBuff = new Byte[1024];

        // Make command.
        sendBuff[0] = 1;
        sendBuff[1] = 0;
        // 19 is checked again in the reply, so a stray reply to another command is rejected rather
        // than misread.
        sendBuff[2] = 19;
        sendBuff[3] = 0;
        sendBuff[4] = 0;
        sendBuff[5] = 0;
        sendBuff[6] = 8;
        sendBuff[7] = 0;

        Int32 errCnt = UDPRetryCnt;
        do
        {
          Task<Tuple<Boolean, Byte[]>> result = SendRequest(IP, sendBuff, 8);
          await result.ConfigureAwait(false);

          Boolean boolResult = false;
          UInt64 valResult = 0UL;

          if ((result.Result.Item1 == true) && (result.Result.Item2 != null))
          { // Received response
            Byte[] rcvBuff = result.Result.Item2;

            if (rcvBuff.Length >= 8)
            {
              UInt16 byteOrder = BitConverter.ToUInt16(rcvBuff, 0);
              UInt16 commandCode = BitConverter.ToUInt16(rcvBuff, 2);
              UInt16 dataLength = BitConverter.ToUInt16(rcvBuff, 6);

              // The total length of 16 is the 8-byte header plus one 8-byte value.
              if ((byteOrder == 1) &&
                  (commandCode == 19/*CMD_GET_FREE_SPACE_ON_USB_DRIVE*/) &&
                  (dataLength == (8 + 8) /*sizeof("byte order" + "command code" + "extra parameter" + "data length" + Int64)*/))
              {
                boolResult = true;
                // The 64-bit value starts right after the header and is read in host byte order
                // like the header fields.
                valResult = BitConverter.ToUInt64(rcvBuff, 8);
              }
            }
          }

          answer = new Tuple<Boolean, UInt64>(boolResult, valResult);

          if (answer.Item1)
            break;
        } while ((--errCnt) > 0);
      }
      catch
      {
        answer = new Tuple<Boolean, UInt64>(false, 0UL);
      }
      finally
      {
        requestSemaphore.Release();
      }
      return answer;
    }

    /// <summary>
    /// Asks which print list is active (command 18). The reply must be exactly header + 4-byte
    /// result code + one binary GUID. On success it returns the printer's result code and the GUID,
    /// already converted by Utils.FromBinaryToGUID, in a GetActivePrintListAnswer. A reply of any
    /// other length gives (false, null) for that attempt.
    /// </summary>
    public async Task<Tuple<Boolean, GetActivePrintListAnswer>> GetActivePrintList()
    {
      Tuple<Boolean, GetActivePrintListAnswer> answer = null;

      await requestSemaphore.WaitAsync().ConfigureAwait(false);
      try
      {
        Byte[] sendBuff = new Byte[1024];

        // Make command.
        sendBuff[0] = 1;
        sendBuff[1] = 0;
        sendBuff[2] = 18;
        sendBuff[3] = 0;
        sendBuff[4] = 0;
        sendBuff[5] = 0;
        sendBuff[6] = 8;
        sendBuff[7] = 0;

        Int32 errCnt = UDPRetryCnt;
        do
        {
          Task<Tuple<Boolean, Byte[]>> result = SendRequest(IP, sendBuff, 8);
          await result.ConfigureAwait(false);

          Boolean boolResult = false;
          GetActivePrintListAnswer valResult = null;

          if ((result.Result.Item1 == true) && (result.Result.Item2 != null))
          { // Received response
            Byte[] rcvBuff = result.Result.Item2;

            if (rcvBuff.Length >= 8)
            {
              Int32 currentParseIndex = 0;
              UInt16 byteOrder = BitConverter.ToUInt16(rcvBuff, currentParseIndex);
              currentParseIndex += sizeof(UInt16);
              UInt16 commandCode = BitConverter.ToUInt16(rcvBuff, currentParseIndex);
              currentParseIndex += sizeof(UInt16);
              UInt16 extraParameter = BitConverter.ToUInt16(rcvBuff, currentParseIndex);
              currentParseIndex += sizeof(UInt16);
              UInt16 dataLength = BitConverter.ToUInt16(rcvBuff, currentParseIndex);
              currentParseIndex += sizeof(UInt16);

              if ((byteOrder == 1) && 
                  (commandCode == 18)) //CMD_GET_ACTIVE_PRINT_LIST
              {
                // An exact length match is required, so a reply carrying extra bytes is rejected
                // rather than partly read.
                if (dataLength == (8 + 4 + Utils.GUID_BIN_SIZE))
                {
                  boolResult = true;
                  valResult = new GetActivePrintListAnswer();
                  // The printer's own result code comes first in the payload, at offset 8. Item1
                  // only says the reply was well formed; Result says whether the printer could
                  // answer.
                  valResult.Result = (IPCResult)BitConverter.ToInt32(rcvBuff, currentParseIndex);
                  currentParseIndex += 4;
                  Byte[] guidBuffer = new Byte[Utils.GUID_BIN_SIZE];
                  Buffer.BlockCopy(rcvBuff, currentParseIndex, guidBuffer, 0, Utils.GUID_BIN_SIZE);
                  currentParseIndex += Utils.GUID_BIN_SIZE;
                  // The GUID bytes are copied out at offset 12 and converted by the shared helper,
                  // the reverse of the Utils.Convert step used when GUIDs are sent.
                  valResult.Guid = Utils.FromBinaryToGUID(guidBuffer);
                }
              }
            }
          }

          answer = new Tuple<Boolean, GetActivePrintListAnswer>(boolResult, valResult);
         
          if (answer.Item1)
            break;
        } while ((--errCnt) > 0);
      }
      catch
      {
        answer = new Tuple<Boolean, GetActivePrintListAnswer>(false, null);
      }
      finally
      {
        requestSemaphore.Release();
      }
      return answer;
    }

    /// <summary>
    /// Fetches all print lists (command 2). The payload is a 4-byte result code, a 2-byte item
    /// count, then per item a fixed-size PLAYLIST_FILE_NAME_SIZE name field followed by a binary
    /// GUID. On success it returns a GetPrintListAnswer whose ItemsList holds one PrintListItem per
    /// entry.
    /// </summary>
    public async Task<Tuple<Boolean, GetPrintListAnswer>> GetListOfPrintLists()
    {
      Tuple<Boolean, GetPrintListAnswer> answer = null;

      await requestSemaphore.WaitAsync().ConfigureAwait(false);
      try
      {
        Byte[] sendBuff = new Byte[1024];

        // Make command.
        sendBuff[0] = 1;
        sendBuff[1] = 0;
        sendBuff[2] = 2; //CMD_GET_LIST_OF_PRINT_LIST
        sendBuff[3] = 0;
        sendBuff[4] = 0;
        sendBuff[5] = 0;
        sendBuff[6] = 8;
        sendBuff[7] = 0;

        Int32 errCnt = UDPRetryCnt;
        do
        {
          Task<Tuple<Boolean, Byte[]>> result = SendRequest(IP, sendBuff, 8);
          await result.ConfigureAwait(false);

          Boolean boolResult = false;
          GetPrintListAnswer valResult = null;

          if ((result.Result.Item1 == true) && (result.Result.Item2 != null))
          { // Received response
            Byte[] rcvBuff = result.Result.Item2;

            if (rcvBuff.Length >= 8)
            {
              Int32 currentParseIndex = 0;
              UInt16 byteOrder = BitConverter.ToUInt16(rcvBuff, currentParseIndex);
              currentParseIndex += sizeof(UInt16);
              UInt16 commandCode = BitConverter.ToUInt16(rcvBuff, currentParseIndex);
              currentParseIndex += sizeof(UInt16);
              // These fixed offsets 4 and 6 are the same positions the running index would give,
              // and currentParseIndex still advances to 8, where the result code begins.
              UInt16 extraParameter = BitConverter.ToUInt16(rcvBuff, 4);
              currentParseIndex += sizeof(UInt16);
              UInt16 dataLength = BitConverter.ToUInt16(rcvBuff, 6);
              currentParseIndex += sizeof(UInt16);

              // Bounds checks come before any item is read. The length must cover header, result
              // and count (14), must not exceed the 2048-byte buffer, and must cover every item.
              // The count read at offset 12 sets the last bound. For example, a count of 0 needs
              // only 14 bytes and gives an empty list, while a count of 3 needs 14 + 3 × (name
              // size + GUID size).
              if ((byteOrder == 1) &&
                  (commandCode == 2) && //CMD_GET_LIST_OF_PRINT_LIST
                  (dataLength >= (8 + 4 + 2)) &&
                  (dataLength <= rcvBuff.Length) &&
                  (dataLength >= (8 + 4 + 2) + BitConverter.ToUInt16(rcvBuff, 8 + 4) * (Utils.PLAYLIST_FILE_NAME_SIZE + Utils.GUID_BIN_SIZE)))
              {
                boolResult = true;
                valResult = new GetPrintListAnswer();
                valResult.Result = (IPCResult)BitConverter.ToInt32(rcvBuff, currentParseIndex);
                currentParseIndex += sizeof(Int32);
                valResult.ItemsQty = BitConverter.ToUInt16(rcvBuff, currentParseIndex);
                currentParseIndex += sizeof(UInt16);
                // The loop bound is the same count the length check used, so every read below
                // stays inside the declared length.
                for (Int32 i = 0; i < valResult.ItemsQty; i++)
                {
                  PrintListItem tempItem = new PrintListItem();
                  // The whole fixed-width field is decoded, trailing zeros included, and the index
                  // moves by the full field size whatever the name's real length.
                  tempItem.PrintListName = System.Text.Encoding.GetEncoding(1251).GetString(rcvBuff, currentParseIndex, Utils.PLAYLIST_FILE_NAME_SIZE);
                  currentParseIndex += Utils.PLAYLIST_FILE_NAME_SIZE;
                  // The name is cut at its first zero byte. A zero at index 0 gives -1 never, but
                  // 0, which fails the test, so an empty name keeps the whole zero-padded string.
                  Int32 zeroIndex = tempItem.PrintListName.IndexOf('\0');
                  if (zeroIndex > 0)
                    tempItem.PrintListName = tempItem.PrintListName.Substring(0, zeroIndex);
                  Byte[] guidBuffer = new Byte[Utils.GUID_BIN_SIZE];
                  Buffer.BlockCopy(rcvBuff, currentParseIndex, guidBuffer, 0, Utils.GUID_BIN_SIZE);
                  currentParseIndex += Utils.GUID_BIN_SIZE;
                  tempItem.Guid = Utils.FromBinaryToGUID(guidBuffer);
                  valResult.ItemsList.Add(tempItem);
                }
              }
            }
          }

          answer = new Tuple<Boolean, GetPrintListAnswer>(boolResult, valResult);

          if (answer.Item1)
            break;
        } while ((--errCnt) > 0);
      }
      catch
      {
        answer = new Tuple<Boolean, GetPrintListAnswer>(false, null);
      }
      finally
      {
        requestSemaphore.Release();
      }
      return answer;
    }

    /// <summary>
    /// Fetches the progress of each print list (command 3). Per item the payload holds a binary
    /// GUID, then State, QtyToPrint and QtyPrinted, each 2 bytes. The items come back as
    /// PrintListStateItem objects inside a GetPrintListAnswer, following the same bounds checks as
    /// GetListOfPrintLists.
    /// </summary>
    public async Task<Tuple<Boolean, GetPrintListAnswer>> GetPrintListsState()
    {
      Tuple<Boolean, GetPrintListAnswer> answer = null;

      await requestSemaphore.WaitAsync().ConfigureAwait(false);
      try
      {
        Byte[] sendBuff = new Byte[1024];

        // Make command.
        sendBuff[0] = 1;
        sendBuff[1] = 0;
        sendBuff[2] = 3; //CMD_GET_LIST_OF_PRINT_LIST_STATE
        sendBuff[3] = 0;
        sendBuff[4] = 0;
        sendBuff[5] = 0;
        sendBuff[6] = 8;
        sendBuff[7] = 0;

        Int32 errCnt = UDPRetryCnt;
        do
        {
          Task<Tuple<Boolean, Byte[]>> result = SendRequest(IP, sendBuff, 8);
          await result.ConfigureAwait(false);

          Boolean boolResult = false;
          GetPrintListAnswer valResult = null;

          if ((result.Result.Item1 == true) && (result.Result.Item2 != null))
          { // Received response
            Byte[] rcvBuff = result.Result.Item2;

            if (rcvBuff.Length >= 8)
            {
              Int32 currentParseIndex = 0;
              UInt16 byteOrder = BitConverter.ToUInt16(rcvBuff, currentParseIndex);
              currentParseIndex += sizeof(UInt16);
              UInt16 commandCode = BitConverter.ToUInt16(rcvBuff, currentParseIndex);
              currentParseIndex += sizeof(UInt16);
              UInt16 extraParameter = BitConverter.ToUInt16(rcvBuff, currentParseIndex);
              currentParseIndex += sizeof(UInt16);
              UInt16 dataLength = BitConverter.ToUInt16(rcvBuff, currentParseIndex);
              currentParseIndex += sizeof(UInt16);

              // Each item occupies GUID size + 6 bytes. For example, a count of 2 needs a declared
              // length of at least 14 + 2 × (GUID size + 6), and that length must not exceed the
              // buffer.
              if ((byteOrder == 1) &&
                  (commandCode == 3) && //CMD_GET_LIST_OF_PRINT_LIST_STATE
                  (dataLength >= 8 + 4 + 2) &&
                  (dataLength <= rcvBuff.Length) &&
                  (dataLength >= 8 + 4 + 2 + BitConverter.ToUInt16(rcvBuff, 8 + 4) * (Utils.GUID_BIN_SIZE + 2 + 2 + 2)))
              {
                boolResult = true;
                valResult = new GetPrintListAnswer();
                valResult.Result = (IPCResult)BitConverter.ToInt32(rcvBuff, currentParseIndex);
                currentParseIndex += 4;
                valResult.ItemsQty = BitConverter.ToUInt16(rcvBuff, currentParseIndex);
                currentParseIndex += 2;
                for (Int32 i = 0; i < valResult.ItemsQty; i++)
                {
                  PrintListStateItem tempItem = new PrintListStateItem();

                  Byte[] guidBuffer = new Byte[Utils.GUID_BIN_SIZE];
                  Buffer.BlockCopy(rcvBuff, currentParseIndex, guidBuffer, 0, Utils.GUID_BIN_SIZE);
                  currentParseIndex += Utils.GUID_BIN_SIZE;
                  tempItem.Guid = Utils.FromBinaryToGUID(guidBuffer);

                  // State is kept as a raw UInt16 here, while GetActivePrintListTasks casts its
                  // task state to PQIStateType.
                  tempItem.State = BitConverter.ToUInt16(rcvBuff, currentParseIndex);
                  currentParseIndex += 2;
                  tempItem.QtyToPrint = BitConverter.ToUInt16(rcvBuff, currentParseIndex);
                  currentParseIndex += 2;
                  tempItem.QtyPrinted = BitConverter.ToUInt16(rcvBuff, currentParseIndex);
                  currentParseIndex += 2;

                  valResult.ItemsList.Add(tempItem);
                }
              }
            }
          }

          answer = new Tuple<Boolean, GetPrintListAnswer>(boolResult, valResult);

          if (answer.Item1)
            break;
        } while ((--errCnt) > 0);
      }
      catch
      {
        answer = new Tuple<Boolean, GetPrintListAnswer>(false, null);
      }
      finally
      {
        requestSemaphore.Release();
      }
      return answer;
    }

    /// <summary>
    /// Lists the tasks in the active print list (command 17). Each entry is a fixed-size
    /// TASK_FILE_NAME_SIZE name, a binary GUID, a 2-byte state, a 2-byte type, a 4-byte size and
    /// two 2-byte quantities. The entries are returned as PrintListTaskItem objects in a
    /// GetPrintListAnswer.
    /// </summary>
    public async Task<Tuple<Boolean, GetPrintListAnswer>> GetActivePrintListTasks()
    {
      Tuple<Boolean, GetPrintListAnswer> answer = null;

      await requestSemaphore.WaitAsync().ConfigureAwait(false);
      try
      {
        Byte[] sendBuff = new Byte[1024];

        // Make command.
        sendBuff[0] = 1;
        sendBuff[1] = 0;
        sendBuff[2] = 17; //CMD_GET_ACTIVE_PRINT_LIST_TASKS
        sendBuff[3] = 0;
        sendBuff[4] = 0;
        sendBuff[5] = 0;
        sendBuff[6] = 8;
        sendBuff[7] = 0;

        Int32 errCnt = UDPRetryCnt;
        do
        {
          Task<Tuple<Boolean, Byte[]>> result = SendRequest(IP, sendBuff, 8);
          await result.ConfigureAwait(false);

          Boolean boolResult = false;
          GetPrintListAnswer valResult = null;

          if ((result.Result.Item1 == true) && (result.Result.Item2 != null))
          { // Received response
            Byte[] rcvBuff = result.Result.Item2;

            if (rcvBuff.Length >= 8)
            {
              Int32 currentParseIndex = 0;
              UInt16 byteOrder = BitConverter.ToUInt16(rcvBuff, currentParseIndex);
              currentParseIndex += sizeof(UInt16);
              UInt16 commandCode = BitConverter.ToUInt16(rcvBuff, currentParseIndex);
              currentParseIndex += sizeof(UInt16);
              UInt16 extraParameter = BitConverter.ToUInt16(rcvBuff, currentParseIndex);
              currentParseIndex += sizeof(UInt16);
              UInt16 dataLength = BitConverter.ToUInt16(rcvBuff, currentParseIndex);
              currentParseIndex += sizeof(UInt16);

              // Per-item size is TASK_FILE_NAME_SIZE + GUID size + 12 (2 + 2 + 4 + 2 + 2). The
              // declared length must cover count × that size after the 14-byte preamble and must
              // not exceed the buffer.
              if ((byteOrder == 1) &&
                  (commandCode == 17) && //CMD_GET_ACTIVE_PRINT_LIST_TASKS
                  (dataLength >= 8 + 4 + 2) &&
                  (dataLength <= rcvBuff.Length) &&
                  (dataLength >= 8 + 4 + 2 + BitConverter.ToUInt16(rcvBuff, 8 + 4) * (Utils.TASK_FILE_NAME_SIZE + Utils.GUID_BIN_SIZE + 2 + 2 + 4 + 2 + 2)))
              {
                boolResult = true;
                valResult = new GetPrintListAnswer();
                valResult.Result = (IPCResult)BitConverter.ToInt32(rcvBuff, currentParseIndex);
                currentParseIndex += 4;
                valResult.ItemsQty = BitConverter.ToUInt16(rcvBuff, currentParseIndex);
                currentParseIndex += 2;
                for (Int32 i = 0; i < valResult.ItemsQty; i++)
                {
                  PrintListTaskItem tempItem = new PrintListTaskItem();

                  // The name is decoded as code page 1251 across the full field, then cut at the
                  // first zero byte when that zero is not at index 0, as in GetListOfPrintLists.
                  tempItem.TaskName = System.Text.Encoding.GetEncoding(1251).GetString(rcvBuff, currentParseIndex, Utils.TASK_FILE_NAME_SIZE);
                  currentParseIndex += Utils.TASK_FILE_NAME_SIZE;
                  Int32 zeroIndex = tempItem.TaskName.IndexOf('\0');
                  if (zeroIndex > 0)
                    tempItem.TaskName = tempItem.TaskName.Substring(0, zeroIndex);

                  Byte[] guidBuffer = new Byte[Utils.GUID_BIN_SIZE];
                  Buffer.BlockCopy(rcvBuff, currentParseIndex, guidBuffer, 0, Utils.GUID_BIN_SIZE);
                  currentParseIndex += Utils.GUID_BIN_SIZE;
                  tempItem.Guid = Utils.FromBinaryToGUID(guidBuffer);

                  // State and type are cast straight to their enums without range checks, so an
                  // unknown code from the printer becomes an unnamed enum value rather than an
                  // error.
                  tempItem.TaskState = (PQIStateType)BitConverter.ToUInt16(rcvBuff, currentParseIndex);
                  currentParseIndex += 2;
                  tempItem.TaskType = (PrintListTaskType)BitConverter.ToUInt16(rcvBuff, currentParseIndex);
                  currentParseIndex += 2;
                  tempItem.TaskSize = BitConverter.ToUInt32(rcvBuff, currentParseIndex);
                  currentParseIndex += 4;
                  tempItem.QtyToPrint = BitConverter.ToUInt16(rcvBuff, currentParseIndex);
                  currentParseIndex += 2;
                  tempItem.QtyPrinted = BitConverter.ToUInt16(rcvBuff, currentParseIndex);
                  currentParseIndex += 2;

                  valResult.ItemsList.Add(tempItem);
                }
              }
            }
          }

          answer = new Tuple<Boolean, GetPrintListAnswer>(boolResult, valResult);

          if (answer.Item1)
            break;
        } while ((--errCnt) > 0);
      }
      catch
      {
        answer = new Tuple<Boolean, GetPrintListAnswer>(false, null);
      }
      finally
      {
        requestSemaphore.Release();
      }
      return answer;
    }

    //SET_ACTIVE_PRINT_LIST

    public async Task<Tuple<Boolean, IPCResult>> SetActivePrintList(Guid guid)
    {
      Tuple<Boolean, IPCResult> answer = null;

      await requestSemaphore.WaitAsync().ConfigureAwait(false);
      try
      {
        Byte[] sendBuff = new Byte[1024];

        // Make command.
        sendBuff[0] = 1;
        sendBuff[1] = 0;
        sendBuff[2] = 4; // CMD_SET_ACTIVE_PRINT_LIST 
        sendBuff[3] = 0;
        sendBuff[4] = 0;
        sendBuff[5] = 0;
        // The request carries one binary GUID after the header, so the total length is 8 + GUID
        // size. It is written little-endian by BitConverter into bytes 6 and 7 and also passed as
        // the send length.
        UInt16 length = (UInt16)(8 + Utils.GUID_BIN_SIZE);
        Byte[] lenBuff = BitConverter.GetBytes(length);
        System.Array.Copy(lenBuff, 0, sendBuff, 6, lenBuff.Length);
        // The GUID goes through Utils.Convert before sending, the counterpart of
        // Utils.FromBinaryToGUID on the receive side; sending raw ToByteArray output would skip
        // that step.
        System.Array.Copy(Utils.Convert(guid.ToByteArray()), 0, sendBuff, 8, Utils.GUID_BIN_SIZE);

        Int32 errCnt = UDPRetryCnt;
        do
        {
          Task<Tuple<Boolean, Byte[]>> result = SendRequest(IP, sendBuff, length);
          await result.ConfigureAwait(false);

          Boolean boolResult = false;
          // 0 marks "no result from the printer". The caller must check Item1 before trusting
          // Item2.
          IPCResult valResult = 0; // Undefined

          if ((result.Result.Item1 == true) && (result.Result.Item2 != null))
          { // Received response
            Byte[] rcvBuff = result.Result.Item2;

            if (rcvBuff.Length >= 8)
            {
              Int32 currentParseIndex = 0;
              UInt16 byteOrder = BitConverter.ToUInt16(rcvBuff, currentParseIndex);
              currentParseIndex += sizeof(UInt16);
              UInt16 commandCode = BitConverter.ToUInt16(rcvBuff, currentParseIndex);
              currentParseIndex += sizeof(UInt16);
              UInt16 extraParameter = BitConverter.ToUInt16(rcvBuff, currentParseIndex);
              currentParseIndex += sizeof(UInt16);
              UInt16 dataLength = BitConverter.ToUInt16(rcvBuff, currentParseIndex);
              currentParseIndex += sizeof(UInt16);

              // A total length of 12 is the header plus the 4-byte result code that every
              // modifying command returns.
              if ((byteOrder == 1) && 
                  (commandCode == 4) && //CMD_SET_ACTIVE_PRINT_LIST
                  (dataLength == 8 + 4))
              {
                boolResult = true;
                // The printer's verdict on the request; Item1 true with a failure code here means
                // the printer answered but refused.
                valResult = (IPCResult)BitConverter.ToInt32(rcvBuff, currentParseIndex);
              }
            }
          }

          // Built on every attempt, so a failed final attempt returns (false, 0).
          answer = new Tuple<Boolean, IPCResult>(boolResult, valResult);

          if (answer.Item1)
            break;
        } while ((--errCnt) > 0);
      }
      catch
      {
        answer = new Tuple<Boolean, IPCResult>(false, 0);
      }
      finally
      {
        requestSemaphore.Release();
      }
      return answer;
    }

    // CMD_PRINT_LIST_INSERT_TASK
    public async Task<Tuple<Boolean, IPCResult>> PrintListInsertTask(PrintListInsertTaskItem item)
    {
      Tuple<Boolean, IPCResult> answer = null;

      await requestSemaphore.WaitAsync().ConfigureAwait(false);
      try
      {
        Byte[] sendBuff = new Byte[1024];

        // Make command.
        sendBuff[0] = 1;
        sendBuff[1] = 0;
        sendBuff[2] = 6; // CMD_PRINT_LIST_INSERT_TASK 
        sendBuff[3] = 0;
        sendBuff[4] = 0;
        sendBuff[5] = 0;

        // The item serialises itself. Its bytes go right after the header, and if they exceed the
        // 1016 bytes of space Array.Copy throws, which the catch turns into (false, 0).
        Byte[] itemBytes = item.GetBinaryData();
        System.Array.Copy(itemBytes, 0, sendBuff, 8, itemBytes.Length);

        // The length is computed after the payload size is known and is written into bytes 6 and 7
        // only then. It is cast to UInt16, which is enough since the buffer holds 1024 bytes at
        // most.
        UInt16 length = (UInt16)(8 + itemBytes.Length);
        itemBytes = BitConverter.GetBytes(length);
        // The same local is reused to hold the two length bytes once the payload copy is done.
        System.Array.Copy(itemBytes, 0, sendBuff, 6, itemBytes.Length);

        Int32 errCnt = UDPRetryCnt;
        do
        {
          Task<Tuple<Boolean, Byte[]>> result = SendRequest(IP, sendBuff, length);
          await result.ConfigureAwait(false);

          Boolean boolResult = false;
          IPCResult valResult = 0; // Undefined

          if ((result.Result.Item1 == true) && (result.Result.Item2 != null))
          { // Received response
            Byte[] rcvBuff = result.Result.Item2;

            if (rcvBuff.Length >= 8)
            {
              Int32 currentParseIndex = 0;
              UInt16 byteOrder = BitConverter.ToUInt16(rcvBuff, currentParseIndex);
              currentParseIndex += sizeof(UInt16);
              UInt16 commandCode = BitConverter.ToUInt16(rcvBuff, currentParseIndex);
              currentParseIndex += sizeof(UInt16);
              UInt16 extraParameter = BitConverter.ToUInt16(rcvBuff, currentParseIndex);
              currentParseIndex += sizeof(UInt16);
              UInt16 dataLength = BitConverter.ToUInt16(rcvBuff, currentParseIndex);
              currentParseIndex += sizeof(UInt16);

              if ((byteOrder == 1) &&
                  (commandCode == 6) && //CMD_PRINT_LIST_INSERT_TASK
                  (dataLength == 8 + 4))
              {
                boolResult = true;
                valResult = (IPCResult)BitConverter.ToInt32(rcvBuff, currentParseIndex);
              }
            }
          }

          answer = new Tuple<Boolean, IPCResult>(boolResult, valResult);

          if (answer.Item1)
            break;
        } while ((--errCnt) > 0);
      }
      catch
      {
        answer = new Tuple<Boolean, IPCResult>(false, 0);
      }
      finally
      {
        requestSemaphore.Release();
      }
      return answer;
    }

    //CMD_PRINT_LIST_INSERT_TASK_EX

    public async Task<Tuple<Boolean, IPCResult>> PrintListInsertTaskEx(PrintListInsertTaskItemEx item)
    {
      Tuple<Boolean, IPCResult> answer = null;

      await requestSemaphore.WaitAsync().ConfigureAwait(false);
      try
      {
        Byte[] sendBuff = new Byte[1024];

        // Make command.
        sendBuff[0] = 1;
        sendBuff[1] = 0;
        sendBuff[2] = 24; // CMD_PRINT_LIST_INSERT_TASK_EX
        sendBuff[3] = 0;
        sendBuff[4] = 0;
        sendBuff[5] = 0;

        // Same layout as PrintListInsertTask but with command 24 and the extended item's own
        // serialisation; the reply check also expects 24.
        Byte[] itemBytes = item.GetBinaryData();
        System.Array.Copy(itemBytes, 0, sendBuff, 8, itemBytes.Length);

        UInt16 length = (UInt16)(8 + itemBytes.Length);
        itemBytes = BitConverter.GetBytes(length);
        System.Array.Copy(itemBytes, 0, sendBuff, 6, itemBytes.Length);

        Int32 errCnt = UDPRetryCnt;
        do
        {
          Task<Tuple<Boolean, Byte[]>> result = SendRequest(IP, sendBuff, length);
          await result.ConfigureAwait(false);

          Boolean boolResult = false;
          IPCResult valResult = 0; // Undefined

          if ((result.Result.Item1 == true) && (result.Result.Item2 != null))
          { // Received response
            Byte[] rcvBuff = result.Result.Item2;

            if (rcvBuff.Length >= 8)
            {
              Int32 currentParseIndex = 0;
              UInt16 byteOrder = BitConverter.ToUInt16(rcvBuff, currentParseIndex);
              currentParseIndex += sizeof(UInt16);
              UInt16 commandCode = BitConverter.ToUInt16(rcvBuff, currentParseIndex);
              currentParseIndex += sizeof(UInt16);
              UInt16 extraParameter = BitConverter.ToUInt16(rcvBuff, currentParseIndex);
              currentParseIndex += sizeof(UInt16);
              UInt16 dataLength = BitConverter.ToUInt16(rcvBuff, currentParseIndex);
              currentParseIndex += sizeof(UInt16);

              if ((byteOrder == 1) &&
                  (commandCode == 24) && //CMD_PRINT_LIST_INSERT_TASK_EX
                  (dataLength == 8 + 4))
              {
                boolResult = true;
                valResult = (IPCResult)BitConverter.ToInt32(rcvBuff, currentParseIndex);
              }
            }
          }

          answer = new Tuple<Boolean, IPCResult>(boolResult, valResult);

          if (answer.Item1)
            break;
        } while ((--errCnt) > 0);
      }
      catch
      {
        answer = new Tuple<Boolean, IPCResult>(false, 0);
      }
      finally
      {
        requestSemaphore.Release();
      }
      return answer;
    }

    //CMD_PRINT_LIST_DELETE_TASK

    public async Task<Tuple<Boolean, IPCResult>> PrintListDeleteTask(Guid guid)
    {
      Tuple<Boolean, IPCResult> answer = null;

      await requestSemaphore.WaitAsync().ConfigureAwait(false);
      try
      {
        Byte[] sendBuff = new Byte[1024];

        // Make command.
        sendBuff[0] = 1;
        sendBuff[1] = 0;
        sendBuff[2] = 5; // CMD_PRINT_LIST_DELETE_TASK 
        sendBuff[3] = 0;
        sendBuff[4] = 0;
        sendBuff[5] = 0;
        // Like SetActivePrintList, the payload is a single converted GUID, here naming the task to
        // remove.
        UInt16 length = (UInt16)(8 + Utils.GUID_BIN_SIZE);
        Byte[] lenBuff = BitConverter.GetBytes(length);
        System.Array.Copy(lenBuff, 0, sendBuff, 6, lenBuff.Length);
        System.Array.Copy(Utils.Convert(guid.ToByteArray()), 0, sendBuff, 8, Utils.GUID_BIN_SIZE);

        Int32 errCnt = UDPRetryCnt;
        do
        {
          Task<Tuple<Boolean, Byte[]>> result = SendRequest(IP, sendBuff, length);
          await result.ConfigureAwait(false);

          Boolean boolResult = false;
          IPCResult valResult = 0; // Undefined

          if ((result.Result.Item1 == true) && (result.Result.Item2 != null))
          { // Received response
            Byte[] rcvBuff = result.Result.Item2;

            if (rcvBuff.Length >= 8)
            {
              Int32 currentParseIndex = 0;
              UInt16 byteOrder = BitConverter.ToUInt16(rcvBuff, currentParseIndex);
              currentParseIndex += sizeof(UInt16);
              UInt16 commandCode = BitConverter.ToUInt16(rcvBuff, currentParseIndex);
              currentParseIndex += sizeof(UInt16);
              UInt16 extraParameter = BitConverter.ToUInt16(rcvBuff, currentParseIndex);
              currentParseIndex += sizeof(UInt16);
              UInt16 dataLength = BitConverter.ToUInt16(rcvBuff, currentParseIndex);
              currentParseIndex += sizeof(UInt16);

              if ((byteOrder == 1) && 
                  (commandCode == 5) && //CMD_PRINT_LIST_DELETE_TASK
                  (dataLength == 8 + 4))
              {
                boolResult = true;
                valResult = (IPCResult)BitConverter.ToInt32(rcvBuff, currentParseIndex);
              }
            }
          }

          answer = new Tuple<Boolean, IPCResult>(boolResult, valResult);

          if (answer.Item1)
            break;
        } while ((--errCnt) > 0);
      }
      catch
      {
        answer = new Tuple<Boolean, IPCResult>(false, 0);
      }
      finally
      {
        requestSemaphore.Release();
      }
      return answer;
    }

    // CMD_PRINT_LIST_DELETE_PLAYLIST

    public async Task<Tuple<Boolean, IPCResult>> PrintListDeleteList(Guid guid)
    {
      Tuple<Boolean, IPCResult> answer = null;

      await requestSemaphore.WaitAsync().ConfigureAwait(false);
      try
      {
        Byte[] sendBuff = new Byte[1024];

        // Make command.
        sendBuff[0] = 1;
        sendBuff[1] = 0;
        sendBuff[2] = 20; // CMD_PRINT_LIST_DELETE_PLAYLIST 
        sendBuff[3] = 0;
        sendBuff[4] = 0;
        sendBuff[5] = 0;
        // Same GUID-only payload, here naming a whole print list for command 20.
        UInt16 length = (UInt16)(8 + Utils.GUID_BIN_SIZE);
        Byte[] lenBuff = BitConverter.GetBytes(length);
        System.Array.Copy(lenBuff, 0, sendBuff, 6, lenBuff.Length);
        System.Array.Copy(Utils.Convert(guid.ToByteArray()), 0, sendBuff, 8, Utils.GUID_BIN_SIZE);

        Int32 errCnt = UDPRetryCnt;
        do
        {
          Task<Tuple<Boolean, Byte[]>> result = SendRequest(IP, sendBuff, length);
          await result.ConfigureAwait(false);

          Boolean boolResult = false;
          IPCResult valResult = 0; // Undefined

          if ((result.Result.Item1 == true) && (result.Result.Item2 != null))
          { // Received response
            Byte[] rcvBuff = result.Result.Item2;

            if (rcvBuff.Length >= 8)
            {
              Int32 currentParseIndex = 0;
              UInt16 byteOrder = BitConverter.ToUInt16(rcvBuff, currentParseIndex);
              currentParseIndex += sizeof(UInt16);
              UInt16 commandCode = BitConverter.ToUInt16(rcvBuff, currentParseIndex);
              currentParseIndex += sizeof(UInt16);
              UInt16 extraParameter = BitConverter.ToUInt16(rcvBuff, currentParseIndex);
              currentParseIndex += sizeof(UInt16);
              UInt16 dataLength = BitConverter.ToUInt16(rcvBuff, currentParseIndex);
              currentParseIndex += sizeof(UInt16);

              if ((byteOrder == 1) &&
                  (commandCode == 20) && //CMD_PRINT_LIST_DELETE_PLAYLIST
                  (dataLength == 8 + 4))
              {
                boolResult = true;
                valResult = (IPCResult)BitConverter.ToInt32(rcvBuff, currentParseIndex);
              }
            }
          }

          answer = new Tuple<Boolean, IPCResult>(boolResult, valResult);

          if (answer.Item1)
            break;
        } while ((--errCnt) > 0);
      }
      catch
      {
        answer = new Tuple<Boolean, IPCResult>(false, 0);
      }
      finally
      {
        requestSemaphore.Release();
      }
      return answer;
    }

    //CMD_PRINT_LIST_START_TASK

    public async Task<Tuple<Boolean, IPCResult>> PrintListStartTask(Guid guid)
    {
      Tuple<Boolean, IPCResult> answer = null;

      await requestSemaphore.WaitAsync().ConfigureAwait(false);
      try
      {
        Byte[] sendBuff = new Byte[1024];

        // Make command.
        sendBuff[0] = 1;
        sendBuff[1] = 0;
        sendBuff[2] = 7; // CMD_PRINT_LIST_START_TASK 
        sendBuff[3] = 0;
        sendBuff[4] = 0;
        sendBuff[5] = 0;
        // Same GUID-only payload, naming the task to start with command 7.
        UInt16 length = (UInt16)(8 + Utils.GUID_BIN_SIZE);
        Byte[] lenBuff = BitConverter.GetBytes(length);
        System.Array.Copy(lenBuff, 0, sendBuff, 6, lenBuff.Length);
        System.Array.Copy(Utils.Convert(guid.ToByteArray()), 0, sendBuff, 8, Utils.GUID_BIN_SIZE);

        Int32 errCnt = UDPRetryCnt;
        do
        {
          Task<Tuple<Boolean, Byte[]>> result = SendRequest(IP, sendBuff, length);
          await result.ConfigureAwait(false);

          Boolean boolResult = false;
          IPCResult valResult = 0; // Undefined

          if ((result.Result.Item1 == true) && (result.Result.Item2 != null))
          { // Received response
            Byte[] rcvBuff = result.Result.Item2;

            if (rcvBuff.Length >= 8)
            {
              Int32 currentParseIndex = 0;
              UInt16 byteOrder = BitConverter.ToUInt16(rcvBuff, currentParseIndex);
              currentParseIndex += sizeof(UInt16);
              UInt16 commandCode = BitConverter.ToUInt16(rcvBuff, currentParseIndex);
              currentParseIndex += sizeof(UInt16);
              UInt16 extraParameter = BitConverter.ToUInt16(rcvBuff, currentParseIndex);
              currentParseIndex += sizeof(UInt16);
              UInt16 dataLength = BitConverter.ToUInt16(rcvBuff, currentParseIndex);
              currentParseIndex += sizeof(UInt16);

              if ((byteOrder == 1) &&
                  (commandCode == 7) && //CMD_PRINT_LIST_START_TASK
                  (dataLength == 8 + 4))
              {
                boolResult = true;
                valResult = (IPCResult)BitConverter.ToInt32(rcvBuff, currentParseIndex);
              }
            }
          }

          answer = new Tuple<Boolean, IPCResult>(boolResult, valResult);

          if (answer.Item1)
            break;
        } while ((--errCnt) > 0);
      }
      catch
      {
        answer = new Tuple<Boolean, IPCResult>(false, 0);
      }
      finally
      {
        requestSemaphore.Release();
      }
      return answer;
    }

    //CMD_PRINT_ITEM_RENAME

    public async Task<Tuple<Boolean, IPCResult>> PrintItemRename(Object item, String newName)
    {
      Tuple<Boolean, IPCResult> answer = null;

      await requestSemaphore.WaitAsync().ConfigureAwait(false);
      try
      {
        // Command code, name size and GUID are chosen from the runtime type of item before the
        // buffer is built, and the reply check reuses commandType.
        Byte commandType;
        Int32 nameLength;
        Guid guid;

        // A PrintListItem selects command 22. Any other object is treated as a PrinterQueueItem,
        // and an object of neither type makes the as-cast yield null, so reading Guid throws and
        // the catch returns (false, 0).
        if (item is PrintListItem)
        {
          commandType = 22; //CMD_PRINT_ITEM_RENAME_PLAYLIST
          nameLength = Utils.PLAYLIST_FILE_NAME_SIZE;
          guid = (item as PrintListItem).Guid;
        }
        else
        {
          // Task renames use command 21.
          commandType = 21; //CMD_PRINT_ITEM_RENAME_TASK
          nameLength = Utils.TASK_FILE_NAME_SIZE;
          guid = (item as PrinterQueueItem).Guid;
        }

        Byte[] sendBuff = new Byte[1024];

        // Make command.
        sendBuff[0] = 1;
        sendBuff[1] = 0;
        sendBuff[2] = commandType;
        sendBuff[3] = 0;
        sendBuff[4] = 0;
        sendBuff[5] = 0;

        // The payload is the converted GUID followed by the new name field, and ind tracks the
        // write position that becomes the total length.
        Int32 ind = 8;
        System.Array.Copy(Utils.Convert(guid.ToByteArray()), 0, sendBuff, ind, Utils.GUID_BIN_SIZE);
        ind += Utils.GUID_BIN_SIZE;
        // The new name is encoded as code page 1251 and copied without a terminator; the rest of
        // the field keeps the zeros of the fresh buffer.
        Byte[] nameBuff = System.Text.Encoding.GetEncoding(1251).GetBytes(newName);
        System.Array.Copy(nameBuff, 0, sendBuff, ind, nameBuff.Length);
        // ind moves past a TASK_FILE_NAME_SIZE field whatever the encoded name's length, so the
        // total length is 8 + GUID size + TASK_FILE_NAME_SIZE.
        ind += Utils.TASK_FILE_NAME_SIZE;

        // The length is written only after the payload is built, because it is taken from the
        // final write position.
        Byte[] lenBuff = BitConverter.GetBytes((UInt16)ind);
        System.Array.Copy(lenBuff, 0, sendBuff, 6, lenBuff.Length);

        Int32 errCnt = UDPRetryCnt;
        do
        {
          Task<Tuple<Boolean, Byte[]>> result = SendRequest(IP, sendBuff, ind);
          await result.ConfigureAwait(false);

          Boolean boolResult = false;
          IPCResult valResult = 0; // Undefined

          if ((result.Result.Item1 == true) && (result.Result.Item2 != null))
          { // Received response
            Byte[] rcvBuff = result.Result.Item2;

            if (rcvBuff.Length >= 8)
            {
              Int32 currentParseIndex = 0;
              UInt16 byteOrder = BitConverter.ToUInt16(rcvBuff, currentParseIndex);
              currentParseIndex += sizeof(UInt16);
              UInt16 commandCode = BitConverter.ToUInt16(rcvBuff, currentParseIndex);
              currentParseIndex += sizeof(UInt16);
              UInt16 extraParameter = BitConverter.ToUInt16(rcvBuff, currentParseIndex);
              currentParseIndex += sizeof(UInt16);
              UInt16 dataLength = BitConverter.ToUInt16(rcvBuff, currentParseIndex);
              currentParseIndex += sizeof(UInt16);

              // The reply must echo whichever rename code was sent, 21 or 22.
              if ((byteOrder == 1) &&
                  (commandCode == commandType) && //CMD_PRINT_ITEM_RENAME_PLAYLIST or //CMD_PRINT_ITEM_RENAME_TASK
                  (dataLength == 8 + 4))
              {
                boolResult = true;
                valResult = (IPCResult)BitConverter.ToInt32(rcvBuff, currentParseIndex);
              }
            }
          }

          answer = new Tuple<Boolean, IPCResult>(boolResult, valResult);

          if (answer.Item1)
            break;
        } while ((--errCnt) > 0);
      }
      catch
      {
        answer = new Tuple<Boolean, IPCResult>(false, 0);
      }
      finally
      {
        requestSemaphore.Release();
      }
      return answer;
    }

    //CMD_PRINT_ITEM_QTY_CHANGE

    public async Task<Tuple<Boolean, IPCResult>> PrintItemQtyChange(Guid guid, Int32 newQty)
    {
      Tuple<Boolean, IPCResult> answer = null;

      await requestSemaphore.WaitAsync().ConfigureAwait(false);
      try
      {
        Byte[] sendBuff = new Byte[1024];

        // Make command.
        sendBuff[0] = 1;
        sendBuff[1] = 0;
        sendBuff[2] = 16; //CMD_PRINT_ITEM_QTY_CHANGE
        sendBuff[3] = 0;
        sendBuff[4] = 0;
        sendBuff[5] = 0;
        // The payload is the converted GUID followed by a 2-byte quantity, for a total length of 8
        // + GUID size + 2.
        Int32 ind = 8;
        System.Array.Copy(Utils.Convert(guid.ToByteArray()), 0, sendBuff, ind, Utils.GUID_BIN_SIZE);
        ind += Utils.GUID_BIN_SIZE;
        // The quantity is narrowed to UInt16 without a check. For example, 70000 is sent as 4464
        // (70000 − 65536), and -1 as 65535.
        Byte[] qtyBuff = BitConverter.GetBytes((UInt16)newQty);
        System.Array.Copy(qtyBuff, 0, sendBuff, ind, qtyBuff.Length);
        ind += qtyBuff.Length;

        // The length is taken from ind after both fields are written, as in the other
        // variable-length commands.
        Byte[] lenBuff = BitConverter.GetBytes((UInt16)ind);
        System.Array.Copy(lenBuff, 0, sendBuff, 6, lenBuff.Length);

        Int32 errCnt = UDPRetryCnt;
        do
        {
          Task<Tuple<Boolean, Byte[]>> result = SendRequest(IP, sendBuff, ind);
          await result.ConfigureAwait(false);

          Boolean boolResult = false;
          IPCResult valResult = 0; // Undefined

          if ((result.Result.Item1 == true) && (result.Result.Item2 != null))
          { // Received response
            Byte[] rcvBuff = result.Result.Item2;

            if (rcvBuff.Length >= 8)
            {
              Int32 currentParseIndex = 0;
              UInt16 byteOrder = BitConverter.ToUInt16(rcvBuff, currentParseIndex);
              currentParseIndex += sizeof(UInt16);
              UInt16 commandCode = BitConverter.ToUInt16(rcvBuff, currentParseIndex);
              currentParseIndex += sizeof(UInt16);
              UInt16 extraParameter = BitConverter.ToUInt16(rcvBuff, currentParseIndex);
              currentParseIndex += sizeof(UInt16);
              UInt16 dataLength = BitConverter.ToUInt16(rcvBuff, currentParseIndex);
              currentParseIndex += sizeof(UInt16);

              if ((byteOrder == 1) &&
                  (commandCode == 16) && //CMD_PRINT_ITEM_QTY_CHANGE
                  (dataLength == 8 + 4))
              {
                boolResult = true;
                valResult = (IPCResult)BitConverter.ToInt32(rcvBuff, currentParseIndex);
              }
            }
          }

          answer = new Tuple<Boolean, IPCResult>(boolResult, valResult);

          if (answer.Item1)
            break;
        } while ((--errCnt) > 0);
      }
      catch
      {
        answer = new Tuple<Boolean, IPCResult>(false, 0);
      }
      finally
      {
        requestSemaphore.Release();
      }
      return answer;
    }

    //CMD_PRINT_LIST_RESET

    public async Task<Tuple<Boolean, IPCResult>> PrintListReset()
    {
      Tuple<Boolean, IPCResult> answer = null;

      await requestSemaphore.WaitAsync().ConfigureAwait(false);
      try
      {
        Byte[] sendBuff = new Byte[1024];

        // Make command.
        sendBuff[0] = 1;
        sendBuff[1] = 0;
        // Header-only command 23; the reply must carry a 4-byte result code, like the other
        // modifying commands.
        sendBuff[2] = 23; // CMD_PRINT_LIST_RESET
        sendBuff[3] = 0;
        sendBuff[4] = 0;
        sendBuff[5] = 0;
        sendBuff[6] = 8;
        sendBuff[7] = 0;

        Int32 errCnt = UDPRetryCnt;
        do
        {
          Task<Tuple<Boolean, Byte[]>> result = SendRequest(IP, sendBuff, 8);
          await result.ConfigureAwait(false);

          Boolean boolResult = false;
          IPCResult valResult = 0; // Undefined

          if ((result.Result.Item1 == true) && (result.Result.Item2 != null))
          { // Received response
            Byte[] rcvBuff = result.Result.Item2;

            if (rcvBuff.Length >= 8)
            {
              Int32 currentParseIndex = 0;
              UInt16 byteOrder = BitConverter.ToUInt16(rcvBuff, currentParseIndex);
              currentParseIndex += sizeof(UInt16);
              UInt16 commandCode = BitConverter.ToUInt16(rcvBuff, currentParseIndex);
              currentParseIndex += sizeof(UInt16);
              UInt16 extraParameter = BitConverter.ToUInt16(rcvBuff, currentParseIndex);
              currentParseIndex += sizeof(UInt16);
              UInt16 dataLength = BitConverter.ToUInt16(rcvBuff, currentParseIndex);
              currentParseIndex += sizeof(UInt16);

              if ((byteOrder == 1) &&
                  (commandCode == 23) && //CMD_PRINT_LIST_RESET
                  (dataLength == 8 + 4))
              {
                boolResult = true;
                valResult = (IPCResult)BitConverter.ToInt32(rcvBuff, currentParseIndex);
              }
            }
          }

          answer = new Tuple<Boolean, IPCResult>(boolResult, valResult);

          if (answer.Item1)
            break;
        } while ((--errCnt) > 0);
      }
      catch
      {
        answer = new Tuple<Boolean, IPCResult>(false, 0);
      }
      finally
      {
        requestSemaphore.Release();
      }
      return answer;
    }

    /// <summary>
    /// Sends print parameters as command 25. The payload is a 4-byte flag word, two filament
    /// indexes, two speed preset indexes, then the serialised master and slave preset blocks. The
    /// printer's result code is returned with Item1 telling whether a well-formed reply arrived.
    /// </summary>
    public async Task<Tuple<Boolean, IPCResult>> PrintListPrintParamsSet(SetPrintParamFlag flags,
                                                                         Byte filamentIndex1,
                                                                         Byte filamentIndex2,
                                                                         SpeedPresetParamsClass masterPresetParams,
                                                                         SpeedPresetParamsClass slavePresetParams)
    {
      Tuple<Boolean, IPCResult> answer = null;

      await requestSemaphore.WaitAsync().ConfigureAwait(false);
      try
      {
        Byte[] sendBuff = new Byte[1024];

        // Make command.
        sendBuff[0] = 1;
        sendBuff[1] = 0;
        sendBuff[2] = 25; // SET_PRINT_PARAMS
        sendBuff[3] = 0;
        sendBuff[4] = 0;
        sendBuff[5] = 0;

        Int32 ind = 8;
        // The flags are widened to UInt32 and written in host byte order at offset 8, taking the
        // first 4 payload bytes.
        Byte[] setting = BitConverter.GetBytes((UInt32)flags);
        System.Array.Copy(setting, 0, sendBuff, ind, setting.Length);
        ind += 4;
        
        // The two filament indexes are single bytes at offsets 12 and 13.
        sendBuff[ind++] = filamentIndex1;
	      sendBuff[ind++] = filamentIndex2;

        // Preset names are turned into one-byte indexes through Utils.SpeedPresetStringToIndex,
        // placed at offsets 14 and 15, before the full preset blocks.
        sendBuff[ind++] = Utils.SpeedPresetStringToIndex[masterPresetParams.PresetName];
        sendBuff[ind++] = Utils.SpeedPresetStringToIndex[slavePresetParams.PresetName];
        // The master block follows, then the slave block, with ind advanced by each block's own
        // length so the layout follows whatever ToBinary produces.
        setting = masterPresetParams.ToBinary();
        System.Array.Copy(setting, 0, sendBuff, ind, setting.Length);
        ind += setting.Length;
        setting = slavePresetParams.ToBinary();
        System.Array.Copy(setting, 0, sendBuff, ind, setting.Length);
        ind += setting.Length;

        // The total length is 16 plus the two preset block lengths, written last so it matches
        // everything already placed in the buffer.
        setting = BitConverter.GetBytes((UInt16)ind);
        System.Array.Copy(setting, 0, sendBuff, 6, setting.Length);

        Int32 errCnt = UDPRetryCnt;
        do
        {
          Task<Tuple<Boolean, Byte[]>> result = SendRequest(IP, sendBuff, ind);
          await result.ConfigureAwait(false);

          Boolean boolResult = false;
          IPCResult valResult = 0; // Undefined

          if ((result.Result.Item1 == true) && (result.Result.Item2 != null))
          { // Received response
            Byte[] rcvBuff = result.Result.Item2;

            if (rcvBuff.Length >= 8)
            {
              Int32 currentParseIndex = 0;
              UInt16 byteOrder = BitConverter.ToUInt16(rcvBuff, currentParseIndex);
              currentParseIndex += sizeof(UInt16);
              UInt16 commandCode = BitConverter.ToUInt16(rcvBuff, currentParseIndex);
              currentParseIndex += sizeof(UInt16);
              UInt16 extraParameter = BitConverter.ToUInt16(rcvBuff, currentParseIndex);
              currentParseIndex += sizeof(UInt16);
              UInt16 dataLength = BitConverter.ToUInt16(rcvBuff, currentParseIndex);
              currentParseIndex += sizeof(UInt16);

              // The reply must echo 25 and carry only the 4-byte result code after the header.
              if ((byteOrder == 1) &&
                  (commandCode == 25) && //CMD_PRINT_LIST_PRINT_PARAMETERS_SET
                  (dataLength == 8 + 4))
              {
                boolResult = true;
                valResult = (IPCResult)BitConverter.ToInt32(rcvBuff, currentParseIndex);
              }
            }
          }

          answer = new Tuple<Boolean, IPCResult>(boolResult, valResult);

          if (answer.Item1)
            break;
        } while ((--errCnt) > 0);
      }
      catch
      {
        answer = new Tuple<Boolean, IPCResult>(false, 0);
      }
      finally
      {
        requestSemaphore.Release();
      }
      return answer;
    }
  }
}
