/*
 * Runs the main window's network printer features against the StandIn printer on 127.0.0.1.
 * NetFixture saves that printer as enabled in the current user's registry and starts StandIn,
 * retrying while its ports are busy. Attach then joins the window that MainFixture shares with the
 * "UI" collection, switches it to print mode and runs one search so a tile appears. Attach must
 * run before Ui, WaitFor or Tiles, because Form and main are null until then. Tests call the
 * window's private handlers by reflection and poll StandIn's lists (under its Sync lock) and the
 * tile's state on the UI thread until both agree.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using LidorSystems.IntegralUI.Lists;
using Microsoft.Win32;
using PrinterStandIn;
using RalriFen;
using RalriFen.view;
using RalriFen.view.utils;
using Xunit;

namespace RalriFen.Tests
{
    /// <summary>
    /// Holds only a module initializer, so the query address is set when the test assembly loads,
    /// before any test class or fixture is built.
    /// </summary>
    internal static class NetTestsSetup
    {
        /// <summary>
        /// No test may send a discovery query off this machine: every Main a test starts searches
        /// on 127.0.0.1 (the setting that UDPServerTimer_Tick otherwise reads from the registry).
        /// </summary>
        [System.Runtime.CompilerServices.ModuleInitializer]
        internal static void PointDiscoveryAtLoopback()
        {
            UdpListener.QueryAddress = IPAddress.Loopback;
        }
    }

    /// <summary>
    /// The printer stand-in (stubs/printer) on 127.0.0.1, saved as an enabled network printer of the
    /// shared main window (MainFixture of the "UI" collection).
    /// </summary>
    public class NetFixture : IDisposable
    {
        /// <summary>
        /// Key under which the printer is stored both in Form.NetPrintersList and as a registry
        /// subkey; Dispose deletes the subkey of this name.
        /// </summary>
        public const string Mac = "02:00:00:00:00:5a";
        /// <summary>
        /// The same number is written to the registry value "TftpPort" and passed to StandIn, so
        /// the window and StandIn agree on the port.
        /// </summary>
        public const int TftpPort = 6969;
        /// <summary>
        /// Built with the fixture but not listening until Start succeeds in the constructor.
        /// </summary>
        public readonly StandInPrinter StandIn = new StandInPrinter("Stand-in", Mac, TftpPort, 20);
        /// <summary>
        /// Stays null until the first Attach; Attach uses that as its run-once guard.
        /// </summary>
        public Main Form;
        MainFixture main;
        /// <summary>
        /// A new folder for each fixture, holding the task files made by TaskNode; Dispose deletes
        /// it recursively.
        /// </summary>
        public readonly string Dir = Path.Combine(Path.GetTempPath(), "ralrifen-net-" + Guid.NewGuid().ToString("N"));
        /// <summary>
        /// The window reads its printers from this key, as the test of the close button shows
        /// through Form.netPrintersListKey. Dispose removes only what this fixture added and leaves
        /// the key itself.
        /// </summary>
        readonly RegistryKey key = Registry.CurrentUser.CreateSubKey(@"SOFTWARE\Renvera 3D\Designer X PRO\NetPrintersList");

        public NetFixture()
        {
            Directory.CreateDirectory(Dir);
            key.SetValue("QueryAddress", "127.0.0.1");
            key.SetValue("TftpPort", TftpPort);
            // Saved as enabled so that the search in Attach makes a tile for it; Tile() writes the
            // same entry again when a test has taken the tile away.
            new Printer(key) { Enabled = true, IP = IPAddress.Loopback, MAC = Mac, Name = "saved", Type = PrinterType.DesignerXPro }.SaveParams(0);
            // Another test run on this machine may hold the printer's ports for a while.
            for (int i = 0; ; i++)
            {
                // Tries up to 121 times, one second apart: for i from 0 to 119 a SocketException
                // leads to a sleep, and at i = 120 it is rethrown. That gives about two minutes
                // before the fixture fails.
                try
                {
                    StandIn.Start();
                    break;
                }
                catch (System.Net.Sockets.SocketException)
                {
                    if (i >= 120)
                        throw;
                    Thread.Sleep(1000);
                }
            }
        }

        /// <summary>
        /// Joins the shared main window once: the search that runs at start (UDPServerTimer_Tick)
        /// loads the saved printers and finds the stand-in.
        /// </summary>
        public void Attach(MainFixture main)
        {
            // xUnit builds a new NetTests for each test, and each constructor calls Attach. Only
            // the first call sets up the window; later calls return here.
            if (Form != null)
                return;
            this.main = main;
            Form = main.Form;
            Ui(() =>
            {
                // The mode is switched first, because print mode is the one that shows the network
                // panel where tiles are placed.
                Form.Mode = PolygonMode.pmPrint;
                // Runs the search at once instead of waiting for its timer.
                MainFixture.Call(Form, "UDPServerTimer_Tick", null, EventArgs.Empty);
            });
        }

        /// <summary>
        /// Like MainFixture.Ui: Main.main is set back to this window before each call, because a
        /// test that starts a second window replaces it.
        /// </summary>
        public T Ui<T>(Func<T> f) { return (T)Form.Invoke((Func<T>)(() => { Main.main = Form; return f(); })); }
        public void Ui(Action a) { Form.Invoke((Action)(() => { Main.main = Form; a(); })); }

        /// <summary>
        /// Unlike MainFixture.WaitFor, a timeout throws instead of returning false, so an
        /// Assert.True around it only ever sees true. The compiler fills in line from the call
        /// site.
        /// </summary>
        public bool WaitFor(Func<bool> condition, int ms = 20000, [System.Runtime.CompilerServices.CallerLineNumber] int line = 0)
        {
            if (main.WaitFor(condition, ms))
                return true;
            throw new Xunit.Sdk.XunitException("condition not met in " + ms + " ms (NetTests.cs line " + line + ")");
        }

        /// <summary>
        /// Read lazily from the panel's controls, so enumerate it only on the UI thread (inside Ui
        /// or a WaitFor condition).
        /// </summary>
        public IEnumerable<PrinterNetControl> Tiles
        {
            get { return ((Control)MainFixture.Get(Form, "netLayoutPanel")).Controls.OfType<PrinterNetControl>(); }
        }

        /// <summary>
        /// The stand-in's tile, made again (saved, enabled, found) if a test took it away.
        /// </summary>
        public PrinterNetControl Tile()
        {
            // The search at start answers within a few seconds.
            if (!main.WaitFor(() => Tiles.Any(), 10000))
            {
                // The entry a test may have disabled or removed is dropped, written again as
                // enabled (as in the constructor) and searched for, so the fallback waits about 10
                // s plus up to 20 s.
                Ui(() =>
                {
                    Form.NetPrintersList.Remove(Mac);
                    new Printer(key) { Enabled = true, IP = IPAddress.Loopback, MAC = Mac, Name = "saved", Type = PrinterType.DesignerXPro }.SaveParams(0);
                    MainFixture.Call(Form, "UDPServerTimer_Tick", null, EventArgs.Empty);
                });
                Assert.True(WaitFor(() => Tiles.Any()), "no tile for the stand-in");
            }
            // The fixture saves one printer, so the first tile is taken as its tile.
            return Ui(() => Tiles.First());
        }

        /// <summary>
        /// Writes the content to Dir under the task name, so two nodes with the same name share one
        /// file. The node is tagged as a queue task file and is not added to any tree.
        /// </summary>
        public TreeListViewNode TaskNode(string name, int copies, string content = "G28\nG1 X10 Y10\n")
        {
            string file = Path.Combine(Dir, name + ".gcode");
            File.WriteAllText(file, content);
            var param = new FileQueueNodeParams { FileName = file, TaskName = name, TaskCopiesCount = copies, NodeType = FileQueueNodeType.TaskFileNode };
            // Each node gets a new Guid. StandInTask, Row and StandIn's file name (guid +
            // ".gcode") all look the task up by it.
            param.TaskParams.Guid = Guid.NewGuid();
            return new TreeListViewNode { Tag = param };
        }

        /// <summary>
        /// Drops the node on the tile as a drag from the queue would (Main.netLayoutPanel_DragDrop).
        /// </summary>
        public void Drop(TreeListViewNode node)
        {
            // Resolved before entering the UI thread, because Tile() itself polls from the calling
            // thread and calls Ui.
            PrinterNetControl tile = Tile();
            Ui(() =>
            {
                // DragEventArgs carries screen coordinates, so the centre of the tile is converted
                // before the handler is called with the panel as sender.
                var p = tile.PointToScreen(new System.Drawing.Point(tile.Width / 2, tile.Height / 2));
                MainFixture.Call(Form, "netLayoutPanel_DragDrop", MainFixture.Get(Form, "netLayoutPanel"), new DragEventArgs(new DataObject(node), 0, p.X, p.Y, DragDropEffects.Copy, DragDropEffects.Copy));
            });
        }

        /// <summary>
        /// The network settings page, shown as the configuration dialog shows it.
        /// </summary>
        public NetworkSettingsUC SettingsPage(Dictionary<string, Printer> list)
        {
            // Page and host are made on the UI thread. The dictionary is passed as given, so the
            // page's search adds found printers to the caller's list. Show does not block, unlike
            // ShowDialog.
            return Ui(() =>
            {
                var page = new NetworkSettingsUC(list, Form.netPrintersListKey);
                var host = new Form { Size = new System.Drawing.Size(900, 800) };
                host.Controls.Add(page);
                host.Show();
                return page;
            });
        }

        public void Close(NetworkSettingsUC page)
        {
            // Disposing the host form also disposes the page it holds.
            Ui(() => page.FindForm().Dispose());
        }

        /// <summary>
        /// StandIn changes its lists on its own threads, hence the lock. Returns the first task
        /// with the Guid across all lists, or null.
        /// </summary>
        public StandInPrinter.TaskEntry StandInTask(Guid guid)
        {
            lock (StandIn.Sync)
                return StandIn.Lists.SelectMany(l => l.Tasks).FirstOrDefault(t => t.Guid == guid);
        }

        /// <summary>
        /// Looks only at the rows in the tile's queuePanel; call it on the UI thread.
        /// </summary>
        public PrinterQueueItem Row(PrinterNetControl tile, Guid guid)
        {
            return ((Control)MainFixture.Get(tile, "queuePanel")).Controls.OfType<PrinterQueueItem>().FirstOrDefault(r => r.Guid == guid);
        }

        /// <summary>
        /// Window cleanup runs first and may fail if the window is already closed. StandIn and the
        /// registry values are cleaned up whatever happens.
        /// </summary>
        public void Dispose()
        {
            // The shared window forgets the stand-in's printer.
            try
            {
                Ui(() =>
                {
                    // A copy is taken, because closing a tile removes it from the panel's Controls
                    // during the loop.
                    foreach (PrinterNetControl tile in Tiles.ToList())
                        MainFixture.Call(Form, "Pnc_Closing", tile, EventArgs.Empty);
                    Form.NetPrintersList.Remove(Mac);
                });
            }
            catch { }
            StandIn.Dispose();
            // With false, a subkey that is already missing (for example after a removal test)
            // raises no error.
            key.DeleteSubKeyTree(Mac, false);
            key.DeleteValue("QueryAddress", false);
            key.DeleteValue("TftpPort", false);
            try { Directory.Delete(Dir, true); } catch { }
        }
    }

    /// <summary>
    /// Sharing the "UI" collection gives these tests the MainFixture window and runs them one at a
    /// time with MainTests.
    /// </summary>
    [Collection("UI")]
    public class NetTests : IClassFixture<NetFixture>
    {
        readonly NetFixture f;
        readonly MainFixture main;

        /// <summary>
        /// xUnit passes in the collection fixture and the class fixture. Attach is repeated here
        /// but does its work only once.
        /// </summary>
        public NetTests(MainFixture main, NetFixture fixture)
        {
            this.main = main;
            f = fixture;
            f.Attach(main);
        }

        [Fact]
        public void SavedPrinterIsFoundAtStartAndGetsATile()
        {
            PrinterNetControl tile = f.Tile();
            Assert.Equal(IPAddress.Loopback, f.Ui(() => tile.Printer.IP));
            // The reply's data replaces the saved ones.
            Assert.True(f.WaitFor(() => tile.PrinterName == f.StandIn.Name && tile.Printer.Serial == f.StandIn.Serial));
            // The tile is linked to the window's printer entry as its PrinterGUI.
            Assert.Same(tile, f.Ui(() => f.Form.NetPrintersList[NetFixture.Mac].PrinterGUI));
        }

        [Fact]
        public void SettingsPageFindsANewPrinter()
        {
            // Starts empty, so the entry can only come from the page's own search.
            var list = new Dictionary<string, Printer>();
            NetworkSettingsUC page = f.SettingsPage(list);
            f.Ui(() => MainFixture.Call(page, "printerSearchButton_Click", null, EventArgs.Empty));
            // Waits up to 15 s for both the dictionary entry and its single row in the page's
            // list.
            Assert.True(f.WaitFor(() => list.ContainsKey(NetFixture.Mac) && ((ListView)MainFixture.Get(page, "listFilaments")).Items.Count == 1, 15000));
            Printer found = list[NetFixture.Mac];
            Assert.Equal(IPAddress.Loopback, found.IP);
            Assert.Equal(PrinterType.DesignerXPro, found.Type);
            // A printer found by the page starts disabled, unlike the enabled one the fixture
            // saved.
            Assert.False(found.Enabled);
            f.Close(page);
        }

        [Fact]
        public void RenameAndLocateFromTheSettingsPage()
        {
            PrinterNetControl tile = f.Tile();
            // Given the window's own list, so edits on the page reach the tile's printer object.
            NetworkSettingsUC page = f.SettingsPage(f.Form.NetPrintersList);
            f.Ui(() =>
            {
                var lv = (ListView)MainFixture.Get(page, "listFilaments");
                lv.Items.Cast<ListViewItem>().First(i => ((Printer)i.Tag).MAC == NetFixture.Mac).Selected = true;
                ((MyTextBox)MainFixture.Get(page, "nameLabel")).TextString = "Workshop";
                // Return commits the name typed into the selected printer's field.
                MainFixture.Call(page, "nameLabel_KeyUp", null, new KeyEventArgs(Keys.Return));
            });
            // The rename is checked in three places: StandIn, the tile's property and the tile's
            // label.
            Assert.True(f.WaitFor(() => f.StandIn.Name == "Workshop" && tile.PrinterName == "Workshop" && ((Label)MainFixture.Get(tile, "nameLabel")).Text == "Workshop"));

            // The button toggles: the first click turns Searching on both in StandIn and on the
            // tile's printer, and the second click turns it off again.
            f.Ui(() => MainFixture.Call(page, "searchButton_Click", null, EventArgs.Empty));
            Assert.True(f.WaitFor(() => f.StandIn.Searching && tile.Printer.Searching));
            f.Ui(() => MainFixture.Call(page, "searchButton_Click", null, EventArgs.Empty));
            Assert.True(f.WaitFor(() => !f.StandIn.Searching && !tile.Printer.Searching));
            f.Close(page);
        }

        [Fact]
        public void DisableRemoveAndEnableAPrinter()
        {
            PrinterNetControl tile = f.Tile();
            // The tile's close button disables the printer and takes the tile away.
            f.Ui(() => ((Control)MainFixture.Get(tile, "closeButton")).GetType().GetMethod("OnClick", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(MainFixture.Get(tile, "closeButton"), new object[] { EventArgs.Empty }));
            // Waits until the panel has no tiles and the old tile is disposed.
            Assert.True(f.WaitFor(() => !f.Tiles.Any() && tile.IsDisposed));
            Printer printer = f.Form.NetPrintersList[NetFixture.Mac];
            Assert.False(printer.Enabled);
            // The disabled state is also written to the printer's registry subkey.
            Assert.False(Convert.ToBoolean(f.Form.netPrintersListKey.OpenSubKey(NetFixture.Mac).GetValue("Enabled")));

            // Enabled again, the next search makes its tile.
            f.Ui(() =>
            {
                // The same Printer object is re-enabled, so the new tile is matched by reference.
                printer.Enabled = true;
                MainFixture.Call(f.Form, "UDPServerTimer_Tick", null, EventArgs.Empty);
            });
            Assert.True(f.WaitFor(() => f.Tiles.Any(t => t.Printer == printer)));

            // Removed on the settings page, it loses its tile and leaves the list.
            NetworkSettingsUC page = f.SettingsPage(f.Form.NetPrintersList);
            f.Ui(() =>
            {
                var lv = (ListView)MainFixture.Get(page, "listFilaments");
                lv.Items.Cast<ListViewItem>().First(i => i.Tag == printer).Selected = true;
                MainFixture.Call(page, "removeButton_Click", null, EventArgs.Empty);
            });
            // Both the tile and the list entry are gone, so the next Tile() call takes its
            // fallback path and saves the printer again.
            Assert.True(f.WaitFor(() => !f.Tiles.Any() && !f.Form.NetPrintersList.ContainsKey(NetFixture.Mac)));
            f.Close(page);
        }

        [Fact]
        public void TaskDroppedOnATileIsUploadedAndQueued()
        {
            PrinterNetControl tile = f.Tile();
            // 300 lines of 14 bytes each, so 4200 bytes are uploaded and compared byte for byte.
            string content = string.Concat(Enumerable.Repeat("G1 X1 Y1 E0.1\n", 300));
            TreeListViewNode node = f.TaskNode("cube", 2, content);
            Guid guid = ((FileQueueNodeParams)node.Tag).TaskParams.Guid;
            f.Drop(node);
            Assert.True(f.WaitFor(() => f.StandInTask(guid) != null));
            StandInPrinter.TaskEntry task = f.StandInTask(guid);
            Assert.Equal("cube", task.Name);
            // The quantity on the printer comes from the node's copies count, 2.
            Assert.Equal(2, task.Qty);
            lock (f.StandIn.Sync)
                Assert.Equal(content, System.Text.Encoding.ASCII.GetString(f.StandIn.Files[guid + ".gcode"]));
            // Uses main.WaitFor, which returns false instead of throwing. Arguments are evaluated
            // left to right, so the failure message describes the row as it was when the wait
            // ended.
            Assert.True(main.WaitFor(() => f.Row(tile, guid) != null && f.Row(tile, guid).Type == PQIType.pqitPrinterQueueItem, 20000),
                f.Ui(() => f.Row(tile, guid) == null ? "no row" : f.Row(tile, guid).TaskState + " inserted " + f.Row(tile, guid).IsInsertedItem + " disposed " + tile.IsDisposed + " tiles " + f.Tiles.Count()));
        }

        [Fact]
        public void QueueRowOfATaskWithoutPictureGetsNoDrawnToolTip()
        {
            PrinterNetControl tile = f.Tile();
            TreeListViewNode node = f.TaskNode("plain", 1);
            Guid guid = ((FileQueueNodeParams)node.Tag).TaskParams.Guid;
            // The task is in the local queue too, where the tooltip's details come from.
            f.Ui(() => f.Form.editor.treeTaskQueue.Nodes.Add(node));
            try
            {
                // Put straight into the printer's first list, so its row appears only through the
                // window's polling.
                lock (f.StandIn.Sync)
                    f.StandIn.Lists[0].Tasks.Add(new StandInPrinter.TaskEntry { Guid = guid, Name = "plain", Qty = 1 });
                Assert.True(f.WaitFor(() => f.Row(tile, guid) != null));
                // The printer's queue is shown when its tile is selected.
                f.Ui(() => f.Form.netControl.IsPolygonTasks = false);
                f.Ui(() => tile.Selected = true);
                // Simulates a hover with the row as sender.
                f.Ui(() => MainFixture.Call(tile, "Row_MouseHover", f.Row(tile, guid), EventArgs.Empty));
                // The drawn tooltip needs the picture; its window must not come up.
                Assert.False(f.Ui(() => ((Control)MainFixture.Get(MainFixture.Get(tile, "taskToolTip"), "tooltip_window")).Visible));
            }
            finally
            {
                // Both the local queue and StandIn are cleaned up, even when an assertion failed.
                f.Ui(() => f.Form.editor.treeTaskQueue.Nodes.Remove(node));
                lock (f.StandIn.Sync)
                    f.StandIn.Lists[0].Tasks.RemoveAll(t => t.Guid == guid);
            }
        }

        [Fact]
        public void PrinterQueueIsShownRenamedCopiedAndDeleted()
        {
            PrinterNetControl tile = f.Tile();
            Guid guid = Guid.NewGuid();
            // A task another program put in the printer's queue.
            lock (f.StandIn.Sync)
                f.StandIn.Lists[0].Tasks.Add(new StandInPrinter.TaskEntry { Guid = guid, Name = "bracket", Qty = 1 });
            Assert.True(f.WaitFor(() => f.Row(tile, guid) != null));
            PrinterQueueItem row = f.Ui(() => f.Row(tile, guid));
            Assert.Equal("bracket", f.Ui(() => row.TaskName));
            f.Ui(() => f.Form.netControl.IsPolygonTasks = false);
            f.Ui(() => tile.Selected = true);
            // Once the tile is selected and the polygon task view is off, the row is placed inside
            // netQueueTaskPanel.
            Assert.True(f.Ui(() => row.Parent.Parent == MainFixture.Get(f.Form.netControl.ncPrinterTasks, "netQueueTaskPanel")));

            f.Ui(() =>
            {
                ((TextBox)MainFixture.Get(row, "textEditor")).Text = "bracket-2";
                // Return commits the text in the row's edit box.
                MainFixture.Call(row, "TextEditor_KeyUp", null, new KeyEventArgs(Keys.Return));
            });
            Assert.True(f.WaitFor(() => row.TaskName == "bracket-2" && f.StandInTask(guid).Name == "bracket-2"));

            f.Ui(() =>
            {
                var copies = (NumericUpDown)MainFixture.Get(row, "upDownEditor");
                // The value alone does not commit; the Return key on the control's inner TextBox
                // does.
                copies.Value = 3;
                // Return typed in the editor's edit box.
                MainFixture.Call(copies.Controls.OfType<TextBox>().First(), "OnKeyUp", new KeyEventArgs(Keys.Return));
            });
            Assert.True(f.WaitFor(() => row.Qty == 3 && f.StandInTask(guid).Qty == 3));

            // Deleting removes the row and the task on the printer.
            f.Ui(() => MainFixture.Call(row, "closeButtonPanel_Click", null, EventArgs.Empty));
            Assert.True(f.WaitFor(() => f.Row(tile, guid) == null && f.StandInTask(guid) == null));
        }

        [Fact]
        public void StartPauseResumeAndStop()
        {
            PrinterNetControl tile = f.Tile();
            Guid guid = Guid.NewGuid();
            lock (f.StandIn.Sync)
                f.StandIn.Lists[0].Tasks.Insert(0, new StandInPrinter.TaskEntry { Guid = guid, Name = "gear", Qty = 50 });
            Assert.True(f.WaitFor(() => f.Row(tile, guid) != null));
            // Start acts on the selected row.
            f.Ui(() => f.Row(tile, guid).IsSelected = true);
            f.Ui(() => MainFixture.Call(tile, "startButton_Click", null, EventArgs.Empty));
            Assert.True(f.WaitFor(() => f.StandIn.Printing != null && f.StandIn.Printing.Guid == guid && tile.State == NetPrinterState.npstPrinting));

            // Pause toggles: the first call pauses, and the second resumes the main print.
            f.Ui(() => MainFixture.Call(tile, "pauseButton_Click", null, EventArgs.Empty));
            Assert.True(f.WaitFor(() => tile.State == NetPrinterState.npstPaused && tile.Status == NetPrinterStatus.npsPrintPaused));
            f.Ui(() => MainFixture.Call(tile, "pauseButton_Click", null, EventArgs.Empty));
            Assert.True(f.WaitFor(() => tile.State == NetPrinterState.npstPrinting && tile.Status == NetPrinterStatus.npsMainPrint));

            f.Ui(() => MainFixture.Call(tile, "stopButton_Click", null, EventArgs.Empty));
            Assert.True(f.WaitFor(() => f.StandIn.Printing == null && tile.State == NetPrinterState.npstIdle));
            // The task is left in StandIn's list until the stop has been seen, and is not removed
            // if an assertion fails.
            lock (f.StandIn.Sync)
                f.StandIn.Lists[0].Tasks.RemoveAll(t => t.Guid == guid);
        }

        [Fact]
        public void LiveStatusFollowsThePrint()
        {
            PrinterNetControl tile = f.Tile();
            var task = new StandInPrinter.TaskEntry { Guid = Guid.NewGuid(), Name = "vase", Qty = 1 };
            // All fields are set under one lock, so StandIn's threads see the printing task and
            // its status together.
            lock (f.StandIn.Sync)
            {
                f.StandIn.Lists[0].Tasks.Add(task);
                f.StandIn.Printing = task;
                task.State = 1; f.StandIn.Status = 6; f.StandIn.State = 1; f.StandIn.Progress = 0;
            }
            // Catches the print in progress first (strictly between 0 and 100), then waits for it
            // to finish.
            Assert.True(f.WaitFor(() => tile.ConnectionState && tile.FileName == "vase" && tile.Status == NetPrinterStatus.npsMainPrint && tile.Progress > 0 && tile.Progress < 100));
            Assert.True(f.WaitFor(() => tile.Status == NetPrinterStatus.npsPrintDone && tile.Progress == 100));
            Assert.Equal(1, task.Printed);
            // A state snapshot built from the tile carries the finished status.
            var state = f.Ui(() => new PrinterNetControlState(tile));
            Assert.Equal(NetPrinterStatus.npsPrintDone, state.Status);
            lock (f.StandIn.Sync)
                f.StandIn.Lists[0].Tasks.Remove(task);
        }

        [Fact]
        public void PrintListIsCreatedActivatedRenamedAndDeleted()
        {
            PrinterNetControl tile = f.Tile();
            TreeListViewNode list = new TreeListViewNode();
            var listParam = new FileQueueNodeParams { TaskName = "batch", NodeType = FileQueueNodeType.PrintListNode };
            listParam.TaskParams.Guid = Guid.NewGuid();
            list.Tag = listParam;
            TreeListViewNode item = f.TaskNode("pin", 4);
            ((FileQueueNodeParams)item.Tag).NodeType = FileQueueNodeType.PrintListItemNode;
            list.Nodes.Add(item);
            Guid listGuid = listParam.TaskParams.Guid;

            f.Drop(list);
            // Reads under the lock and returns null once the list has been deleted on the printer.
            Func<StandInPrinter.ListEntry> onPrinter = () => { lock (f.StandIn.Sync) return f.StandIn.Lists.FirstOrDefault(l => l.Guid == listGuid); };
            Assert.True(f.WaitFor(() => onPrinter() != null && onPrinter().Tasks.Count == 1));
            Assert.Equal("batch", onPrinter().Name);
            Assert.Equal(4, onPrinter().Tasks[0].Qty);

            // Lists mode shows the tile's print list rows.
            f.Ui(() => MainFixture.Call(f.Form, "listsModeButton_Click", null, EventArgs.Empty));
            Assert.Equal(PrinterNetControlMode.pncLists, f.Ui(() => tile.Mode));
            var rows = (Control)MainFixture.Get(tile, "listsFlow");
            Assert.True(f.WaitFor(() => rows.Controls.Cast<Control>().Any(r => ((PrintListItem)r.Tag).Guid == listGuid)));
            f.Ui(() =>
            {
                // A click on the list's name: the row's MouseDown comes from its child control.
                Control row = rows.Controls.Cast<Control>().First(r => ((PrintListItem)r.Tag).Guid == listGuid);
                // The sender is the row's taskName child, as in a real click on the name.
                MainFixture.Call(tile, "listRow_MouseDown", MainFixture.Get(row, "taskName"), new MouseEventArgs(MouseButtons.Left, 1, 1, 1, 0));
                MainFixture.Call(tile, "activateListButton_Click", null, EventArgs.Empty);
            });
            Assert.True(f.WaitFor(() => f.StandIn.ActiveList == listGuid));
            Guid pin = ((FileQueueNodeParams)item.Tag).TaskParams.Guid;
            // Once the list is active, its item appears in the tile's queue under the item's task
            // Guid.
            Assert.True(f.WaitFor(() => f.Row(tile, pin) != null));

            f.Ui(() =>
            {
                ((TextBox)MainFixture.Get(tile, "listNameBox")).Text = "batch-2";
                MainFixture.Call(tile, "listNameBox_KeyUp", null, new KeyEventArgs(Keys.Return));
            });
            Assert.True(f.WaitFor(() => onPrinter().Name == "batch-2"));

            f.Ui(() => MainFixture.Call(tile, "deleteListButton_Click", null, EventArgs.Empty));
            // Deleting the active list also clears StandIn's active list.
            Assert.True(f.WaitFor(() => onPrinter() == null && f.StandIn.ActiveList == Guid.Empty));
            Assert.True(f.WaitFor(() => f.Row(tile, pin) == null));
            // Puts the window back in info mode so that later tests find the tile in its usual
            // mode.
            f.Ui(() => MainFixture.Call(f.Form, "infoModeButton_Click", null, EventArgs.Empty));
        }
        [Fact]
        public void InsertRefusedByAFullListLeavesTheRowInErrorForARetry()
        {
            PrinterNetControl tile = f.Tile();
            // Twenty extra tasks fill the first list so that the printer refuses the next insert.
            var filler = Enumerable.Range(0, 20).Select(i => new StandInPrinter.TaskEntry { Guid = Guid.NewGuid(), Name = "t" + i }).ToList();
            lock (f.StandIn.Sync)
                f.StandIn.Lists[0].Tasks.AddRange(filler);
            TreeListViewNode node = f.TaskNode("extra", 1);
            Guid guid = ((FileQueueNodeParams)node.Tag).TaskParams.Guid;
            f.Drop(node);
            // The upload fails into the error state and the row stays uninserted, ready for a
            // retry.
            Assert.True(f.WaitFor(() => f.Row(tile, guid) != null && f.Row(tile, guid).TaskState == PQIStateType.pqiTFTPErrorState && !f.Row(tile, guid).IsInsertedItem));
            Assert.Null(f.StandInTask(guid));

            // Room again: the row's retry uploads and inserts the task.
            lock (f.StandIn.Sync)
                f.StandIn.Lists[0].Tasks.RemoveAll(t => filler.Contains(t));
            // The row's refresh button retries the upload and insert. The filler tasks were
            // removed by reference just before.
            f.Ui(() => MainFixture.Call(f.Row(tile, guid), "refreshPanel_Click", null, EventArgs.Empty));
            Assert.True(f.WaitFor(() => f.StandInTask(guid) != null));
        }
    }
}
