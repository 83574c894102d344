/*
 * Drives the main window's task page and both task queues from xUnit tests. TaskFixture points
 * Form.tasksPath at a fresh temp folder, writes sample task files, opens them or drops them on the
 * editor's queue, and undoes its changes in Dispose. TaskTests builds one TaskFixture per test,
 * because xUnit constructs the test class for every test, so each test gets its own folder while
 * sharing the MainFixture window. Work on the form goes through the fixture's Ui wrapper, and
 * waits use fx.WaitFor with a 20000 limit before asserting. Several tests check that the editor
 * queue (Queue) and the printers-page queue (NetQueue) stay node-for-node in step.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using LidorSystems.IntegralUI;
using LidorSystems.IntegralUI.Lists;
using RalriFen;
using RalriFen.model;
using RalriFen.view;
using RalriFen.view.utils;
using Xunit;

namespace RalriFen.Tests
{
    /// <summary>
    /// Helpers of the task tests over the shared main window (MainFixture); each test gets its
    /// own queue folder, and the queue nodes it adds are taken out again afterwards.
    /// </summary>
    public class TaskFixture : IDisposable
    {
        readonly MainFixture fx;
        public Main Form { get { return fx.Form; } }
        /// <summary>
        /// The "N" Guid format gives 32 hex digits with no dashes, so every fixture gets a new
        /// folder name and leftovers from earlier runs cannot collide with it.
        /// </summary>
        public readonly string Dir = Path.Combine(Path.GetTempPath(), "ralrifen-task-" + Guid.NewGuid().ToString("N"));
        /// <summary>
        /// Dispose puts this value back, so the shared window leaves the test with the folder it
        /// had before.
        /// </summary>
        readonly string oldTasksPath;
        /// <summary>
        /// Dispose keeps only these nodes, compared by reference, so anything a test queued is
        /// removed again.
        /// </summary>
        readonly List<TreeListViewNode> oldNodes;

        public TaskFixture(MainFixture fixture)
        {
            fx = fixture;
            // The Tasks folder must exist before the form is pointed at it, because dropped and
            // queued tasks are copied there.
            Directory.CreateDirectory(Path.Combine(Dir, "Tasks"));
            // Both snapshots are taken before tasksPath changes, so they describe the window as
            // the previous test left it.
            oldTasksPath = Ui(() => Form.tasksPath);
            oldNodes = Ui(() => Queue.Nodes.Cast<TreeListViewNode>().ToList());
            Ui(() => Form.tasksPath = Path.Combine(Dir, "Tasks"));
        }

        /// <summary>
        /// These forward to the shared fixture, so tests can reach the wrapper through f alone.
        /// </summary>
        public T Ui<T>(Func<T> f) { return fx.Ui(f); }
        public void Ui(Action a) { fx.Ui(a); }

        /// <summary>
        /// A slicer result in the free header form: printer marker, PRO parameters, support with
        /// its density after it, three layers, and the statistics footer.
        /// </summary>
        public string SlicedTask(string name)
        {
            // The three layers give known extents: layer 1 runs x 10 to 20 at z 0.3, layer 2 runs
            // x 20 to 25 at z 0.55, and layer 3 runs x 25 to 30 at z 0.8. The trailing empty
            // string makes the file end with a newline.
            string file = Path.Combine(Dir, name);
            File.WriteAllText(file, string.Join("\n", new[] {
                "; *** G-code Prefix ***", ";POLYGON_X_PRO", ";POLYGON_USER_TYPE=1", ";POLYGON_SOPLO1_TYPE=40", ";POLYGON_SOPLO2_TYPE=40", ";POLYGON_ACTIVE_SOPLO=3",
                ";POLYGON_LAYER_HEIGHT=0.25", ";POLYGON_FIRST_LAYER_HEIGHT=0.3", ";POLYGON_INFILL_PERCENT=20",
                ";POLYGON_SUPPORT=1", ";POLYGON_SUPPORT_DENSITY=0", ";POLYGON_END_PARAMS",
                "G28", "G90", "G92 E0",
                "; BEGIN_LAYER_1", "G1 Z0.3 F1200", "G1 X10 Y10", "G1 X20 Y10 E1", "G1 X20 Y20 E2",
                "; BEGIN_LAYER_2", "G1 Z0.55", "G1 X25 Y20 E3",
                "; BEGIN_LAYER_3", "G1 Z0.8", "G1 X30 Y20 E4", "G1 X30 Y25",
                "; Filament used per extruder:", "; Paths: Perimeter Path:0:600:0:0", ";    Ext 1 = 1234.5 mm (2.97 cc)", "" }));
            // The same content is written whatever extension the name carries, so the callers can
            // vary only the file type.
            return file;
        }

        /// <summary>
        /// Opens a task as File > Load does and waits until the editor and the preview have it.
        /// </summary>
        public void Open(string file, int lines)
        {
            // The wait below requires a different jobVisual object, so a preview left over from
            // the previous task cannot satisfy it.
            GCodeVisual old = Ui(() => Form.jobVisual);
            Ui(() =>
            {
                // No unsaved-task question between the tests' tasks.
                Form.GCodeSaved = true;
                Form.LoadGCodeOrSTL(file);
            });
            // All of these must hold together: the file name is set, the editor holds the expected
            // line count, the new visual is in the preview and shows up to the editor's maximum
            // layer, and previewThread is back to null.
            Assert.True(fx.WaitFor(() => Form.gCode_filename == file && Form.editor.getContentArray().Count == lines && Form.jobVisual != old
                && Form.jobPreview.models.Contains(Form.jobVisual) && Form.jobVisual.maxLayer == Form.editor.ShowMaxLayer && Form.previewThread == null, 20000),
                "task not loaded and previewed");
        }

        /// <summary>
        /// A queue task in the counted header form with its own TID.
        /// </summary>
        public string QueueFile(string name)
        {
            string file = Path.Combine(Dir, name);
            // The counts match the lines after them: two service lines (time and TID) and three
            // parameter lines (printer marker, layer height, end marker). Each call writes a new
            // TID Guid, so two queued files never share an id.
            File.WriteAllText(file, ";LINES_COUNT_SERVICE=2\n;TASK_TIME_POLYGON_1=75\n;TID: " + Guid.NewGuid() +
                "\n;LINES_COUNT_PARAMS=3\n;POLYGON_X\n;POLYGON_LAYER_HEIGHT=0.2\n;POLYGON_END_PARAMS\nG28\nG1 X1 Y1 E1\n");
            return file;
        }

        public TreeListViewNode LastList()
        {
            // Last with a predicate throws when no top-level node is a print list, and the cast
            // assumes every top-level Tag is a FileQueueNodeParams.
            return Queue.Nodes.Cast<TreeListViewNode>().Last(nd => ((FileQueueNodeParams)nd.Tag).NodeType == FileQueueNodeType.PrintListNode);
        }

        public TreeListView Queue { get { return Form.editor.treeTaskQueue; } }
        public TreeListView NetQueue { get { return Form.netControl.ncPolygonTasks.treeNetTaskQueue; } }

        /// <summary>
        /// Drops task files on the editor's queue and waits until both trees list them.
        /// </summary>
        public void DropOnQueue(params string[] files)
        {
            // The count is read first, so the wait can expect exactly one new node per file in
            // each tree.
            int n = Ui(() => Queue.Nodes.Count);
            Ui(() =>
            {
                // The queue is on the task page.
                Form.Mode = PolygonMode.pmGCode;
                // DragEventArgs takes screen coordinates, so a point 5 px inside the tree's client
                // area is converted first.
                var p = Queue.PointToScreen(new System.Drawing.Point(5, 5));
                // The key state 0 means a plain drop with no modifier keys, and the file list
                // travels in the FileDrop format as a string array.
                MainFixture.Call(Form.editor, "treeTaskQueue_DragDrop", Queue, new DragEventArgs(new DataObject(DataFormats.FileDrop, files), 0, p.X, p.Y, DragDropEffects.Copy, DragDropEffects.Copy));
            });
            Assert.True(fx.WaitFor(() => Queue.Nodes.Count == n + files.Length && NetQueue.Nodes.Count == n + files.Length, 20000), "files not queued");
        }

        /// <summary>
        /// Answers Yes to the next message box the window shows.
        /// </summary>
        public void AnswerYes()
        {
            // Start this before the action that shows the box: the modal box blocks the UI call,
            // and only a separate thread can answer it. It polls every 200 ms and stops trying
            // after 20 seconds.
            new Thread(() =>
            {
                // The deadline bounds the thread, so a box that never appears does not leave it
                // running through later tests.
                var end = DateTime.Now.AddSeconds(20);
                while (DateTime.Now < end)
                {
                    Thread.Sleep(200);
                    bool done = false;
                    try
                    {
                        // The search is queued on the form's thread with BeginInvoke. The modal
                        // box's own message loop runs it while the box is open.
                        Form.BeginInvoke((Action)(() =>
                        {
                            // The list is copied first, because clicking a button can close its
                            // form and change Application.OpenForms during the loop.
                            foreach (Form f in Application.OpenForms.Cast<Form>().ToList())
                                foreach (Button b in f.Controls.OfType<Button>())
                                    if (f != Form && (b.DialogResult == DialogResult.Yes || b.Text.Replace("&", "") == "Yes"))
                                    {
                                        // A button matches by DialogResult.Yes or by its text with
                                        // mnemonic ampersands removed, so "&Yes" counts as "Yes".
                                        // Only buttons placed directly on a form are searched, and
                                        // the main window itself is skipped.
                                        b.PerformClick();
                                        done = true;
                                        return;
                                    }
                        }));
                    }
                    catch { }
                    // Exceptions from queuing are swallowed, so the thread keeps trying until the
                    // deadline.
                    if (done) return;
                }
            }) { IsBackground = true }.Start();
        }

        /// <summary>
        /// Removing nodes also deletes nothing on disk; the temp folder is deleted last instead.
        /// </summary>
        public void Dispose()
        {
            Ui(() =>
            {
                // The loop walks backwards so that removals do not shift the indices still to be
                // visited. NetQueue loses the same index, which relies on both trees keeping one
                // order, as the tests assert.
                for (int i = Queue.Nodes.Count - 1; i >= 0; i--)
                    if (!oldNodes.Contains(Queue.Nodes[i]))
                    {
                        Queue.Nodes.RemoveAt(i);
                        NetQueue.Nodes.RemoveAt(i);
                    }
                Form.tasksPath = oldTasksPath;
                // Marking the task saved keeps the next Open or window close from asking about
                // unsaved changes.
                Form.GCodeSaved = true;
            });
            // Errors are ignored, for example a file still held open, so cleanup never fails a
            // passing test.
            try { Directory.Delete(Dir, true); } catch { }
        }
    }

    /// <summary>
    /// Tests in one xUnit collection run one after another, which matters because they all drive
    /// the same MainFixture window.
    /// </summary>
    [Collection("UI")]
    public class TaskTests : IDisposable
    {
        readonly TaskFixture f;
        readonly MainFixture fx;
        /// <summary>
        /// This is the editor content count Open expects for every file written by SlicedTask.
        /// </summary>
        const int Lines = 12;

        public TaskTests(MainFixture fixture)
        {
            fx = fixture;
            f = new TaskFixture(fixture);
        }

        public void Dispose()
        {
            f.Dispose();
        }

        /// <summary>
        /// The same content runs under three extensions, and the name must come back in the model
        /// node's text.
        /// </summary>
        [Theory]
        [InlineData("part.gcode")]
        [InlineData("part.plg")]
        [InlineData("part.plgx")]
        public void OpenTaskShowsParamsTreeAndPreview(string name)
        {
            f.Open(f.SlicedTask(name), Lines);
            f.Ui(() =>
            {
                Assert.Equal(PolygonMode.pmGCode, f.Form.Mode);
                TreeNode root = f.Form.editor.editorTUC.ParamsTree.Nodes[0];
                Assert.Equal(Trans.T("N_MODEL") + name, root.Text);
                // The X PRO marker is read as that printer type.
                Assert.Contains(root.Nodes.Cast<TreeNode>(), n => n.Text == Trans.T("N_PRINTER_TYPE") + PrinterIconControl.PrinterTypeString[(int)PrinterType.DesignerXPro] + "»");
                // Three BEGIN_LAYER markers give three layers.
                Assert.Equal(3, f.Form.editor.MaxLayer);
                // X30 is the largest x in the file, reached in layer 3.
                Assert.Equal(30f, f.Form.jobVisual.xMax);
                // Z0.8 is layer 3's height; the comparison uses three decimal places because the
                // value is a float.
                Assert.Equal(0.8f, f.Form.jobVisual.zMax, 3);
                // Only a positive estimate is required, not an exact time.
                Assert.True(f.Form.gcodePrintingTime > 0);
            });
        }

        [Fact]
        public void BackInModelModeTheChosenPrinterSetsTheVolume()
        {
            // A DesignerXL item is added and selected for this test only, and the finally block
            // removes it and restores the old selection.
            ComboBox combo = f.Form.printerTypeCombo;
            object old = f.Ui(() => combo.SelectedItem);
            var xl = new PrinterItem { Type = PrinterType.DesignerXL };
            f.Ui(() =>
            {
                combo.Items.Add(xl);
                combo.SelectedItem = xl;
            });
            try
            {
                // The task is made for a 200 mm printer; its preview takes that volume.
                f.Open(f.SlicedTask("small.gcode"), Lines);
                // While the task is open, the volume follows the task's printer (XMax 200), not
                // the combo.
                Assert.Equal(200f, f.Ui(() => Main.printerSettings.XMax));
                f.Ui(() => f.Form.Mode = PolygonMode.pmModel);
                // Switching to model mode applies the combo's XL item, which the test expects as
                // XMax 360 and PrintAreaHeight 610.001.
                Assert.Equal(360f, f.Ui(() => Main.printerSettings.XMax));
                Assert.Equal(610.001f, f.Ui(() => Main.printerSettings.PrintAreaHeight));
            }
            finally
            {
                f.Ui(() =>
                {
                    combo.Items.Remove(xl);
                    combo.SelectedItem = old;
                });
            }
        }

        [Fact]
        public void LayerSliderLimitsThePreview()
        {
            f.Open(f.SlicedTask("slider.gcode"), Lines);
            // With layer 1 as the limit, the preview keeps z 0.3 and x up to 20, the values of
            // layer 1 alone.
            f.Ui(() => f.Form.slider.Value = 1);
            Assert.True(fx.WaitFor(() => f.Form.jobVisual.maxLayer == 1 && f.Form.previewThread == null, 20000));
            f.Ui(() =>
            {
                Assert.Equal(1, f.Form.editor.ShowMaxLayer);
                // The editor's numeric box follows the slider as a decimal value.
                Assert.Equal(1m, f.Form.editor.editorVUC.numericShowMaxLayer.Value);
                Assert.Equal(0.3f, f.Form.jobVisual.zMax, 3);
                Assert.Equal(20f, f.Form.jobVisual.xMax);
                // With showMode checked, the slider shows one layer: minLayer and maxLayer both
                // become the slider value.
                f.Form.editor.editorVUC.showMode.Checked = true;
                f.Form.slider.Value = 2;
            });
            Assert.True(fx.WaitFor(() => f.Form.jobVisual.minLayer == 2 && f.Form.jobVisual.maxLayer == 2 && f.Form.previewThread == null, 20000));
            f.Ui(() =>
            {
                // Layer 2 alone: its moves lie between x 20 and 25.
                Assert.Equal(20f, f.Form.jobVisual.xMin);
                Assert.Equal(25f, f.Form.jobVisual.xMax);
                // This restores the full view of all three layers, so the shared window is not
                // left limited.
                f.Form.editor.editorVUC.showMode.Checked = false;
                f.Form.slider.Value = 3;
            });
        }

        [Fact]
        public void SetAndRemovePauseLayer()
        {
            f.Open(f.SlicedTask("pause.gcode"), Lines);
            f.Ui(() =>
            {
                EditorVisualUC vuc = f.Form.editor.editorVUC;
                // The slider selects layer 2 as the pause layer. GCodeSaved is set true first, so
                // the later assert proves that the click marked the task unsaved.
                f.Form.slider.Value = 2;
                f.Form.GCodeSaved = true;
                FixtureClick(vuc.setPauseButton);
                Assert.Equal(new uint[] { 2 }, f.Form.pauseList);
                Assert.False(f.Form.GCodeSaved);
                Assert.Contains("2", vuc.setPauseLabel.Text);
                Assert.Equal(Trans.T("B_EDITOR_REMOVE_PAUSE"), vuc.setPauseButton.Text);
                // The same button toggles: a second click on a pause layer removes it, and the
                // caption turns back to Set.
                FixtureClick(vuc.setPauseButton);
                Assert.Empty(f.Form.pauseList);
                Assert.Equal(Trans.T("B_EDITOR_SET_PAUSE"), vuc.setPauseButton.Text);
                // This leaves the slider on the top layer again for later tests.
                f.Form.slider.Value = 3;
            });
        }

        /// <summary>
        /// This calls the button's protected OnClick by name through MainFixture.Call, so Click
        /// fires without a real mouse event.
        /// </summary>
        static void FixtureClick(Button b)
        {
            MainFixture.Call(b, "OnClick", EventArgs.Empty);
        }

        [Fact]
        public void SaveAndReopenKeepsParamsAndPauses()
        {
            // A fresh slicer result (in Temp) gets the model view as its icon.
            string sliced = Path.Combine(Main.renveraPath, "Temp", "gcode-test-" + Guid.NewGuid().ToString("N") + ".gcode");
            // The sliced file is copied under renveraPath's Temp folder with a Guid name, so each
            // run uses a new file.
            File.Copy(f.SlicedTask("save.gcode"), sliced);
            f.Open(sliced, Lines);
            // A 16 by 12 bitmap serves as the model view; header.Icon.Width 16 later proves it was
            // saved into the file.
            f.Ui(() => f.Form.stlComposer1.ModelView = new System.Drawing.Bitmap(16, 12));
            string saved = Path.Combine(f.Dir, "saved.plgx");
            // The writer reports through a progress event, and the event is set when the value
            // reaches 0xfffe or more. The test expects 0xffff.
            var done = new ManualResetEvent(false);
            int result = 0;
            f.Ui(() =>
            {
                f.Form.filament_list.Add(new Filament { Name = "TestPLA" });
                f.Form.filament_list.Add(new Filament { Name = "TestABS" });
                f.Form.editor.RefreshFilamentLists();
                // Pause layer 1 is added before saving, so the reopened file must bring it back.
                f.Form.pauseList.Add(1);
                // What the editor's Save button hands to Main.saveButton_Click with the panel set.
                RecTaskParams p = f.Form.editor.TaskParams;
                p.UseRecParams = true;
                p.RecSpeed = 2;
                p.RecFil1 = f.Form.filament_list.GetFilament("TestPLA");
                p.RecFil2 = f.Form.filament_list.GetFilament("TestABS");
                // The writer gets the target path, the open file as source, the task time, the
                // panel parameters and the pause list.
                var fw = new FileWriteAsyncClass(saved, f.Form.gCode_filename, true, f.Form.editor.TaskTime, p, f.Form.pauseList, false);
                fw.FileSaveAsyncProgress += (s, e) => { if (e >= 0xfffe) { result = e; done.Set(); } };
                fw.StartFileWriteAsync();
            });
            // WaitOne returns false after 20 s, so a writer that never finishes fails the test
            // instead of hanging it.
            Assert.True(done.WaitOne(20000));
            Assert.Equal(0xffff, result);

            // The header is read straight from the saved file, without the editor, to check what
            // was written.
            ShortTaskParamsClass header = Main.GetGCodeParams(saved);
            Assert.NotEqual(Guid.Empty, header.Guid);
            Assert.Equal(10, header.Time);
            Assert.True(header.Support);
            Assert.Equal(0.25f, header.LayerHeight);
            Assert.Equal(16, header.Icon.Width);

            // The list is cleared so the pause found after reopening can only come from the file.
            f.Ui(() => f.Form.pauseList.Clear());
            f.Open(saved, Lines);
            f.Ui(() =>
            {
                Assert.Equal(new uint[] { 1 }, f.Form.pauseList);
                RecTaskParams p = f.Form.editor.TaskParams;
                // After reopening, the Guid must match the one in the saved header, so the id
                // survives the round trip.
                Assert.True(p.NewParamsType);
                Assert.Equal(header.Guid, p.Guid);
                Assert.True(p.UseRecParams);
                Assert.Equal(2, p.RecSpeed);
                Assert.Equal("TestPLA", p.RecFil1.Name);
                Assert.Equal("TestABS", p.RecFil2.Name);
                // The filament combo must show the saved filament as well as the parameters
                // object.
                Assert.Equal("TestPLA", f.Form.editor.filament1Combo.Text);
                TaskParamsClass t = f.Form.editor.TaskTime.TaskParams;
                // The printer type, layer height, infill and support come from the sliced file's
                // POLYGON lines, which the save must keep.
                Assert.Equal(PrinterType.DesignerXPro, t.PrinterType);
                Assert.Equal(0.25f, t.LayerHeight);
                Assert.Equal(20, t.Infill);
                Assert.True(t.Support);
                Assert.Equal(3, f.Form.editor.MaxLayer);
            });
        }

        [Fact]
        public void AddTaskToQueueWritesHeaderAndMirrorsNode()
        {
            f.Open(f.SlicedTask("queued.gcode"), Lines);
            int n = f.Ui(() => f.Queue.Nodes.Count);
            f.Ui(() =>
            {
                // A pause at layer 3 must appear in the queued copy as a PAUSE_POLYGON_LAYER line.
                f.Form.pauseList.Add(3);
                // The editor's Add button handler is passed by name to MainFixture.Call, with a
                // null sender.
                MainFixture.Call(f.Form.editor, "buttonAddQueue_Click", null, EventArgs.Empty);
            });
            Assert.True(fx.WaitFor(() => f.Queue.Nodes.Count == n + 1 && f.NetQueue.Nodes.Count == n + 1, 20000));
            f.Ui(() =>
            {
                // The newest task sits at index 0 in both trees.
                var local = (FileQueueNodeParams)f.Queue.Nodes[0].Tag;
                var net = (FileQueueNodeParams)f.NetQueue.Nodes[0].Tag;
                Assert.Equal("queued.gcode", local.FileName);
                Assert.Equal(local.FileName, net.FileName);
                Assert.NotEqual(Guid.Empty, local.TaskParams.Guid);
                // Adding to the queue leaves the task marked saved.
                Assert.True(f.Form.GCodeSaved);
            });
            // The queued copy is written under tasksPath with the same file name.
            Assert.Contains(";PAUSE_POLYGON_LAYER=3", File.ReadAllLines(Path.Combine(f.Form.tasksPath, "queued.gcode")));
        }

        [Fact]
        public void RenameQueueTaskRenamesMirror()
        {
            f.DropOnQueue(f.QueueFile("rename.plgx"));
            f.Ui(() =>
            {
                // The mirror node is found by the same index, which relies on both trees keeping
                // one order.
                TreeListViewNode node = f.Queue.Nodes.Cast<TreeListViewNode>().First(nd => ((FileQueueNodeParams)nd.Tag).FileName == "rename.plgx");
                int i = node.Index;
                // The new label arrives as an edit of subitem 0, the task name column.
                MainFixture.Call(f.Form.editor, "treeTaskQueue_AfterLabelEdit", f.Queue, new ObjectEditEventArgs(node.SubItems[0], "Renamed task"));
                Assert.Equal("Renamed task", ((FileQueueNodeParams)node.Tag).TaskName);
                Assert.Equal("Renamed task", f.NetQueue.Nodes[i].SubItems[0].Text);
                Assert.Equal("Renamed task", ((FileQueueNodeParams)f.NetQueue.Nodes[i].Tag).TaskName);
            });
        }

        [Fact]
        public void QueueChangeSkipsLauncherThatOnlyNamesTheProgram()
        {
            // A shell whose command line names this program's .exe (as xvfb-run's does) is no copy
            // with a queue service: the change is not sent to it, and nothing throws.
            string exe = System.Diagnostics.Process.GetCurrentProcess().ProcessName + ".exe";
            // The first argument after the -c script becomes $0 and the next becomes $1, so the
            // shell's command line contains this program's .exe name while the process itself is
            // sh. It needs /bin/sh.
            using (var shell = System.Diagnostics.Process.Start(new System.Diagnostics.ProcessStartInfo("/bin/sh", "-c \"sleep 30; true\" sh " + exe) { UseShellExecute = false }))
            {
                try
                {
                    // The pause gives the shell time to start before the queue change looks for
                    // other processes.
                    Thread.Sleep(300);
                    f.DropOnQueue(f.QueueFile("launcher.plgx"));
                    f.Ui(() =>
                    {
                        TreeListViewNode node = f.Queue.Nodes.Cast<TreeListViewNode>().First(nd => ((FileQueueNodeParams)nd.Tag).FileName == "launcher.plgx");
                        MainFixture.Call(f.Form.editor, "treeTaskQueue_AfterLabelEdit", f.Queue, new ObjectEditEventArgs(node.SubItems[0], "Still running"));
                        // The rename must still complete locally.
                        Assert.Equal("Still running", ((FileQueueNodeParams)node.Tag).TaskName);
                    });
                }
                finally
                {
                    // Kill runs in finally, so the 30-second shell never outlives a failing test.
                    shell.Kill();
                }
            }
        }

        [Fact]
        public void DeleteQueueTaskRemovesBothNodesAndFile()
        {
            f.DropOnQueue(f.QueueFile("delete.plgx"));
            // Dropping a file copies it into tasksPath, which the next assert checks.
            string file = Path.Combine(f.Form.tasksPath, "delete.plgx");
            Assert.True(File.Exists(file));
            int n = f.Ui(() => f.Queue.Nodes.Count);
            // The delete asks for confirmation, so the answering thread must run before the click.
            f.AnswerYes();
            f.Ui(() =>
            {
                TreeListViewNode node = f.Queue.Nodes[0];
                Assert.Equal("delete.plgx", ((FileQueueNodeParams)node.Tag).FileName);
                // Subitem 2 is the column clicked for deletion; the click lands 3 px inside its
                // left edge at half its height.
                var r = node.SubItems[2].Bounds;
                MainFixture.Call(f.Form.editor, "treeTaskQueue_MouseClick", f.Queue, new MouseEventArgs(MouseButtons.Left, 1, r.X + 3, r.Y + r.Height / 2, 0));
            });
            Assert.True(fx.WaitFor(() => f.Queue.Nodes.Count == n - 1 && f.NetQueue.Nodes.Count == n - 1, 20000));
            f.Ui(() => Assert.DoesNotContain(f.NetQueue.Nodes.Cast<TreeListViewNode>(), nd => ((FileQueueNodeParams)nd.Tag).FileName == "delete.plgx"));
            // Deleting the task also deletes its file from tasksPath.
            Assert.False(File.Exists(file));
        }

        [Fact]
        public void CtrlDragReordersBothTrees()
        {
            // Both files are dropped separately, so each gets its own node with the newest on top.
            f.DropOnQueue(f.QueueFile("first.plgx"));
            f.DropOnQueue(f.QueueFile("second.plgx"));
            f.Ui(() =>
            {
                // Newest on top: second, first. Ctrl-drag "second" onto the upper half of "first".
                TreeListViewNode drag = f.Queue.Nodes[0], drop = f.Queue.Nodes[1];
                // The drop point lies 2 px below the target's top edge, which is its upper half.
                var p = f.Queue.PointToScreen(new System.Drawing.Point(drop.Bounds.X + 5, drop.Bounds.Y + 2));
                // Key state 8 is the Ctrl bit in DragEventArgs.KeyState, so this is a Ctrl-drag.
                MainFixture.Call(f.Form.editor, "treeTaskQueue_DragDrop", f.Queue, new DragEventArgs(new DataObject(drag), 8, p.X, p.Y, DragDropEffects.All, DragDropEffects.Move));
                Assert.Equal("first.plgx", ((FileQueueNodeParams)f.Queue.Nodes[0].Tag).FileName);
                Assert.Equal("second.plgx", ((FileQueueNodeParams)f.Queue.Nodes[1].Tag).FileName);
                Assert.Equal("first.plgx", ((FileQueueNodeParams)f.NetQueue.Nodes[0].Tag).FileName);
                Assert.Equal("second.plgx", ((FileQueueNodeParams)f.NetQueue.Nodes[1].Tag).FileName);
            });
        }

        [Fact]
        public void PrintListGetsTaskAndCopiesInBothTrees()
        {
            f.DropOnQueue(f.QueueFile("listed.plgx"));
            f.Ui(() =>
            {
                // The handler creates an empty print list node in both trees.
                MainFixture.Call(f.Form.editor, "printListCreateToolStripMenuItem_Click", null, EventArgs.Empty);
                TreeListViewNode list = f.LastList();
                Assert.Equal(FileQueueNodeType.PrintListNode, ((FileQueueNodeParams)list.Tag).NodeType);
                // The mirrored list sits at the same index in the printers-page tree.
                Assert.Equal(FileQueueNodeType.PrintListNode, ((FileQueueNodeParams)f.NetQueue.Nodes[list.Index].Tag).NodeType);

                // A plain drag of the task onto the list adds it to the list.
                TreeListViewNode task = f.Queue.Nodes.Cast<TreeListViewNode>().First(nd => ((FileQueueNodeParams)nd.Tag).FileName == "listed.plgx");
                var p = f.Queue.PointToScreen(new System.Drawing.Point(list.Bounds.X + 5, list.Bounds.Y + 2));
                // Key state 0 means a plain drag, which adds the task to the list instead of
                // reordering.
                MainFixture.Call(f.Form.editor, "treeTaskQueue_DragDrop", f.Queue, new DragEventArgs(new DataObject(task), 0, p.X, p.Y, DragDropEffects.All, DragDropEffects.Copy));
                // The list is looked up again after the drop rather than reusing the earlier node.
                list = f.LastList();
                TreeListViewNode netList = f.NetQueue.Nodes[list.Index];
                Assert.Single(list.Nodes);
                Assert.Single(netList.Nodes);
                Assert.Equal("listed.plgx", ((FileQueueNodeParams)list.Nodes[0].Tag).FileName);

                // The item's copies editor sets the count in both trees.
                var copies = (NumericUpDown)list.Nodes[0].SubItems[1].Controls[0];
                // Setting Value raises the control's change handling, which must update both
                // trees' tags.
                copies.Value = 3;
                Assert.Equal(3, ((FileQueueNodeParams)list.Nodes[0].Tag).TaskCopiesCount);
                Assert.Equal(3, ((FileQueueNodeParams)netList.Nodes[0].Tag).TaskCopiesCount);
            });
        }

        [Fact]
        public void PrintersPageQueueDeletesAndOpensTheClickedListOrItem()
        {
            f.DropOnQueue(f.QueueFile("alpha.plgx"));
            f.DropOnQueue(f.QueueFile("beta.plgx"));
            f.DropOnQueue(f.QueueFile("gamma.plgx"));
            var page = f.Form.netControl.ncPolygonTasks;
            Func<TreeListViewNode, string> name = nd => ((FileQueueNodeParams)nd.Tag).FileName;
            // The list is found by its child gamma rather than by index, since the drops change
            // the node order.
            Func<TreeListViewNode> list = () => f.NetQueue.Nodes.Cast<TreeListViewNode>().First(nd => nd.Nodes.Cast<TreeListViewNode>().Any(c => name(c) == "gamma.plgx"));
            Action<string, TreeListViewNode, int, int> mouse = (handler, nd, subItem, clicks) =>
            {
                var r = nd.SubItems[subItem].Bounds;
                // The click lands 3 px inside the subitem's left edge at half its height, and
                // handlers on the page are called by name.
                MainFixture.Call(page, handler, f.NetQueue, new MouseEventArgs(MouseButtons.Left, clicks, r.X + 3, r.Y + r.Height / 2, 0));
            };
            f.Ui(() =>
            {
                // The printers page and its task view are switched on before their tree is used.
                f.Form.Mode = PolygonMode.pmPrint;
                f.Form.netControl.IsPolygonTasks = true;
                // Newest on top: gamma, beta, alpha. A plain drag of alpha onto gamma makes a list
                // of both, and one of beta onto that list adds beta to it.
                foreach (string source in new[] { "alpha.plgx", "beta.plgx" })
                {
                    // For alpha the target is gamma at the top, which makes a new list; for beta
                    // it is that list.
                    TreeListViewNode target = source == "alpha.plgx" ? f.NetQueue.Nodes[0] : list();
                    var p = f.NetQueue.PointToScreen(new System.Drawing.Point(target.Bounds.X + 5, target.Bounds.Y + 2));
                    TreeListViewNode drag = f.NetQueue.Nodes.Cast<TreeListViewNode>().First(nd => name(nd) == source);
                    MainFixture.Call(page, "treeNetTaskQueue_DragDrop", f.NetQueue, new DragEventArgs(new DataObject(drag), 0, p.X, p.Y, DragDropEffects.All, DragDropEffects.Copy));
                }
                // The list keeps the order of arrival: gamma, then alpha, then beta.
                Assert.Equal(new[] { "gamma.plgx", "alpha.plgx", "beta.plgx" }, list().Nodes.Cast<TreeListViewNode>().Select(name));
                list().Expand();
            });

            // A double-click on the list changes nothing; one on its item alpha opens alpha.
            int n = f.Ui(() => f.NetQueue.Nodes.Count);
            // The driver is created on the form's thread and disposed there in finally. The test
            // expects its Messages to stay empty.
            DialogDriver driver = f.Ui(() => new DialogDriver());
            try
            {
                f.Ui(() => mouse("treeNetTaskQueue_MouseDoubleClick", list(), 0, 2));
                Assert.Empty(driver.Messages);
            }
            finally
            {
                f.Ui(() => driver.Dispose());
            }
            // A double-click on a list node leaves the number of top-level nodes unchanged.
            Assert.Equal(n, f.Ui(() => f.NetQueue.Nodes.Count));
            f.Ui(() =>
            {
                // Marking the task saved keeps the open from asking about unsaved changes.
                f.Form.GCodeSaved = true;
                // Nodes[1] of the list is alpha.
                mouse("treeNetTaskQueue_MouseDoubleClick", list().Nodes[1], 0, 2);
            });
            // The item opens from the queued copy under tasksPath.
            Assert.True(fx.WaitFor(() => f.Form.gCode_filename == Path.Combine(f.Form.tasksPath, "alpha.plgx"), 20000), "list item not opened");

            // The cross of item alpha asks, then takes that item only out of both lists.
            f.AnswerYes();
            // Subitem 2 of alpha is the one clicked for deletion after the answering thread
            // starts.
            f.Ui(() => mouse("treeNetTaskQueue_MouseClick", list().Nodes[1], 2, 1));
            Assert.True(fx.WaitFor(() => list().Nodes.Count == 2, 20000), "list item not deleted");
            f.Ui(() =>
            {
                Assert.Equal(n, f.NetQueue.Nodes.Count);
                // The editor tree's list at the same index must lose alpha too, keeping gamma and
                // beta.
                Assert.Equal(new[] { "gamma.plgx", "beta.plgx" }, f.Queue.Nodes[list().Index].Nodes.Cast<TreeListViewNode>().Select(name));
            });

            // The cross of the list asks, then takes the list out of both queues.
            f.AnswerYes();
            f.Ui(() => mouse("treeNetTaskQueue_MouseClick", list(), 2, 1));
            // Deleting the whole list removes one top-level node from each queue.
            Assert.True(fx.WaitFor(() => f.NetQueue.Nodes.Count == n - 1 && f.Queue.Nodes.Count == n - 1, 20000), "list not deleted");
        }
    }
}
