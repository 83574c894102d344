/*
 * Drives a print over a serial port or an in-process virtual printer using two background threads.
 * The write thread takes injected commands first and then the job's lines from Printjob.NextLine,
 * sends one, and blocks until the read thread sees "ok" or "wait". The read thread scans every
 * reply for temperatures, positions, resend requests and EEPROM lines, then hands it to listeners.
 * Every sent command also passes through a GCodeAnalyzer, so its fields follow the printer's
 * state. Printjob locks on itself because the UI thread starts and kills jobs while the write
 * thread takes lines.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.IO.Ports;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading;
using RalriFen.view.utils;

namespace RalriFen.model
{
    /// <summary>
    /// The print job of the directly connected printer. mode: 0 - no job, 1 - printing,
    /// 2 - finished, 3 - killed. The lines come from the editor (GCodeShort, text encoded with
    /// GCodeCompressed.enc); an SD print only sets isSDprint, the printer reads its own card.
    /// </summary>
    public class Printjob
    {
        public int mode = 0;
        public bool isSDprint = false;
        /// <summary>
        /// Counts job lines taken by NextLine, including the empty and comment-only lines it skips;
        /// PercentDone divides this by totalLines.
        /// </summary>
        public int linesSend = 0;
        public int totalLines = 0;
        private List<GCodeShort> lines;
        private List<uint> pauseLayers;
        /// <summary>
        /// The layer that caused the last pause, so that resuming on the same line does not pause
        /// again.
        /// </summary>
        private long lastPauseLayer = -1;
        /// <summary>
        /// The last whole percent reported, so progress is raised only when it changes.
        /// </summary>
        private int lastPercent = -1;
        private PrinterConnection con;

        public Printjob(PrinterConnection c)
        {
            con = c;
        }

        public float PercentDone
        {
            get { return totalLines == 0 ? 0 : 100f * linesSend / totalLines; }
        }

        /// <summary>Starts sending the given lines; a layer listed in pauses pauses the job before its first line.</summary>
        public void BeginJob(List<GCodeShort> codes, List<uint> pauses)
        {
            lock (this)
            {
                // The lines and pause layers are copied, so later edits to the caller's lists do
                // not change a running job.
                lines = new List<GCodeShort>(codes);
                pauseLayers = pauses == null ? new List<uint>() : new List<uint>(pauses);
                totalLines = lines.Count;
                linesSend = 0;
                lastPauseLayer = -1;
                lastPercent = -1;
                isSDprint = false;
                mode = 1;
            }
            // Raised outside the lock; the handlers run later through UI.
            con.FireJobProgress(0);
        }

        /// <summary>Stops the job: nothing more is sent from it, heaters and motors are switched off.</summary>
        public void KillJob()
        {
            lock (this)
            {
                // Only a running job can be killed; a finished or already killed job is left as it
                // is.
                if (mode != 1) return;
                mode = 3;
                lines = null;
            }
            // M25 pauses the printer's own SD print. These shutdown commands are injected, and
            // once the job is killed they are the only commands the write thread sends.
            if (isSDprint)
                con.injectManualCommand("M25", true);
            isSDprint = false;
            // Clearing paused lets the write thread send again, so the shutdown commands go out.
            con.paused = false;
            con.injectManualCommand("M104 T0 S0", true);
            con.injectManualCommand("M104 T1 S0", true);
            con.injectManualCommand("M140 S0", true);
            con.injectManualCommand("M84", true);
            con.FirePrinterAction("Job killed");
        }

        /// <summary>Called by the sending thread: the next line of the job, or null.</summary>
        internal string NextLine()
        {
            lock (this)
            {
                // Nothing comes from a job that is not running, from an SD print, or once the
                // lines have been dropped.
                if (mode != 1 || isSDprint || lines == null) return null;
                while (linesSend < totalLines)
                {
                    GCodeShort gc = lines[linesSend];
                    // Pauses only on the first line of a listed layer. linesSend is not advanced,
                    // so after resuming the same line is read again, lastPauseLayer then matches,
                    // and the line is sent. For example, with pauses [5] and lines of layer 4
                    // followed by layer 5, the first line of layer 5 pauses the job once.
                    if (pauseLayers.Contains((uint)gc.layer) && lastPauseLayer != gc.layer &&
                        (linesSend == 0 || lines[linesSend - 1].layer != gc.layer))
                    {
                        lastPauseLayer = gc.layer;
                        con.PauseJob("Пауза на слое " + gc.layer);
                        return null;
                    }
                    string text = GCodeCompressed.enc.GetString(gc.text);
                    linesSend++;
                    // Reports whole-percent steps only: with 1000 lines, progress is raised every
                    // 10 lines.
                    int percent = (int)PercentDone;
                    if (percent != lastPercent)
                    {
                        lastPercent = percent;
                        con.FireJobProgress(PercentDone);
                    }
                    // linesSend has already been advanced, so a line that is empty once its
                    // comment is stripped is skipped and the loop goes on.
                    int comment = text.IndexOf(';');
                    if (comment >= 0) text = text.Substring(0, comment);
                    text = text.Trim();
                    // A host-side "@pause message" line is not sent to the printer. It pauses the
                    // job with the rest of the line as the dialog text, and because it is already
                    // counted, resuming continues after it.
                    if (text.StartsWith("@pause"))
                    {
                        con.PauseJob(text.Substring(6).Trim());
                        return null;
                    }
                    if (text.Length > 0) return text;
                }
                // The lines have run out: the job is marked finished, and later calls return null.
                mode = 2;
                lines = null;
            }
            // These events are raised after the lock is released.
            con.FireJobProgress(100);
            con.FirePrinterAction("Job finished");
            return null;
        }
    }

    /// <summary>
    /// Connection to a printer on a serial port (or to the in-process "Virtual Printer").
    /// Commands are sent one at a time: the next one leaves only after the firmware's "ok".
    /// Injected commands go before the job's lines; while paused only injected commands are sent.
    /// Every received line is passed to eventResponse on the UI thread.
    /// </summary>
    public class PrinterConnection
    {
        public const string VirtualPrinterName = "Virtual Printer";

        public string printerName = "default";
        public string port = VirtualPrinterName;
        public int baud = 115200;
        /// <summary>
        /// These flags are read and written by the UI, read and write threads.
        /// </summary>
        public volatile bool connected = false;
        public volatile bool conn_error = false;
        public volatile bool paused = false;
        public float travelFeedRate = 4800;
        public float maxZFeedRate = 400;
        /// <summary>Measured temperatures reported by the firmware (T0, T1 and the bed).</summary>
        public float[] extruderTemp = new float[2];
        public float bedTemp = 0;
        /// <summary>The tool selected by the last T command sent.</summary>
        public int activeTool = 0;

        public GCodeAnalyzer analyzer = new GCodeAnalyzer();
        public EEPROMStorage eeprom;
        public Printjob job;
        /// <summary>
        /// Commands waiting to go out ahead of the job. The list is also its own lock object, and
        /// the write thread leaves a command at the front until it is acknowledged.
        /// </summary>
        public LinkedList<string> injectCommands = new LinkedList<string>();

        public event OnPrinterConnectionChange eventConnectionChange;
        public event OnPrinterAction eventPrinterAction;
        public event OnJobProgress eventJobProgress;
        public event OnResponse eventResponse;

        private SerialPort serial;
        private VirtualPrinter virtualPrinter;
        private Thread readThread, writeThread;
        private volatile bool running = false;
        /// <summary>
        /// Set by the read thread on "ok" or "wait". It resets automatically, so each set releases
        /// one wait in WriteLoop.
        /// </summary>
        private AutoResetEvent okEvent = new AutoResetEvent(false);
        /// <summary>
        /// Manual reset: once "start" has arrived, it stays set until the next open.
        /// </summary>
        private ManualResetEvent startEvent = new ManualResetEvent(false);
        /// <summary>
        /// Wakes the idle write thread when a command is injected or the connection closes.
        /// </summary>
        private AutoResetEvent commandEvent = new AutoResetEvent(false);
        private volatile bool resendRequested = false;
        /// <summary>
        /// Matches T:, T0: to T9:, or B: at the start of the line or after whitespace, with the
        /// current value and an optional "/target", for example "T:210.3 /215.0 B:60.1 /60.0".
        /// </summary>
        private static readonly Regex tempRegex = new Regex(@"(?<=^|\s)(T\d?|B):\s*(-?[\d.]+)(\s*/\s*(-?[\d.]+))?");

        public PrinterConnection()
        {
            eeprom = new EEPROMStorage(this);
            job = new Printjob(this);
        }

        public void open()
        {
            if (connected) return;
            conn_error = false;
            try
            {
                // The port name "Virtual Printer" selects the in-process printer instead of a
                // serial port.
                if (port == VirtualPrinterName)
                {
                    virtualPrinter = VirtualPrinter.PowerOn();
                }
                else
                {
                    serial = new SerialPort(port, baud, Parity.None, 8, StopBits.One);
                    serial.NewLine = "\n";
                    serial.Encoding = Encoding.ASCII;
                    serial.DtrEnable = true;
                    // With this timeout, ReadLine throws TimeoutException after 500 ms without
                    // data, so ReadLoop can check running.
                    serial.ReadTimeout = 500;
                    serial.Open();
                }
            }
            catch (Exception ex)
            {
                serial = null;
                virtualPrinter = null;
                // On failure no threads are started, and listeners get "Error:" followed by the
                // exception message.
                conn_error = true;
                FireConnectionChange("Error:" + ex.Message);
                return;
            }
            // Commands left from an earlier session are dropped and the handshake events are reset
            // before the threads start.
            lock (injectCommands) injectCommands.Clear();
            startEvent.Reset();
            okEvent.Reset();
            paused = false;
            running = true;
            connected = true;
            readThread = new Thread(ReadLoop) { IsBackground = true, Name = "PrinterRead" };
            writeThread = new Thread(WriteLoop) { IsBackground = true, Name = "PrinterWrite" };
            readThread.Start();
            writeThread.Start();
            FireConnectionChange("Connected:" + port);
        }

        public void close()
        {
            if (!connected) return;
            // Clearing running and setting both events wakes a write thread that is blocked on an
            // acknowledgement or an empty queue, so it can leave its loop.
            running = false;
            connected = false;
            okEvent.Set();
            commandEvent.Set();
            try
            {
                // Closing the port makes a pending ReadLine fail; ReadLoop then sees running false
                // and ends without reporting a lost connection.
                if (serial != null) serial.Close();
            }
            catch { }
            if (virtualPrinter != null) virtualPrinter.PowerOff();
            // A thread never joins itself, because close can run inline on a worker thread when
            // the main form is not available. Each join waits at most 2 seconds.
            if (Thread.CurrentThread != readThread && readThread != null) readThread.Join(2000);
            if (Thread.CurrentThread != writeThread && writeThread != null) writeThread.Join(2000);
            serial = null;
            virtualPrinter = null;
            lock (injectCommands) injectCommands.Clear();
            // A running job counts as killed. No shutdown commands are sent because the link is
            // already closed.
            if (job.mode == 1) job.mode = 3;
            job.isSDprint = false;
            paused = false;
            FireConnectionChange("Disconnected:" + port);
        }

        /// <summary>
        /// Queues a command behind the ones already injected. The flag is kept as the callers pass
        /// it (true for settings, false for moves); both kinds go through the same queue, in order.
        /// </summary>
        public void injectManualCommand(string command, bool flag)
        {
            // Commands given while disconnected are dropped.
            if (!connected) return;
            lock (injectCommands) injectCommands.AddLast(command);
            commandEvent.Set();
        }

        /// <summary>Stops feeding the job and opens the pause dialog.</summary>
        public void PauseJob(string text)
        {
            // Further pause requests are ignored until something clears paused.
            if (paused) return;
            paused = true;
            if (job.isSDprint)
                injectManualCommand("M25", true);
            FirePrinterAction("Paused");
            // This is also called from the write thread through NextLine, so the dialog is opened
            // through UI.
            UI(delegate { CoolPauseInfo.ShowPause(text, Main.main); });
        }

        #region threads
        private void WriteLoop()
        {
            // A real board restarts when the port opens and says "start" when it is ready.
            if (serial != null) startEvent.WaitOne(3000);
            while (running)
            {
                string cmd = null;
                bool injected = false;
                lock (injectCommands)
                {
                    // The injected command is only peeked at here; it is removed after its
                    // acknowledgement, so a resend repeats it.
                    if (injectCommands.Count > 0)
                    {
                        cmd = injectCommands.First.Value;
                        injected = true;
                    }
                }
                // Job lines are taken only when no command is injected and the printer is not
                // paused.
                if (cmd == null && !paused)
                    cmd = job.NextLine();
                if (cmd == null)
                {
                    // When idle, waits up to 100 ms or until a command is injected, then checks
                    // again.
                    commandEvent.WaitOne(100);
                    continue;
                }
                do
                {
                    // Both are cleared before sending, so an "ok" or resend request belonging to
                    // an earlier command cannot end this wait.
                    resendRequested = false;
                    okEvent.Reset();
                    // Tracks the tool in use, so a "T:" temperature report without a number is
                    // stored for the right extruder.
                    if (cmd.Length > 1 && cmd[0] == 'T' && (cmd[1] == '0' || cmd[1] == '1'))
                        activeTool = cmd[1] - '0';
                    try
                    {
                        // The analyzer follows what is actually sent, so its position and targets
                        // describe the printer. A parse error is ignored and the command is still
                        // sent.
                        analyzer.Analyze(new GCode(cmd));
                    }
                    catch { }
                    // A failed send has already begun closing the connection, so the thread ends
                    // here.
                    if (!Send(cmd)) return;
                    // Waits without a timeout; only an "ok" or "wait" reply, or close, releases
                    // it.
                    okEvent.WaitOne();
                } while (resendRequested && running);
                if (injected)
                    lock (injectCommands)
                    {
                        // Removes the command just acknowledged; the count check covers a queue
                        // that close has emptied in the meantime.
                        if (injectCommands.Count > 0) injectCommands.RemoveFirst();
                    }
            }
        }

        private bool Send(string cmd)
        {
            try
            {
                // The virtual printer takes the command directly; a serial command is ended with
                // "\n".
                if (virtualPrinter != null)
                    virtualPrinter.Receive(cmd);
                else
                    serial.Write(cmd + "\n");
                return true;
            }
            catch (Exception ex)
            {
                // Any write error is treated as a lost connection.
                LostConnection(ex.Message);
                return false;
            }
        }

        private void ReadLoop()
        {
            while (running)
            {
                string line;
                try
                {
                    // The virtual printer's ReadLine(200) and the 500 ms serial timeout both bring
                    // the loop back with null, so running is checked regularly.
                    if (virtualPrinter != null)
                        line = virtualPrinter.ReadLine(200);
                    else
                    {
                        try
                        {
                            line = serial.ReadLine();
                        }
                        catch (TimeoutException)
                        {
                            line = null;
                        }
                    }
                }
                catch (Exception ex)
                {
                    // Errors that occur after close has begun are expected and are not reported.
                    if (running) LostConnection(ex.Message);
                    return;
                }
                if (line != null)
                    Analyze(line.Trim());
            }
        }

        private void LostConnection(string msg)
        {
            // Once close has begun, further errors are ignored.
            if (!running) return;
            // close is posted through UI, where it can join both worker threads; the calling
            // worker returns right after.
            UI(delegate { close(); });
        }

        private void Analyze(string res)
        {
            if (res.Length == 0) return;
            if (res.StartsWith("start"))
                startEvent.Set();
            // The flag is set before the following "ok" releases the writer, which then sends the
            // same command again.
            if (res.StartsWith("Resend:") || res.StartsWith("rs "))
                resendRequested = true;
            // Any line containing T: or B: is scanned, including an "ok T:..." reply.
            if (res.IndexOf("T:", StringComparison.Ordinal) >= 0 || res.IndexOf("B:", StringComparison.Ordinal) >= 0)
                ParseTemperatures(res);
            // A position report such as "X:10.00 Y:20.00 Z:0.30 E:0.00".
            if (res.StartsWith("X:") && res.Contains(" Y:") && res.Contains(" Z:"))
                ParsePosition(res);
            // EEPROM lines are added on the UI thread, where EEPROMStorage raises its event.
            if (res.StartsWith("EPR:"))
                UI(delegate { eeprom.Add(res); });
            // okEvent is set only after this, so temperatures and positions in the same line are
            // stored before the writer moves on.
            OnResponse ev = eventResponse;
            if (ev != null)
                UI(delegate { ev(res); });
            // "wait" comes from an idle firmware: an "ok" it owed us got lost.
            if (res.StartsWith("ok") || res.StartsWith("wait"))
                okEvent.Set();
        }

        private void ParseTemperatures(string res)
        {
            foreach (Match m in tempRegex.Matches(res))
            {
                float cur;
                if (!float.TryParse(m.Groups[2].Value, NumberStyles.Float, CultureInfo.InvariantCulture, out cur)) continue;
                float target = 0;
                bool hasTarget = m.Groups[4].Success && float.TryParse(m.Groups[4].Value, NumberStyles.Float, CultureInfo.InvariantCulture, out target);
                string id = m.Groups[1].Value;
                if (id == "B")
                {
                    bedTemp = cur;
                    if (hasTarget) analyzer.bedTemp = target;
                }
                else if (id == "T")
                {
                    // A plain "T:" belongs to the tool chosen by the last T command sent; its
                    // target becomes the active extruder's target in the analyzer.
                    extruderTemp[activeTool] = cur;
                    if (hasTarget) analyzer.activeExtruder.temperature = target;
                }
                else
                {
                    // For T0: to T9:, the digit picks the slot. Numbers past the array, such as
                    // T2, are ignored, and targets of numbered tools are not stored.
                    int ext = id[1] - '0';
                    if (ext < extruderTemp.Length) extruderTemp[ext] = cur;
                }
            }
        }

        private void ParsePosition(string res)
        {
            // Only words of the form letter, colon, number are used; others, such as "Count", are
            // skipped.
            foreach (string part in res.Split(' '))
            {
                if (part.Length < 3 || part[1] != ':') continue;
                float v;
                if (!float.TryParse(part.Substring(2), NumberStyles.Float, CultureInfo.InvariantCulture, out v)) continue;
                switch (part[0])
                {
                    // The reported value is treated like an absolute G-code coordinate, so the
                    // offset is added just as G0 and G1 do in GCodeAnalyzer.
                    case 'X': analyzer.x = v + analyzer.xOffset; break;
                    case 'Y': analyzer.y = v + analyzer.yOffset; break;
                    case 'Z': analyzer.z = v + analyzer.zOffset; break;
                    case 'E': analyzer.activeExtruder.e = v + analyzer.activeExtruder.eOffset; break;
                }
            }
        }
        #endregion

        #region events
        /// <summary>Runs the action on the UI thread, in order, without waiting.</summary>
        private void UI(Action a)
        {
            // When the main form has a live handle, the action is queued with BeginInvoke, so
            // posted actions run in order without blocking. Otherwise it runs at once on the
            // calling thread. An error from BeginInvoke drops the action.
            Main m = Main.main;
            if (m != null && m.IsHandleCreated && !m.IsDisposed)
            {
                try
                {
                    m.BeginInvoke(a);
                }
                catch { }
            }
            else
                a();
        }

        internal void FireConnectionChange(string msg)
        {
            // The handler is read once into a local, then its call is posted through UI.
            OnPrinterConnectionChange ev = eventConnectionChange;
            if (ev != null) UI(delegate { ev(msg); });
        }

        internal void FirePrinterAction(string msg)
        {
            OnPrinterAction ev = eventPrinterAction;
            if (ev != null) UI(delegate { ev(msg); });
        }

        internal void FireJobProgress(float percent)
        {
            OnJobProgress ev = eventJobProgress;
            if (ev != null) UI(delegate { ev(percent); });
        }
        #endregion
    }
}
