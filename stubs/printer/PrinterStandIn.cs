// PRINTER STAND-IN (stubs/printer). A plain stand-in for a network 3D printer of the program: the printers are
// devices that can't be had here. It listens on 127.0.0.1 only and answers
//   - the discovery query "RENVERA3D" on UDP 49149 with one 0x0001 info block (src/utils/UdpListener.cs);
//   - the command protocol on UDP 54321 (src/utils/Printer.cs; the status body of command 1 as
//     src/utils/PrinterNetControl.cs reads it, the insert bodies of commands 6/24 as
//     src/utils/PrintListInsertTaskItem.cs writes them);
//   - TFTP writes (RFC 1350, octet, no options) on UDP 69 or --tftp-port; a "<list guid>.ppl" file creates or
//     replaces that print list (layout: PrinterNetControl.GetPrintListStream).
// It keeps its print lists, their tasks and the uploaded files from what it is sent, and advances the progress
// of the task it prints by --step percent a second.
// Build: dotnet build stubs/printer/PrinterStandIn.csproj
// Start: mono stubs/printer/bin/Debug/net48/PrinterStandIn.exe [--name NAME] [--mac 02:00:00:00:00:01]
//        [--tftp-port 69] [--step 5]
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;

namespace PrinterStandIn
{
    public class StandInPrinter : IDisposable
    {
        public class TaskEntry
        {
            public string Name = "";
            public Guid Guid;
            public ushort State = 2; // PQIStateType: 1 printing, 2 waiting, 3 printed
            public ushort Type;
            public uint Size;
            public ushort Qty = 1;
            public ushort Printed;
        }

        public class ListEntry
        {
            public string Name = "";
            public Guid Guid;
            public List<TaskEntry> Tasks = new List<TaskEntry>();
        }

        const int MaxLists = 20, MaxTasks = 20;
        // IPCResult
        const int OK = 1, ERR_PLAYLIST_FULL = 3, ERR_STATE_SET = 9, ERR_TASK_EXIST = 7, ERR_TASK_NOT_FOUND = 8, ERR_BUSY = 11;
        static readonly Encoding Enc = Encoding.GetEncoding(1251);

        public string Name;
        public byte[] Mac;
        public string Serial = "SI-000001";
        public bool Searching;
        public readonly List<ListEntry> Lists = new List<ListEntry>();
        public Guid ActiveList = Guid.Empty;
        public readonly Dictionary<string, byte[]> Files = new Dictionary<string, byte[]>();
        public uint Status = 4;   // NetPrinterStatus npsWaitNewTask
        public ushort State = 3;  // NetPrinterState npstIdle
        public int Progress;
        public TaskEntry Printing;
        public byte[] PrintParams;
        public readonly object Sync = new object();

        readonly int tftpPort, step;
        UdpClient discovery, commands, tftp;
        Timer printTimer;

        public StandInPrinter(string name = "Stand-in", string mac = "02:00:00:00:00:01", int tftpPort = 69, int step = 5)
        {
            Name = name;
            Mac = mac.Split(':').Select(b => Convert.ToByte(b, 16)).ToArray();
            this.tftpPort = tftpPort;
            this.step = step;
            Lists.Add(new ListEntry { Name = "default-printlist", Guid = Guid.Empty });
        }

        public void Start()
        {
            try
            {
                discovery = new UdpClient(new IPEndPoint(IPAddress.Loopback, 49149));
                commands = new UdpClient(new IPEndPoint(IPAddress.Loopback, 54321));
                tftp = new UdpClient(new IPEndPoint(IPAddress.Loopback, tftpPort));
            }
            catch
            {
                Dispose();
                throw;
            }
            Run(discovery, Discovery);
            Run(commands, Command);
            Run(tftp, TftpRequest);
            printTimer = new Timer(_ => Advance(), null, 1000, 1000);
        }

        public void Dispose()
        {
            if (printTimer != null) printTimer.Dispose();
            foreach (var c in new[] { discovery, commands, tftp })
                if (c != null) c.Close();
        }

        static void Run(UdpClient client, Action<byte[], IPEndPoint> handler)
        {
            var thread = new Thread(() =>
            {
                while (true)
                {
                    IPEndPoint from = null;
                    byte[] data;
                    try { data = client.Receive(ref from); }
                    catch (SocketException) { continue; }
                    catch (ObjectDisposedException) { return; }
                    catch (NullReferenceException) { return; }
                    try { handler(data, from); }
                    catch (Exception ex) { Console.Error.WriteLine("stand-in: " + ex.Message); }
                }
            });
            thread.IsBackground = true;
            thread.Start();
        }

