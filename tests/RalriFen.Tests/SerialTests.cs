/*
 * UI tests that drive the main window against the virtual printer: choosing a port and connecting,
 * printing the loaded task, pausing with a filament change and nozzle service, stopping from the
 * progress dialog, the service form's steps, EEPROM Z offset correction, printing from the SD
 * card, and the firmware update check against a local HTTP server. Every body goes through Run,
 * which executes it on the UI thread, restores the window mode and connection state, and rethrows
 * any failure on the test thread. Controls are found by private field name through reflection and
 * clicked by invoking OnClick, so designer field names are part of what these tests rely on.
 * Because the bodies run on the UI thread, WaitFor pumps messages while polling, and
 * DialogAnswerer's timer answers modal dialogs from inside that loop. Asserts on position and
 * heaters first wait for injectCommands to empty.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using Microsoft.Win32;
using RalriFen;
using RalriFen.model;
using RalriFen.view;
using RalriFen.view.utils;
using Xunit;

namespace RalriFen.Tests
{
    [Collection("UI")]
    public class SerialTests
    {
        private readonly MainFixture fx;
        /// <summary>
        /// Registry path of the application's settings under HKEY_CURRENT_USER; the update test
        /// changes installPath and SilenceSW here and restores them.
        /// </summary>
        private const string AppKey = "SOFTWARE\\Renvera 3D\\Designer X PRO";

        public SerialTests(MainFixture fx)
        {
            this.fx = fx;
        }

        /// <summary>Runs a test body on the main window's UI thread; its mode and USB connection are left as they were found.</summary>
        private void Run(Action body)
        {
            // The exception is caught inside the UI call and thrown again here with its message
            // prefixed "UI: " and the original as InnerException, so xUnit reports it on the test
            // thread.
            Exception error = null;
            fx.Ui(() =>
            {
                // Connection state and mode are read before the body so a test that connects,
                // disconnects or switches mode leaves the window as the next test expects.
                bool connected = Main.conn.connected;
                PolygonMode mode = fx.Form.Mode;
                try { body(); } catch (Exception ex) { error = ex; }
                fx.Form.Mode = mode;
                // Reopens only when the body closed a connection that was open; if it was closed
                // at the start, it is closed again whatever the body did.
                if (connected && !Main.conn.connected) Main.conn.open();
                else if (!connected) Main.conn.close();
            });
            if (error != null) throw new Exception("UI: " + error.Message, error);
        }

        #region helpers
        private static T Field<T>(object o, string name)
        {
            // Walks from the runtime type up through its base types because GetField does not
            // return private fields declared on a base class; static fields match too, and then o
            // is ignored when reading.
            for (Type t = o.GetType(); t != null; t = t.BaseType)
            {
                FieldInfo f = t.GetField(name, BindingFlags.Instance | BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic);
                if (f != null) return (T)f.GetValue(o);
            }
            // Reached only when no type in the chain declares a field of that name.
            throw new MissingFieldException(o.GetType().Name, name);
        }

        private static void Click(Control c)
        {
            // Invokes the protected OnClick directly, so Click is raised even when the control is
            // hidden or disabled, unlike a real mouse click.
            typeof(Control).GetMethod("OnClick", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(c, new object[] { EventArgs.Empty });
        }

        private static bool WaitFor(Func<bool> cond, int ms = 15000)
        {
            // The deadline uses wall-clock time, and the condition is tested first, so a condition
            // that already holds returns true at once even with ms 0.
            DateTime end = DateTime.Now.AddMilliseconds(ms);
            while (!cond())
            {
                if (DateTime.Now > end) return false;
                // DoEvents runs pending messages, timer ticks and invoked calls on this thread;
                // called from Run this is the UI thread, and without it nothing being waited for
                // could happen. The 5 ms sleep keeps the loop from spinning.
                Application.DoEvents();
                Thread.Sleep(5);
            }
            return true;
        }

        private static T OpenForm<T>() where T : Form
        {
            // The last visible form of that type in OpenForms, which is the one opened most
            // recently; null when none is visible.
            return Application.OpenForms.OfType<T>().LastOrDefault(f => f.Visible);
        }

        private static ToolStripMenuItem MenuItem(Main m, string name)
        {
            return Field<ToolStripMenuItem>(m, name);
        }

        /// <summary>Clicks a menu item of the main window as the user does.</summary>
        private static void ClickItem(Main m, string name)
        {
            // Same as Click, but ToolStripItem is not a Control and has its own protected OnClick.
            typeof(ToolStripItem).GetMethod("OnClick", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(MenuItem(m, name), new object[] { EventArgs.Empty });
        }

        /// <summary>
        /// Answers the modal dialogs that come up while the body runs: the first form of a listed
        /// type gets the given result (or its action). Titles and texts of message boxes are recorded.
        /// </summary>
        private class DialogAnswerer : IDisposable
        {
            /// <summary>
            /// A Windows Forms timer ticks through the message loop on the UI thread, so it still
            /// fires while a modal dialog runs its own loop or while WaitFor pumps messages.
            /// </summary>
            private System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer { Interval = 100 };
            public List<string> messages = new List<string>();
            public Dictionary<string, Action<Form>> answers = new Dictionary<string, Action<Form>>();

            public DialogAnswerer()
            {
                timer.Tick += delegate
                {
                    // OpenForms is copied to a list first because answering a dialog can close it
                    // and change the collection mid-loop.
                    foreach (Form f in Application.OpenForms.Cast<Form>().ToList())
                    {
                        if (!f.Visible || !f.Modal) continue;
                        string type = f.GetType().Name;
                        Action<Form> a;
                        if (answers.TryGetValue(type, out a))
                        {
                            // The entry is removed before it runs, so each listed type answers
                            // only the first dialog of that type that shows up.
                            answers.Remove(type);
                            a(f);
                        }
                        else if (type.Contains("MessageBox") && !(f is MessageBoxWithCheckBoxForm))
                        {
                            FieldInfo text = f.GetType().GetField("msgbox_text", BindingFlags.Instance | BindingFlags.NonPublic);
                            // Each record is "title|text"; the text comes from a private
                            // msgbox_text field when the form has one, otherwise from all its
                            // labels joined by spaces.
                            messages.Add(f.Text + "|" + (text != null ? text.GetValue(f) : string.Join(" ", AllControls(f).OfType<Label>().Select(l => l.Text))));
                            List<Button> buttons = AllControls(f).OfType<Button>().ToList();
                            // Yes is chosen when any button has DialogResult.Yes or a Yes/Да
                            // caption, otherwise OK, so confirmations are accepted and plain
                            // notices just close.
                            bool yesNo = buttons.Any(b => b.DialogResult == DialogResult.Yes || b.Text.Contains("Yes") || b.Text.Contains("Да"));
                            f.DialogResult = yesNo ? DialogResult.Yes : DialogResult.OK;
                        }
                    }
                };
                timer.Start();
            }

            public void Dispose()
            {
                timer.Dispose();
            }
        }

        /// <summary>
        /// Depth-first over the whole tree below c, each parent before its children; c itself is
        /// not returned.
        /// </summary>
        private static IEnumerable<Control> AllControls(Control c)
        {
            foreach (Control child in c.Controls)
            {
                yield return child;
                foreach (Control cc in AllControls(child)) yield return cc;
            }
        }

        private static string WriteTask(string body)
        {
            // A fresh GUID in the name keeps every task file distinct in the temp folder.
            string file = Path.Combine(Path.GetTempPath(), "serialtest_" + Guid.NewGuid().ToString("N") + ".gcode");
            File.WriteAllText(file, body);
            return file;
        }

        /// <summary>Loads a task into the editor as the File menu does and waits for it.</summary>
        private static void LoadTask(Main m, string body)
        {
            string file = WriteTask(body);
            m.GCodeSaved = true;
            m.LoadGCodeOrSTL(file);
            // Waits up to the default 15 seconds until the editor holds at least one line.
            Assert.True(WaitFor(() => m.editor.getContentArray().Count > 0), "task not loaded");
        }

        /// <summary>
        /// Layers(3, 40) writes three header commands, then for each layer a BEGIN_LAYER comment
        /// and 40 moves. In layer l, X runs from 10 to 49, Y is 20 + l, Z is 0.2·l with one decimal
        /// and E counts up from l·perLayer, so the last move of layer 3 is X49 Y23 Z0.6.
        /// </summary>
        private static string Layers(int layers, int perLayer, string extra = "")
        {
            StringBuilder sb = new StringBuilder();
            sb.AppendLine("G21");
            sb.AppendLine("G90");
            sb.AppendLine("M104 S215.5");
            for (int l = 1; l <= layers; l++)
            {
                sb.AppendLine("; BEGIN_LAYER_" + l);
                // InvariantCulture keeps the decimal point in Z whatever the thread culture, which
                // matters in the test that switches to ru-RU.
                for (int i = 0; i < perLayer; i++)
                    sb.AppendLine(String.Format(CultureInfo.InvariantCulture, "G1 X{0} Y{1} Z{2:F1} E{3} F1800{4}", 10 + i, 20 + l, 0.2 * l, l * perLayer + i, extra));
            }
            return sb.ToString();
        }

        private static void Connect(Main m)
        {
            // Connect is clicked only when closed, because the same item toggles and would
            // disconnect an open connection.
            if (!Main.conn.connected)
                ClickItem(m, "usbConnectMenuItem");
            Assert.True(Main.conn.connected);
        }
        #endregion

        [Fact]
        public void ChoosePortAndConnectToVirtualPrinter()
        {
            Run(() =>
            {
                Main m = fx.Form;
                // Starting closed gives the settings dialog and the connect click a known state.
                Main.conn.close();
                ClickItem(m, "usbPortMenuItem");
                CoolFormPrinterSettings ps = Main.printerSettings;
                Assert.True(WaitFor(() => ps.Visible));
                ComboBox port = Field<ComboBox>(ps, "comboPort");
                Assert.Equal("Virtual Printer", port.Items[0]);
                // The current printer, its name and its port are saved here so the finally can
                // restore them.
                string oldCurrent = (string)ps.repetierKey.GetValue("currentPrinter", "default");
                string oldName = Main.conn.printerName, oldPort = Main.conn.port;
                try
                {
                    ps.comboPrinter.Text = "serialtest";
                    port.Text = "Virtual Printer";
                    // OK stores the profile under printerKey with its port and makes it the
                    // connection's printer, as the following asserts check.
                    Click(Field<Control>(ps, "buttonOK"));
                    Assert.False(ps.Visible);
                    Assert.Equal("serialtest", Main.conn.printerName);
                    Assert.Equal("Virtual Printer", (string)ps.printerKey.OpenSubKey("serialtest").GetValue("port"));

                    List<string> replies = new List<string>();
                    // Collects every reply line; the wait below needs "start" and the menu text
                    // switching to disconnect before sending M115, whose reply begins with
                    // FIRMWARE_NAME:.
                    RalriFen.model.OnResponse r = s => replies.Add(s);
                    Main.conn.eventResponse += r;
                    ToolStripMenuItem connect = MenuItem(m, "usbConnectMenuItem");
                    ClickItem(m, "usbConnectMenuItem");
                    Assert.True(Main.conn.connected);
                    Assert.True(WaitFor(() => replies.Contains("start") && connect.Text == Trans.T("M_USB_DISCONNECT")));
                    Main.conn.injectManualCommand("M115", true);
                    Assert.True(WaitFor(() => replies.Any(s => s.StartsWith("FIRMWARE_NAME:"))));
                    Main.conn.eventResponse -= r;

                    // The same item now disconnects, and its text returns to the connect label.
                    ClickItem(m, "usbConnectMenuItem");
                    Assert.False(Main.conn.connected);
                    Assert.True(WaitFor(() => connect.Text == Trans.T("M_USB_CONNECT")));

                    // A port that does not exist: the connection reports the error and stays closed.
                    Main.conn.port = "/dev/serialtest-none";
                    Main.conn.open();
                    Assert.False(Main.conn.connected);
                    Assert.True(Main.conn.conn_error);

                    // Deleting a name that was typed but never saved deletes no saved profile.
                    ps.comboPrinter.Text = "serialtest-unsaved";
                    // The answerer closes whatever confirmation or notice the delete button brings
                    // up, so the modal loop does not block the test.
                    using (new DialogAnswerer())
                        Click(Field<Control>(ps, "buttonDelete"));
                    // The saved "serialtest" profile must still be there after deleting an unsaved
                    // name.
                    Assert.NotNull(ps.printerKey.OpenSubKey("serialtest"));
                }
                finally
                {
                    // The printer chosen before the test comes back, as if picked again.
                    ps.comboPrinter.Items.Remove("serialtest");
                    port.Text = oldPort;
                    // The old profile is loaded into the form before formToCon, so the connection
                    // takes the earlier values and not serialtest's; only then is the serialtest
                    // key removed.
                    ps.load(oldName);
                    ps.formToCon();
                    ps.printerKey.DeleteSubKeyTree("serialtest", false);
                    ps.repetierKey.SetValue("currentPrinter", oldCurrent);
                }
            });
        }

        [Fact]
        public void PrintCurrentTaskWithProgress()
        {
            Run(() =>
            {
                Main m = fx.Form;
                // Three layers of 40 moves, built by Layers.
                LoadTask(m, Layers(3, 40));
                List<float> progress = new List<float>();
                // Records each progress value; the progress must end at 100 and arrive in more
                // than ten steps.
                OnJobProgress p = v => progress.Add(v);
                Main.conn.eventJobProgress += p;
                try
                {
                    ClickItem(m, "usbPrintMenuItem");
                    CoolPrintForm pf = OpenForm<CoolPrintForm>();
                    Assert.NotNull(pf);
                    Assert.True(Field<Control>(pf, "currgbutton").Enabled);
                    // The button asserted enabled just above starts a job for the task loaded in
                    // the editor; the form is closed right after.
                    Click(Field<Control>(pf, "currgbutton"));
                    pf.Close();
                    Assert.True(Main.conn.connected);
                    // mode 2 is what these tests wait for as a finished job.
                    Assert.True(WaitFor(() => Main.conn.job.mode == 2), "job did not finish");
                    Assert.True(WaitFor(() => progress.Count > 0 && progress.Last() == 100));
                    Assert.True(progress.Count > 10);
                    // The head ends where the task's last move left it, the heater at the task's target.
                    Main.conn.injectManualCommand("M114", true);
                    // Waits until the injected M114 has gone out so the analyzer holds the final
                    // position.
                    Assert.True(WaitFor(() => Main.conn.injectCommands.Count == 0));
                    GCodeAnalyzer a = Main.conn.analyzer;
                    // 49 and 23 come from the last move of Layers(3, 40): X 10 + 39 and Y 20 + 3;
                    // the offsets are subtracted to get task coordinates.
                    Assert.Equal(49f, a.x - a.xOffset, 2);
                    Assert.Equal(23f, a.y - a.yOffset, 2);
                    // 215.5 is the target from M104 S215.5 in the task header.
                    Assert.Equal(215.5f, a.activeExtruder.temperature, 2);
                    // On this path the main window's printInfo field stays null, unlike
                    // StartPrintJob in StopPrintFromProgressDialog.
                    Assert.Null(Field<CoolInfoForm>(m, "printInfo"));
                }
                finally
                {
                    Main.conn.eventJobProgress -= p;
                }
            });
        }

        [Fact]
        public void PauseChangeFilamentServiceNozzleAndResume()
        {
            Run(() =>
            {
                Main m = fx.Form;
                CultureInfo culture = Thread.CurrentThread.CurrentCulture;
                // ru-RU writes numbers with a comma, so any command formatted with the thread
                // culture during the pause would show up here.
                Thread.CurrentThread.CurrentCulture = new CultureInfo("ru-RU");
                try
                {
                    // The header marks pauses at layers 2 and 3 before POLYGON_END_PARAMS, and the
                    // window reads them into pauseList.
                    LoadTask(m, "; *** G-code Prefix ***\n;PAUSE_POLYGON_LAYER=2\n;PAUSE_POLYGON_LAYER=3\n;POLYGON_END_PARAMS\n" + Layers(3, 10));
                    Assert.Equal(new uint[] { 2, 3 }, m.pauseList.ToArray());
                    Connect(m);
                    m.StartPrintJob();

                    // Layer 2: the job stops before its first line and the pause dialog opens.
                    Assert.True(WaitFor(() => OpenForm<CoolPauseInfo>() != null), "no pause at layer 2");
                    CoolPauseInfo pause = OpenForm<CoolPauseInfo>();
                    Assert.True(Main.conn.paused);
                    // The expected 13 sent lines are the three commands G21, G90 and M104 plus the
                    // ten moves of layer 1, so the job stopped exactly at the layer 2 boundary.
                    Assert.Equal(10, Main.conn.job.linesSend - 3);
                    GCodeAnalyzer a = Main.conn.analyzer;
                    float x = a.x - a.xOffset, y = a.y - a.yOffset, z = a.z - a.zOffset;

                    // Filament change: unload, then feed until "Стоп", which enables Continue.
                    Click(Field<Control>(pause, "fil_change_button"));
                    PauseRejectInject pri = Field<PauseRejectInject>(pause, "pri");
                    Control stop = Field<Control>(pri, "stop_button");
                    System.Windows.Forms.Timer stopper = new System.Windows.Forms.Timer { Interval = 500 };
                    stopper.Tick += delegate { stopper.Stop(); Click(stop); };
                    // The stop button is pressed once now and once more by this timer 500 ms
                    // later, which stops itself on its first tick; the WaitFor below pumps
                    // messages so that tick can run.
                    stopper.Start();
                    Click(stop);
                    Control cont = Field<Control>(pause, "continue_button");
                    Assert.True(WaitFor(() => cont.Enabled));
                    Click(cont);
                    // Continue clears the pause at once.
                    Assert.False(Main.conn.paused);

                    // Layer 3: nozzle service heats to 230, parks the head; Continue reheats
                    // (M109 with a '.' whatever the culture) and returns to the paused position.
                    Assert.True(WaitFor(() => Main.conn.paused && OpenForm<CoolPauseInfo>() != null), "no pause at layer 3");
                    x = a.x - a.xOffset; y = a.y - a.yOffset; z = a.z - a.zOffset;
                    Click(Field<Control>(pause, "nozzle_service_button"));
                    Assert.True(WaitFor(() => cont.Enabled), "nozzle not heated");
                    Assert.True(WaitFor(() => Main.conn.injectCommands.Count == 0));
                    Assert.Equal(230f, a.activeExtruder.temperature, 1);
                    // The nozzle service parks the head at X -9.5 in task coordinates.
                    Assert.Equal(-9.5f, a.x - a.xOffset, 2);
                    Click(cont);
                    // 23 lines are sent before layer 3 (three header commands and two layers of
                    // ten moves), so more than 24 means the job has resumed past the reheat.
                    Assert.True(WaitFor(() => Main.conn.job.linesSend > 24 || Main.conn.job.mode == 2));
                    Assert.Equal(215.5f, a.activeExtruder.temperature, 2);
                    Assert.True(WaitFor(() => Main.conn.job.mode == 2));
                    Assert.False(pause.Visible);
                }
                finally
                {
                    // The culture is restored on the same UI thread it was changed on.
                    Thread.CurrentThread.CurrentCulture = culture;
                }
            });
        }

        [Fact]
        public void StopPrintFromProgressDialog()
        {
            Run(() =>
            {
                Main m = fx.Form;
                // Each G4 P100 is a 0.1 s dwell, so the job runs long enough to be stopped.
                LoadTask(m, "M104 S200\nM140 S60\n" + string.Concat(Enumerable.Repeat("G4 P100\nG1 X10 Y10\n", 50)));
                m.StartPrintJob();
                // StartPrintJob opens the progress dialog kept in printInfo.
                CoolInfoForm info = Field<CoolInfoForm>(m, "printInfo");
                Assert.NotNull(info);
                Assert.True(WaitFor(() => Main.conn.job.linesSend > 5));
                using (DialogAnswerer answer = new DialogAnswerer())
                {
                    Click(Field<Control>(info, "stop_button"));
                    // Stopping asks for confirmation once; the answerer accepts it and records
                    // exactly that one message.
                    Assert.Single(answer.messages);
                }
                // After a stop the job mode is 3.
                Assert.Equal(3, Main.conn.job.mode);
                int sent = Main.conn.job.linesSend;
                Assert.True(WaitFor(() => Main.conn.injectCommands.Count == 0));
                // The stop switches both bed and extruder heaters off.
                Assert.Equal(0f, Main.conn.analyzer.bedTemp);
                Assert.Equal(0f, Main.conn.analyzer.activeExtruder.temperature);
                Thread.Sleep(300);
                Application.DoEvents();
                // With 300 ms gone and messages pumped, the line count must not have moved,
                // showing no more lines are sent after the stop.
                Assert.Equal(sent, Main.conn.job.linesSend);
                Assert.False(info.Visible);
            });
        }

        [Fact]
        public void ServiceFormSteps()
        {
            Run(() =>
            {
                Main m = fx.Form;
                ClickItem(m, "usbServiceMenuItem");
                CubeCoolServiceForm sf = OpenForm<CubeCoolServiceForm>();
                Assert.NotNull(sf);
                // Opening the service form leaves the printer connected.
                Assert.True(Main.conn.connected);
                GCodeAnalyzer a = Main.conn.analyzer;
                Control inj = Field<Control>(sf, "inj_button");
                using (DialogAnswerer answer = new DialogAnswerer())
                {
                    // Load PLA (second nozzle): heat, park, feed until Stop.
                    answer.answers["CoolABS_PLAForm"] = f => Click(AllControls(f).OfType<Button>().First(b => b.Text == "PLA"));
                    EjectFilament ef = Field<EjectFilament>(sf, "ef");
                    System.Windows.Forms.Timer stopper = new System.Windows.Forms.Timer { Interval = 200 };
                    // The timer ends feeding once the EjectFilament panel is shown and more than 5
                    // mm has been extruded, by clicking the panel's first button.
                    stopper.Tick += delegate { if (ef.Parent != null && a.activeExtruder.e > 5) { stopper.Stop(); Click(ef.Controls.OfType<Button>().First()); } };
                    stopper.Start();
                    Click(inj);
                    // The button stays disabled while loading runs and is enabled again when it
                    // ends.
                    Assert.False(inj.Enabled);
                    Assert.True(WaitFor(() => inj.Enabled), "loading did not end");
                    Assert.True(WaitFor(() => Main.conn.injectCommands.Count == 0));
                    Assert.Equal(1, Main.conn.activeTool);
                    // The heater is off again after loading.
                    Assert.Equal(0f, a.activeExtruder.temperature);

                    // Unload: heat to 100, retract 99 mm in steps, heater off.
                    answer.answers["CoolABS_PLAForm"] = f => Click(AllControls(f).OfType<Button>().First(b => b.Text == "ABS"));
                    Click(Field<Control>(sf, "rej_button"));
                    Assert.True(WaitFor(() => Field<Control>(sf, "rej_button").Enabled, 30000), "unloading did not end");
                    Assert.True(WaitFor(() => Main.conn.injectCommands.Count == 0));
                    Assert.Equal(-99.0, a.activeExtruder.e - a.activeExtruder.eOffset, 2);
                    // Choosing ABS selects tool 0.
                    Assert.Equal(0, Main.conn.activeTool);

                    // Nozzle service: heat to 230, park at Z150, clean, "Готово" switches it off.
                    answer.answers["CoolABS_PLAForm"] = f => Click(AllControls(f).OfType<Button>().First(b => b.Text == "ABS"));
                    Click(Field<Control>(sf, "nozzle_button"));
                    EndNozzleService ens = Field<EndNozzleService>(sf, "ens");
                    // The panel that ends the service appears once the nozzle is hot.
                    Assert.True(WaitFor(() => ens.Parent != null), "nozzle not heated");
                    Assert.True(WaitFor(() => Main.conn.injectCommands.Count == 0));
                    Assert.Equal(150f, a.z - a.zOffset, 2);
                    // Its first button ends the service, switching the heater off and re-enabling
                    // the other steps.
                    Click(ens.Controls.OfType<Button>().First());
                    Assert.True(inj.Enabled);
                    Assert.True(WaitFor(() => Main.conn.injectCommands.Count == 0));
                    Assert.Equal(0f, a.activeExtruder.temperature);
                }

                // Manual control: the main window's print panel, jogging X by +10.
                Click(Field<Control>(sf, "test_button"));
                // The test button moves the main window's print panel into the service form.
                Assert.Same(sf, m.printPanel.FindForm());
                Main.conn.injectManualCommand("G28", true);
                Assert.True(WaitFor(() => Main.conn.injectCommands.Count == 0));
                // The +10 button for X is the one on the same row as the "X" label, matched by
                // their Top coordinate.
                Click(m.printPanel.Controls.OfType<Button>().First(b => b.Text == "+10" && b.Top == m.printPanel.Controls.OfType<Label>().First(l => l.Text == "X").Top));
                Assert.True(WaitFor(() => Main.conn.injectCommands.Count == 0));
                Assert.Equal(10f, a.x - a.xOffset, 2);
                // After the jog the analyzer is back in absolute mode.
                Assert.False(a.relative);
                sf.Close();
                // Closing the form detaches the print panel, and the bed heater is off afterwards.
                Assert.Null(m.printPanel.Parent);
                Assert.True(WaitFor(() => Main.conn.injectCommands.Count == 0));
                Assert.Equal(0f, a.bedTemp);
            });
        }

        [Fact]
        public void ZOffsetCorrectionThroughEEPROM()
        {
            Run(() =>
            {
                Main m = fx.Form;
                ClickItem(m, "usbServiceMenuItem");
                CubeCoolServiceForm sf = OpenForm<CubeCoolServiceForm>();
                EEPROMStorage eeprom = Main.conn.eeprom;
                eeprom.Update();
                // Update reads the EEPROM asynchronously; the wait ends once position 169 has
                // arrived.
                Assert.True(WaitFor(() => eeprom.list.ContainsKey(169)));
                string v141 = eeprom.list[141].Value, v169 = eeprom.list[169].Value;
                // EEPROM values are text with a decimal point, so they are parsed with
                // InvariantCulture.
                float f141 = float.Parse(v141, CultureInfo.InvariantCulture), f169 = float.Parse(v169, CultureInfo.InvariantCulture);
                try
                {
                    Click(Field<Control>(sf, "z_button"));
                    ZoffsetCorrection zoc = Field<ZoffsetCorrection>(sf, "zoc");
                    Label shown = Field<Label>(zoc, "z_offset");
                    // The form shows 169 negated with two decimals; with 169 = 0.15 it shows
                    // "-0.15".
                    string expected = (-f169).ToString("F", CultureInfo.InvariantCulture);
                    Assert.True(WaitFor(() => shown.Text == expected), "EEPROM value not shown");
                    // Two presses "weaker" (+0.01 each), then save: 169 = -shown, 141 shifted by the change.
                    Click(Field<Control>(zoc, "buttonWithCustomAlignmentClass1"));
                    Click(Field<Control>(zoc, "buttonWithCustomAlignmentClass1"));
                    // Each press adds 0.01 to the shown value, so "-0.15" becomes "-0.13".
                    Assert.Equal((-f169 + 0.02f).ToString("F", CultureInfo.InvariantCulture), shown.Text);
                    Click(Field<Control>(zoc, "save_button"));
                    Assert.True(Field<Control>(sf, "z_button").Enabled);
                    // Clear comes before Update so the wait below sees freshly read values, not
                    // the old ones.
                    eeprom.Clear();
                    eeprom.Update();
                    Assert.True(WaitFor(() => eeprom.list.ContainsKey(169)));
                    // Saving stores 169 as minus the shown value, 0.15 - 0.02 = 0.13 in the
                    // example, and shifts 141 by the same -0.02.
                    Assert.Equal(f169 - 0.02f, float.Parse(eeprom.list[169].Value, CultureInfo.InvariantCulture), 2);
                    Assert.Equal(f141 - 0.02f, float.Parse(eeprom.list[141].Value, CultureInfo.InvariantCulture), 2);
                }
                finally
                {
                    // The original strings are written back with M206 whatever the test did, and
                    // the wait lets them reach the printer before the form closes.
                    Main.conn.injectManualCommand("M206 T3 P169 X" + v169, true);
                    Main.conn.injectManualCommand("M206 T3 P141 X" + v141, true);
                    WaitFor(() => Main.conn.injectCommands.Count == 0);
                    sf.Close();
                }
            });
        }

        [Fact]
        public void PrintFromSDCard()
        {
            Run(() =>
            {
                Main m = fx.Form;
                // Files in SDFolder appear on the virtual printer's card.
                Directory.CreateDirectory(VirtualPrinter.SDFolder);
                string file = Path.Combine(VirtualPrinter.SDFolder, "SERTEST.GCO");
                // G28, 3000 moves and a final move to X77 Y66 Z12, long enough for several
                // progress updates; the last move is what the position asserts check.
                File.WriteAllText(file, "G28\n" + string.Concat(Enumerable.Range(0, 3000).Select(i => "G1 X" + (i % 50) + " Y" + (i % 70) + " Z0.3\n")) + "G1 X77 Y66 Z12\n");
                try
                {
                    ClickItem(m, "usbPrintMenuItem");
                    CoolPrintForm pf = OpenForm<CoolPrintForm>();
                    Click(Field<Control>(pf, "sdbutton"));
                    pf.Close();
                    CoolSDCard sd = OpenForm<CoolSDCard>();
                    Assert.NotNull(sd);
                    ListBox files = Field<ListBox>(sd, "files");
                    Assert.True(WaitFor(() => files.Items.Contains("SERTEST.GCO")), "file list not read");
                    files.SelectedItem = "SERTEST.GCO";
                    // The print button of the SD window starts printing the selected file.
                    Click(AllControls(sd).OfType<Button>().First(b => b.Text == "Печать"));
                    // An SD print runs with mode 1 and isSDprint set until it reaches mode 2.
                    Assert.True(WaitFor(() => Main.conn.job.isSDprint && Main.conn.job.mode == 1));
                    Assert.True(WaitFor(() => Main.conn.job.mode == 2, 20000), "SD print did not finish");
                    Assert.Equal(100, Field<ProgressBar>(sd, "progress").Value);
                    Main.conn.injectManualCommand("M114", true);
                    Assert.True(WaitFor(() => Main.conn.injectCommands.Count == 0));
                    Assert.Equal(77f, Main.conn.analyzer.x - Main.conn.analyzer.xOffset, 2);
                    Assert.Equal(12f, Main.conn.analyzer.z - Main.conn.analyzer.zOffset, 2);
                    // The printer goes away: the SD window closes.
                    ClickItem(m, "usbConnectMenuItem");
                    Assert.True(WaitFor(() => !sd.Visible));
                }
                finally
                {
                    File.Delete(file);
                }
            });
        }

        [Fact]
        public void CheckForUpdatesAndFlash()
        {
            // A local server answers as the update site would, reached through the proxy setting.
            TcpListener server = new TcpListener(IPAddress.Loopback, 0);
            server.Start();
            int serverPort = ((IPEndPoint)server.LocalEndpoint).Port;
            List<string> requests = new List<string>();
            bool hexMissing = false;
            Thread serving = new Thread(() =>
            {
                try
                {
                    while (true)
                    {
                        using (TcpClient c = server.AcceptTcpClient())
                        {
                            NetworkStream s = c.GetStream();
                            StreamReader r = new StreamReader(s);
                            string request = r.ReadLine();
                            // The header lines are read and thrown away up to the blank line that
                            // ends them.
                            while (!string.IsNullOrEmpty(r.ReadLine())) { }
                            lock (requests) requests.Add(request);
                            // The version file answers, in code page 1251, a version line, a
                            // firmware address pointing back to this server and a description; any
                            // other request gets a tiny hex body.
                            byte[] body = request.Contains("version.txt")
                                ? Encoding.GetEncoding(1251).GetBytes("1.05\r\nhttp://127.0.0.1:" + serverPort + "/fw/sw.hex\r\nНовая прошивка\r\n")
                                : Encoding.ASCII.GetBytes("; firmware\r\n:00000001FF\r\n");
                            // Once hexMissing is set, every request except the version file gets
                            // 404; each reply uses HTTP/1.0 with Connection: close, and the client
                            // is closed after it.
                            byte[] head = Encoding.ASCII.GetBytes((hexMissing && !request.Contains("version.txt") ? "HTTP/1.0 404 Not Found" : "HTTP/1.0 200 OK") + "\r\nContent-Length: " + body.Length + "\r\nConnection: close\r\n\r\n");
                            s.Write(head, 0, head.Length);
                            s.Write(body, 0, body.Length);
                        }
                    }
                }
                catch { }
            }) { IsBackground = true };
            serving.Start();
            string install = Path.Combine(Path.GetTempPath(), "serialtest_install_" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(Path.Combine(install, "Prog"));
            // avrdude.conf is copied into the install's Prog folder only when the system has one.
            if (File.Exists("/etc/avrdude.conf")) File.Copy("/etc/avrdude.conf", Path.Combine(install, "Prog", "avrdude.conf"));
            // The proxy and installPath are saved so the finally can restore them.
            IWebProxy proxy = WebRequest.DefaultWebProxy;
            RegistryKey key = Registry.CurrentUser.CreateSubKey(AppKey);
            object oldInstall = key.GetValue("installPath");
            try
            {
                key.SetValue("installPath", install);
                // SilenceSW is deleted here and again in the finally, so the test starts and ends
                // without it.
                key.DeleteValue("SilenceSW", false);
                // With this proxy every web request goes to the local server, and the request line
                // carries the absolute address, which the StartsWith check below relies on.
                WebRequest.DefaultWebProxy = new WebProxy("http://127.0.0.1:" + serverPort);
                Run(() =>
                {
                    Main m = fx.Form;
                    using (DialogAnswerer answer = new DialogAnswerer())
                    {
                        // The message box with a check box is answered OK; answers removes each
                        // entry after one use.
                        answer.answers["MessageBoxWithCheckBoxForm"] = f => f.DialogResult = DialogResult.OK;
                        // The flash starts when the user presses the start button, as the form asks.
                        answer.answers["FirmwareUpdateForm"] = f => Click(Field<Control>(f, "button1"));
                        // The port is set to the virtual printer before the flash.
                        Main.conn.port = "Virtual Printer";
                        ClickItem(m, "checkForUpdatesToolStripMenuItem");
                        Assert.True(WaitFor(() => answer.messages.Count > 0, 30000), "no result of the update");
                        // avrdude answers for the port: the Virtual Printer is no programmer, so the flash fails.
                        Assert.Contains(Trans.T("MB_UPDATE_PRINTER_ERROR"), answer.messages[0]);
                    }
                    lock (requests)
                    {
                        Assert.Contains(requests, r => r.StartsWith("GET http://firmware.example/download/HW_1.00/version.txt"));
                        Assert.Contains(requests, r => r.Contains("/fw/sw.hex"));
                    }
                    // No downloaded hex file is left in the Prog folder.
                    Assert.False(File.Exists(Path.Combine(install, "Prog", "internet_sw.hex")));
                    Assert.False(File.Exists(Path.Combine(install, "Prog", "sw.hex")));
                    // After the failed flash the printer is connected again.
                    Assert.True(WaitFor(() => Main.conn.connected));

                    // A firmware file that can't be had: the error is told and the printer is connected again.
                    hexMissing = true;
                    using (DialogAnswerer answer = new DialogAnswerer())
                    {
                        answer.answers["MessageBoxWithCheckBoxForm"] = f => f.DialogResult = DialogResult.OK;
                        ClickItem(m, "checkForUpdatesToolStripMenuItem");
                        Assert.True(WaitFor(() => answer.messages.Count > 0, 30000), "no result of the failed download");
                        Assert.Contains(Trans.T("MB_UPDATE_PRINTER_ERROR"), answer.messages[0]);
                    }
                    Assert.True(WaitFor(() => Main.conn.connected));
                });
            }
            finally
            {
                WebRequest.DefaultWebProxy = proxy;
                // installPath gets its old value back, or is removed when there was none before.
                if (oldInstall != null) key.SetValue("installPath", oldInstall); else key.DeleteValue("installPath", false);
                key.DeleteValue("SilenceSW", false);
                server.Stop();
                Directory.Delete(install, true);
            }
        }
    }
}
