using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using LidorSystems.IntegralUI.Lists;
using RalriFen;
using RalriFen.model;
using RalriFen.view;
using RalriFen.view.utils;
using Xunit;

namespace System.Runtime.CompilerServices
{
    [AttributeUsage(AttributeTargets.Method, Inherited = false)]
    internal sealed class ModuleInitializerAttribute : Attribute { }
}

namespace RalriFen.Tests
{
    /// <summary>
    /// One UI thread for the whole test run. Mono's WindowsFormsSynchronizationContext marshals
    /// every Post (BackgroundWorker completion, SmtpClient.SendAsync, ...) to a single control made
    /// on the first thread that uses it, so that thread must outlive every window: it is started
    /// when the test assembly loads and runs its message loop to the end.
    /// </summary>
    public static class UiThread
    {
        private static Control marshal;
        public static Thread Thread;

        [System.Runtime.CompilerServices.ModuleInitializer]
        internal static void Start()
        {
            // The run's task queue and user files go to a folder of its own, not the user's.
            Environment.SetEnvironmentVariable("XDG_DATA_HOME", Path.Combine(Path.GetTempPath(), "ralrifen-tests-" + Guid.NewGuid().ToString("N")));
            ManualResetEvent ready = new ManualResetEvent(false);
            Thread = new Thread(() =>
            {
                try
                {
                    SynchronizationContext.SetSynchronizationContext(new WindowsFormsSynchronizationContext());
                    marshal = new Control();
                    marshal.CreateControl();
                }
                catch
                {
                    // No display (discovery outside xvfb): the UI tests cannot run anyway.
                    ready.Set();
                    return;
                }
                ready.Set();
                // Mono's X11 driver can throw from inside the message loop (e.g. while another
                // thread of the process pumps its own windows); the loop is started again so the
                // run's windows keep their thread.
                while (true)
                {
                    try
                    {
                        Application.Run();
                    }
                    catch (Exception ex)
                    {
                        Console.Error.WriteLine("UiThread: " + ex.Message);
                    }
                }
            });
            Thread.SetApartmentState(ApartmentState.STA);
            Thread.IsBackground = true;
            Thread.Start();
            ready.WaitOne();
        }

        public static T Invoke<T>(Func<T> f)
        {
            return (T)marshal.Invoke(f);
        }
    }

    /// <summary>
    /// The real main window, started as Program starts it, on the test run's UI thread.
    /// </summary>
    public class MainFixture : IDisposable
    {
        public Main Form;
        private Thread ui;

        public MainFixture()
        {
            Start(out Form, out ui);
            conn = Main.conn;
            printerSettings = Main.printerSettings;
            gcodeSettings = Main.gcodeSettings;
            threeDSettings = Main.threeDSettings;
        }

        private PrinterConnection conn;
        private CoolFormPrinterSettings printerSettings, gcodeSettings;
        private ThreeDSettings threeDSettings;

        /// <summary>
        /// Puts back the statics of the fixture's window after a test started a second window
        /// (its constructor replaces them); call it after that window is closed.
        /// </summary>
        public void Restore()
        {
            Main.main = Form;
            Main.conn = conn;
            Main.printerSettings = printerSettings;
            Main.gcodeSettings = gcodeSettings;
            Main.threeDSettings = threeDSettings;
        }

        public static void Start(out Main form, out Thread thread)
        {
            // Printer discovery at start asks this machine only.
            RalriFen.view.utils.UdpListener.QueryAddress = System.Net.IPAddress.Loopback;
            Main created = null;
            ManualResetEvent shown = new ManualResetEvent(false);
            thread = UiThread.Thread;
            created = UiThread.Invoke(() =>
            {
                Main m = new Main(new string[0]);
                m.Shown += (s, e) => shown.Set();
                m.Show();
                return m;
            });
            Assert.True(shown.WaitOne(120000), "main window did not start");
            form = created;
        }

        /// <summary>
        /// Closes a window as its close button does (FormClosing runs).
        /// </summary>
        public static void Close(Main form, Thread thread)
        {
            form.Invoke((Action)(() => form.Close()));
        }

        public T Ui<T>(Func<T> f)
        {
            return (T)Form.Invoke((Func<T>)(() => { Main.main = Form; return f(); }));
        }

        public void Ui(Action a)
        {
            Form.Invoke((Action)(() => { Main.main = Form; a(); }));
        }

