/*
 * Drives the program configuration dialog of the main window through its event handlers and checks
 * what owned printers, registration and activation leave behind. It checks the registry printer
 * list, the printer combo, printer_list and the slicing checks. Each test first rewrites the
 * registry list with SetSavedPrinters and registers with a DialogDriver the steps to take once a
 * given dialog or message is up. The first three tests then open the dialog from a menu handler
 * through fx.RunModal and assert on the result. The last test calls the slice handler directly.
 * Private handlers and fields are reached by passing their names as strings to MainFixture.Call
 * and MainFixture.Get.
 */
using System;
using System.Collections.Generic;
using System.Linq;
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
    /// Printers the user owns, registration and activation, through the program configuration
    /// dialog of the main window. Each test sets the saved printer list it needs and puts the
    /// previous one back.
    /// </summary>
    [Collection("UI")]
    public class ActivationTests : IDisposable
    {
        private MainFixture fx;
        /// <summary>
        /// Subkey name, Type and Activated of each entry present at construction. A missing Type is
        /// kept as -1 and a missing Activated as 0, and Dispose writes these values back unchanged.
        /// </summary>
        private List<Tuple<string, int, int>> savedPrinters = new List<Tuple<string, int, int>>();

        public ActivationTests(MainFixture fixture)
        {
            fx = fixture;
            fx.Ui(() =>
            {
                foreach (string id in fx.Form.printerListKey.GetSubKeyNames())
                    using (RegistryKey k = fx.Form.printerListKey.OpenSubKey(id))
                        savedPrinters.Add(Tuple.Create(id, Convert.ToInt32(k.GetValue("Type", -1)), Convert.ToInt32(k.GetValue("Activated", 0))));
            });
        }

        public void Dispose()
        {
            fx.Ui(() =>
            {
                RegistryKey key = fx.Form.printerListKey;
                // Every current entry is deleted first, so printers a test added do not survive.
                // The recorded entries are then recreated under their old subkey names.
                foreach (string id in key.GetSubKeyNames())
                    key.DeleteSubKeyTree(id, false);
                foreach (var p in savedPrinters)
                    using (RegistryKey k = key.CreateSubKey(p.Item1))
                    {
                        k.SetValue("Type", p.Item2);
                        k.SetValue("Activated", p.Item3);
                    }
                // The window rereads the restored list and refills its combo, the same two calls
                // SetSavedPrinters makes.
                fx.Form.LoadPrinterList();
                fx.Form.FillPrinterTypeCombo();
            });
        }

        /// <summary>
        /// Writes the saved list as PrintersSettingsUC.SavePrinterList does and lets the window
        /// load it as it does at start.
        /// </summary>
        private void SetSavedPrinters(params KeyValuePair<PrinterType, ActivateType>[] printers)
        {
            fx.Ui(() =>
            {
                RegistryKey key = fx.Form.printerListKey;
                foreach (string id in key.GetSubKeyNames())
                    key.DeleteSubKeyTree(id, false);
                // Subkeys are named by index in argument order, so two printers give subkeys 0 and
                // 1. Calling with no arguments leaves the list empty.
                for (int i = 0; i < printers.Length; i++)
                    using (RegistryKey k = key.CreateSubKey(i.ToString()))
                    {
                        // Enums are stored as their int values, which Saved and the constructor
                        // turn back with Convert.ToInt32.
                        k.SetValue("Type", (int)printers[i].Key);
                        k.SetValue("Activated", (int)printers[i].Value);
                    }
                fx.Form.LoadPrinterList();
                fx.Form.FillPrinterTypeCombo();
            });
        }

        private static KeyValuePair<PrinterType, ActivateType> P(PrinterType t, ActivateType a)
        {
            return new KeyValuePair<PrinterType, ActivateType>(t, a);
        }

        /// <summary>
        /// The field name is passed as a string, so renaming printersSettings in the dialog is not
        /// caught by the compiler.
        /// </summary>
        private static PrintersSettingsUC Page(ConfigForm f)
        {
            return (PrintersSettingsUC)MainFixture.Get(f, "printersSettings");
        }

        private static IEnumerable<PrinterIconControl> Icons(PrintersSettingsUC uc, string panel)
        {
            object p = MainFixture.Get(uc, panel);
            // The panel field must be a Background or a PrinterPanelControl; any other type makes
            // the cast throw InvalidCastException. Only the direct children of its WorkingArea are
            // searched.
            Control area = p is Background ? ((Background)p).WorkingArea : ((PrinterPanelControl)p).WorkingArea;
            return area.Controls.OfType<PrinterIconControl>();
        }

        private static PrinterIconControl Used(PrintersSettingsUC uc, PrinterType type)
        {
            // First throws InvalidOperationException when no icon of that type is in
            // printersPanel, which fails the dialog step that asked for it.
            return Icons(uc, "printersPanel").First(i => i.PrinterType == type);
        }

        private List<PrinterType> Saved()
        {
            return fx.Ui(() =>
            {
                var types = new List<PrinterType>();
                // GetValue gives null for a subkey without Type, and Convert.ToInt32 turns null
                // into 0.
                foreach (string id in fx.Form.printerListKey.GetSubKeyNames())
                    using (RegistryKey k = fx.Form.printerListKey.OpenSubKey(id))
                        types.Add((PrinterType)Convert.ToInt32(k.GetValue("Type")));
                return types;
            });
        }

        private List<PrinterType> Combo()
        {
            // Item types in combo order; Cast throws if any item is not a PrinterItem.
            return fx.Ui(() => fx.Form.printerTypeCombo.Items.Cast<PrinterItem>().Select(i => i.Type).ToList());
        }

        [Fact]
        public void AddAndRemoveOwnedPrinters()
        {
            // Starts from one activated printer, so after the add the expected order is the saved
            // printer first, then the added one.
            SetSavedPrinters(P(PrinterType.DesignerX, ActivateType.Activated));
            DialogDriver driver = fx.Ui(() => new DialogDriver());
            try
            {
                // The DesignerClassic icon is looked for in the profPanel, eduPanel and archPanel
                // lists together. It is then selected, added with addButton_Click, and the dialog
                // is confirmed with OK.
                driver.When(() => DialogDriver.Open<ConfigForm>() != null, () =>
                {
                    ConfigForm f = DialogDriver.Open<ConfigForm>();
                    PrintersSettingsUC uc = Page(f);
                    PrinterIconControl classic = Icons(uc, "profPanel").Concat(Icons(uc, "eduPanel")).Concat(Icons(uc, "archPanel"))
                                                 .First(i => i.PrinterType == PrinterType.DesignerClassic);
                    MainFixture.Call(uc, "printerIconControls_Click", classic, EventArgs.Empty);
                    MainFixture.Call(uc, "addButton_Click", null, EventArgs.Empty);
                    // Once added, the icon is disabled in its panel.
                    Assert.False(classic.Enabled);
                    MainFixture.Call(f, "okButton_Click", null, EventArgs.Empty);
                });
                fx.RunModal(() => MainFixture.Call(fx.Form, "настройкаRalriFenToolStripMenuItem_Click", null, EventArgs.Empty));
                Assert.Equal(new List<PrinterType> { PrinterType.DesignerX, PrinterType.DesignerClassic }, Saved());
                Assert.Equal(new List<PrinterType> { PrinterType.DesignerX, PrinterType.DesignerClassic }, Combo());
                // The added printer sits at index 1 and starts with NoActivation, unlike the
                // activated one saved before it.
                Assert.Equal(ActivateType.NoActivation, fx.Ui(() => fx.Form.printer_list[1].Activated));

                driver.When(() => DialogDriver.Open<ConfigForm>() != null, () =>
                {
                    ConfigForm f = DialogDriver.Open<ConfigForm>();
                    PrintersSettingsUC uc = Page(f);
                    // Second pass: the saved DesignerX is selected through its icon and deleted,
                    // so only the added printer is left in the registry and the combo.
                    MainFixture.Call(uc, "NewPIC_Click", Used(uc, PrinterType.DesignerX), EventArgs.Empty);
                    MainFixture.Call(uc, "deleteButton_Click", null, EventArgs.Empty);
                    MainFixture.Call(f, "okButton_Click", null, EventArgs.Empty);
                });
                fx.RunModal(() => MainFixture.Call(fx.Form, "настройкаRalriFenToolStripMenuItem_Click", null, EventArgs.Empty));
                Assert.Equal(new List<PrinterType> { PrinterType.DesignerClassic }, Saved());
                Assert.Equal(new List<PrinterType> { PrinterType.DesignerClassic }, Combo());
            }
            finally
            {
                // Disposed in finally so the driver is released even when an assertion throws.
                fx.Ui(() => driver.Dispose());
            }
        }

        [Fact]
        public void RegisterReachesTheSendErrorAndRegistersNothing()
        {
            // The steps below expect activationReqButton_Click on a printer with NoActivation to
            // open a RegistrationForm.
            SetSavedPrinters(P(PrinterType.DesignerXLPro, ActivateType.NoActivation));
            // A unique name, so finding it in the Name value could only come from this run.
            string name = "Test " + Guid.NewGuid().ToString("N");
            DialogDriver driver = fx.Ui(() => new DialogDriver());
            try
            {
                driver.When(() => DialogDriver.Open<ConfigForm>() != null, () =>
                {
                    PrintersSettingsUC uc = Page(DialogDriver.Open<ConfigForm>());
                    MainFixture.Call(uc, "NewPIC_Click", Used(uc, PrinterType.DesignerXLPro), EventArgs.Empty);
                    MainFixture.Call(uc, "activationReqButton_Click", null, EventArgs.Empty);
                });
                driver.When(() => DialogDriver.Open<RegistrationForm>() != null, () =>
                {
                    RegistrationForm r = DialogDriver.Open<RegistrationForm>();
                    ((MyTextBox)MainFixture.Get(r, "name")).TextString = name;
                    ((MyTextBox)MainFixture.Get(r, "company")).TextString = "Company";
                    ((MyTextBox)MainFixture.Get(r, "phone")).TextString = "+7 000 000 00 00";
                    ((MyTextBox)MainFixture.Get(r, "mail")).TextString = "user@example.com";
                    ((MyTextBox)MainFixture.Get(r, "sfera")).TextString = "School";
                    // dxlp + 4 digits, year 21, month 05, region ru: the form the check accepts.
                    ((MyTextBox)MainFixture.Get(r, "serial")).TextString = "dxlp00012105ru01";
                    MainFixture.Call(r, "regButton_Click", null, EventArgs.Empty);
                });
                // When the send error appears the registration form is cancelled. The config
                // dialog is confirmed with OK only after the registration form has closed.
                driver.When(() => driver.Shown("MB_REG_SEND_ERROR"), () => DialogDriver.Open<RegistrationForm>().DialogResult = DialogResult.Cancel);
                driver.When(() => driver.Shown("MB_REG_SEND_ERROR") && DialogDriver.Open<RegistrationForm>() == null && DialogDriver.Open<ConfigForm>() != null,
                            () => MainFixture.Call(DialogDriver.Open<ConfigForm>(), "okButton_Click", null, EventArgs.Empty));
                fx.RunModal(() => MainFixture.Call(fx.Form, "активацияПОToolStripMenuItem_Click", null, EventArgs.Empty));

                // The recorded messages are passed as the failure text so a wrong message shows up
                // in the test output.
                Assert.True(driver.Shown("MB_REG_SEND_ERROR"), string.Join("\n", driver.Messages));
                Assert.False(driver.Shown("MB_REG_SEND_OK"));
                // Neither the entered name nor a new activation state may be stored. Single also
                // fails if the list no longer holds exactly one printer.
                Assert.NotEqual(name, fx.Ui(() => (string)fx.Form.printerListKey.GetValue("Name", "")));
                Assert.Equal(ActivateType.NoActivation, fx.Ui(() => fx.Form.printer_list.Single().Activated));
            }
            finally
            {
                fx.Ui(() => driver.Dispose());
            }
        }

        [Fact]
        public void ActivationIsRefused()
        {
            // The steps below expect tourButton_Click on a Registered printer to open an
            // ActivationForm.
            SetSavedPrinters(P(PrinterType.DesignerXLPro, ActivateType.Registered));
            DialogDriver driver = fx.Ui(() => new DialogDriver());
            try
            {
                driver.When(() => DialogDriver.Open<ConfigForm>() != null, () =>
                {
                    PrintersSettingsUC uc = Page(DialogDriver.Open<ConfigForm>());
                    MainFixture.Call(uc, "NewPIC_Click", Used(uc, PrinterType.DesignerXLPro), EventArgs.Empty);
                    MainFixture.Call(uc, "tourButton_Click", null, EventArgs.Empty);
                });
                driver.When(() => DialogDriver.Open<ActivationForm>() != null, () =>
                {
                    ActivationForm a = DialogDriver.Open<ActivationForm>();
                    ((TextBox)MainFixture.Get(a, "serial")).Text = "dxlp00012105ru01";
                    ((TextBox)MainFixture.Get(a, "key")).Text = "AAAA-BBBB-CCCC-DDDD";
                    MainFixture.Call(a, "activateButton_Click", null, EventArgs.Empty);
                });
                // After the refusal message the activation form is cancelled, then the config
                // dialog is confirmed with OK once only it is open.
                driver.When(() => driver.Shown("MB_ACT_WRONG_KEY"), () => DialogDriver.Open<ActivationForm>().DialogResult = DialogResult.Cancel);
                driver.When(() => driver.Shown("MB_ACT_WRONG_KEY") && DialogDriver.Open<ActivationForm>() == null && DialogDriver.Open<ConfigForm>() != null,
                            () => MainFixture.Call(DialogDriver.Open<ConfigForm>(), "okButton_Click", null, EventArgs.Empty));
                fx.RunModal(() => MainFixture.Call(fx.Form, "активацияПОToolStripMenuItem_Click", null, EventArgs.Empty));

                Assert.True(driver.Shown("MB_ACT_WRONG_KEY"), string.Join("\n", driver.Messages));
                // The window stays unactivated and the saved printer keeps Registered, the state
                // it had before.
                Assert.False(fx.Ui(() => fx.Form.IsActivated));
                Assert.Equal(ActivateType.Registered, fx.Ui(() => fx.Form.printer_list.Single().Activated));
            }
            finally
            {
                fx.Ui(() => driver.Dispose());
            }
        }

        [Fact]
        public void ComboAndSlicingWarningFollowTheSavedState()
        {
            DialogDriver driver = fx.Ui(() => new DialogDriver());
            try
            {
                // Each call clicks Slice in stlComposer1 through RunModal; the test then reads the
                // message shown through driver.Shown.
                Action slice = () => fx.RunModal(() => MainFixture.Call(fx.Form.stlComposer1, "buttonSlice_Click", null, EventArgs.Empty));
                // An empty plate: the checks run, nothing is sliced.
                fx.Ui(() => fx.Form.stlComposer1.STLsClear());

                SetSavedPrinters(P(PrinterType.DesignerX, ActivateType.NoActivation));
                Assert.Equal(new List<PrinterType> { PrinterType.DesignerX }, Combo());
                slice();
                Assert.True(driver.Shown("MB_PRINTER_NOT_ACTIVATED"), string.Join("\n", driver.Messages));

                // Messages from the first slice are cleared, otherwise the
                // MB_PRINTER_NOT_ACTIVATED recorded above would make the next assertion fail.
                driver.Messages.Clear();
                SetSavedPrinters(P(PrinterType.DesignerX, ActivateType.Activated));
                slice();
                Assert.False(driver.Shown("MB_PRINTER_NOT_ACTIVATED"));

                // With no saved printers the combo is empty and slicing must report
                // MB_NO_ACTIVATED_PRINTER. Adding a model afterwards must report
                // MB_NO_ACT_PRINTERS.
                SetSavedPrinters();
                Assert.Empty(Combo());
                slice();
                Assert.True(driver.Shown("MB_NO_ACTIVATED_PRINTER"), string.Join("\n", driver.Messages));
                fx.RunModal(() => fx.Form.stlComposer1.openAndAddObject("model.stl"));
                Assert.True(driver.Shown("MB_NO_ACT_PRINTERS"), string.Join("\n", driver.Messages));
            }
            finally
            {
                fx.Ui(() => driver.Dispose());
            }
        }
    }
}
