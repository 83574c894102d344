// The "Virtual Printer" of the port list: a printer answered in process, as its firmware would
// (ok to each line, temperatures moving toward their targets, positions, the EEPROM listing and
// writes M205/M206, the SD card commands). Its SD card is the folder SDFolder.
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;
using System.Threading;
using System.Windows.Forms;

namespace RalriFen.model
{
    /// <summary>
    /// Receive handles each host line on the caller's thread and queues its reply lines in output,
    /// which ReadLine hands back one at a time. The SD print runs on a timer thread and shares the
    /// position state with Receive under lock(this). PowerOn keeps just one instance alive at a
    /// time.
    /// </summary>
    public class VirtualPrinter
    {
        /// <summary>
        /// Type 3 holds a decimal kept with three decimals, as M206 writes it. Other types hold
        /// whole numbers. M205 prints the type as the first field after "EPR:".
        /// </summary>
        private class EEPROMValue
        {
            public int type;
            public string value;
            public string description;
            public EEPROMValue(int t, string v, string d) { type = t; value = v; description = d; }
        }

        /// <summary>The printer's SD card.</summary>
        public static string SDFolder = Path.Combine(Path.GetDirectoryName(typeof(VirtualPrinter).Assembly.Location), "VirtualSD");
        /// <summary>Degrees per second the heaters gain or lose.</summary>
        public const float HeatRate = 100;

        /// <summary>
        /// The live instance: PowerOn switches it off before making a new one, so the old one's
        /// ReadLine and Receive then throw.
        /// </summary>
        private static VirtualPrinter printer;
        // The EEPROM keeps its values while the program runs, as a real one keeps them switched off.
        private static SortedDictionary<int, EEPROMValue> eeprom = new SortedDictionary<int, EEPROMValue>
        {
            { 75, new EEPROMValue(2, "115200", "Baudrate") },
            { 3, new EEPROMValue(3, "80.000", "X-axis steps per mm") },
            { 7, new EEPROMValue(3, "80.000", "Y-axis steps per mm") },
            { 11, new EEPROMValue(3, "400.000", "Z-axis steps per mm") },
            { 133, new EEPROMValue(3, "0.000", "X home pos [mm]") },
            { 137, new EEPROMValue(3, "0.000", "Y home pos [mm]") },
            { 141, new EEPROMValue(3, "2.000", "Z home pos [mm]") },
            { 145, new EEPROMValue(3, "200.000", "X max length [mm]") },
            { 149, new EEPROMValue(3, "200.000", "Y max length [mm]") },
            { 153, new EEPROMValue(3, "210.000", "Z max length [mm]") },
            { 169, new EEPROMValue(3, "0.100", "Z offset correction [mm]") },
        };

        /// <summary>
        /// Receive, WaitTemp and SDStep add replies to this queue, possibly from different threads,
        /// and ReadLine takes them in order.
        /// </summary>
        private BlockingCollection<string> output = new BlockingCollection<string>();
        /// <summary>
        /// Volatile because the timer thread and the WaitTemp loop read it while PowerOff clears it
        /// on another thread.
        /// </summary>
        private volatile bool powered = true;
        /// <summary>
        /// The last commanded position, changed at once with no travel time, and only inside
        /// Execute.
        /// </summary>
        private float x, y, z, e;
        private bool relative, relativeE;
        /// <summary>
        /// Active extruder, 0 or 1: used when a heater command has no valid T, and reported first
        /// by M105.
        /// </summary>
        private int tool;
        /// <summary>
        /// A target of 0 means the heater is off, so that temperature drifts back to 25.
        /// </summary>
        private float[] temp = { 25, 25 }, target = { 0, 0 };
        private float bed = 25, bedTarget = 0;
        /// <summary>
        /// Temperatures are not updated on a timer; each query works them out from the time elapsed
        /// since this moment.
        /// </summary>
        private DateTime lastUpdate = DateTime.Now;
        // SD card
        private string sdFile;
        /// <summary>
        /// The whole selected file, read at M23; it stays null until a file is selected, and M24
        /// checks for that.
        /// </summary>
        private List<string> sdLines;
        /// <summary>
        /// sdPos adds each line's length plus one for its line break, as the byte offset M27
        /// reports; it is set to sdSize when the file ends.
        /// </summary>
        private long sdSize, sdPos;
        private int sdLine;
        private volatile bool sdPrinting;
        /// <summary>
        /// Made at the first M24 and firing every 20 ms from then on; M25 only clears sdPrinting,
        /// and PowerOff disposes it.
        /// </summary>
        private System.Threading.Timer sdTimer;