        public void Dispose()
        {
            try
            {
                // The end of the run: an unsaved task of some test is not asked about.
                Form.Invoke((Action)(() => { Form.GCodeSaved = true; Form.Close(); }));
            }
            catch
            {
            }
        }

        public static object Get(object o, string name)
        {
            for (Type t = o.GetType(); t != null; t = t.BaseType)
            {
                FieldInfo f = t.GetField(name, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public);
                if (f != null) return f.GetValue(o);
            }
            throw new MissingFieldException(o.GetType().Name, name);
        }

        public static object Call(object o, string name, params object[] args)
        {
            return o.GetType().GetMethod(name, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).Invoke(o, args);
        }

        /// <summary>
        /// Checks the condition on the UI thread every 100 ms until it holds or the time is over.
        /// </summary>
        public bool WaitFor(Func<bool> condition, int ms = 20000)
        {
            var end = DateTime.Now.AddMilliseconds(ms);
            while (DateTime.Now < end)
            {
                if (Ui(condition)) return true;
                Thread.Sleep(100);
            }
            return false;
        }

        /// <summary>
        /// Runs an action that opens modal dialogs (posted to the UI thread) while the driver
        /// answers them; waits until the action returns.
        /// </summary>
        public void RunModal(Action a, int ms = 90000)
        {
            ManualResetEvent done = new ManualResetEvent(false);
            Exception error = null;
            Form.BeginInvoke((Action)(() =>
            {
                Main.main = Form;
                try { a(); }
                catch (Exception ex) { error = ex; }
                done.Set();
            }));
            Assert.True(done.WaitOne(ms), "the dialogs did not close");
            if (error != null) throw new Exception("UI: " + error.Message, error);
        }
    }

    /// <summary>
    /// Answers the dialogs of a test on the UI thread: every message box is recorded and closed;
    /// each rule acts once, the first time its condition holds. Create it on the UI thread.
    /// </summary>
    public class DialogDriver : IDisposable
    {
        private System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer { Interval = 100 };
        private List<KeyValuePair<Func<bool>, Action>> rules = new List<KeyValuePair<Func<bool>, Action>>();
        public List<string> Messages = new List<string>();

        public DialogDriver()
        {
            timer.Tick += delegate
            {
                foreach (Form f in Application.OpenForms.Cast<Form>().ToList())
                {
                    if (f.Visible && f.GetType().Name.Contains("MessageBox"))
                    {
                        FieldInfo text = f.GetType().GetField("msgbox_text", BindingFlags.Instance | BindingFlags.NonPublic);
                        Messages.Add(f.Text + "|" + (text != null ? text.GetValue(f) : ""));
                        f.DialogResult = DialogResult.OK;
                    }
                }
                foreach (var rule in rules.ToList())
                {
                    if (rule.Key())
                    {
                        rules.Remove(rule);
                        Main.main.BeginInvoke(rule.Value);
                    }
                }
            };
            timer.Start();
        }

        public void When(Func<bool> condition, Action action)
        {
            rules.Add(new KeyValuePair<Func<bool>, Action>(condition, action));
        }

        public static T Open<T>() where T : Form
        {
            return Application.OpenForms.OfType<T>().FirstOrDefault(f => f.Visible);
        }

        /// <summary>
        /// Whether a message box whose text starts as the translated key's text (up to its first
        /// argument) was shown.
        /// </summary>
        public bool Shown(string key)
        {
            string text = Trans.T(key);
            int arg = text.IndexOf("{0}");
            if (arg >= 0) text = text.Substring(0, arg);
            return Messages.Any(m => m.Substring(m.IndexOf('|') + 1).StartsWith(text));
        }

        public void Dispose()
        {
            timer.Dispose();
        }
    }

    /// <summary>
    /// All UI test classes share one main window.
    /// </summary>
    [CollectionDefinition("UI")]
    public class UICollection : ICollectionFixture<MainFixture>
    {
    }

    [Collection("UI")]
    public class MainTests
    {
        private MainFixture fx;

        public MainTests(MainFixture fixture)
        {
            fx = fixture;
        }