        // The program reads wire GUIDs with Utils.FromBinaryToGUID: canonical (big-endian) byte order.
        static byte[] Swap(byte[] a)
        {
            var t = (byte[])a.Clone();
            t[0] = a[3]; t[1] = a[2]; t[2] = a[1]; t[3] = a[0]; t[4] = a[5]; t[5] = a[4]; t[6] = a[7]; t[7] = a[6];
            return t;
        }
        static Guid ReadGuid(byte[] d, int offs) { var b = new byte[16]; Array.Copy(d, offs, b, 0, 16); return new Guid(Swap(b)); }
        static byte[] GuidBytes(Guid g) { return Swap(g.ToByteArray()); }
        static string ReadName(byte[] d, int offs, int len) { var s = Enc.GetString(d, offs, len); int z = s.IndexOf('\0'); return z >= 0 ? s.Substring(0, z) : s; }
        static byte[] Fixed(string s, int len) { var r = new byte[len]; var b = Enc.GetBytes(s ?? ""); Array.Copy(b, r, Math.Min(b.Length, len)); return r; }

        void Discovery(byte[] data, IPEndPoint from)
        {
            if (Encoding.ASCII.GetString(data) != "RENVERA3D")
                return;
            var block = new byte[190];
            BitConverter.GetBytes((ushort)0x0001).CopyTo(block, 0);
            BitConverter.GetBytes((ushort)12).CopyTo(block, 2);
            BitConverter.GetBytes((ushort)190).CopyTo(block, 6);
            block[8] = 0; block[9] = 4;   // HW: DesignerXPro
            block[10] = 7; block[11] = 2; // FW 2.7
            lock (Sync)
            {
                Fixed(Name, 20).CopyTo(block, 12);
                Fixed(Serial, 50).CopyTo(block, 32);
                Mac.CopyTo(block, 82);
            }
            Fixed("Nozzle 1", 10).CopyTo(block, 88); block[98] = 40; Fixed("PLA", 40).CopyTo(block, 99);
            Fixed("Nozzle 2", 10).CopyTo(block, 139); block[149] = 40; Fixed("PLA", 40).CopyTo(block, 150);
            discovery.Send(block, block.Length, from);
        }

        ListEntry FindList(Guid g) { return Lists.FirstOrDefault(l => l.Guid == g); }
        TaskEntry FindTask(Guid g, out ListEntry list)
        {
            list = Lists.FirstOrDefault(l => l.Tasks.Any(t => t.Guid == g));
            return list == null ? null : list.Tasks.First(t => t.Guid == g);
        }

