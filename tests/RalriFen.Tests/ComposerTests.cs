/*
 * Tests the model composer of the main window end to end. Each test writes box-shaped meshes into
 * its own temporary folder, as ASCII or binary STL or as an AMF inside a zip, and loads them
 * through the form's normal load path. It then checks bounds, shell counts, the row tree and the
 * undo history. The constructor selects a DesignerXPro printer, adding one to the combo box when
 * none exists, switches to model mode and empties the composer. Dispose clears the composer again,
 * restores the previous printer and deletes the folder. Private handlers and controls are reached
 * by name through MainFixture instead of by clicking.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using LidorSystems.IntegralUI.Lists;
using RalriFen;
using RalriFen.model;
using RalriFen.view;
using RalriFen.view.utils;
using Xunit;

namespace RalriFen.Tests
{
    /// <summary>
    /// The composer jobs, driven through the real main window (MainFixture) with a two-nozzle
    /// printer chosen, on model files the tests write.
    /// </summary>
    [Collection("UI")]
    public class ComposerTests : IDisposable
    {
        readonly MainFixture f;
        /// <summary>
        /// A fresh Guid per instance keeps each test's model files apart, and Dispose deletes the
        /// folder with everything in it.
        /// </summary>
        readonly string Dir = Path.Combine(Path.GetTempPath(), "ralrifen-3d-" + Guid.NewGuid().ToString("N"));
        object oldPrinter;
        /// <summary>
        /// Set only when the combo had no DesignerXPro entry and one was added here, so Dispose
        /// removes exactly that entry and leaves existing ones alone.
        /// </summary>
        PrinterItem added;

        public ComposerTests(MainFixture fixture)
        {
            f = fixture;
            Directory.CreateDirectory(Dir);
            f.Ui(() =>
            {
                ComboBox combo = f.Form.printerTypeCombo;
                oldPrinter = combo.SelectedItem;
                PrinterItem item = combo.Items.Cast<PrinterItem>().FirstOrDefault(p => p.Type == PrinterType.DesignerXPro);
                if (item == null)
                {
                    item = added = new PrinterItem { Type = PrinterType.DesignerXPro };
                    combo.Items.Add(item);
                }
                combo.SelectedItem = item;
                // Every test starts in model mode with no models loaded, so row indexes and model
                // counts in the tests start from zero.
                f.Form.Mode = PolygonMode.pmModel;
                Composer.STLsClear();
            });
        }

        public void Dispose()
        {
            f.Ui(() =>
            {
                // Clearing keeps models from one test out of the next, since the form is shared
                // through the fixture.
                Composer.STLsClear();
                if (added != null) f.Form.printerTypeCombo.Items.Remove(added);
                f.Form.printerTypeCombo.SelectedItem = oldPrinter;
            });
            // A failed delete is swallowed so that cleanup cannot fail a test that already passed.
            try { Directory.Delete(Dir, true); } catch { }
        }

        STLComposer Composer { get { return f.Form.stlComposer1; } }

        /// <summary> Loads a file as the program does (File → load, drop) and waits for its row </summary>
        STL Load(string file)
        {
            // The row count before loading marks the new row: the model is read from index before
            // once the count has risen by one.
            int before = f.Ui(() => Composer.treeSTLObjects.Nodes.Count);
            f.Ui(() => f.Form.LoadGCodeOrSTL(file));
            // Waits up to 30000 ms for both the extra row and the idle model_loader worker, so the
            // model is never read while that worker is still busy.
            Assert.True(f.WaitFor(() => Composer.treeSTLObjects.Nodes.Count == before + 1 && !((System.ComponentModel.BackgroundWorker)MainFixture.Get(Composer, "model_loader")).IsBusy, 30000), "model not loaded: " + file);
            return f.Ui(() => (STL)Composer.treeSTLObjects.Nodes[before].Tag);
        }

        // The 12 triangles of a box.
        static IEnumerable<float[]> Box(float x0, float y0, float z0, float dx, float dy, float dz)
        {
            // Corner i adds dx, dy and dz by its bits 0, 1 and 2, so corner 5 (binary 101) is
            // (x0+dx, y0, z0+dz).
            float[][] c = new float[8][];
            for (int i = 0; i < 8; i++)
                c[i] = new[] { x0 + ((i & 1) != 0 ? dx : 0), y0 + ((i & 2) != 0 ? dy : 0), z0 + ((i & 4) != 0 ? dz : 0) };
            // Each face lists four corners around its edge; {0,2,3,1} is the bottom at z0 and
            // {4,5,7,6} the top at z0+dz.
            int[][] faces = { new[] { 0, 2, 3, 1 }, new[] { 4, 5, 7, 6 }, new[] { 0, 1, 5, 4 }, new[] { 2, 6, 7, 3 }, new[] { 0, 4, 6, 2 }, new[] { 1, 3, 7, 5 } };
            foreach (int[] fc in faces)
            {
                // Each quad becomes two triangles sharing its first corner, which gives 6 × 2 = 12
                // triangles of nine floats each.
                yield return c[fc[0]].Concat(c[fc[1]]).Concat(c[fc[2]]).ToArray();
                yield return c[fc[0]].Concat(c[fc[2]]).Concat(c[fc[3]]).ToArray();
            }
        }

        /// <summary> An STL of boxes (x, y, z, dx, dy, dz each), ASCII or binary (84 + 50 n bytes) </summary>
        string WriteStl(string name, bool ascii, params float[][] boxes)
        {
            // All boxes go into one mesh, and the split test relies on two separate boxes giving
            // two shells.
            var tris = boxes.SelectMany(b => Box(b[0], b[1], b[2], b[3], b[4], b[5])).ToList();
            string file = Path.Combine(Dir, name);
            if (ascii)
            {
                var sb = new StringBuilder("solid cube\n");
                foreach (float[] t in tris)
                {
                    sb.Append(" facet normal 0 0 0\n  outer loop\n");
                    // InvariantCulture keeps '.' as the decimal separator whatever the machine's
                    // culture is, as STL text needs.
                    for (int i = 0; i < 9; i += 3)
                        sb.AppendFormat(CultureInfo.InvariantCulture, "   vertex {0} {1} {2}\n", t[i], t[i + 1], t[i + 2]);
                    sb.Append("  endloop\n endfacet\n");
                }
                sb.Append("endsolid cube\n");
                File.WriteAllText(file, sb.ToString());
            }
            else
            {
                using (var bw = new BinaryWriter(File.Create(file)))
                {
                    // An 80-byte zero header comes first, then the triangle count as a 4-byte
                    // integer; 12 triangles give 84 + 50 × 12 = 684 bytes.
                    bw.Write(new byte[80]);
                    bw.Write(tris.Count);
                    foreach (float[] t in tris)
                    {
                        // Each record holds a zero normal (12 bytes), nine vertex floats (36
                        // bytes) and a 2-byte attribute, 50 bytes in all.
                        bw.Write(0f); bw.Write(0f); bw.Write(0f);
                        foreach (float v in t) bw.Write(v);
                        bw.Write((short)0);
                    }
                }
            }
            return file;
        }

        static void Size(STL m, float x, float y, float z)
        {
            // Compares extents rather than positions, to three decimal places, so the check holds
            // wherever the model was placed.
            Assert.Equal(x, m.xMax - m.xMin, 3);
            Assert.Equal(y, m.yMax - m.yMin, 3);
            Assert.Equal(z, m.zMax - m.zMin, 3);
        }

        [Theory]
        [InlineData(false)]
        [InlineData(true)]
        public void LoadingACubeGivesItsSizeOnTheBed(bool ascii)
        {
            // A 20 × 10 × 5 box starting at (5, 7, 3), so landing has to move it down by 3.
            STL m = Load(WriteStl(ascii ? "ascii.stl" : "binary.stl", ascii, new[] { 5f, 7f, 3f, 20f, 10f, 5f }));
            f.Ui(() =>
            {
                Size(m, 20, 10, 5);
                Assert.Equal(1, m.nShells);
                Assert.Equal(12, m.list.Count);
                // Landed and centred on the bed.
                Assert.Equal(0, m.zMin, 3);
                // The x centre has to equal the middle of the print area, BedLeft plus half of
                // PrintAreaWidth, within two decimals.
                Assert.Equal(Main.printerSettings.BedLeft + Main.printerSettings.PrintAreaWidth / 2, (m.xMin + m.xMax) / 2, 2);
                Assert.Contains(m, Composer.cont.models);
                Assert.Equal("20.0", ((Label)MainFixture.Get(Composer, "sh")).Text.Split(' ').Last());
            });
        }

        [Fact]
        public void LoadingAZippedAmfUnpacksOnlyIntoTheTempFolder()
        {
            // Each triangle corner becomes its own AMF vertex, so indexes run 0 to 35 and triangle
            // k uses 3k, 3k+1 and 3k+2.
            var tris = Box(0f, 0f, 0f, 20f, 10f, 5f).ToList();
            var amf = new StringBuilder("<amf unit=\"millimeter\"><object id=\"0\"><mesh><vertices>");
            foreach (float[] t in tris)
                for (int i = 0; i < 9; i += 3)
                    amf.AppendFormat(CultureInfo.InvariantCulture, "<vertex><coordinates><x>{0}</x><y>{1}</y><z>{2}</z></coordinates></vertex>", t[i], t[i + 1], t[i + 2]);
            amf.Append("</vertices><volume>");
            for (int i = 0; i < tris.Count * 3; i += 3)
                amf.AppendFormat("<triangle><v1>{0}</v1><v2>{1}</v2><v3>{2}</v3></triangle>", i, i + 1, i + 2);
            amf.Append("</volume></mesh></object></amf>");
            // The archive also holds an entry named from a parent folder, as Windows writes it.
            string notes = "ralrifen-notes-" + Guid.NewGuid().ToString("N") + ".txt";
            // The path that the "..\\" entry name points to when it is resolved against the temp
            // folder, which is the temp folder's parent.
            string outside = Path.GetFullPath(Path.Combine(Path.GetTempPath(), "..", notes));
            string file = Path.Combine(Dir, "zipped.amf");
            using (var zip = new System.IO.Compression.ZipArchive(File.Create(file), System.IO.Compression.ZipArchiveMode.Create))
            {
                using (var w = new StreamWriter(zip.CreateEntry("..\\" + notes).Open())) w.Write("notes");
                using (var w = new StreamWriter(zip.CreateEntry("cube.amf").Open())) w.Write(amf.ToString());
            }
            try
            {
                // The cube has to load from the archive at 20 × 10 × 5 while the parent-folder
                // entry leaves no file outside.
                Size(Load(file), 20f, 10f, 5f);
                Assert.False(File.Exists(outside));
            }
            finally
            {
                // File.Delete does not throw for a missing file, so this removes the file only if
                // the entry was written.
                File.Delete(outside);
            }
        }

        [Fact]
        public void RotationThenUndoGivesBackThePosition()
        {
            STL m = Load(WriteStl("rot.stl", false, new[] { 0f, 0f, 0f, 20f, 10f, 5f }));
            // Bounds are copied before rotating so that the undo can be compared bound by bound.
            float[] before = f.Ui(() => new[] { m.xMin, m.xMax, m.yMin, m.yMax, m.zMin, m.zMax });
            f.Ui(() =>
            {
                // Opens the rotate page, whose RotateControl is then looked up in the first
                // control of stcForm.
                MainFixture.Call(Composer, "rotate_button_Click", null, EventArgs.Empty);
                RotateControl rc = f.Form.stcForm.Controls[0].Controls.OfType<RotateControl>().Single();
                ((NumericUpDown)MainFixture.Get(rc, "axis_val")).Value = 90;
                MainFixture.Call(rc, "startSliceBtn_Click", null, EventArgs.Empty);
            });
            Assert.True(f.WaitFor(() => f.Form.stcForm.IsDisposed, 30000), "rotate page not closed");
            f.Ui(() => Size(m, 20, 5, 10));   // 90° about X swaps depth and height
            // A single undo has to revert the whole rotation, to within two decimals of every
            // bound.
            f.Ui(() => f.Form.history.Undo());
            f.Ui(() =>
            {
                float[] after = { m.xMin, m.xMax, m.yMin, m.yMax, m.zMin, m.zMax };
                for (int i = 0; i < 6; i++) Assert.Equal(before[i], after[i], 2);
            });
        }

        [Fact]
        public void AutoplaceKeepsModelsApartOnTheBed()
        {
            string file = WriteStl("cube.stl", false, new[] { 0f, 0f, 0f, 30f, 30f, 10f });
            STL a = Load(file);
            STL b = Load(file);
            f.Ui(() =>
            {
                // Both on the same spot, then the Autoplace button.
                b.Position.x = a.Position.x;
                // Putting b on a's x and y makes the two overlap, so autoplace has to separate
                // them.
                b.Position.y = a.Position.y;
                // Position was written directly, so b's state is updated before the button runs.
                Composer.updateSTLState(b);
                MainFixture.Call(Composer, "buttonAutoplace_Click", null, EventArgs.Empty);
                CoolFormPrinterSettings ps = Main.printerSettings;
                foreach (STL m in new[] { a, b })
                {
                    Size(m, 30, 30, 10);
                    Assert.False(m.outside);
                    // Each model has to lie fully inside the print area, from BedLeft to BedLeft +
                    // PrintAreaWidth in x and from BedFront to BedFront + PrintAreaDepth in y.
                    Assert.True(m.xMin >= ps.BedLeft && m.xMax <= ps.BedLeft + ps.PrintAreaWidth);
                    Assert.True(m.yMin >= ps.BedFront && m.yMax <= ps.BedFront + ps.PrintAreaDepth);
                }
                // Two boxes count as apart when they are disjoint in x or in y, and edges that
                // only touch still count as apart.
                bool apart = a.xMax <= b.xMin || b.xMax <= a.xMin || a.yMax <= b.yMin || b.yMax <= a.yMin;
                Assert.True(apart, "models overlap after autoplace");
            });
        }

        [Fact]
        public void SplittingAModelGivesItsSurfaces()
        {
            // A 10 mm cube at the origin and a 6 × 6 × 4 box at x = 30 share one ASCII file, which
            // gives two shells.
            STL m = Load(WriteStl("two.stl", true, new[] { 0f, 0f, 0f, 10f, 10f, 10f }, new[] { 30f, 0f, 0f, 6f, 6f, 4f }));
            f.Ui(() =>
            {
                Assert.Equal(2, m.nShells);
                Assert.Equal(2, m.node.Nodes.Count);
                Composer.treeSTLObjects.SelectedNode = m.node;
                // With the model row selected, buttonLand_Click splits the model, and the
                // top-level rows then hold the parts instead of m.
                MainFixture.Call(Composer, "buttonLand_Click", null, EventArgs.Empty);
                var parts = Composer.treeSTLObjects.Nodes.Cast<TreeListViewNode>().Select(n => (STL)n.Tag).ToList();
                Assert.Equal(2, parts.Count);
                Assert.DoesNotContain(m, Composer.cont.models);
                Assert.All(parts, p => Assert.Equal(1, p.nShells));
                // Widths of 10 and 6 tell the parts apart, since 8 lies between them.
                STL big = parts.Single(p => p.xMax - p.xMin > 8), small = parts.Single(p => p.xMax - p.xMin < 8);
                Size(big, 10, 10, 10);
                Size(small, 6, 6, 4);
                // Undoing the autoplace that followed, then the split, brings the whole model back.
                f.Form.history.Undo();
                f.Form.history.Undo();
                // After both undos only one row remains, and its Tag is the original m object.
                Assert.Equal(m, (STL)Composer.treeSTLObjects.Nodes.Cast<TreeListViewNode>().Single().Tag);
            });
        }

        [Fact]
        public void UndoOfClearAllBringsBackEveryModel()
        {
            string file = WriteStl("c.stl", false, new[] { 0f, 0f, 0f, 10f, 10f, 10f });
            STL a = Load(file);
            STL b = Load(file);
            f.Ui(() =>
            {
                // Only one row is selected, yet clearing removes every row, and a single undo
                // restores a and b in their original order.
                Composer.treeSTLObjects.SelectedNode = a.node;
                Composer.STLsClear();
                Assert.Empty(Composer.treeSTLObjects.Nodes);
                f.Form.history.Undo();
                Assert.Equal(new[] { a, b }, Composer.treeSTLObjects.Nodes.Cast<TreeListViewNode>().Select(n => (STL)n.Tag));
                Assert.Equal(2, Composer.cont.models.Count);
            });
        }

        [Fact]
        public void UndoOfCenteringWithASurfaceRowSelectedMovesThatModel()
        {
            STL a = Load(WriteStl("one.stl", false, new[] { 0f, 0f, 0f, 10f, 10f, 10f }));
            // b has two shells, so its row has surface rows under it.
            STL b = Load(WriteStl("two.stl", false, new[] { 0f, 0f, 0f, 10f, 10f, 10f }, new[] { 20f, 0f, 0f, 10f, 10f, 10f }));
            f.Ui(() =>
            {
                float ax = a.Position.x, ay = a.Position.y, bx = b.Position.x, by = b.Position.y;
                // Selects b's first surface row instead of its model row, and centering still has
                // to move b.
                Composer.treeSTLObjects.SelectedNode = b.node.Nodes[0];
                MainFixture.Call(Composer, "buttonCenter_Click", null, EventArgs.Empty);
                // b's y has to change, or the undo check below would prove nothing.
                Assert.NotEqual(by, b.Position.y, 2);
                f.Form.history.Undo();
                Assert.Equal(bx, b.Position.x, 2);
                Assert.Equal(by, b.Position.y, 2);
                // a has to stay where it was through both the centering and its undo.
                Assert.Equal(ax, a.Position.x, 2);
                Assert.Equal(ay, a.Position.y, 2);
            });
        }
    }
}