        public static VirtualPrinter PowerOn()
        {
            if (printer != null) printer.PowerOff();
            printer = new VirtualPrinter();
            // "start" is the first reply the host reads, as a firmware prints it after a reset.
            printer.output.Add("start");
            return printer;
        }

        public void PowerOff()
        {
            // From here on ReadLine and Receive throw, and a WaitTemp loop in progress ends.
            powered = false;
            if (sdTimer != null) sdTimer.Dispose();
        }

        /// <summary>A reply line, or null when none came within the time.</summary>
        public string ReadLine(int timeout)
        {
            string line;
            if (!powered) throw new IOException("Virtual Printer switched off");
            // TryTake waits up to timeout milliseconds; -1 waits without limit.
            return output.TryTake(out line, timeout) ? line : null;
        }

        private void UpdateTemps()
        {
            DateTime now = DateTime.Now;
            // Example: 0.3 s since the last update gives a step of 30, so an extruder at 25
            // heading for 200 goes to 55.
            float step = (float)(now - lastUpdate).TotalSeconds * HeatRate;
            lastUpdate = now;
            for (int i = 0; i < 2; i++)
                temp[i] = Approach(temp[i], target[i] > 0 ? target[i] : 25, step);
            bed = Approach(bed, bedTarget > 0 ? bedTarget : 25, step);
        }

        private static float Approach(float cur, float to, float step)
        {
            // Snaps to the target once it is within one step, so the value never overshoots: cur
            // 190, to 200, step 30 gives 200.
            if (Math.Abs(to - cur) <= step) return to;
            return cur < to ? cur + step : cur - step;
        }

        private string Temps()
        {
            UpdateTemps();
            // The first T pair is the active tool, then the bed, then each extruder. The invariant
            // culture keeps '.' as the decimal mark.
            return String.Format(CultureInfo.InvariantCulture, "T:{0:F1} /{1:F1} B:{2:F1} /{3:F1} T0:{4:F1} /{5:F1} T1:{6:F1} /{7:F1} @:0 B@:0",
                temp[tool], target[tool], bed, bedTarget, temp[0], target[0], temp[1], target[1]);
        }

        private static bool Value(string cmd, char letter, out float v)
        {
            v = 0;
            // Only the first word starting with letter counts, case sensitive: "M104 T1 S200"
            // gives T = 1, S = 200. A bare letter fails to parse and returns false.
            foreach (string w in cmd.Split(new char[] { ' ' }, StringSplitOptions.RemoveEmptyEntries))
                if (w[0] == letter)
                    return float.TryParse(w.Substring(1), NumberStyles.Float, CultureInfo.InvariantCulture, out v);
            return false;
        }

        /// <summary>
        /// Blocks the caller, queueing a short temperature line every 250 ms until it is within 1
        /// degree below the target. Receive adds "ok" only after this returns. A target of 0 ends
        /// the wait at once.
        /// </summary>
        private void WaitTemp(int ext, bool isBed)
        {
            while (powered)
            {
                UpdateTemps();
                float cur = isBed ? bed : temp[ext], to = isBed ? bedTarget : target[ext];
                if (cur >= to - 1) break;
                output.Add(String.Format(CultureInfo.InvariantCulture, "T:{0:F1} /{1:F1} B:{2:F1} /{3:F1}", temp[tool], target[tool], bed, bedTarget));
                Thread.Sleep(250);
            }
        }

