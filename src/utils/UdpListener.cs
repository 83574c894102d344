/*
 * Searches the network for printers over UDP and reports each answer as a Printer object.
 * StartListen binds a UdpClient to the given endpoint and starts a BackgroundWorker. The worker
 * sends a fixed ASCII query to QueryAddress on port 49149, then polls for replies for _timeOut
 * milliseconds, and repeats this up to three times. Each reply datagram is parsed block by block
 * into at most one Printer, which reaches PrinterFound through ReportProgress. When the worker
 * ends, RunWorkerCompleted closes the socket and raises Completed, while StopListen requests
 * cancellation and blocks until the worker's finally block signals ThreadFinished.
 */
using System;
using System.Text;
using System.Net.Sockets;
using System.Net;
using System.Diagnostics;
using System.Threading;
using System.ComponentModel;
using System.Text.RegularExpressions;
using Microsoft.Win32;

namespace RalriFen.view.utils
{
    //событие информации о найденном принтере
    public delegate void PrinterFoundHandler(object sender, Printer printer);

    public class UdpListener
    {
        //генерируемые события
        public event PrinterFoundHandler PrinterFound;
        public event EventHandler Completed;
        /// <summary>
        /// Port the query is sent to; the local listening port comes from the endpoint given to the
        /// constructor.
        /// </summary>
        private static readonly int UDPBroadcastPort = 49149;
        /// <summary>
        /// Адрес, на который посылается запрос поиска: по умолчанию широковещательный. Значение
        /// "QueryAddress" ключа списка сетевых принтеров (Main.UDPServerTimer_Tick) может направить
        /// поиск на этот компьютер (127.0.0.1, где отвечает заглушка принтера); тогда и сокет
        /// слушателя открывается на 127.0.0.1.
        /// </summary>
        public static IPAddress QueryAddress = IPAddress.Broadcast;
        /// <summary>
        /// Number of query rounds. The loop test --retry &gt;= 0 passes for 2, 1 and 0, so three
        /// queries are sent when a timeout is given.
        /// </summary>
        private static readonly int UDPBroadcastRetryCnt = 3;
      
        //закрытые переменные
        private IPEndPoint _endpoint;
        private UdpClient UDPSearcher;
        private BackgroundWorker listenWorker;
        /// <summary>
        /// Milliseconds each round waits for replies. With 0 the first round waits until
        /// cancellation, so only one query is sent.
        /// </summary>
        private int _timeOut;
        /// <summary>
        /// Set by the finally block of DoWork and waited on by StopListen; each StartListen call
        /// creates a new one.
        /// </summary>
        private ManualResetEvent ThreadFinished;
        private RegistryKey _key;

        ///конструктор
        public UdpListener(IPEndPoint endpoint, RegistryKey key)
        {
            _endpoint = IPAddress.IsLoopback(QueryAddress) ? new IPEndPoint(IPAddress.Loopback, endpoint.Port) : endpoint;
            _key = key;
        }

        /////запуск прослушивания на сообщении от принтеров. Если timeOut=0, то прослушивание бесконечное
        public bool StartListen(int timeOut = 0)
        {
            _timeOut = timeOut;

            try
            {
                // Binding can fail, for example when the port is already in use. Then false is
                // returned before any worker exists, so StopListen finds nothing to stop.
                UDPSearcher = new UdpClient(_endpoint);
                UDPSearcher.EnableBroadcast = true;
            }
            catch
            {
                return false;
            }

            //запускаем поток прослушивания
            ThreadFinished = new ManualResetEvent(false);
            listenWorker = new BackgroundWorker();
            listenWorker.WorkerReportsProgress = true;
            listenWorker.WorkerSupportsCancellation = true;
  
            listenWorker.DoWork += new DoWorkEventHandler(ListenWorker_DoWork);
            listenWorker.ProgressChanged += new ProgressChangedEventHandler(ListenWorker_ProgressChanged);
            listenWorker.RunWorkerCompleted += new RunWorkerCompletedEventHandler(ListenWorker_RunWorkerCompleted);
      
            // DoWork runs on a pool thread. ProgressChanged and RunWorkerCompleted go through the
            // synchronization context captured here, so when started on a UI thread the
            // PrinterFound and Completed handlers run on that thread.
            listenWorker.RunWorkerAsync(); //запускаем поток
            return true;
        }

