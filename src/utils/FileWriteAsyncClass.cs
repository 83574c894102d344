using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using System.Text;
using System.Threading;
using RalriFen.view;

namespace RalriFen.view.utils
{
    /// <summary>
    /// Writes a task file on a worker thread. With no task time, parameters and pauses it is a
    /// plain copy. Otherwise the header is written in the counted-block form the loaders read
    /// (SetContentThread.ParseHeader, Main.GetGCodeParams): the SERVICE block with TID, time,
    /// recommended speed and filaments and the pause layers, then the IMAGE block (the model view
    /// for a fresh slicer result) and the PARAMS block; the rest of the file is copied unchanged.
    /// Progress 0..100, then 0xffff (done) or 0xfffe (failed), comes through FileSaveAsyncProgress
    /// on the UI thread.
    /// </summary>
    public class FileWriteAsyncClass
    {
        public string UUID { get; } = Guid.NewGuid().ToString();
        public string FileName { get; }
        public string SourceFileName { get; }
        public bool Rewriting { get; }
        public bool NeedFileDelete { get; set; }

        public event FileSaveAsyncEventHandler FileSaveAsyncProgress;

        private PathTimeElapsedClass taskTime;
        private RecTaskParams taskParams;
        private List<uint> pauseList;
        private Image icon;
        private long readBytes, totalBytes;
        private int lastPercent = -1;

        private static readonly Encoding enc = Encoding.GetEncoding("iso-8859-1");
        private static readonly string[] serviceKeys = { ";TID: ", ";TASK_TIME_POLYGON", ";renveraPrintSpeed=", ";renveraFilament", ";PAUSE_POLYGON_LAYER=" };

        public FileWriteAsyncClass(string dstFileName, string srcFileName, bool rewriting, PathTimeElapsedClass taskTime, RecTaskParams taskParams, List<uint> pauseList, bool needFileDelete)
        {
            FileName = dstFileName;
            SourceFileName = srcFileName;
            Rewriting = rewriting;
            NeedFileDelete = needFileDelete;
            this.taskTime = taskTime;
            this.taskParams = taskParams;
            // The pause list is copied, the user may change it while the file is written.
            this.pauseList = pauseList == null ? null : new List<uint>(pauseList);
            // The slicer writes its result into Temp; the model view taken before slicing is its icon
            // (a copy: the writer's thread must not share the image with the window).
            if (taskParams != null && Path.GetDirectoryName(srcFileName) == Path.Combine(Main.renveraPath, "Temp"))
                icon = (Image)Main.main.stlComposer1.ModelView?.Clone();
        }

        public void StartFileWriteAsync()
        {
            Thread th = new Thread(Write);
            th.IsBackground = true;
            th.Start();
        }

        /// <summary>
        /// Deletes the source when NeedFileDelete was set (its delete was put off while it was read).
        /// </summary>
        public void DeleteSourceFile()
        {
            if (!NeedFileDelete) return;
            try { File.Delete(SourceFileName); } catch { }
        }

        private void Report(int e)
        {
            Main.main.BeginInvoke((Action)(() => FileSaveAsyncProgress?.Invoke(this, e)));
        }

        private void Write()
        {
            // Written beside the destination first, so the source may be the destination itself.
            string tmp = FileName + ".tmp";
            bool ok = false;
            try
            {
                using (FileStream src = new FileStream(SourceFileName, FileMode.Open, FileAccess.Read, FileShare.ReadWrite))
                using (BufferedStream input = new BufferedStream(src, 1 << 16))
                using (FileStream dst = new FileStream(tmp, FileMode.Create, FileAccess.Write))
                {
                    totalBytes = Math.Max(1, src.Length);
                    if (taskTime != null || taskParams != null || pauseList != null)
                        WriteHeader(input, dst);
                    byte[] buf = new byte[1 << 16];
                    int n;
                    while ((n = input.Read(buf, 0, buf.Length)) > 0)
                    {
                        dst.Write(buf, 0, n);
                        readBytes += n;
                        Progress();
                    }
                }
                if (File.Exists(FileName)) File.Delete(FileName);
                File.Move(tmp, FileName);
                ok = true;
            }
            catch (Exception)
            {
                try { File.Delete(tmp); } catch { }
            }
            Report(ok ? 0xffff : 0xfffe);
        }

        private void Progress()
        {
            int p = (int)(100 * readBytes / totalBytes);
            if (p != lastPercent)
            {
                lastPercent = p;
                Report(p);
            }
        }

        // The line break of the source, taken from its first line.
        private string newLine = null;

        /// <summary>
        /// One line as bytes (iso-8859-1 keeps every byte), without its line break; null at the end.
        /// </summary>
        private string ReadLine(Stream s)
        {
            StringBuilder sb = new StringBuilder();
            int b;
            while ((b = s.ReadByte()) != -1)
            {
                readBytes++;
                if (b == '\n') break;
                sb.Append((char)b);
            }
            if (b == -1 && sb.Length == 0) return null;
            bool cr = sb.Length > 0 && sb[sb.Length - 1] == '\r';
            if (cr) sb.Length--;
            if (newLine == null) newLine = (cr || b != '\n') ? "\r\n" : "\n";
            return sb.ToString();
        }