        /// <summary>One line from the host.</summary>
        public void Receive(string line)
        {
            if (!powered) throw new IOException("Virtual Printer switched off");
            string cmd = line.Trim();
            int c = cmd.IndexOf(';');
            // Text after ';' is a comment, so a line that is only a comment gets a bare "ok"
            // below.
            if (c >= 0) cmd = cmd.Substring(0, c).Trim();
            if (cmd.Length == 0)
            {
                output.Add("ok");
                return;
            }
            string code = cmd.Split(' ')[0].ToUpperInvariant();
            // Example: "M23 part.gcode" gives code "M23" and arg "part.gcode".
            string arg = cmd.Length > code.Length ? cmd.Substring(code.Length + 1).Trim() : String.Empty;
            float v, t;
            int ext = Value(cmd, 'T', out t) ? (int)t : tool;
            // "M104 T5 S200" falls back to the active tool, since only extruders 0 and 1 exist.
            if (ext < 0 || ext > 1) ext = tool;
            switch (code)
            {
                case "M104":
                    if (Value(cmd, 'S', out v)) target[ext] = v;
                    break;
                case "M109":
                    if (Value(cmd, 'S', out v)) target[ext] = v;
                    WaitTemp(ext, false);
                    break;
                case "M140":
                    if (Value(cmd, 'S', out v)) bedTarget = v;
                    break;
                case "M190":
                    if (Value(cmd, 'S', out v)) bedTarget = v;
                    // ext is ignored when isBed is true.
                    WaitTemp(0, true);
                    break;
                case "M105":
                    output.Add("ok " + Temps());
                    // Returns so the temperatures share the one "ok" line instead of getting a
                    // second one.
                    return;
                case "G4":
                    // P is milliseconds, S seconds; either way the caller's thread sleeps.
                    if (Value(cmd, 'P', out v)) Thread.Sleep((int)v);
                    else if (Value(cmd, 'S', out v)) Thread.Sleep((int)(v * 1000));
                    break;
                case "M114":
                    output.Add(String.Format(CultureInfo.InvariantCulture, "X:{0:F2} Y:{1:F2} Z:{2:F2} E:{3:F2}", x, y, z, e));
                    break;
                case "M115":
                    output.Add("FIRMWARE_NAME:Virtual Printer PROTOCOL_VERSION:1.0 EXTRUDER_COUNT:2");
                    break;
                case "M205":
                    // The dictionary is static and shared by every instance; it is sorted, so
                    // addresses list in ascending order, for example "EPR:3 3 80.000 X-axis steps
                    // per mm".
                    lock (eeprom)
                        foreach (KeyValuePair<int, EEPROMValue> p in eeprom)
                            output.Add("EPR:" + p.Value.type + " " + p.Key + " " + p.Value.value + " " + p.Value.description);
                    break;
                case "M206":
                    {
                        float pos;
                        if (Value(cmd, 'P', out pos))
                            lock (eeprom)
                            {
                                EEPROMValue ev;
                                // The value comes from X, else from S, and only an existing
                                // address changes. "M206 P145 X250" stores "250.000"; "M206 P75
                                // S250000" stores "250000". An unknown address changes nothing but
                                // still gets "ok".
                                if (eeprom.TryGetValue((int)pos, out ev) && (Value(cmd, 'X', out v) || Value(cmd, 'S', out v)))
                                    ev.value = ev.type == 3 ? v.ToString("F3", CultureInfo.InvariantCulture) : ((long)v).ToString(CultureInfo.InvariantCulture);
                            }
                    }
                    break;
                case "M20":
                    output.Add("Begin file list");
                    if (Directory.Exists(SDFolder))
                        foreach (string f in Directory.GetFiles(SDFolder).OrderBy(n => n))
                            output.Add(Path.GetFileName(f) + " " + new FileInfo(f).Length);
                    output.Add("End file list");
                    break;
                case "M21":
                    output.Add("SD card ok");
                    break;
                case "M23":
                    {
                        // GetFileName drops any folders in arg, so only files directly in SDFolder
                        // can be opened.
                        string f = Path.Combine(SDFolder, Path.GetFileName(arg));
                        if (arg.Length > 0 && File.Exists(f))
                        {
                            // Selecting a file stops a running print and rewinds to its start.
                            sdPrinting = false;
                            sdFile = Path.GetFileName(f);
                            sdLines = File.ReadAllLines(f).ToList();
                            sdSize = new FileInfo(f).Length;
                            sdPos = 0;
                            sdLine = 0;
                            output.Add("File opened: " + sdFile + " Size: " + sdSize);
                            output.Add("File selected");
                        }
                        else
                            output.Add("open failed, File: " + arg + ".");
                    }
                    break;
                case "M24":
                    // M24 carries on from sdLine, so after M25 it resumes where it paused.
                    if (sdLines != null && !sdPrinting)
                    {
                        sdPrinting = true;
                        if (sdTimer == null) sdTimer = new System.Threading.Timer(SDStep, null, 20, 20);
                    }
                    break;
                case "M25":
                    sdPrinting = false;
                    break;
                case "M27":
                    if (sdPrinting)
                        output.Add("SD printing byte " + sdPos + "/" + sdSize);
                    else
                        output.Add("Not SD printing");
                    break;
                case "M30":
                    {
                        // As with M23, only files directly in SDFolder can be deleted.
                        string f = Path.Combine(SDFolder, Path.GetFileName(arg));
                        if (File.Exists(f))
                        {
                            File.Delete(f);
                            output.Add("File deleted");
                        }
                        else
                            output.Add("Deletion failed");
                    }
                    break;
                default:
                    // The lock keeps this from interleaving with SDStep, which runs Execute on the
                    // timer thread.
                    lock (this) Execute(cmd);
                    break;
            }
            // Each command that reaches here ends with "ok" after its own reply lines.
            output.Add("ok");
        }