        /// <summary>
        /// A task file in the queue folder with the header the queue reads (TID and printer).
        /// </summary>
        internal static string WriteTask(Main m, Guid tid)
        {
            Directory.CreateDirectory(m.tasksPath);
            string name = "maintest_" + tid.ToString("N") + ".gcode";
            File.WriteAllLines(Path.Combine(m.tasksPath, name), new string[]
            {
                ";LINES_COUNT_SERVICE=2", ";TASK_TIME_POLYGON_1=60", ";TID: " + tid.ToString(),
                ";LINES_COUNT_PARAMS=1", ";POLYGON_X_PRO", ";POLYGON_END_PARAMS", "G28", "G1 X10 Y10 Z0.2 E1"
            });
            return name;
        }

        private static List<string> Tree(TreeListView tree)
        {
            var lines = new List<string>();
            foreach (TreeListViewNode node in tree.Nodes)
            {
                FileQueueNodeParams p = (FileQueueNodeParams)node.Tag;
                lines.Add((p.NodeType == FileQueueNodeType.PrintListNode ? "list:" : p.NodeType == FileQueueNodeType.TaskFileNode ? "task:" : "other:") + p.TaskName);
                foreach (TreeListViewNode sub in node.Nodes)
                    lines.Add((((FileQueueNodeParams)sub.Tag).NodeType == FileQueueNodeType.PrintListItemNode ? " item:" : " other:") + ((FileQueueNodeParams)sub.Tag).TaskName);
            }
            return lines;
        }

        [Fact]
        public void WindowStartsWithItsParts()
        {
            Main m;
            Thread mUi;
            MainFixture.Start(out m, out mUi);
            try
            {
                m.Invoke((Action)(() =>
                {
                    Assert.Same(m, Main.main);
                    Assert.Equal("tabModel", m.stlComposer1.Parent.Name);
                    Assert.Equal("tabModel", m.editor.Parent.Name);
                    Assert.Equal("tabModel", m.netControl.Parent.Name);
                    Assert.Equal("tabPage3DView", m.threedview.Parent.Name);
                    Assert.NotNull(Main.conn);
                    Assert.NotNull(Main.printerSettings);
                    Assert.NotEmpty(m.filament_list);
                    Assert.NotNull(m.animatedPP.Parent);
                    Assert.Equal(PolygonMode.pmModel, m.Mode);
                    Assert.True(m.stlComposer1.Visible);
                    Assert.False(m.editor.Visible);
                    ToolStripMenuItem language = (ToolStripMenuItem)MainFixture.Get(m, "languageToolStripMenuItem");
                    Assert.Equal(m.trans.translations.Count, language.DropDownItems.Count);
                    Assert.Single(language.DropDownItems.Cast<ToolStripMenuItem>(), i => i.Checked);
                    Assert.Equal(m.printer_list.Count, m.printerTypeCombo.Items.Count);
                }));
            }
            finally
            {
                MainFixture.Close(m, mUi);
                fx.Restore();
            }
        }

        [Fact]
        public void SwitchingModeShowsThatModesPanel()
        {
            fx.Ui(() =>
            {
                Main m = fx.Form;
                SelectModeControl select = (SelectModeControl)MainFixture.Get(m, "selectMode");
                Control tab3D = (Control)MainFixture.Get(m, "tabPage3DView");
                Control netPanel = (Control)MainFixture.Get(m, "netPrintPanel");
                System.Windows.Forms.Timer state = (System.Windows.Forms.Timer)MainFixture.Get(m, "StateTimer");
                try
                {
                    // The user clicks the task step of the selector.
                    MainFixture.Call(select, "modelModeButton_Click", MainFixture.Get(select, "gCodeModeButton"), EventArgs.Empty);
                    Assert.Equal(PolygonMode.pmGCode, m.Mode);
                    Assert.True(m.editor.Visible);
                    Assert.False(m.stlComposer1.Visible);
                    Assert.True(tab3D.Visible);
                    Assert.True(m.saveButton.Visible);
                    Assert.False(m.printerTypeCombo.Visible);

                    MainFixture.Call(select, "modelModeButton_Click", MainFixture.Get(select, "netModeButton"), EventArgs.Empty);
                    Assert.Equal(PolygonMode.pmPrint, m.Mode);
                    Assert.True(m.netControl.Visible);
                    Assert.False(m.editor.Visible);
                    Assert.True(netPanel.Visible);
                    Assert.False(tab3D.Visible);
                    Assert.True(state.Enabled);

                    MainFixture.Call(select, "modelModeButton_Click", MainFixture.Get(select, "modelModeButton"), EventArgs.Empty);
                    Assert.Equal(PolygonMode.pmModel, m.Mode);
                    Assert.True(m.stlComposer1.Visible);
                    Assert.True(m.printerTypeCombo.Visible);
                    Assert.False(netPanel.Visible);
                    Assert.False(state.Enabled);
                }
                finally
                {
                    m.Mode = PolygonMode.pmModel;
                }
            });
        }