        void Command(byte[] d, IPEndPoint from)
        {
            if (d.Length < 8 || BitConverter.ToUInt16(d, 0) != 1)
                return;
            ushort cmd = BitConverter.ToUInt16(d, 2);
            var body = new List<byte>();
            bool withResult = true;
            int result = OK;
            lock (Sync)
            {
                ListEntry list;
                TaskEntry task;
                ListEntry active = FindList(ActiveList) ?? Lists[0];
                switch (cmd)
                {
                    case 1: // status, 343 bytes with the header
                        withResult = false;
                        var status = new byte[335];
                        BitConverter.GetBytes(Status).CopyTo(status, 0);
                        BitConverter.GetBytes(State).CopyTo(status, 4);
                        BitConverter.GetBytes((ushort)Progress).CopyTo(status, 6);
                        Fixed(Printing != null ? Printing.Name : "", 32).CopyTo(status, 8);
                        body.AddRange(status);
                        break;
                    case 2:
                        body.AddRange(BitConverter.GetBytes((ushort)Lists.Count));
                        foreach (var l in Lists) { body.AddRange(Fixed(l.Name, 32)); body.AddRange(GuidBytes(l.Guid)); }
                        break;
                    case 3:
                        body.AddRange(BitConverter.GetBytes((ushort)Lists.Count));
                        foreach (var l in Lists)
                        {
                            ushort st = (ushort)(l.Tasks.Any(t => t.State == 1) ? 1 : (l.Tasks.Count > 0 && l.Tasks.All(t => t.State == 3)) ? 3 : 2);
                            body.AddRange(GuidBytes(l.Guid));
                            body.AddRange(BitConverter.GetBytes(st));
                            body.AddRange(BitConverter.GetBytes((ushort)l.Tasks.Sum(t => t.Qty)));
                            body.AddRange(BitConverter.GetBytes((ushort)l.Tasks.Sum(t => t.Printed)));
                        }
                        break;
                    case 4:
                        list = FindList(ReadGuid(d, 8));
                        if (list == null) result = ERR_TASK_NOT_FOUND;
                        else if (Printing != null) result = ERR_BUSY;
                        else ActiveList = list.Guid;
                        break;
                    case 5:
                        task = FindTask(ReadGuid(d, 8), out list);
                        if (task == null) result = ERR_TASK_NOT_FOUND;
                        else if (task == Printing) result = ERR_BUSY;
                        else list.Tasks.Remove(task);
                        break;
                    case 6:
                    case 24:
                        list = FindList(ReadGuid(d, 8));
                        Guid taskGuid = ReadGuid(d, 24);
                        if (list == null) result = ERR_TASK_NOT_FOUND;
                        else if (list.Tasks.Any(t => t.Guid == taskGuid)) result = ERR_TASK_EXIST;
                        else if (list.Tasks.Count >= MaxTasks) result = ERR_PLAYLIST_FULL;
                        else
                        {
                            task = ReadInsert(d, 8);
                            int pos = cmd == 24 ? BitConverter.ToUInt16(d, 8 + 78) : int.MaxValue;
                            list.Tasks.Insert(Math.Min(pos, list.Tasks.Count), task);
                        }
                        break;
                    case 7:
                        task = active.Tasks.FirstOrDefault(t => t.Guid == ReadGuid(d, 8));
                        if (task == null) result = ERR_TASK_NOT_FOUND;
                        else if (Printing != null) result = ERR_BUSY;
                        else
                        {
                            Printing = task;
                            if (task.Printed >= task.Qty) task.Printed = 0;
                            task.State = 1; Status = 6; State = 1; Progress = 0;
                        }
                        break;
                    case 9:  // pause
                        withResult = false;
                        if (Printing != null) { Status = 8; State = 2; }
                        break;
                    case 11: // resume
                        withResult = false;
                        if (Printing != null) { Status = 6; State = 1; }
                        break;
                    case 10: // stop
                        withResult = false;
                        if (Printing != null) { Printing.State = 2; Printing = null; }
                        Status = 4; State = 3; Progress = 0;
                        break;
                    case 13:
                        withResult = false;
                        Name = ReadName(d, 8, 20);
                        break;
                    case 14:
                    case 15:
                        withResult = false;
                        Searching = cmd == 14;
                        break;
                    case 16:
                        task = FindTask(ReadGuid(d, 8), out list);
                        if (task == null) result = ERR_TASK_NOT_FOUND;
                        else task.Qty = BitConverter.ToUInt16(d, 24);
                        break;
                    case 17:
                        body.AddRange(BitConverter.GetBytes((ushort)active.Tasks.Count));
                        foreach (var t in active.Tasks)
                        {
                            body.AddRange(Fixed(t.Name, 32)); body.AddRange(GuidBytes(t.Guid));
                            body.AddRange(BitConverter.GetBytes(t.State)); body.AddRange(BitConverter.GetBytes(t.Type));
                            body.AddRange(BitConverter.GetBytes(t.Size)); body.AddRange(BitConverter.GetBytes(t.Qty));
                            body.AddRange(BitConverter.GetBytes(t.Printed));
                        }
                        break;
                    case 18:
                        body.AddRange(GuidBytes(active.Guid));
                        break;
                    case 19:
                        withResult = false;
                        body.AddRange(BitConverter.GetBytes((ulong)8000000000 - (ulong)Files.Values.Sum(f => (long)f.Length)));
                        break;
                    case 20:
                        list = FindList(ReadGuid(d, 8));
                        if (list == null) result = ERR_TASK_NOT_FOUND;
                        else if (list.Guid == Guid.Empty || list.Tasks.Contains(Printing)) result = ERR_STATE_SET;
                        else { Lists.Remove(list); if (ActiveList == list.Guid) ActiveList = Guid.Empty; }
                        break;
                    case 21:
                        task = FindTask(ReadGuid(d, 8), out list);
                        if (task == null) result = ERR_TASK_NOT_FOUND;
                        else task.Name = ReadName(d, 24, 32);
                        break;
                    case 22:
                        list = FindList(ReadGuid(d, 8));
                        if (list == null) result = ERR_TASK_NOT_FOUND;
                        else list.Name = ReadName(d, 24, 32);
                        break;
                    case 23:
                        foreach (var t in active.Tasks.Where(t => t != Printing)) { t.Printed = 0; t.State = 2; }
                        break;
                    case 25:
                        PrintParams = d.Skip(8).Take(BitConverter.ToUInt16(d, 6) - 8).ToArray();
                        break;
                    default:
                        return;
                }
            }
            var reply = new List<byte> { 1, 0, (byte)cmd, 0, 0, 0, 0, 0 };
            if (withResult) reply.AddRange(BitConverter.GetBytes(result));
            reply.AddRange(body);
            var bytes = reply.ToArray();
            BitConverter.GetBytes((ushort)bytes.Length).CopyTo(bytes, 6);
            commands.Send(bytes, bytes.Length, from);
        }

