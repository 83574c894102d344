// Stand-in for the outside library Tftp.Net, which no package registry serves: the client side of a TFTP write
// (RFC 1350, octet mode) over UDP, with only the members the program calls. The server port is 69 unless the
// caller names another (the program takes it from its settings, so a run can reach a stand-in printer).
using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;

namespace Tftp.Net
{
    public enum TftpTransferMode { netascii, octet }

    public class TftpTransferProgress
    {
        public TftpTransferProgress(long transferred, long total) { TransferredBytes = transferred; TotalBytes = total; }
        public long TransferredBytes { get; private set; }
        public long TotalBytes { get; private set; }
        public override string ToString() { return TransferredBytes + "/" + TotalBytes + " bytes"; }
    }

    public class TftpTransferError
    {
        public TftpTransferError(string message) { Message = message; }
        public string Message { get; private set; }
        public override string ToString() { return Message; }
    }

    /// <summary>The error packets the client can send when it gives up a transfer.</summary>
    public class TftpErrorPacket
    {
        public TftpErrorPacket(ushort code, string message) { ErrorCode = code; ErrorMessage = message; }
        public ushort ErrorCode { get; private set; }
        public string ErrorMessage { get; private set; }
        public static readonly TftpErrorPacket DiskFull = new TftpErrorPacket(3, "Disk full or allocation exceeded");
    }

    public delegate void TftpEventHandler(ITftpTransfer transfer);
    public delegate void TftpProgressHandler(ITftpTransfer transfer, TftpTransferProgress progress);
    public delegate void TftpErrorHandler(ITftpTransfer transfer, TftpTransferError error);

    public interface ITftpTransfer : IDisposable
    {
        event TftpProgressHandler OnProgress;
        event TftpEventHandler OnFinished;
        event TftpErrorHandler OnError;
        TftpTransferMode TransferMode { get; set; }
        object UserContext { get; set; }
        string Filename { get; }
        void Start(Stream data);
        void Cancel(TftpErrorPacket reason);
    }

    public class TftpClient
    {
        readonly IPEndPoint server;

        public TftpClient(IPAddress ip) : this(ip, 69) { }
        public TftpClient(IPAddress ip, int port) { server = new IPEndPoint(ip, port); }

        public ITftpTransfer Upload(string filename) { return new WriteTransfer(server, filename); }
    }

    class WriteTransfer : ITftpTransfer
    {
        const int BlockSize = 512, Timeout = 3000, Retries = 5;
        readonly IPEndPoint server;
        readonly UdpClient udp = new UdpClient(0);
        volatile bool cancelled;
        IPEndPoint peer;

        public WriteTransfer(IPEndPoint server, string filename) { this.server = peer = server; Filename = filename; TransferMode = TftpTransferMode.octet; }

        public event TftpProgressHandler OnProgress;
        public event TftpEventHandler OnFinished;
        public event TftpErrorHandler OnError;
        public TftpTransferMode TransferMode { get; set; }
        public object UserContext { get; set; }
        public string Filename { get; private set; }

        public void Start(Stream data)
        {
            Thread t = new Thread(() => Run(data)) { IsBackground = true, Name = "TFTP " + Filename };
            t.Start();
        }

        public void Cancel(TftpErrorPacket reason)
        {
            if (cancelled) return;
            cancelled = true;
            byte[] packet = Error(reason.ErrorCode, reason.ErrorMessage);
            try { udp.Send(packet, packet.Length, peer); } catch (Exception) { }
        }

        public void Dispose() { cancelled = true; udp.Close(); }

        void Run(Stream data)
        {
            try
            {
                udp.Client.ReceiveTimeout = Timeout;
                byte[] wrq = Request(2, Filename, TransferMode.ToString());
                // The server answers the request with ACK 0 from the port the transfer then goes on with.
                Exchange(wrq, ref peer, 0, true);
                long total = data.CanSeek ? data.Length : -1, sent = 0;
                ushort block = 0;
                byte[] buffer = new byte[BlockSize];
                int n;
                do
                {
                    n = ReadBlock(data, buffer);
                    block++;
                    byte[] packet = new byte[4 + n];
                    packet[1] = 3;
                    packet[2] = (byte)(block >> 8);
                    packet[3] = (byte)block;
                    Array.Copy(buffer, 0, packet, 4, n);
                    Exchange(packet, ref peer, block, false);
                    sent += n;
                    OnProgress?.Invoke(this, new TftpTransferProgress(sent, total));
                } while (n == BlockSize);
                OnFinished?.Invoke(this);
            }
            catch (Exception e)
            {
                if (!cancelled) OnError?.Invoke(this, new TftpTransferError(e.Message));
            }
            finally { data.Close(); }
        }

        static int ReadBlock(Stream s, byte[] buffer)
        {
            int total = 0, n;
            while (total < buffer.Length && (n = s.Read(buffer, total, buffer.Length - total)) > 0) total += n;
            return total;
        }

        /// <summary>Sends a packet until the ACK of the given block arrives; an ERROR packet or silence ends the transfer.</summary>
        byte[] Exchange(byte[] packet, ref IPEndPoint peer, ushort block, bool takePeerPort)
        {
            for (int attempt = 0; attempt < Retries; attempt++)
            {
                if (cancelled) throw new OperationCanceledException("Transfer cancelled");
                udp.Send(packet, packet.Length, peer);
                DateTime until = DateTime.Now.AddMilliseconds(Timeout);
                while (DateTime.Now < until)
                {
                    IPEndPoint from = new IPEndPoint(IPAddress.Any, 0);
                    byte[] r;
                    try { r = udp.Receive(ref from); }
                    catch (SocketException) { break; }
                    if (!from.Address.Equals(peer.Address) || r.Length < 4) continue;
                    if (!takePeerPort && from.Port != peer.Port) continue;
                    int op = (r[0] << 8) | r[1];
                    if (op == 5)
                        throw new IOException("TFTP error " + ((r[2] << 8) | r[3]) + ": " + Encoding.ASCII.GetString(r, 4, Math.Max(0, r.Length - 5)));
                    if (op == 4 && ((r[2] << 8) | r[3]) == block)
                    {
                        if (takePeerPort) peer = from;
                        return r;
                    }
                }
            }
            throw new TimeoutException("No answer from " + peer);
        }

        static byte[] Request(byte op, string name, string mode)
        {
            byte[] n = Encoding.ASCII.GetBytes(name), m = Encoding.ASCII.GetBytes(mode);
            byte[] p = new byte[2 + n.Length + 1 + m.Length + 1];
            p[1] = op;
            Array.Copy(n, 0, p, 2, n.Length);
            Array.Copy(m, 0, p, 3 + n.Length, m.Length);
            return p;
        }

        static byte[] Error(ushort code, string message)
        {
            byte[] m = Encoding.ASCII.GetBytes(message);
            byte[] p = new byte[4 + m.Length + 1];
            p[1] = 5;
            p[2] = (byte)(code >> 8);
            p[3] = (byte)code;
            Array.Copy(m, 0, p, 4, m.Length);
            return p;
        }
    }
}