        [Fact]
        public void PrintListFromTwoTasksAppearsInBothTrees()
        {
            fx.Ui(() =>
            {
                Main m = fx.Form;
                TreeListView local = m.editor.treeTaskQueue;
                TreeListView net = m.netControl.ncPolygonTasks.treeNetTaskQueue;
                local.Nodes.Clear();
                net.Nodes.Clear();
                Main.CreateQueueList(new string[] { WriteTask(m, Guid.NewGuid()) + "|TaskA", WriteTask(m, Guid.NewGuid()) + "|TaskB" });

                // Task B dropped on task A, as the queue's drop handler pairs the two trees.
                Guid uid = Guid.NewGuid();
                Assert.True(Main.PrintListItemAdd(local, local.Nodes[1], local.Nodes[0], uid));
                Assert.True(Main.PrintListItemAdd(net, net.Nodes[1], net.Nodes[0], uid));

                var expected = new List<string> { "task:TaskA", "task:TaskB", "list:Новый принтлист",
                                                  " item:TaskA", " item:TaskB" };
                Assert.Equal(expected, Tree(local));
                Assert.Equal(expected, Tree(net));
                Assert.Equal(uid, ((FileQueueNodeParams)local.Nodes[2].Tag).TaskParams.Guid);
                Assert.Equal(uid, ((FileQueueNodeParams)net.Nodes[2].Tag).TaskParams.Guid);
                List<string> basic = Main.GetQueueListBasic();
                Assert.Contains(basic, l => l.StartsWith("PPL|") && l.Contains(uid.ToString()));
                Assert.Equal(2, basic.Count(l => l.StartsWith("PPLI|") && l.Contains(uid.ToString())));
            });
        }

        [Fact]
        public void QueueWrittenAtCloseIsReadBackAtStart()
        {
            Main first, second;
            Thread firstUi, secondUi;
            MainFixture.Start(out first, out firstUi);
            string task = null, listed = null;
            Guid list = Guid.NewGuid();
            first.Invoke((Action)(() =>
            {
                first.editor.treeTaskQueue.Nodes.Clear();
                first.netControl.ncPolygonTasks.treeNetTaskQueue.Nodes.Clear();
                task = WriteTask(first, Guid.NewGuid());
                listed = WriteTask(first, Guid.NewGuid());
                Main.CreateQueueList(new string[] { task + "|Restart task", "PPL|list.ppl|Restart list|" + list + "|", "PPLI|" + listed + "|Restart item|" + list + "|3" });
            }));
            MainFixture.Close(first, firstUi);
            Assert.Equal(new string[] { task + "|Restart task", "PPL|list.ppl|Restart list|" + list + "|", "PPLI|" + listed + "|Restart item|" + list + "|3" },
                         File.ReadAllLines(Path.Combine(first.tasksPath, "QueueOrder.plqo")));
            // Another running copy of the same program (here: another test run on this machine)
            // would hand over its own queue instead of the file.
            bool otherCopy = UiThread.Invoke(() => { try { return Main.GetQueueList() != null; } catch { return false; } });

            MainFixture.Start(out second, out secondUi);
            try
            {
                second.Invoke((Action)(() =>
                {
                    var expected = new List<string> { "task:Restart task", "list:Restart list", " item:Restart item" };
                    if (!otherCopy)
                    {
                        Assert.Equal(expected, Tree(second.editor.treeTaskQueue));
                        Assert.Equal(3, ((FileQueueNodeParams)second.editor.treeTaskQueue.Nodes[1].Nodes[0].Tag).TaskCopiesCount);
                    }
                    Assert.Equal(Tree(second.editor.treeTaskQueue), Tree(second.netControl.ncPolygonTasks.treeNetTaskQueue));
                }));
            }
            finally
            {
                MainFixture.Close(second, secondUi);
                fx.Restore();
            }
        }
    }
}