        /////остановка потока прослушивания
        public void StopListen()
        {
            //посылаем запрос на отмену
            if (listenWorker != null && listenWorker.IsBusy)
            {
                // Cancellation is only a flag that the worker sees at its next loop test, at most
                // one poll or one Receive later. WaitOne blocks the caller until then, and
                // Completed is raised afterwards through RunWorkerCompleted.
                listenWorker.CancelAsync();
                ThreadFinished.WaitOne();
                ThreadFinished.Dispose();
                ThreadFinished = null;
            }
        }

        //функция, выполняющияся в потоке прослушивания
        private void ListenWorker_DoWork(object sender, DoWorkEventArgs e)
        {
            BackgroundWorker worker = sender as BackgroundWorker;

            try
            {
                int retry = UDPBroadcastRetryCnt;
                // Cancellation is checked before each new query, and the inner loop checks it
                // again on every poll.
                while (!worker.CancellationPending && (--retry >= 0))
                {
                    byte[] command = Encoding.ASCII.GetBytes("RENVERA3D");
                    // Sent from the bound socket, so replies come back to the listening port.
                    // EnableBroadcast allows the default broadcast address.
                    UDPSearcher.Send(command, command.Length, new IPEndPoint(QueryAddress, UDPBroadcastPort));

                    //цикл ожидания ответов
                    Stopwatch sw = Stopwatch.StartNew();
                    // With _timeOut 0 the time test is always true, so this loop ends only on
                    // cancellation.
                    while ((!worker.CancellationPending) && (_timeOut == 0 || sw.ElapsedMilliseconds < _timeOut))
                    {
                        //проверяем на наличие новых сообщений
                        if (UDPSearcher.Available > 0)
                        {
                            IPEndPoint recIp = null;
                            // Receive fills recIp with the sender, whose address becomes the
                            // printer's IP.
                            byte[] asw = UDPSearcher.Receive(ref recIp);
                            //ожидается сообщение размерностью более 8 байт
                            if (asw.Length > 8)
                            {
                                int offs = 0; //позиция в буфере сообщения
                                Printer printer = null; //обрабатываемый принтер

                                try
                                {
                                    while (offs < asw.Length)
                                    {
                                        // Each header holds four 16-bit fields in the machine's
                                        // byte order: message code, flags, a reserved word, and
                                        // the block size in bytes including the header. Example: a
                                        // first block of size 190 puts the next header at offset
                                        // 190. Reading a header past the end throws, which ends
                                        // parsing of this datagram.
                                        ushort msg = BitConverter.ToUInt16(asw, offs);
                                        ushort flags = BitConverter.ToUInt16(asw, 2 + offs);
                                        ushort reserv = BitConverter.ToUInt16(asw, 4 + offs);
                                        ushort size = BitConverter.ToUInt16(asw, 6 + offs);

                                        //блок нулевой длины не продвигает разбор - прекращаем обработку сообщения
                                        if (size == 0)
                                            break;
                    
                                        //сообщение может только ассоциироваться с ответом или запросом извещения
                                        if (flags == 12) //1100b
                                        {
                                            // Only blocks with flags 12 are decoded, and among
                                            // them only codes 0x0001 and 0x0101; all others are
                                            // skipped by their size.
                                            switch (msg)
                                            {
                                                case 0x0001: //ответ на запрос информации
                                                    // A block that runs past the end of the datagram is
                                                    // not decoded. offs then moves past the end and the
                                                    // loop stops.
                                                    if (offs + size > asw.Length)
                                                        break;

                                                    // All info blocks in one datagram fill the same
                                                    // Printer, so a later block overwrites the fields of
                                                    // an earlier one.
                                                    if (printer == null)
                                                        printer = new Printer(_key);
                                    
                                                    //устанавливаем параметры принтера
                                                    printer.Enabled = false;
                                                    printer.IP = recIp.Address;
                                                    // Layout relative to the block start: bytes 8 to 11
                                                    // hold versions, 12 to 31 the name, 32 to 81 the
                                                    // serial and 82 to 87 the MAC. Nozzle 1 name, type
                                                    // and profile start at 88, 98 and 99, nozzle 2 at
                                                    // 139, 149 and 150, and the block ends at byte 190.
                                                    printer.HW_ver_low = asw[8 + offs];
                                                    printer.HW_ver_hi = asw[9 + offs];
                                                    printer.FW_ver_low = asw[10 + offs];
                                                    printer.FW_ver_hi = asw[11 + offs];
                                    
                                                    // HW_ver_hi indexes Printer.HW_to_type. If anything
                                                    // throws from here on, the catch below ends parsing,
                                                    // but the Printer already created is still reported
                                                    // with the fields set so far.
                                                    printer.Type = Printer.HW_to_type[printer.HW_ver_hi];
                                    
                                                    // Text fields are fixed-width Windows-1251 bytes.
                                                    // Trailing NULs are trimmed, and tabs, CR and LF are
                                                    // removed.
                                                    Encoding enc = Encoding.GetEncoding(1251);
                                                    printer.Name = Regex.Replace(enc.GetString(asw, 12 + offs, 20).TrimEnd('\0'), @"\t|\n|\r", ""); ;
                                                    printer.Serial = Regex.Replace(enc.GetString(asw, 32 + offs, 50).TrimEnd('\0'), @"\t|\n|\r", ""); ;
                                                    printer.MAC = String.Format("{0:x2}:{1:x2}:{2:x2}:{3:x2}:{4:x2}:{5:x2}", asw[82 + offs], asw[83 + offs], asw[84 + offs], asw[85 + offs], asw[86 + offs], asw[87 + offs]);

                                                    printer.Nozzle1Name = Regex.Replace(enc.GetString(asw, 88 + offs, 10).TrimEnd('\0'), @"\t|\n|\r", ""); ;
                                                    printer.Nozzle1Type = asw[98 + offs];
                                                    printer.Profile1Name = Regex.Replace(enc.GetString(asw, 99 + offs, 40).TrimEnd('\0'), @"\t|\n|\r", ""); ;
                                                    printer.Nozzle2Name = Regex.Replace(enc.GetString(asw, 139 + offs, 10).TrimEnd('\0'), @"\t|\n|\r", ""); ;
                                                    printer.Nozzle2Type = asw[149 + offs];
                                                    printer.Profile2Name = Regex.Replace(enc.GetString(asw, 150 + offs, 40).TrimEnd('\0'), @"\t|\n|\r", ""); ;

                                                    if (printer.Name == String.Empty)
                                                        printer.Name = printer.Serial; // если пустое имя - будем ставить серийный номер
                                                    break;
                                                case 0x0101: //ответ на запрос информации (расширенный вариант)
                                                    if (offs + size > asw.Length)
                                                        break;

                                                    if (printer == null)
                                                        printer = new Printer(_key);

                                                    //устанавливаем параметры принтера
                                                    printer.Enabled = false;
                                                    printer.IP = recIp.Address;
                                                    printer.HW_ver_low = asw[8 + offs];
                                                    printer.HW_ver_hi = asw[9 + offs];
                                                    // Here the low firmware version takes 16 bits (bytes
                                                    // 10 and 11), so every later field sits one byte
                                                    // further on than for code 0x0001. The name is at
                                                    // 13, the serial at 33 and the MAC at 83, and the
                                                    // block ends at byte 191.
                                                    printer.FW_ver_low = BitConverter.ToUInt16(asw, 10 + offs);
                                                    printer.FW_ver_hi = asw[12 + offs];
                                    
                                                    printer.Type = Printer.HW_to_type[printer.HW_ver_hi];
                                    
                                                    Encoding enc2 = Encoding.GetEncoding(1251);
                                                    printer.Name = Regex.Replace(enc2.GetString(asw, 13 + offs, 20).TrimEnd('\0'), @"\t|\n|\r", ""); ;
                                                    printer.Serial = Regex.Replace(enc2.GetString(asw, 33 + offs, 50).TrimEnd('\0'), @"\t|\n|\r", ""); ;
                                                    printer.MAC = String.Format("{0:x2}:{1:x2}:{2:x2}:{3:x2}:{4:x2}:{5:x2}", asw[83 + offs], asw[84 + offs], asw[85 + offs], asw[86 + offs], asw[87 + offs], asw[88 + offs]);

                                                    printer.Nozzle1Name = Regex.Replace(enc2.GetString(asw, 89 + offs, 10).TrimEnd('\0'), @"\t|\n|\r", "");
                                                    printer.Nozzle1Type = asw[99 + offs];
                                                    printer.Profile1Name = Regex.Replace(enc2.GetString(asw, 100 + offs, 40).TrimEnd('\0'), @"\t|\n|\r", ""); ;
                                                    printer.Nozzle2Name = Regex.Replace(enc2.GetString(asw, 140 + offs, 10).TrimEnd('\0'), @"\t|\n|\r", ""); ;
                                                    printer.Nozzle2Type = asw[150 + offs];
                                                    printer.Profile2Name = Regex.Replace(enc2.GetString(asw, 151 + offs, 40).TrimEnd('\0'), @"\t|\n|\r", ""); ;

                                                    if (printer.Name == String.Empty)
                                                        printer.Name = printer.Serial; // если пустое имя - будем ставить серийный номер

                                                    break;
                                                default:
                                                    break;
                                            }
                                        }
                                        //продвигаемся на следующий блок сообщения
                                        offs += size;
                                    }
                                }
                                catch (Exception ex)
                                {
                                  
                                }

                                //если найден принтер, то посылаем сообщение о нем
                                if (printer != null)
                                {
                                    // At most one Printer is reported per datagram. ReportProgress
                                    // hands it to ListenWorker_ProgressChanged, which raises
                                    // PrinterFound.
                                    worker.ReportProgress(0, printer);
                                }
                            }
                        }
                        else //если нет сообщений, освобождаем поток
                        {
                            // Sleeping 1 ms between empty polls keeps the loop from spinning while
                            // it still notices cancellation quickly.
                            Thread.Sleep(1);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
      
            }
            finally
            {
                // Runs whether the loop ended by cancel, by timeout or by an exception, so
                // RunWorkerCompleted always sees a cancelled run. ThreadFinished is released last,
                // letting StopListen return.
                e.Cancel = true;
                ThreadFinished.Set();
            }
        }
            

        //обработка сообщения о найденом принтере
        private void ListenWorker_ProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            // Only Printer objects are reported; any other UserState would reach the event as
            // null.
            OnPrinterFound(e.UserState as Printer);
        }

        //обработчик события завершения  потока прослушивания
        private void ListenWorker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            try
            {
                // Closing the socket after the worker has stopped frees the port for a later
                // StartListen. Errors from Close are ignored, and Completed is raised anyway.
                UDPSearcher.Close();
            }
            catch (Exception ex)
            {

            }
            finally
            {
                UDPSearcher = null;
                OnCompleted(); //посылаем сообщение о завершении работы
            }
        }

        //вызов сообщения о найденном принтере
        private void OnPrinterFound(Printer printer)
        {
            // Handlers run synchronously on the thread that raised ProgressChanged.
            if (PrinterFound != null)
                PrinterFound(this, printer);
        }

        //вызов сообщения о окончании работы функции
        private void OnCompleted()
        {
            if (Completed != null)
                Completed(this, EventArgs.Empty);
        }
    }
}
