/*
 * Drives the slicer settings panels end to end through the shared main window, with no direct
 * calls into the panels' logic. SliceFixture registers three activated printer entries and loads a
 * generated box as the only model. A timer auto-answers message boxes so that modal prompts never
 * stall the UI thread. Tests open a panel the way a user does, change its controls through
 * reflected private members, and then check the registry after closing or the task file and editor
 * after slicing. UI work is marshalled through the Ui helpers, while waits poll from the test
 * thread with timeouts. Each test builds its own SliceFixture and disposes it, which removes the
 * printer entries and the model settings keys again.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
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
    /// <summary>
    /// The slicing bench on the shared main window (MainFixture): three activated printers
    /// (Designer X PRO, Designer PRO 250 and the single-nozzle Designer X), fresh slicer settings,
    /// a 20 x 20 x 10 mm cube alone on the plate and the stand-in slicer in Kiss/. Message boxes
    /// are answered with Answer and their texts kept in Boxes.
    /// </summary>
    public class SliceFixture : IDisposable
    {
        /// <summary>
        /// Registry path under the current user; the per-model settings keys named in ModelKeys sit
        /// directly below it.
        /// </summary>
        const string Root = @"SOFTWARE\Renvera 3D\Designer X PRO";
        /// <summary>
        /// Same order as the printer type arrays in the constructor and in ModelKey, so index i
        /// maps the i-th type to its settings key.
        /// </summary>
        static readonly string[] ModelKeys = { "Slicer", "SlicerPro", "SlicerDesignerX" };
        /// <summary>
        /// Subkey names of the three printer entries under printerListKey; Dispose deletes exactly
        /// these.
        /// </summary>
        static readonly string[] PrinterIds = { "9181", "9182", "9183" };
        readonly MainFixture fx;
        public Main Form { get { return fx.Form; } }
        /// <summary>
        /// The result the answerer puts on every visible message box it finds; it applies to all
        /// boxes alike.
        /// </summary>
        public DialogResult Answer = DialogResult.Yes;
        /// <summary>
        /// Entries are added on the UI thread by the answerer and cleared by the constructor, both
        /// under its lock; test failure messages join it into their text.
        /// </summary>
        public readonly List<string> Boxes = new List<string>();
        /// <summary>
        /// Random per-fixture folder, so leftovers from other runs never share the generated STL
        /// path.
        /// </summary>
        public readonly string Dir = Path.Combine(Path.GetTempPath(), "ralrifen-slice-" + Guid.NewGuid().ToString("N"));
        /// <summary>
        /// Fires every 200 ms from 200 ms on; kept in a field so Dispose can stop it.
        /// </summary>
        readonly System.Threading.Timer answerer;

        public SliceFixture(MainFixture mainFixture)
        {
            fx = mainFixture;
            Directory.CreateDirectory(Dir);
            // Deleting the model keys first means every panel opens on fresh settings rather than
            // on those of an earlier run.
            CleanRegistry();
            // registry keys stay open: under Mono, closing a handle drops the key for every holder
            PrinterType[] types = { PrinterType.DesignerXPro, PrinterType.DesignerPRO250, PrinterType.DesignerX };
            Ui(() =>
            {
                // Pairs PrinterIds[i] with types[i], so, for example, entry "9183" gets the third,
                // single-nozzle type.
                for (int i = 0; i < 3; i++)
                {
                    RegistryKey k = Form.printerListKey.CreateSubKey(PrinterIds[i]);
                    k.SetValue("Type", (int)types[i]);
                    k.SetValue("Activated", (int)ActivateType.Activated);
                }
                // The combo is refilled after the list reload, so OpenPanel can find each new type
                // among its items.
                Form.LoadPrinterList();
                Form.FillPrinterTypeCombo();
            });
            // The callback runs on a thread-pool thread, so it only posts work to the UI thread;
            // the empty catch drops failures such as posting to a form whose handle is gone.
            answerer = new System.Threading.Timer(_ =>
            {
                try
                {
                    Form.BeginInvoke((MethodInvoker)delegate
                    {
                        // Iterates a snapshot, since setting DialogResult closes the box and
                        // changes OpenForms during the loop.
                        foreach (Form f in Application.OpenForms.Cast<Form>().ToList())
                            if (f.GetType().Name == "MessageBoxForm" && f.Visible)
                            {
                                // Records the title and every child control's text, so a test can
                                // see which prompt appeared and what it said.
                                lock (Boxes) Boxes.Add(f.Text + ": " + string.Join(" ", f.Controls.Cast<Control>().Select(c => c.Text)));
                                // Setting DialogResult on a modal form ends its ShowDialog with
                                // that value.
                                f.DialogResult = Answer;
                            }
                    });
                }
                catch { }
            }, null, 200, 200);
            string stl = Path.Combine(Dir, "cube.stl");
            // The 20 x 20 x 10 mm box the slicing tests count layers on.
            WriteCube(stl, 20, 20, 10);
            Ui(() =>
            {
                // Model mode and an empty composer leave the cube as the only object on the plate.
                Form.Mode = PolygonMode.pmModel;
                Form.stlComposer1.STLsClear();
                Form.LoadGCodeOrSTL(stl);
            });
            // Waits for both one tree node and an idle private loader worker, since the node alone
            // does not show that background loading has finished.
            Assert.True(fx.WaitFor(() => Form.stlComposer1.treeSTLObjects.Nodes.Count == 1
                && !((System.ComponentModel.BackgroundWorker)MainFixture.Get(Form.stlComposer1, "model_loader")).IsBusy, 60000), "cube not loaded");
            // Prompts raised while loading are dropped, so tests see only those from their own
            // actions.
            lock (Boxes) Boxes.Clear();
        }

        public void Dispose()
        {
            Ui(() =>
            {
                // Open host forms are closed before the models and printer entries they may use
                // are removed.
                foreach (STLSlicerXPRO f in Application.OpenForms.OfType<STLSlicerXPRO>().ToList()) f.Close();
                Form.GCodeSaved = true;
                Form.stlComposer1.STLsClear();
                // With false, DeleteSubKeyTree does not throw when an entry is already gone.
                foreach (string id in PrinterIds) Form.printerListKey.DeleteSubKeyTree(id, false);
                Form.LoadPrinterList();
                Form.FillPrinterTypeCombo();
            });
            // A timer callback may still be in flight after Dispose; the 300 ms sleep outlasts one
            // 200 ms period before the registry is cleaned.
            answerer.Dispose();
            Thread.Sleep(300);
            CleanRegistry();
            // Best effort: a locked or missing folder is ignored.
            try { Directory.Delete(Dir, true); } catch { }
        }

        static void CleanRegistry()
        {
            // CreateSubKey opens the root, or creates it on a first run, so the deletes below have
            // a parent to work on.
            RegistryKey root = Registry.CurrentUser.CreateSubKey(Root);
            foreach (string k in ModelKeys) root.DeleteSubKeyTree(k, false);
        }

        /// <summary> Binary STL of a box standing on z = 0 </summary>
        static void WriteCube(string file, float dx, float dy, float dz)
        {
            // Corner index bits pick the axes: bit 0 is x, bit 1 y and bit 2 z, so i = 5 (binary
            // 101) gives (dx, 0, dz), that is (20, 0, 10).
            float[][] c = new float[8][];
            for (int i = 0; i < 8; i++)
                c[i] = new[] { (i & 1) != 0 ? dx : 0, (i & 2) != 0 ? dy : 0, (i & 4) != 0 ? dz : 0 };
            // Six quads as corner indices, one per side; each is split along its first diagonal
            // into two triangles, 12 in all.
            int[][] faces = { new[] { 0, 2, 3, 1 }, new[] { 4, 5, 7, 6 }, new[] { 0, 1, 5, 4 }, new[] { 2, 6, 7, 3 }, new[] { 0, 4, 6, 2 }, new[] { 1, 3, 7, 5 } };
            using (var w = new BinaryWriter(File.Create(file)))
            {
                // Binary STL layout: an 80-byte header, then the 4-byte triangle count 12.
                w.Write(new byte[80]);
                w.Write(12);
                foreach (int[] f in faces)
                    foreach (int[] t in new[] { new[] { f[0], f[1], f[2] }, new[] { f[0], f[2], f[3] } })
                    {
                        // Each 50-byte record is a zero normal, three vertices of three floats,
                        // and a 2-byte attribute field.
                        w.Write(0f); w.Write(0f); w.Write(0f);
                        foreach (int v in t) { w.Write(c[v][0]); w.Write(c[v][1]); w.Write(c[v][2]); }
                        w.Write((short)0);
                    }
            }
        }

        public T Ui<T>(Func<T> f) { return fx.Ui(f); }
        public void Ui(Action a) { fx.Ui(a); }

        /// <summary>
        /// Invokes the named private event handler through MainFixture.Call, with a null sender and
        /// empty arguments.
        /// </summary>
        public static void Click(object o, string handler)
        {
            MainFixture.Call(o, handler, null, EventArgs.Empty);
        }

        /// <summary>
        /// One open key per printer type, created on first use and reused afterwards.
        /// </summary>
        readonly Dictionary<PrinterType, RegistryKey> modelKeys = new Dictionary<PrinterType, RegistryKey>();

        /// <summary>
        /// The printer model's settings key. Kept open: under Mono, closing a key handle drops the
        /// key the open panel holds on the same path.
        /// </summary>
        public RegistryKey ModelKey(PrinterType type)
        {
            // The type's index picks the key name, so the third type maps to "SlicerDesignerX"; a
            // type outside the three gives index -1 and an exception.
            if (!modelKeys.ContainsKey(type))
                modelKeys[type] = Registry.CurrentUser.CreateSubKey(Root + @"\" + ModelKeys[Array.IndexOf(new[] { PrinterType.DesignerXPro, PrinterType.DesignerPRO250, PrinterType.DesignerX }, type)]);
            return modelKeys[type];
        }

        STLSlicerXPRO OpenForm()
        {
            // Skips hidden or disposed host forms, so the open and close waits see only a live
            // panel.
            return Application.OpenForms.OfType<STLSlicerXPRO>().FirstOrDefault(f => f.Visible && !f.IsDisposed);
        }

        /// <summary>
        /// The user's way in: model view, the printer in the overlay combo, "Prepare task"; returns
        /// the settings panel the host form shows.
        /// </summary>
        public Control OpenPanel(PrinterType type, int stype)
        {
            // Written before the click so the panel opens in that mode; these tests pass 0 for the
            // basic panel and 1 for the advanced one.
            ModelKey(type).SetValue("stype", stype);
            Ui(() =>
            {
                Form.Mode = PolygonMode.pmModel;
                // Selects the combo item of the wanted type; if none matches, the current
                // selection stays.
                foreach (object item in Form.printerTypeCombo.Items)
                    if (((PrinterItem)item).Type == type) Form.printerTypeCombo.SelectedItem = item;
                Click(Form.stlComposer1, "buttonSlice_Click");
            });
            // The failure text includes any answered boxes, which usually explain why no panel
            // appeared.
            Assert.True(fx.WaitFor(() => OpenForm() != null, 60000), "slicer panel not opened: " + string.Join("; ", Boxes));
            return Panel();
        }

        /// <summary> The panel inside the open host form </summary>
        public Control Panel()
        {
            // The settings panel is the first child of the host's private containerPanel; with no
            // open host form this throws.
            return Ui(() => ((Control)MainFixture.Get(OpenForm(), "containerPanel")).Controls[0]);
        }

        public void ClosePanel(Control panel)
        {
            Ui(() => Click(panel, "closeBtn_Click"));
            // Closing counts as done only once the host is gone and the main form's shadow overlay
            // is hidden.
            Assert.True(fx.WaitFor(() => OpenForm() == null && (Form.shadowForm == null || !Form.shadowForm.Visible), 60000), "panel not closed");
        }

        /// <summary>
        /// Presses the panel's start button and waits for the stand-in's task in the editor; returns
        /// the task file.
        /// </summary>
        public string Slice(Control panel)
        {
            // The current file name lets the wait detect that a new task was loaded.
            string before = Form.gCode_filename;
            Ui(() => { Form.GCodeSaved = true; Click(panel, "startSliceBtn_Click"); });
            // Done when the slicer is idle, a new task file is set, the editor holds lines, and
            // the main form is in G-code mode; up to 90 s.
            Assert.True(fx.WaitFor(() => !STLSliceClass_X_PRO.IsBusy() && Form.gCode_filename != before
                && Form.editor.getContentArray().Count > 0 && Form.Mode == PolygonMode.pmGCode, 90000),
                "task not loaded: busy " + STLSliceClass_X_PRO.IsBusy() + ", file " + Form.gCode_filename + "; " + string.Join("; ", Boxes));
            return Form.gCode_filename;
        }
    }

    /// <summary>
    /// The xUnit collection supplies the shared MainFixture and keeps these tests from running in
    /// parallel with others in it.
    /// </summary>
    [Collection("UI")]
    public class SliceTests : IDisposable
    {
        readonly SliceFixture F;
        readonly MainFixture fx;

        public SliceTests(MainFixture main)
        {
            fx = main;
            // xUnit creates the class once per test, so each test gets its own fixture and printer
            // entries.
            F = new SliceFixture(main);
        }

        public void Dispose()
        {
            F.Dispose();
        }

        /// <summary>
        /// Reads a private member by name and casts it; a wrong name or type fails the test at
        /// once.
        /// </summary>
        static T Get<T>(object o, string name) { return (T)MainFixture.Get(o, name); }

        [Fact]
        public void ThePrinterChoosesThePanelAndTheSwitchReopensTheOther()
        {
            Control basic = F.OpenPanel(PrinterType.DesignerXPro, 0);
            Assert.IsType<STLSlicerXPRO_USER>(basic);
            // basic -> advanced: the host closes and the composer opens it again in the other mode
            F.Ui(() => Get<ComboBox>(basic, "settingsType").SelectedIndex = (int)TaskSettings.Pro);
            Assert.True(fx.WaitFor(() => F.Panel() is STLSlicerXPRO_PRO, 60000), "advanced panel not reopened");
            // The switch is persisted as stype 1 in the model's key.
            Assert.Equal(1, (int)F.ModelKey(PrinterType.DesignerXPro).GetValue("stype"));
            F.ClosePanel(F.Panel());

            // The second printer type gets its own panel class for each mode, chosen only by the
            // stype value written before opening.
            Assert.IsType<STLSlicerDesigner_USER>(F.OpenPanel(PrinterType.DesignerPRO250, 0));
            F.ClosePanel(F.Panel());
            Assert.IsType<STLSlicerDesigner_PRO>(F.OpenPanel(PrinterType.DesignerPRO250, 1));
            F.ClosePanel(F.Panel());
        }

        [Fact]
        public void ABuiltInPresetFillsTheBasicPanel()
        {
            Control panel = F.OpenPanel(PrinterType.DesignerXPro, 0);
            // Picking the Quality preset should fill the dependent controls checked below.
            F.Ui(() => Get<ComboBox>(panel, "presetBox").SelectedIndex = (int)TaskPreset.Quality);
            F.Ui(() =>
            {
                var nozzle = (CustomComboBoxItem)Get<ComboBox>(panel, "soplo1Combo").SelectedItem;
                // Same instance: the selected layer item must be the preset table's entry for the
                // selected nozzle's value.
                Assert.Same(STLSliceClass_X_PRO.LayersPresetList[nozzle.Value][(int)TaskPreset.Quality], Get<ComboBox>(panel, "layerHeightCombo").SelectedItem);
                Assert.Equal(33m, Get<HorizontalSlider>(panel, "infillDensityProgress").Value);
                Assert.True(Get<CheckBox>(panel, "supportCheckBox").Checked);
                Assert.True(Get<CheckBox>(panel, "raftCheckBox").Checked);
            });
            F.ClosePanel(panel);
            // Closing the panel persists the preset index in the model's key.
            Assert.Equal((int)TaskPreset.Quality, (int)F.ModelKey(PrinterType.DesignerXPro).GetValue("preset"));
        }

        [Fact]
        public void ANozzleChangeMirrorsTheOtherNozzleAndItsLayers()
        {
            Control panel = F.OpenPanel(PrinterType.DesignerXPro, 0);
            F.Ui(() =>
            {
                // Draft is selected first, so that after the nozzle change the layer list must
                // follow the preset.
                Get<ComboBox>(panel, "presetBox").SelectedIndex = (int)TaskPreset.Draft;
                Get<ComboBox>(panel, "soplo1Combo").SelectedItem = STLSliceClass_X_PRO.NozzlesList[40];
                // Changing nozzle one moves nozzle two to the same list item.
                Assert.Same(STLSliceClass_X_PRO.NozzlesList[40], Get<ComboBox>(panel, "soplo2Combo").SelectedItem);
                ComboBox layers = Get<ComboBox>(panel, "layerHeightCombo");
                // The layer list is rebuilt from the new nozzle's table, item by item and in
                // order.
                Assert.Equal(STLSliceClass_X_PRO.LayersList[40].Values.ToList(), layers.Items.Cast<CustomComboBoxItem>().ToList());
                Assert.Same(STLSliceClass_X_PRO.LayersPresetList[40][(int)TaskPreset.Draft], layers.SelectedItem);
            });
            F.ClosePanel(panel);
            RegistryKey k = F.ModelKey(PrinterType.DesignerXPro);
            // Both nozzles are saved as 40 when the panel closes.
            Assert.Equal(40, (int)k.GetValue("soplo1"));
            Assert.Equal(40, (int)k.GetValue("soplo2"));
        }

        [Fact]
        public void AChosenFilamentGoesIntoTheTask()
        {
            Control panel = F.OpenPanel(PrinterType.DesignerPRO250, 0);
            // the profile dialog is modal: pick PLA in it from another thread
            var pick = new Thread(() =>
            {
                // The button handler blocks in a modal dialog, so this thread waits for the
                // selector and then picks through Ui, which runs because the modal loop pumps
                // messages.
                fx.WaitFor(() => Application.OpenForms.OfType<FilamentProfileSelector>().Any(f => f.Visible), 60000);
                F.Ui(() =>
                {
                    FilamentProfileSelector s = Application.OpenForms.OfType<FilamentProfileSelector>().First();
                    ListBox list = Get<ListBox>(s, "profilesList");
                    list.SelectedItem = "PLA";
                    s.DialogResult = DialogResult.OK;
                });
            });
            pick.Start();
            F.Ui(() => SliceFixture.Click(panel, "filament1Button_Click"));
            // Joined only after the click returns, that is after the dialog closed with OK.
            pick.Join();
            Assert.Equal("PLA", F.Ui(() => Get<Button>(panel, "filament1Button").Text));

            string task = F.Slice(panel);
            // The task header line carries the filament, which ImportFilament parses back.
            string line = File.ReadLines(task).First(l => l.StartsWith(";renveraFilament1"));
            var imported = new Filament();
            Assert.True(imported.ImportFilament(line));
            Assert.Equal("PLA", imported.Name);
            Assert.Equal("PLA", F.Ui(() => F.Form.editor.TaskParams.RecFil1.Name));
            // The chosen filament's temperature reaches the task as an M104 command for tool 0.
            Assert.Contains("M104 T0 S210", File.ReadAllLines(task));
        }

        [Fact]
        public void ACustomPresetIsSavedAndRemoved()
        {
            // the single-nozzle Designer X: its advanced panel lifts the support rows by 60 px
            Control panel = F.OpenPanel(PrinterType.DesignerX, 1);
            RegistryKey model = F.ModelKey(PrinterType.DesignerX);
            ComboBox presets = F.Ui(() => Get<ComboBox>(panel, "presetBox"));
            // Recorded before the preset work, to show later that reloading a preset does not move
            // the support rows again.
            int densityTop = F.Ui(() => Get<Control>(panel, "supportDensity").Top);
            F.Ui(() =>
            {
                Get<MyTextBox>(panel, "perimetersCount").Value = 4;
                // A name typed into the preset box becomes the new preset's subkey name.
                presets.Text = "TestPreset";
                SliceFixture.Click(panel, "addButton_Click");
            });
            // saved under the same model key as the basic settings
            RegistryKey p = model.OpenSubKey("TestPreset");
            Assert.NotNull(p);
            // Values are stored as invariant-culture strings.
            Assert.Equal(4m, decimal.Parse((string)p.GetValue("pro_perimeters_count"), System.Globalization.CultureInfo.InvariantCulture));
            // a built-in preset, then the saved one loads its values back
            F.Ui(() => presets.SelectedIndex = (int)TaskPreset.Standart);
            // (Mono's registry gives the subkey names in lower case)
            F.Ui(() => presets.SelectedIndex = presets.Items.Cast<object>().Select(o => o.ToString().ToLowerInvariant()).ToList().IndexOf("testpreset"));
            // The saved preset's value comes back after a built-in preset overwrote it.
            Assert.Equal(4m, F.Ui(() => Get<MyTextBox>(panel, "perimetersCount").Value));
            Assert.Equal(densityTop, F.Ui(() => Get<Control>(panel, "supportDensity").Top));

            F.Ui(() => SliceFixture.Click(panel, "removeButton_Click"));
            Assert.DoesNotContain("testpreset", model.GetSubKeyNames().Select(n => n.ToLowerInvariant()));
            // Removing a preset deletes only its subkey, not the model's own values.
            Assert.NotNull(model.GetValue("stype"));
            Assert.DoesNotContain("testpreset", F.Ui(() => presets.Items.Cast<object>().Select(o => o.ToString().ToLowerInvariant()).ToList()));
            F.ClosePanel(panel);
            // The answerer recorded no box mentioning an exception during the save, load and
            // remove steps.
            Assert.Empty(F.Boxes.Where(b => b.Contains("Exception")));
        }

        [Fact]
        public void BasicSlicingLoadsTheTaskIntoTheEditor()
        {
            Control panel = F.OpenPanel(PrinterType.DesignerXPro, 0);
            F.Ui(() => Get<ComboBox>(panel, "presetBox").SelectedIndex = (int)TaskPreset.Standart);
            string task = F.Slice(panel);

            // Tasks are written to the Temp folder under Main.renveraPath.
            Assert.Equal(Path.Combine(Main.renveraPath, "Temp"), Path.GetDirectoryName(task));
            PathTimeElapsedClass t = F.Ui(() => F.Form.editor.TaskTime);
            Assert.Equal(PrinterType.DesignerXPro, t.TaskParams.PrinterType);
            Assert.Equal(0, t.TaskParams.TaskType);
            // standard preset of the 0.3 mm nozzle: 0.2 mm layers over a 0.24 mm first layer up to
            // 10 mm, on 2 raft layers
            Assert.Equal(0.2f, t.TaskParams.LayerHeight, 3);
            Assert.True(t.TaskParams.Raft);
            // The expected count works out as one 0.24 mm layer plus 49 layers of 0.2 mm to reach
            // 10 mm, with the 2 raft layers on top.
            Assert.Equal(52, F.Ui(() => F.Form.editor.MaxLayer));
            Assert.Empty(F.Boxes);
        }

        [Fact]
        public void AdvancedSlicingLoadsTheTaskIntoTheEditor()
        {
            Control panel = F.OpenPanel(PrinterType.DesignerXPro, 1);
            F.Ui(() =>
            {
                Get<MyTextBox>(panel, "layerHeight").Value = 0.25m;
                Get<MyTextBox>(panel, "firstLayerHeight").Value = 0.3m;
                Get<MyTextBox>(panel, "perimetersCount").Value = 3;
                Get<CheckBox>(panel, "raft").Checked = false;
            });
            string task = F.Slice(panel);

            PathTimeElapsedClass t = F.Ui(() => F.Form.editor.TaskTime);
            Assert.Equal(PrinterType.DesignerXPro, t.TaskParams.PrinterType);
            Assert.Equal(1, t.TaskParams.TaskType);
            // The first speed is the external perimeter speed of the preset table entry; one 0.3
            // mm layer plus 39 layers of 0.25 mm reach 10 mm, giving the 40 layers checked below.
            Assert.Equal(0.25f, t.TaskParams.LayerHeight, 3);
            Assert.Equal(3f, t.TaskParams.PerimetersCount, 3);
            // the advanced XPRO panel sends no speeds: the standard preset's are used
            Assert.Equal((int)STLSliceClass_X_PRO.PresetTypes[30][1].ExternalPerim, t.TaskParams.Speed[0]);
            // 0.3 mm, then 0.25 mm layers up to 10 mm
            Assert.Equal(40, F.Ui(() => F.Form.editor.MaxLayer));
            Assert.Empty(F.Boxes);
        }

        [Fact]
        public void CancelStopsTheRunAndRestoresTheButtons()
        {
            Control panel = F.OpenPanel(PrinterType.DesignerXPro, 0);
            string before = F.Form.gCode_filename;
            F.Ui(() =>
            {
                SliceFixture.Click(panel, "startSliceBtn_Click");
                // Checked right after the click on the UI thread: the run is already busy, so
                // cancel has something to stop.
                Assert.True(STLSliceClass_X_PRO.IsBusy());
                Assert.True(F.Form.stlComposer1.cancelButton.Visible);
                SliceFixture.Click(F.Form.stlComposer1, "cancelButton_Click");
            });
            Assert.True(fx.WaitFor(() => !STLSliceClass_X_PRO.IsBusy(), 60000), "run not stopped");
            F.Ui(() =>
            {
                Assert.True(F.Form.stlComposer1.buttonSlice.Visible);
                Assert.False(F.Form.stlComposer1.cancelButton.Visible);
            });
            // Waits a further second to catch a late task load after the cancel.
            Thread.Sleep(1000);
            Assert.Equal(before, F.Form.gCode_filename);
            Assert.Empty(F.Boxes);
        }
    }
}
