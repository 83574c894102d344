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
    /// The real main window on its own UI thread, with one saved printer (so that a model can be
    /// loaded); the language choice is put back afterwards.
    /// </summary>
    public class ResFixture : IDisposable
    {
        const string PrinterId = "9051";
        public Main Form;
        public readonly string Dir = Path.Combine(Path.GetTempPath(), "ralrifen-res-" + Guid.NewGuid().ToString("N"));
        readonly RegistryKey appKey = Registry.CurrentUser.CreateSubKey(@"SOFTWARE\Renvera 3D\Designer X PRO");
        readonly object savedLanguage;
        readonly Thread ui;

        public ResFixture()
        {
            Directory.CreateDirectory(Dir);
            savedLanguage = appKey.GetValue("language");
            using (RegistryKey k = appKey.CreateSubKey(@"PrinterList\" + PrinterId))
            {
                k.SetValue("Type", (int)PrinterType.DesignerXPro);
                k.SetValue("Activated", 0);
            }
            var shown = new ManualResetEvent(false);
            ui = new Thread(() =>
            {
                Form = new Main(new string[0]);
                Form.Shown += (s, e) => shown.Set();
                Application.Run(Form);
            });
            ui.SetApartmentState(ApartmentState.STA);
            ui.Start();
            Assert.True(shown.WaitOne(90000), "main window did not start");
        }

        public T Ui<T>(Func<T> f) { return (T)Form.Invoke(f); }
        public void Ui(Action a) { Form.Invoke(a); }

        public bool WaitFor(Func<bool> condition, int ms = 30000)
        {
            var end = DateTime.Now.AddMilliseconds(ms);
            while (DateTime.Now < end)
            {
                if (Ui(condition)) return true;
                Thread.Sleep(100);
            }
            return false;
        }

        public static T Get<T>(object o, string name)
        {
            return (T)o.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).GetValue(o);
        }

        public void Dispose()
        {
            try { Ui(() => Form.Close()); } catch { }
            ui.Join(10000);
            appKey.DeleteSubKeyTree(@"PrinterList\" + PrinterId, false);
            if (savedLanguage == null) appKey.DeleteValue("language", false); else appKey.SetValue("language", savedLanguage);
            try { Directory.Delete(Dir, true); } catch { }
        }
    }

    [Collection("UI")]
    public class ResTests : IClassFixture<ResFixture>
    {
        readonly ResFixture f;

        public ResTests(ResFixture f) { this.f = f; }

        [Fact]
        public void ChoosingALanguageInTheMenuRelabelsTheWindowAndIsKept()
        {
            f.Ui(() =>
            {
                var menu = ResFixture.Get<ToolStripMenuItem>(f.Form, "languageToolStripMenuItem");
                var file = ResFixture.Get<ToolStripMenuItem>(f.Form, "fileToolStripMenuItem");
                var items = menu.DropDownItems.OfType<ToolStripMenuItem>().ToList();
                var en = items.Single(i => ((Translation)i.Tag).shortname == "en");
                var ru = items.Single(i => ((Translation)i.Tag).shortname == "ru");

                en.PerformClick();
                Assert.Equal("&File", file.Text);
                Assert.Equal("Select printer:", ResFixture.Get<Control>(f.Form, "printerSelectLabel").Text);
                Assert.True(en.Checked);
                Assert.False(ru.Checked);

                ru.PerformClick();
                Assert.Equal("&Файл", file.Text);
                Assert.Equal("Выберите принтер:", ResFixture.Get<Control>(f.Form, "printerSelectLabel").Text);
                Assert.True(ru.Checked);
                Assert.False(en.Checked);
            });
            // The next start finds the language chosen last.
            Assert.Equal("ru", new Trans().active.shortname);
        }

        [Fact]
        public void ALoadedFileIsInTheRecentFilesAndStaysThereWhenReadAgain()
        {
            string file = Path.Combine(f.Dir, "recent.stl");
            // A tetrahedron, 10 mm.
            string[] corner = { "0 0 0", "10 0 0", "0 10 0", "0 0 10" };
            int[][] faces = { new[] { 0, 2, 1 }, new[] { 0, 1, 3 }, new[] { 0, 3, 2 }, new[] { 1, 2, 3 } };
            File.WriteAllText(file, "solid t\n" + string.Concat(faces.Select(t => " facet normal 0 0 0\n  outer loop\n"
                + string.Concat(t.Select(i => "   vertex " + corner[i] + "\n")) + "  endloop\n endfacet\n")) + "endsolid t\n");

            // The window's own history (registry list id and length), put back afterwards.
            string id = ResFixture.Get<string>(f.Form.fileHistory, "id");
            int max = ResFixture.Get<int>(f.Form.fileHistory, "max");
            RegistryKey key = RegMemory.GetKey(id);
            var saved = key.GetValueNames().ToDictionary(n => n, n => key.GetValue(n));
            try
            {
                f.Ui(() => f.Form.LoadGCodeOrSTL(file));
                Assert.True(f.WaitFor(() => f.Form.stlComposer1.treeSTLObjects.Nodes.Count > 0), "model not loaded");

                f.Ui(() =>
                {
                    var fileMenu = ResFixture.Get<ToolStripMenuItem>(f.Form, "fileToolStripMenuItem");
                    Assert.Contains(fileMenu.DropDownItems.OfType<ToolStripItem>(),
                        i => i.Tag is RegMemory.HistoryFile && ((RegMemory.HistoryFile)i.Tag).file == file && i.Text == file);
                });
                var again = new RegMemory.FilesHistory(id, max);
                Assert.Equal(file, again.list[0].file);
            }
            finally
            {
                foreach (string n in key.GetValueNames()) key.DeleteValue(n);
                foreach (var v in saved) key.SetValue(v.Key, v.Value);
                key.Close();
            }
        }

        [Fact]
        public void AFileSavedAgainMovesToTheTopOnceAndTheListKeepsItsLength()
        {
            string id = "ResTests-" + Guid.NewGuid().ToString("N");
            try
            {
                var h = new RegMemory.FilesHistory(id, 3);
                h.Save("a.plgx", "Task A.plgx");
                h.Save("b.gcode", null);
                h.Save("c.stl", null);
                h.Save("a.plgx", "Task A.plgx");
                h.Save("d.stl", null);
                var read = new RegMemory.FilesHistory(id, 3).list;
                Assert.Equal(new[] { "d.stl", "a.plgx", "c.stl" }, read.Select(x => x.file));
                Assert.Equal("Task A.plgx", read[1].ToString());
                Assert.Null(read[0].name);
            }
            finally { Registry.CurrentUser.DeleteSubKeyTree(@"SOFTWARE\Renvera 3D\Designer X PRO\" + id, false); }
        }

        [Fact]
        public void BothLanguagesHaveTextForTheSameKeysAndAnUnknownKeyShowsItself()
        {
            var t = f.Form.trans;
            var ru = t.translations.Single(x => x.shortname == "ru").texts.Keys.OrderBy(k => k);
            var en = t.translations.Single(x => x.shortname == "en").texts.Keys.OrderBy(k => k);
            Assert.Equal(ru, en);
            Assert.Equal("NO_SUCH_KEY_IN_ANY_LANGUAGE", Trans.T("NO_SUCH_KEY_IN_ANY_LANGUAGE"));
        }

        [Fact]
        public void TheFormsThatReadAResxConstruct()
        {
            // Main, the composer, the editor, the network panel and the mode buttons already
            // constructed with the window; CubeCoolServiceForm builds ZoffsetCorrection.
            f.Ui(() =>
            {
                foreach (Control c in new Control[] { new CoolPrintForm(), new CubeCoolServiceForm(), new PrintersSettingsUC(),
                    new CoolPauseInfo(), new STLSlicerDesigner_PRO(PrinterType.Designer), new STLSlicerXPRO_PRO(PrinterType.DesignerX),
                    new NetworkSettingsUC(f.Form.NetPrintersList, f.Form.netPrintersListKey) })
                    c.Dispose();
            });
        }
    }
}