        // Insert body (PrintListInsertTaskItem): list guid[16], task guid[16], name[32], ext[6], type, size, qty.
        static TaskEntry ReadInsert(byte[] d, int offs)
        {
            return new TaskEntry
            {
                Guid = ReadGuid(d, offs + 16),
                Name = ReadName(d, offs + 32, 32),
                Type = BitConverter.ToUInt16(d, offs + 70),
                Size = BitConverter.ToUInt32(d, offs + 72),
                Qty = BitConverter.ToUInt16(d, offs + 76)
            };
        }

        void Advance()
        {
            lock (Sync)
            {
                if (Printing == null || State != 1)
                    return;
                Progress = Math.Min(100, Progress + step);
                if (Progress < 100)
                    return;
                Printing.Printed++;
                if (Printing.Printed < Printing.Qty)
                {
                    Progress = 0;
                    return;
                }
                Printing.State = 3; Printing = null;
                Status = 7; State = 3;
            }
        }

        void TftpRequest(byte[] d, IPEndPoint from)
        {
            // Read requests and other opcodes go unanswered, while an RFC 1350 server answers a
            // request it will not serve with an error packet.
            if (d.Length < 4 || d[1] != 2) // WRQ only
                return;
            // Only the file name is taken, so a netascii transfer is stored byte for byte, whereas
            // RFC 1350 has netascii converted to the host's format.
            string[] parts = Encoding.ASCII.GetString(d, 2, d.Length - 2).Split('\0');
            string fileName = parts[0];
            var thread = new Thread(() => Receive(fileName, from));
            thread.IsBackground = true;
            thread.Start();
        }

        void Receive(string fileName, IPEndPoint client)
        {
            using (var conn = new UdpClient(new IPEndPoint(IPAddress.Loopback, 0)))
            {
                conn.Client.ReceiveTimeout = 5000;
                var data = new List<byte>();
                ushort expected = 1;
                conn.Send(new byte[] { 0, 4, 0, 0 }, 4, client);
                while (true)
                {
                    IPEndPoint from = null;
                    byte[] p;
                    try { p = conn.Receive(ref from); }
                    catch (SocketException) { return; }
                    if (p.Length < 4 || p[1] == 5)
                        return; // error packet: transfer cancelled
                    if (p[1] != 3)
                        continue;
                    ushort block = (ushort)((p[2] << 8) | p[3]);
                    // Data from any source port is taken and acknowledged, whereas RFC 1350
                    // discards a packet from another transfer ID and sends its source an error,
                    // leaving the transfer running.
                    if (block == expected)
                    {
                        data.AddRange(p.Skip(4));
                        expected++;
                    }
                    conn.Send(new byte[] { 0, 4, p[2], p[3] }, 4, from);
                    if (block == (ushort)(expected - 1) && p.Length < 4 + 512)
                        break;
                }
                lock (Sync)
                {
                    Files[fileName] = data.ToArray();
                    if (fileName.EndsWith(".ppl", StringComparison.OrdinalIgnoreCase))
                        ReadPrintList(new Guid(fileName.Substring(0, fileName.Length - 4)), data.ToArray());
                }
            }
        }

        // .ppl: name[32], ushort N, N insert bodies of 78 bytes.
        void ReadPrintList(Guid guid, byte[] d)
        {
            var list = FindList(guid);
            if (list == null)
            {
                if (Lists.Count >= MaxLists)
                    return;
                list = new ListEntry { Guid = guid };
                Lists.Add(list);
            }
            list.Name = ReadName(d, 0, 32);
            list.Tasks.Clear();
            int n = BitConverter.ToUInt16(d, 32);
            for (int i = 0; i < n && i < MaxTasks; i++)
                list.Tasks.Add(ReadInsert(d, 34 + i * 78));
        }

        public static void Main(string[] args)
        {
            string name = "Stand-in", mac = "02:00:00:00:00:01";
            int tftpPort = 69, step = 5;
            for (int i = 0; i + 1 < args.Length; i += 2)
            {
                switch (args[i])
                {
                    case "--name": name = args[i + 1]; break;
                    case "--mac": mac = args[i + 1]; break;
                    case "--tftp-port": tftpPort = int.Parse(args[i + 1]); break;
                    case "--step": step = int.Parse(args[i + 1]); break;
                }
            }
            var printer = new StandInPrinter(name, mac, tftpPort, step);
            printer.Start();
            Console.WriteLine("printer stand-in '{0}' ({1}) on 127.0.0.1: discovery 49149, commands 54321, TFTP {2}", name, mac, tftpPort);
            Thread.Sleep(Timeout.Infinite);
        }
    }
}