        /// <summary>Motion and state commands, from the host or from the SD card.</summary>
        private void Execute(string cmd)
        {
            string code = cmd.Split(' ')[0].ToUpperInvariant();
            float v;
            switch (code)
            {
                case "G0":
                case "G1":
                    if (Value(cmd, 'X', out v)) x = relative ? x + v : v;
                    if (Value(cmd, 'Y', out v)) y = relative ? y + v : v;
                    if (Value(cmd, 'Z', out v)) z = relative ? z + v : v;
                    // G91 makes E relative too, while M83 makes only E relative.
                    if (Value(cmd, 'E', out v)) e = (relative || relativeE) ? e + v : v;
                    break;
                case "G28":
                    {
                        // Contains searches the whole line; "G28" holds no X, Y or Z, so a bare
                        // G28 homes every axis.
                        bool all = !(cmd.Contains("X") || cmd.Contains("Y") || cmd.Contains("Z"));
                        if (all || cmd.Contains("X")) x = 0;
                        if (all || cmd.Contains("Y")) y = 0;
                        if (all || cmd.Contains("Z")) z = 0;
                    }
                    break;
                case "G90": relative = false; break;
                case "G91": relative = true; break;
                case "M82": relativeE = false; break;
                case "M83": relativeE = true; break;
                case "G92":
                    if (Value(cmd, 'X', out v)) x = v;
                    if (Value(cmd, 'Y', out v)) y = v;
                    if (Value(cmd, 'Z', out v)) z = v;
                    if (Value(cmd, 'E', out v)) e = v;
                    break;
                case "T0": tool = 0; break;
                case "T1": tool = 1; break;
            }
        }

        /// <summary>
        /// Runs up to 20 lines per 20 ms tick, about 1000 lines a second. File lines go only
        /// through Execute, so heater, wait and SD commands in the file are skipped and produce no
        /// replies.
        /// </summary>
        private void SDStep(object state)
        {
            // Checked before the lock because the timer keeps firing while paused or after
            // power-off.
            if (!sdPrinting || !powered) return;
            lock (this)
            {
                for (int i = 0; i < 20 && sdLine < sdLines.Count; i++, sdLine++)
                {
                    string l = sdLines[sdLine];
                    sdPos += l.Length + 1;
                    int c = l.IndexOf(';');
                    if (c >= 0) l = l.Substring(0, c);
                    if (l.Trim().Length > 0) Execute(l.Trim());
                }
                // sdPrinting becomes false here, so "Done printing file" is queued once.
                if (sdLine >= sdLines.Count && sdPrinting)
                {
                    sdPrinting = false;
                    sdPos = sdSize;
                    output.Add("Done printing file");
                }
            }
        }
    }
}
