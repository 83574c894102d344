using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Windows.Forms;
using Microsoft.Win32;
using LidorSystems.IntegralUI.Lists;
using RalriFen.view.utils;

namespace RalriFen
{
    /// <summary>
    /// Сетевые принтеры главного окна: список принтеров, поиск при старте, плитки принтеров и их
    /// режимы, отправка задания перетаскиванием на плитку.
    /// </summary>
    public partial class Main
    {
        /// <summary>
        /// Сохранённые сетевые принтеры (ключ - MAC). Тот же словарь редактирует NetworkSettingsUC.
        /// </summary>
        public Dictionary<string, Printer> NetPrintersList = new Dictionary<string, Printer>();
        /// <summary>
        /// Ключ реестра списка сетевых принтеров: по подключу на принтер (имя - MAC). Свои значения
        /// ключа - настройки поиска: "QueryAddress" (адрес запроса поиска) и "TftpPort".
        /// </summary>
        public RegistryKey netPrintersListKey = Registry.CurrentUser.CreateSubKey(@"SOFTWARE\Renvera 3D\Designer X PRO\NetPrintersList");
        /// <summary>
        /// Режим отображения плиток принтеров.
        /// </summary>
        public PrinterNetControlMode PNCMode = PrinterNetControlMode.pncInfo;

        /// <summary>
        /// Однократный запуск (после старта и после настройки): дополняет список сохранёнными
        /// принтерами в порядке их Index (уже загруженные остаются теми же объектами) и запускает
        /// поиск на каждом IPv4 адресе компьютера; ответившим включённым принтерам
        /// UDPServer_PrinterFound делает плитки.
        /// </summary>
        private void UDPServerTimer_Tick(object sender, EventArgs e)
        {
            UDPServerTimer.Stop();

            UdpListener.QueryAddress = IPAddress.Parse((string)netPrintersListKey.GetValue("QueryAddress", UdpListener.QueryAddress.ToString()));
            Printer.TftpPort = Convert.ToInt32(netPrintersListKey.GetValue("TftpPort", Printer.TftpPort));

            var savedPrinters = new List<Tuple<int, Printer>>();
            foreach (string mac in netPrintersListKey.GetSubKeyNames())
            {
                Printer printer = new Printer(netPrintersListKey);
                savedPrinters.Add(new Tuple<int, Printer>(printer.LoadParams(mac), printer));
            }
            foreach (var saved in savedPrinters.OrderBy(p => p.Item1))
                if (!NetPrintersList.ContainsKey(saved.Item2.MAC))
                    NetPrintersList.Add(saved.Item2.MAC, saved.Item2);

            foreach (IPAddress ip in Dns.GetHostEntry(Dns.GetHostName()).AddressList)
            {
                if (ip.AddressFamily == AddressFamily.InterNetwork)
                {
                    UdpListener UDPServer = new UdpListener(new IPEndPoint(ip, 0), netPrintersListKey);
                    UDPServer.PrinterFound += new PrinterFoundHandler(UDPServer_PrinterFound);
                    UDPServer.Completed += new EventHandler(UDPServer_Completed);
                    if (!UDPServer.StartListen(LookingTimeout))
                        UDPServer_Completed(UDPServer, EventArgs.Empty);
                }
            }
        }

        /// <summary>
        /// Раз в секунду (в режиме печати) обновляет на плитках имя и тип принтера.
        /// </summary>
        private void StateTimer_Tick(object sender, EventArgs e)
        {
            foreach (PrinterNetControl pnc in this.netLayoutPanel.Controls.OfType<PrinterNetControl>())
                pnc.UpdateInfo();
        }

        /// <summary>
        /// Плитку закрыли: принтер выключается (и это сохраняется, как флажок на странице
        /// настройки), плитка убирается.
        /// </summary>
        private void Pnc_Closing(object sender, EventArgs e)
        {
            PrinterNetControl pnc = sender as PrinterNetControl;
            this.languageChanged -= new languageChangedEvent(pnc.translate);
            pnc.Printer.Enabled = false;
            pnc.Printer.PrinterGUI = null;
            pnc.Printer.SaveParams();
            this.netLayoutPanel.Controls.Remove(pnc);
            pnc.Dispose();
        }