        private static bool IsServiceKey(string line)
        {
            foreach (string k in serviceKeys)
                if (line.StartsWith(k)) return true;
            return false;
        }

        private void WriteHeader(Stream input, Stream dst)
        {
            List<string> service = new List<string>();
            List<string> image = new List<string>();
            List<string> pre = new List<string>();
            List<string> prms = null;
            string pending = null;
            Guid guid = Guid.Empty;

            string line = ReadLine(input);
            if (line != null && line.StartsWith(";LINES_COUNT_SERVICE="))
            {
                // Counted form: the SERVICE block is made anew, the rest stays as it is.
                int n;
                int.TryParse(line.Substring(";LINES_COUNT_SERVICE=".Length), out n);
                for (int i = 0; i < n && (line = ReadLine(input)) != null; i++)
                    service.Add(line);
                pending = ReadLine(input);
                if (pending != null && pending.StartsWith(";LINES_COUNT_IMAGE="))
                {
                    int.TryParse(pending.Substring(";LINES_COUNT_IMAGE=".Length), out n);
                    for (int i = 0; i < n && (line = ReadLine(input)) != null; i++)
                        image.Add(line);
                    pending = null;
                }
            }
            else
            {
                // Free form: the comment lines before the first command, up to ";POLYGON_END_PARAMS".
                // From the first ";POLYGON" line on they become the PARAMS block.
                for (; line != null; line = ReadLine(input))
                {
                    if (line.FirstOrDefault() != ';')
                    {
                        pending = line;
                        break;
                    }
                    if (prms == null && line.StartsWith(";POLYGON"))
                        prms = new List<string>();
                    if (prms != null)
                        prms.Add(line);
                    else
                        pre.Add(line);
                    if (line.StartsWith(";POLYGON_END_PARAMS"))
                        break;
                }
                if (prms == null || !prms[prms.Count - 1].StartsWith(";POLYGON_END_PARAMS"))
                {
                    // No parameter header: its end marker is added so that the loaders read the
                    // SERVICE block; the lines read stay in front of it.
                    if (prms != null) pre.AddRange(prms);
                    prms = new List<string> { ";POLYGON_END_PARAMS" };
                }
                if (icon != null)
                {
                    using (MemoryStream ms = new MemoryStream())
                    {
                        icon.Save(ms, ImageFormat.Png);
                        string hex = Filament.ByteArrayToString(ms.ToArray());
                        for (int i = 0; i < hex.Length; i += 128)
                            image.Add(";" + hex.Substring(i, Math.Min(128, hex.Length - i)));
                    }
                }
            }

            foreach (string s in service.Concat(pre))
                if (s.StartsWith(";TID: "))
                    Guid.TryParse(s.Substring(";TID: ".Length), out guid);
            if (taskParams != null && taskParams.Guid != Guid.Empty)
                guid = taskParams.Guid;
            if (guid == Guid.Empty)
                guid = Guid.NewGuid();

            if (newLine == null) newLine = "\r\n";
            List<string> head = new List<string>();
            if (taskTime != null)
                head.Add(";TASK_TIME_POLYGON_1=" + RepetierEditor.GetTaskTime(taskTime, RepetierEditor.SpeedPresets[1, 0], RepetierEditor.SpeedPresets[1, 1],
                    RepetierEditor.SpeedPresets[1, 2], RepetierEditor.SpeedPresets[1, 3], RepetierEditor.SpeedPresets[1, 4]));
            head.Add(";TID: " + guid.ToString());
            if (taskParams != null && taskParams.UseRecParams && taskParams.RecFil1 != null && taskParams.RecFil2 != null)
            {
                head.Add(";renveraPrintSpeed=" + taskParams.RecSpeed);
                head.Add(taskParams.RecFil1.ExportFilament(1).TrimEnd());
                head.Add(taskParams.RecFil2.ExportFilament(2).TrimEnd());
            }
            if (pauseList != null)
                foreach (uint l in pauseList)
                    head.Add(";PAUSE_POLYGON_LAYER=" + l);
            foreach (string s in service)
                if (!IsServiceKey(s)) head.Add(s);

            StringBuilder sb = new StringBuilder();
            sb.Append(";LINES_COUNT_SERVICE=").Append(head.Count).Append(newLine);
            foreach (string s in head) sb.Append(s).Append(newLine);
            if (image.Count > 0)
            {
                sb.Append(";LINES_COUNT_IMAGE=").Append(image.Count).Append(newLine);
                foreach (string s in image) sb.Append(s).Append(newLine);
            }
            foreach (string s in pre)
                if (!IsServiceKey(s)) sb.Append(s).Append(newLine);
            if (prms != null)
            {
                sb.Append(";LINES_COUNT_PARAMS=").Append(prms.Count).Append(newLine);
                foreach (string s in prms) sb.Append(s).Append(newLine);
            }
            if (pending != null)
                sb.Append(pending).Append(newLine);
            byte[] bytes = enc.GetBytes(sb.ToString());
            dst.Write(bytes, 0, bytes.Length);
            Progress();
        }
    }
}
