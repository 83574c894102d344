/*
 * Tests that run on the shared main window from MainFixture: switching the language relabels the
 * window and its panels and survives into a new Trans, and loading a task adds it to the
 * registry-backed recent-files list and to the File menu. They also check that FilesHistory moves
 * a re-saved file to the top and keeps its length, that both translations define the same keys,
 * and that the forms reading resources can be built. Each test puts back what it changes: the
 * language in a finally, the history key's values from a snapshot, and its own registry list or
 * temporary folder deleted afterwards. Menu items and controls are reached by field name through
 * MainFixture.Get, so renaming a designer field breaks these tests.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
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
    /// Texts, recent files and resources, on the shared main window (MainFixture).
    /// </summary>
    [Collection("UI")]
    public class ResTests : IDisposable
    {
        readonly MainFixture f;
        /// <summary>
        /// xUnit builds a new instance for each test, so each test gets its own folder named with a
        /// fresh GUID and never sees another test's files.
        /// </summary>
        readonly string dir = Path.Combine(Path.GetTempPath(), "ralrifen-res-" + Guid.NewGuid().ToString("N"));

        public ResTests(MainFixture f)
        {
            this.f = f;
            Directory.CreateDirectory(dir);
        }

        public void Dispose()
        {
            // Any failure to delete, such as a file still in use, is ignored so that cleanup never
            // turns a passed test into a failed one.
            try { Directory.Delete(dir, true); } catch { }
        }

        /// <summary>
        /// Typed wrapper over MainFixture.Get; a T that does not match the member's runtime type
        /// throws InvalidCastException.
        /// </summary>
        static T Get<T>(object o, string name)
        {
            return (T)MainFixture.Get(o, name);
        }

        [Fact]
        public void ChoosingALanguageInTheMenuRelabelsTheWindowAndIsKept()
        {
            // The language is captured before any click so the finally can restore it, leaving
            // later tests on the shared window in the language they expect.
            Translation before = f.Form.trans.active;
            f.Ui(() =>
            {
                var menu = Get<ToolStripMenuItem>(f.Form, "languageToolStripMenuItem");
                var file = Get<ToolStripMenuItem>(f.Form, "fileToolStripMenuItem");
                // Each language item carries its Translation in Tag; Single throws if "en" or "ru"
                // is missing or appears twice.
                var items = menu.DropDownItems.OfType<ToolStripMenuItem>().ToList();
                var en = items.Single(i => ((Translation)i.Tag).shortname == "en");
                var ru = items.Single(i => ((Translation)i.Tag).shortname == "ru");

                // PerformClick raises the item's Click synchronously on the UI thread, so the new
                // labels can be checked on the very next line.
                en.PerformClick();
                Assert.Equal("&File", file.Text);
                Assert.Equal("Select printer:", Get<Control>(f.Form, "printerSelectLabel").Text);
                // The task editor and the printers panel follow too.
                Assert.Equal("Task overview", Get<Control>(f.Form.editor, "taskButton").Text);
                Assert.Equal("Task queue", Get<Control>(f.Form.netControl, "taskButton").Text);
                Assert.True(en.Checked);
                Assert.False(ru.Checked);

                // Clicking the other language must also move the check mark, so exactly one
                // language item is checked at a time.
                ru.PerformClick();
                Assert.Equal("&Файл", file.Text);
                Assert.Equal("Выберите принтер:", Get<Control>(f.Form, "printerSelectLabel").Text);
                Assert.Equal("Обзор задания", Get<Control>(f.Form.editor, "taskButton").Text);
                Assert.Equal("Очередь заданий", Get<Control>(f.Form.netControl, "taskButton").Text);
                Assert.True(ru.Checked);
                Assert.False(en.Checked);
            });
            // The restore runs in finally so the shared window gets its old language back even
            // when the stored choice is wrong.
            try
            {
                // The next start finds the language chosen last.
                Assert.Equal("ru", new Trans().active.shortname);
            }
            finally { f.Ui(() => f.Form.trans.selectLanguage(before)); }
        }

        [Fact]
        public void ALoadedFileIsInTheRecentFilesAndStaysThereWhenReadAgain()
        {
            // A minimal task: the ;POLYGON_ header with a layer height and the end-of-params
            // marker, then a home and two moves, enough for the editor to show lines.
            string file = Path.Combine(dir, "recent.gcode");
            File.WriteAllText(file, ";POLYGON_X\n;POLYGON_LAYER_HEIGHT=0.2\n;POLYGON_END_PARAMS\nG28\nG1 Z0.2 F1200\nG1 X10 Y10 E1\n");

            // The window's own history (registry list id and length), put back afterwards.
            RegistryKey key = Get<RegistryKey>(f.Form.fileHistory, "key");
            // The list id is the last segment of the key's path; for a key named "A\B\List1" it is
            // "List1". A second FilesHistory can then open the same list the window uses.
            string id = key.Name.Substring(key.Name.LastIndexOf('\\') + 1);
            int max = Get<int>(f.Form.fileHistory, "max");
            // Every value of the key, name to data, is kept so the finally can restore the user's
            // real recent-files list.
            var saved = key.GetValueNames().ToDictionary(n => n, n => key.GetValue(n));
            try
            {
                f.Ui(() =>
                {
                    f.Form.GCodeSaved = true;
                    f.Form.LoadGCodeOrSTL(file);
                });
                // Loading finishes after the call returns, so the test polls for up to 30 seconds
                // until the window's file name is the new file and the editor has lines.
                Assert.True(f.WaitFor(() => f.Form.gCode_filename == file && f.Form.editor.getContentArray().Count > 0, 30000), "task not loaded");

                f.Ui(() =>
                {
                    var fileMenu = Get<ToolStripMenuItem>(f.Form, "fileToolStripMenuItem");
                    // The File menu entry must carry a HistoryFile tag holding the full path and
                    // show that same path as its text.
                    Assert.Contains(fileMenu.DropDownItems.OfType<ToolStripItem>(),
                        i => i.Tag is RegMemory.HistoryFile && ((RegMemory.HistoryFile)i.Tag).file == file && i.Text == file);
                });
                // A fresh FilesHistory with the same id and length reads the list back from the
                // registry, so this shows the entry was stored, not only shown; index 0 is the
                // newest.
                var again = new RegMemory.FilesHistory(id, max);
                Assert.Equal(file, again.list[0].file);
            }
            finally
            {
                // All current values go first so entries written during the test don't stay beside
                // the restored ones.
                foreach (string n in key.GetValueNames()) key.DeleteValue(n);
                foreach (var v in saved) key.SetValue(v.Key, v.Value);
            }
        }

        [Fact]
        public void AFileSavedAgainMovesToTheTopOnceAndTheListKeepsItsLength()
        {
            // A unique id gives this test its own list under the application's registry key,
            // removed again in the finally.
            string id = "ResTests-" + Guid.NewGuid().ToString("N");
            try
            {
                // With a length of 3: after a, b and c the list reads c, b, a; saving a again
                // moves it to the top without a second copy (a, c, b); d then pushes out the
                // oldest, b, giving d, a, c.
                var h = new RegMemory.FilesHistory(id, 3);
                h.Save("a.plgx", "Task A.plgx");
                h.Save("b.gcode", null);
                h.Save("c.stl", null);
                h.Save("a.plgx", "Task A.plgx");
                h.Save("d.stl", null);
                var read = new RegMemory.FilesHistory(id, 3).list;
                Assert.Equal(new[] { "d.stl", "a.plgx", "c.stl" }, read.Select(x => x.file));
                // An entry saved with a name shows that name through ToString; one saved with null
                // keeps name null.
                Assert.Equal("Task A.plgx", read[1].ToString());
                Assert.Null(read[0].name);
            }
            finally { Registry.CurrentUser.DeleteSubKeyTree(@"SOFTWARE\Renvera 3D\Designer X PRO\" + id, false); }
        }

        [Fact]
        public void BothLanguagesHaveTextForTheSameKeysAndAnUnknownKeyShowsItself()
        {
            var t = f.Form.trans;
            // The keys are sorted so dictionary order does not matter; a key present in only one
            // language fails the comparison.
            var ru = t.translations.Single(x => x.shortname == "ru").texts.Keys.OrderBy(k => k);
            var en = t.translations.Single(x => x.shortname == "en").texts.Keys.OrderBy(k => k);
            Assert.Equal(ru, en);
            // T returns the key itself when no language has it, so a missing text appears on
            // screen as its key rather than throwing.
            Assert.Equal("NO_SUCH_KEY_IN_ANY_LANGUAGE", Trans.T("NO_SUCH_KEY_IN_ANY_LANGUAGE"));
        }

        [Fact]
        public void TheFormsThatReadAResxConstruct()
        {
            // Main, the composer, the editor, the network panel and the mode buttons already
            // constructed with the window; CubeCoolServiceForm builds ZoffsetCorrection.
            f.Ui(() =>
            {
                // Each form is built on the UI thread, which reads its resources; a missing or
                // broken resource throws here and fails the test. Each one is disposed at once so
                // no window stays open, and the network settings panel gets the window's printer
                // list and its registry key.
                foreach (Control c in new Control[] { new CoolPrintForm(), new CubeCoolServiceForm(), new PrintersSettingsUC(),
                    new CoolPauseInfo(), new STLSlicerDesigner_PRO(PrinterType.Designer), new STLSlicerXPRO_PRO(PrinterType.DesignerX),
                    new NetworkSettingsUC(f.Form.NetPrintersList, f.Form.netPrintersListKey) })
                    c.Dispose();
            });
        }
    }
}