        /// <summary>
        /// Выбранной может быть только одна плитка.
        /// </summary>
        private void Pnc_SelectedChanged(object sender, EventArgs e)
        {
            PrinterNetControl pnc = sender as PrinterNetControl;
            if (pnc.Selected)
            {
                foreach (PrinterNetControl other in this.netLayoutPanel.Controls.OfType<PrinterNetControl>())
                    if (other != pnc)
                        other.Selected = false;
            }
        }

        private void netLayoutPanel_DragEnter(object sender, DragEventArgs e)
        {
            e.Effect = e.Data.GetDataPresent(typeof(TreeListViewNode)) ? DragDropEffects.Copy : DragDropEffects.None;
        }

        /// <summary>
        /// Задание (или принтлист) из очереди, брошенное на плитку, отправляется этому принтеру.
        /// </summary>
        private void netLayoutPanel_DragDrop(object sender, DragEventArgs e)
        {
            TreeListViewNode node = e.Data.GetData(typeof(TreeListViewNode)) as TreeListViewNode;
            PrinterNetControl pnc = this.netLayoutPanel.GetChildAtPoint(this.netLayoutPanel.PointToClient(new Point(e.X, e.Y))) as PrinterNetControl;
            if (node != null && pnc != null)
                pnc.SendNode(node);
        }

        private void SetPNCMode(PrinterNetControlMode mode)
        {
            PNCMode = mode;
            infoModeButton.BackgroundImage = (mode == PrinterNetControlMode.pncInfo) ? Properties.Resources.mainModeSelected : Properties.Resources.mainModeUnSelected;
            listsModeButton.BackgroundImage = (mode == PrinterNetControlMode.pncLists) ? Properties.Resources.listsModeSelected : Properties.Resources.listsModeUnSelected;
            tasksModeButton.BackgroundImage = (mode == PrinterNetControlMode.pncTasks) ? Properties.Resources.tasksModeSelected : Properties.Resources.tasksModeUnSelected;
            foreach (PrinterNetControl pnc in this.netLayoutPanel.Controls.OfType<PrinterNetControl>())
                pnc.Mode = mode;
        }

        private void infoModeButton_Click(object sender, EventArgs e)
        {
            SetPNCMode(PrinterNetControlMode.pncInfo);
        }

        private void listsModeButton_Click(object sender, EventArgs e)
        {
            SetPNCMode(PrinterNetControlMode.pncLists);
        }

        private void tasksModeButton_Click(object sender, EventArgs e)
        {
            SetPNCMode(PrinterNetControlMode.pncTasks);
        }

        private void infoModeButton_MouseEnter(object sender, EventArgs e)
        {
            infoModeButton.BackgroundImage = Properties.Resources.mainModeSelected;
        }

        private void infoModeButton_MouseLeave(object sender, EventArgs e)
        {
            if (PNCMode != PrinterNetControlMode.pncInfo) infoModeButton.BackgroundImage = Properties.Resources.mainModeUnSelected;
        }

        private void listsModeButton_MouseEnter(object sender, EventArgs e)
        {
            listsModeButton.BackgroundImage = Properties.Resources.listsModeSelected;
        }

        private void listsModeButton_MouseLeave(object sender, EventArgs e)
        {
            if (PNCMode != PrinterNetControlMode.pncLists) listsModeButton.BackgroundImage = Properties.Resources.listsModeUnSelected;
        }

        private void tasksModeButton_MouseEnter(object sender, EventArgs e)
        {
            tasksModeButton.BackgroundImage = Properties.Resources.tasksModeSelected;
        }

        private void tasksModeButton_MouseLeave(object sender, EventArgs e)
        {
            if (PNCMode != PrinterNetControlMode.pncTasks) tasksModeButton.BackgroundImage = Properties.Resources.tasksModeUnSelected;
        }
    }
}
