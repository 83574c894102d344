/*
 * Manages two rows of printer icons: a catalog split into three collapsible category panels, and a
 * row of printers in use inside printersPanel.WorkingArea. The constructor builds one used-row
 * icon per entry in Main.main.printer_list and disables the matching catalog icons. Catalog icons
 * are copied into the used row by double-click or the add button; delete removes a used icon and
 * re-enables its catalog icon. Selecting a used icon sets the styles of the activation-request and
 * tour buttons from its activation state. x_position is shared by the constructor, add and delete
 * as the next free left edge in the used row, and SavePrinterList writes the used row back to the
 * registry key and to printer_list.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using RalriFen.view;
using RalriFen.model;
using RalriFen.view.utils;
using System.Xml.XPath;
using Microsoft.Win32;
using Microsoft.VisualBasic.CompilerServices;

namespace RalriFen.view
{
    public partial class PrintersSettingsUC : UserControl
    {
        /// <summary>
        /// Next free left edge in the used row: it starts at 14 and grows by icon width plus 5
        /// after each placed icon, so for an icon 126 pixels wide the next one goes at 14 + 126 + 5
        /// = 145.
        /// </summary>
        int x_position = 14;
        /// <summary>
        /// Top edge shared by every icon in the used row; nothing here changes it.
        /// </summary>
        int y_position = 10;

        public PrintersSettingsUC()
        {
            InitializeComponent();
            // Each saved item becomes a used-row icon that copies its printer type and activation
            // state, so the row shows what was saved.
            foreach (var member in Main.main.printer_list)
            {
                var newPIC = new PrinterIconControl();
                // Only used-row icons get NewPIC_Click, so selection in this row drives the
                // activation and tour buttons, while catalog icons use printerIconControls_Click.
                newPIC.Click += new System.EventHandler(NewPIC_Click);
                newPIC.PrinterType = member.Type;
                newPIC.ShowActivateState = true;
                newPIC.Activated = member.Activated;
                newPIC.Parent = printersPanel.WorkingArea;
                newPIC.Location = new Point(x_position, y_position);
                x_position += newPIC.Width + 5;

                // Each catalog icon of the same type is disabled in all three panels; a disabled
                // control receives no clicks, so that type cannot be selected or copied again
                // until deletion re-enables it.
                foreach (Control control in profPanel.WorkingArea.Controls)
                {
                    if (control is PrinterIconControl)
                    {
                        var pic = control as PrinterIconControl;
                        if (pic.PrinterType == newPIC.PrinterType)
                        {
                            pic.Enabled = false;
                        }
                    }
                }
                foreach (Control control in eduPanel.WorkingArea.Controls)
                {
                    if (control is PrinterIconControl)
                    {
                        var pic = control as PrinterIconControl;
                        if (pic.PrinterType == newPIC.PrinterType)
                        {
                            pic.Enabled = false;
                        }
                    }
                }

                foreach (Control control in archPanel.WorkingArea.Controls)
                {
                    if (control is PrinterIconControl)
                    {
                        var pic = control as PrinterIconControl;
                        if (pic.PrinterType == newPIC.PrinterType)
                        {
                            pic.Enabled = false;
                        }
                    }
                }
            }
            // Runs after InitializeComponent, so the texts fetched here replace the ones set in
            // the designer.
            translate();
        }

        /// <summary>
        /// Sets the label, the four button captions and the three panel headers from keys passed to
        /// Trans.T.
        /// </summary>
        private void translate()
        {
            this.usedPrintersLabel.Text = Trans.T("L_USED_PRINTERS");

            this.addButton.Text = Trans.T("B_CONFIG_ADD");
            this.deleteButton.Text = Trans.T("B_CONFIG_DELETE");
            this.activationReqButton.Text = Trans.T("B_CONFIG_ACT_REQ");
            this.tourButton.Text = Trans.T("B_CONFIG_ACT");

            this.eduPanel.HeaderText = Trans.T("P_BASE_TXT");
            this.archPanel.HeaderText = Trans.T("P_ARCH_TXT");
            profPanel.HeaderText = Trans.T("P_PROF_TXT");

        }

        /// <summary>
        /// Hover swaps in the highlighted image; the matching MouseLeave handler puts the normal
        /// image back.
        /// </summary>
        private void addButton_MouseEnter(object sender, EventArgs e)
        {
            addButton.BackgroundImage = Properties.Resources._18_dobavit_printer_navedenie;
        }

        private void addButton_MouseLeave(object sender, EventArgs e)
        {
            addButton.BackgroundImage = Properties.Resources._17_dobavit_printer;
        }

        private void deleteButton_MouseEnter(object sender, EventArgs e)
        {
            deleteButton.BackgroundImage = Properties.Resources._20_udalit_printer_navedenie;
        }

        private void deleteButton_MouseLeave(object sender, EventArgs e)
        {
            deleteButton.BackgroundImage = Properties.Resources._19_udalit_printer;
        }

        /// <summary>
        /// Accordion behaviour: the handler acts only if the clicked panel is collapsed, collapsing
        /// the other two and expanding it; clicking the header of the open panel does nothing.
        /// Suspending containerPanel's layout makes the docked panels re-arrange once instead of
        /// after each change.
        /// </summary>
        private void profPanel_HeaderClick(object sender, EventArgs e)
        {
            if (profPanel.Collapsed)
            {
                containerPanel.SuspendLayout();

                eduPanel.Collapsed = true;
                archPanel.Collapsed = true;
                profPanel.Collapsed = false;

                containerPanel.ResumeLayout();
            }
        }

        private void archPanel_HeaderClick(object sender, EventArgs e)
        {
            if (archPanel.Collapsed)
            {
                containerPanel.SuspendLayout();

                profPanel.Collapsed = true;
                eduPanel.Collapsed = true;
                archPanel.Collapsed = false;

                containerPanel.ResumeLayout();
            }
        }

        /// <summary>
        /// The running activation check; null when none is pending, which the event handler uses as
        /// its guard.
        /// </summary>
        CheckActivationClass checkActivationProcess = null;

        /// <summary>
        /// Needs a selected used icon, otherwise it returns at once. On OK from RegistrationForm
        /// the six contact values from Main.main.activationParams are stored as values on
        /// printerListKey before the printer type decides how activation continues.
        /// </summary>
        private void activationReqButton_Click(object sender, EventArgs e)
        {
            var printerPic = GetActPrinterSelected();
            if (printerPic == null)
                return;
            using (var regFrm = new RegistrationForm(Main.main.activationParams, printerPic.PrinterType))
            {
                if (regFrm.ShowDialog() == DialogResult.OK)
                {
                    Main.main.printerListKey.SetValue("Name", Main.main.activationParams.Name);
                    Main.main.printerListKey.SetValue("Company", Main.main.activationParams.Company);
                    Main.main.printerListKey.SetValue("EMail", Main.main.activationParams.EMail);
                    Main.main.printerListKey.SetValue("Phone", Main.main.activationParams.Phone);
                    Main.main.printerListKey.SetValue("Occupation", Main.main.activationParams.Occupation);
                    Main.main.printerListKey.SetValue("IWantInfo", Main.main.activationParams.IWantInfo);
                    // These four types are marked Activated at once, with no background check and
                    // no change to the button styles.
                    if (printerPic.PrinterType == PrinterType.Designer
                         || printerPic.PrinterType == PrinterType.DesignerClassic
                         || printerPic.PrinterType == PrinterType.DesignerX
                         || printerPic.PrinterType == PrinterType.DesignerXL)
                    {
                        printerPic.Activated = ActivateType.Activated;
                        return;
                    }
                    // Other types start a check whose result comes back through
                    // CheckActivationEvent; the instance is kept in the field so the handler can
                    // read its exit code.
                    checkActivationProcess = new CheckActivationClass();
                    checkActivationProcess.CheckActivationEvent += CheckActivationProcess_CheckActivationEvent;
                    checkActivationProcess.StartCheckActivation();
                }
            }
        }

        /// <summary>
        /// The exit code is read and the check closed and cleared before anything else; a non-zero
        /// exit code leaves the selected icon unchanged. isActivated true gives Activated, false
        /// gives Registered, and the button styles then follow the same table as in NewPIC_Click.
        /// </summary>
        private void CheckActivationProcess_CheckActivationEvent(object sender, bool isActivated)
        {
			if (checkActivationProcess == null)
                return;
            // Any exception thrown while reading the result or updating the icon is swallowed, so
            // the icon then keeps its previous state.
            try
            {
                var exitCode = checkActivationProcess.ExitCode;
                checkActivationProcess.Close();
                checkActivationProcess = null;
                if (exitCode != 0)
                    return;
                // The event may be raised off the UI thread, so the update is marshalled through
                // Invoke; both branches perform the same work.
                if (InvokeRequired)
                    Invoke(new Action(() =>
                    {
                        var picPrinter = GetActPrinterSelected();
                        picPrinter.Activated = isActivated ? ActivateType.Activated : ActivateType.Registered;
                        switch (picPrinter.Activated)
                        {
                            case ActivateType.NoActivation:
                                activationReqButton.Style = ComplexButtonState.cbsMouseActionButton;
                                tourButton.Style = ComplexButtonState.cbsMouseActionButton;
                                break;
                            case ActivateType.Registered:
                                activationReqButton.Style = ComplexButtonState.cbsDeactivatedButton;
                                tourButton.Style = ComplexButtonState.cbsMouseActionButton;
                                break;
                            case ActivateType.Activated:
                                activationReqButton.Style = ComplexButtonState.cbsDeactivatedButton;
                                tourButton.Style = ComplexButtonState.cbsDeactivatedButton;
                                break;
                        }
                    }));
                else
                {
                    var picPrinter = GetActPrinterSelected();
                    picPrinter.Activated = isActivated ? ActivateType.Activated : ActivateType.Registered;
                    switch (picPrinter.Activated)
                    {
                        case ActivateType.NoActivation:
                            activationReqButton.Style = ComplexButtonState.cbsMouseActionButton;
                            tourButton.Style = ComplexButtonState.cbsMouseActionButton;
                            break;
                        case ActivateType.Registered:
                            activationReqButton.Style = ComplexButtonState.cbsDeactivatedButton;
                            tourButton.Style = ComplexButtonState.cbsMouseActionButton;
                            break;
                        case ActivateType.Activated:
                            activationReqButton.Style = ComplexButtonState.cbsDeactivatedButton;
                            tourButton.Style = ComplexButtonState.cbsDeactivatedButton;
                            break;
                    }
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// Removes the selected used icon, re-enables the catalog icon of its type first, then
        /// re-lays out every icon still in the working area from the left. Example with 126-wide
        /// icons: after deleting the middle of three, the other two sit at 14 and 145 and
        /// x_position becomes 276.
        /// </summary>
        private void deleteButton_Click(object sender, EventArgs e)
        {
            PrinterIconControl pic = GetActPrinterSelected();
            if (pic != null)
            {
                printersPanel.WorkingArea.SuspendLayout();
                SetPrinterEnabled(pic.PrinterType);
                printersPanel.Controls.Remove(pic);
                pic.Dispose();
                pic = null;
                // Restarting at the left edge lets the loop below close the gap and leaves
                // x_position at the next free slot.
                x_position = 14;
                foreach (var member in printersPanel.WorkingArea.Controls)
                {
                    if (member is PrinterIconControl)
                    {
                        var pi = member as PrinterIconControl;
                        pi.Location = new Point(x_position, y_position);
                        x_position += pi.Width + 5;
                    }
                }
                printersPanel.WorkingArea.ResumeLayout();
            }
        }

        /// <summary>
        /// Copies the selected catalog icon, if there is one, into the used row.
        /// </summary>
        private void addButton_Click(object sender, EventArgs e)
        {
            PrinterIconControl pic = GetPrinterSelected();
            if (pic != null)
            {
                AddPrinterCopy(pic);
            }
        }

        /// <summary>
        /// Toggles selection in the used row. Deselecting greys both action buttons; selecting
        /// first clears the previous selection, so at most one used icon is selected after each
        /// click.
        /// </summary>
        void NewPIC_Click(object sender, EventArgs e)
        {
            if (sender is PrinterIconControl)
            {

                var currPic = sender as PrinterIconControl;
                if (currPic.Selected)
                {
                    currPic.Selected = false;
                    activationReqButton.Style = ComplexButtonState.cbsDeactivatedButton;
                    tourButton.Style = ComplexButtonState.cbsDeactivatedButton;
                }
                else
                {
                    var pic = GetActPrinterSelected();
                    if ( pic != null)
                    {
                        pic.Selected = false;
                    }
                    currPic.Selected = true;
                    // Style table: NoActivation makes both buttons clickable, Registered only the
                    // tour button, Activated neither.
                    switch (currPic.Activated)
                    {
                        case ActivateType.NoActivation:
                            activationReqButton.Style = ComplexButtonState.cbsMouseActionButton;
                            tourButton.Style = ComplexButtonState.cbsMouseActionButton;
                            break;
                        case ActivateType.Registered:
                            activationReqButton.Style = ComplexButtonState.cbsDeactivatedButton;
                            tourButton.Style = ComplexButtonState.cbsMouseActionButton;
                            break;
                        case ActivateType.Activated:
                            activationReqButton.Style = ComplexButtonState.cbsDeactivatedButton;
                            tourButton.Style = ComplexButtonState.cbsDeactivatedButton;
                            break;
                    }
                }
            }
        }

        /// <summary>
        /// Catalog selection works across all three panels: the previously selected icon, wherever
        /// GetPrinterSelected finds it, is cleared before the clicked one is selected.
        /// </summary>
        private void printerIconControls_Click(object sender, EventArgs e)
        {
            if (sender is PrinterIconControl)
            {
                var currPic = sender as PrinterIconControl;
                if (currPic.Selected)
                {
                    currPic.Selected = false;
                } 
                else 
                {
                    var pic = GetPrinterSelected();
                    if (pic != null)
                    {
                        pic.Selected = false;
                    }
                    currPic.Selected = true;
                }
            }
        }

        /// <summary>
        /// Double-click copies the icon straight into the used row, without needing a prior
        /// selection or the add button.
        /// </summary>
        private void printerIconControls_DoubleClick(object sender, EventArgs e)
        {
            var printer = sender as PrinterIconControl;
            if (printer != null)
            {
                AddPrinterCopy(printer);
            }
        }

        /// <summary>
        /// A new copy always starts as NoActivation whatever the source was, and the source catalog
        /// icon is disabled so its type cannot be added again.
        /// </summary>
        void AddPrinterCopy(PrinterIconControl printer)
        {
            var newPIC = new PrinterIconControl();
            newPIC.Click += new System.EventHandler(NewPIC_Click);
            printer.Enabled = false;
            newPIC.PrinterType = printer.PrinterType;
            newPIC.ShowActivateState = true;
            newPIC.Activated = ActivateType.NoActivation;
            newPIC.Parent = printersPanel.WorkingArea;
            newPIC.Location = new Point(x_position, y_position);
            // Running the click handler on the copy applies the same selection and button-style
            // rules as a user click; the handler never reads its EventArgs, so null is accepted.
            NewPIC_Click(newPIC, null);
            x_position += newPIC.Width + 5;
        }

        /// <summary>
        /// Returns the first selected icon among the panel's direct children, or null when none is
        /// selected.
        /// </summary>
        private PrinterIconControl GetSelectedPrinterInPanel(PanelWithDoubleBuffer panel)
        {
            PrinterIconControl selPrinter = null;
            foreach (var member in panel.Controls)
            {
                if (member is PrinterIconControl)
                {
                    var pic = member as PrinterIconControl;
                    if (pic.Selected)
                    {
                        selPrinter = pic;
                        break;
                    }
                }
            }
            return selPrinter;
        }

        private PrinterIconControl GetActPrinterSelected()
        {
            return GetSelectedPrinterInPanel(printersPanel.WorkingArea);
        }

        /// <summary>
        /// Searches the professional, base and archive panels in that order and returns the first
        /// selected icon found, or null.
        /// </summary>
        private PrinterIconControl GetPrinterSelected()
        {
            PrinterIconControl selPrinter = null;
            selPrinter = GetSelectedPrinterInPanel(profPanel.WorkingArea);
            if (selPrinter == null)
            {
                selPrinter = GetSelectedPrinterInPanel(eduPanel.WorkingArea);
                if (selPrinter == null)
                {
					selPrinter = GetSelectedPrinterInPanel(archPanel.WorkingArea);
				}
            }
            return selPrinter;
        }

        /// <summary>
        /// Returns the first used icon still in the NoActivation state, or null when all have
        /// progressed.
        /// </summary>
        private PrinterIconControl GetActPrinterNonActivated()
        {
            PrinterIconControl selPrinter = null;

            foreach (var member in printersPanel.WorkingArea.Controls)
            {
                if (member is PrinterIconControl)
                {
                    var pic = member as PrinterIconControl;
                    if (pic.Activated == ActivateType.NoActivation)
                    {
                        selPrinter = pic;
                        break;
                    }
                }
            }
            return selPrinter;
        }

        /// <summary>
        /// Re-enables only the first catalog icon of this type, searching the panels in the same
        /// order as GetPrinterSelected and returning on the first match.
        /// </summary>
        private void SetPrinterEnabled(PrinterType type)
        {
            foreach (var member in profPanel.WorkingArea.Controls)
            {
                if (member is PrinterIconControl)
                {
                    var pic = member as PrinterIconControl;
                    if (pic.PrinterType == type)
                    {
                        pic.Enabled = true;
                        return;
                    }
                }
            }
            foreach (var member in eduPanel.WorkingArea.Controls)
            {
                if (member is PrinterIconControl)
                {
                    var pic = member as PrinterIconControl;
                    if (pic.PrinterType == type)
                    {
                        pic.Enabled = true;
                        return;
                    }
                }
            }
            foreach (var member in archPanel.WorkingArea.Controls)
            {
                if (member is PrinterIconControl)
                {
                    var pic = member as PrinterIconControl;
                    if (pic.PrinterType == type)
                    {
                        pic.Enabled = true;
                        return;
                    }
                }
            }
        }

        private void eduPanel_HeaderClick(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Rebuilds the saved state from scratch: clears printer_list and deletes every subkey of
        /// printerListKey, then writes one subkey per used icon in control order. Values stored
        /// directly on printerListKey, such as the contact fields, are not subkeys and survive; the
        /// false argument keeps DeleteSubKeyTree from throwing if a subkey is already gone.
        /// </summary>
        public void SavePrinterList()
        {

            Main.main.printer_list.Clear();
            foreach (string id in Main.main.printerListKey.GetSubKeyNames())
            {
                Main.main.printerListKey.DeleteSubKeyTree(id, false);
            }
            int i = 0;
            foreach (Control member in printersPanel.WorkingArea.Controls)
            {
                if (member is PrinterIconControl)
                {
                    var pic = member as PrinterIconControl;
                    // Post-increment names the subkeys 0, 1, 2 and so on; Activated and Type are
                    // stored as their integer enum values.
                    var regKey = Main.main.printerListKey.CreateSubKey((i++).ToString());
                    regKey.SetValue("Activated", (int)pic.Activated);
                    regKey.SetValue("Type", (int)pic.PrinterType);
                    var item = new PrinterItem();
                    item.Activated = pic.Activated;
                    item.Type = pic.PrinterType;
                    Main.main.printer_list.Add(item);
                }
            }
        }

        /// <summary>
        /// With a used icon selected and OK from ActivationForm, sets the global
        /// Main.main.IsActivated flag, marks the icon Activated and greys both buttons, matching
        /// the Activated row of the style table.
        /// </summary>
        private void tourButton_Click(object sender, EventArgs e)
        {
            var printerPic = GetActPrinterSelected();
            if (printerPic == null)
                return;
            using (var activateFrm = new ActivationForm())
            {
                if (activateFrm.ShowDialog() == DialogResult.OK)
                {
                    Main.main.IsActivated = true;
                    printerPic.Activated = ActivateType.Activated;
                    activationReqButton.Style = ComplexButtonState.cbsDeactivatedButton;
                    tourButton.Style = ComplexButtonState.cbsDeactivatedButton;

                }
            }
        }
    }
}
