/*
 * A WinForms settings page that lists the network printers kept in a caller-supplied dictionary
 * keyed by MAC address, shows the selected printer's details, and lets the user rename, enable,
 * remove, discover and signal printers. Discovery starts one UdpListener per local IPv4 address;
 * the PrinterFound handler merges each reply into the dictionary and the list, and the Completed
 * handler counts listeners down, then restores the UI. Selection changes refill the right-hand
 * panels from the Printer stored in each list item's Tag. Long network calls run as awaited tasks
 * while GUIEnable locks the controls and an HourGlass is held. SaveNetworkSettings must be called
 * by the owner to write the list back under the registry key.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using System.Net;
using System.Net.Sockets;
using RalriFen.view.utils;
using RalriFen.model;
using System.Threading.Tasks;
using RalriFen.Properties;
using Microsoft.Win32;

namespace RalriFen.view
{
    public partial class NetworkSettingsUC : UserControl
    {
        /// <summary>
        /// Check-box bitmaps drawn by hand in column 0, because the list is owner-drawn and never
        /// shows the system check boxes.
        /// </summary>
        Image nonCheckedImage;
        Image CheckedImage;
        /// <summary>
        /// Text layout for the name column: left-aligned and vertically centred within the row
        /// bounds.
        /// </summary>
        StringFormat sf;
        /// <summary>
        /// Set by every edit of the name box and cleared only after a rename succeeds; the
        /// Validated and Enter handlers do nothing while it is false.
        /// </summary>
        bool nameChanged = false;

        /// <summary>
        /// Shared with the caller, not copied: adding and removing printers here changes the
        /// caller's dictionary too, and the MAC string is the key that merges rediscovered
        /// printers.
        /// </summary>
        Dictionary<string, Printer> netPrintersList;
        /// <summary>
        /// Parent key whose subkeys are wiped and rewritten by SaveNetworkSettings; it is also
        /// passed to each UdpListener.
        /// </summary>
        RegistryKey netPrintersListKey;

        /// <summary>
        /// Number of UDP listeners still running; the last Completed event brings it back to zero
        /// and finishes the search.
        /// </summary>
        int interfaceCnt = 0;
        /// <summary>
        /// Becomes true only when a reply comes from a MAC not yet in the dictionary, so a search
        /// that only refreshes known printers still ends with the "no new printers" message.
        /// </summary>
        bool printersFounded = false;
        /// <summary>
        /// Wait cursor for a whole discovery run; it outlives the click handler and is disposed in
        /// UDPServer_Completed, or straight away when no listener starts.
        /// </summary>
        HourGlass hg;

        /// <summary>
        /// Printer whose search mode was last started from the search button; it is the one
        /// switched off when the selection changes, the list empties or the control is destroyed.
        /// </summary>
        Printer currentPrinter = null;

        /// <summary>
        /// Builds the list from the supplied dictionary; the designer's two columns are discarded
        /// by Clear and replaced with three columns sized for the current width.
        /// </summary>
        public NetworkSettingsUC(Dictionary<string, Printer> list, RegistryKey key)
        {
            InitializeComponent();
            // Subscribed here rather than in the designer, and detached around every programmatic
            // change of TextString so those changes do not set nameChanged.
            nameLabel.TextChanged += new EventHandler(nameLabel_TextChanged);

            SetHeight(listFilaments, 25);
            sf = new StringFormat();
            sf.Alignment = StringAlignment.Near;
            sf.LineAlignment = StringAlignment.Center;
            nonCheckedImage = Resources.check_box_2;
            CheckedImage = Resources.check_box_1;
            // The image list takes the check image's size so both bitmaps are stored without
            // scaling.
            trickImageList.ImageSize = CheckedImage.Size;
            trickImageList.Images.Add(nonCheckedImage);
            trickImageList.Images.Add(CheckedImage);

            listFilaments.BeginUpdate();
            // Clear removes items and columns alike, so the columns set up in the designer are
            // gone before the new ones are added.
            listFilaments.Clear();
            listFilaments.OwnerDraw = true;
            ColumnHeader checkColumn = new ColumnHeader();
            checkColumn.Width = 30;
            listFilaments.Columns.Add(checkColumn);
            ColumnHeader nameColumn = new ColumnHeader();
            // Name column fills what is left beside the scroll bar; for example, 239 - 30 - 17 =
            // 192 pixels on a system with a 17-pixel scroll bar.
            nameColumn.Width = listFilaments.Width - checkColumn.Width - SystemInformation.VerticalScrollBarWidth;
            listFilaments.Columns.Add(nameColumn);
            // Spacer column takes the scroll bar's width while no scroll bar shows;
            // listFilaments_Resize removes it and adds it back as the scroll bar appears and
            // disappears.
            ColumnHeader spacerColumn = new ColumnHeader();
            spacerColumn.Width = SystemInformation.VerticalScrollBarWidth;
            listFilaments.Columns.Add(spacerColumn);

            netPrintersList = list;
            netPrintersListKey = key;

            foreach (KeyValuePair<string, Printer> pair in netPrintersList)
            {
                // Column 0 text stays empty because the check image is painted in DrawSubItem.
                ListViewItem lvi = new ListViewItem(new string[] { "", pair.Value.Name });
                lvi.Checked = pair.Value.Enabled;
                lvi.Tag = pair.Value;
                listFilaments.Items.Add(lvi);
            }

            listFilaments.EndUpdate();

            // Ensures a printer left in search mode is switched off when the control's window goes
            // away.
            this.HandleDestroyed += new EventHandler(NetworkSettingsUC_HandleDestroyed);
            translate();
        }

        /// <summary>
        /// Async void: the handle is already gone when the await resumes, so only the timer, the
        /// button image and currentPrinter are reset afterwards, and the task's result is not
        /// checked.
        /// </summary>
        private async void NetworkSettingsUC_HandleDestroyed(object sender, EventArgs e)
        {
            if (currentPrinter != null &&  currentPrinter.Searching)
            {
                using (HourGlass hgss = new HourGlass())
                {
                    Task<bool> task = currentPrinter.Search(false);
                    await task;
                    searchTimer.Stop();
                    searchButton.BackgroundImage = Resources.indicator;
                    currentPrinter = null;
                }
            }
        }

        /// <summary>
        /// Replaces every fixed caption, including those set in the designer, with strings from
        /// Trans.T; call it again after the language changes.
        /// </summary>
        public void translate()
        {
            networkSettingsLabel.Text = Trans.T("L_NET_PRINTERS_SETTINGS");
            prListLabel.Text = Trans.T("L_NET_PRINTERS_LIST");
            printerSearchButton.Text = Trans.T("B_NET_PRINTERS_SEARCH");
            printerNetSettingsLabel.Text = Trans.T("L_NET_PRINTER_PARAMS");
            fixedVersionLabel.Text = Trans.T("L_NET_PRINTER_VERSION");
            fixedNameLabel.Text = Trans.T("L_NET_PRINTER_NAME");
            fixedSerialLabel.Text = Trans.T("L_NET_PRINTER_SERIAL");
            fixedIPLabel.Text = Trans.T("L_NET_PRINTER_IP");
            fixedConnTypeLabel.Text = Trans.T("L_NET_PRINTER_CONN_TYPE");
            fixedMACLabel.Text = Trans.T("L_NET_PRINTER_MAC");
            fixedTypeLabel.Text = Trans.T("L_NET_PRINTER_TYPE");
            netPrinterToolTip.SetToolTip(this.searchButton, Trans.T("TT_NET_PRINTER_SEARCH"));
        }

        /// <summary>
        /// Details rows are at least as tall as the small image list's images, so a 1-pixel-wide
        /// image list of the given height sets the row height without taking up visible width.
        /// </summary>
        private void SetHeight(ListView listView, int height)
        {
            ImageList imgList = new ImageList();
            imgList.ImageSize = new Size(1, height);
            listView.SmallImageList = imgList;
        }

        /// <summary>
        /// Rewrites the registry from scratch: all subkeys are deleted first so printers removed in
        /// this page do not stay stored, then each listed printer writes its own parameters.
        /// </summary>
        public void SaveNetworkSettings()
        {
            foreach (string subKey in netPrintersListKey.GetSubKeyNames())
            {
                netPrintersListKey.DeleteSubKeyTree(subKey, false);
            }
            foreach (ListViewItem lvi in listFilaments.Items)
            {
                Printer printer = lvi.Tag as Printer;
                printer.SaveParams(-1);
            }
        }

        /// <summary>
        /// Hover handlers from here on only swap a button's normal and highlighted bitmaps.
        /// </summary>
        private void printerSearchButton_MouseEnter(object sender, EventArgs e)
        {
            (sender as ButtonWithCustomAlignmentClass).BackgroundImage = Resources._12_poisk_printera_naved;
        }

        private void printerSearchButton_MouseLeave(object sender, EventArgs e)
        {
            (sender as ButtonWithCustomAlignmentClass).BackgroundImage = Resources._11_poisk_printera;
        }

        private void addButton_MouseEnter(object sender, EventArgs e)
        {
            addButton.BackgroundImage = Resources._14_knopka___navedenie;
        }

        private void addButton_MouseLeave(object sender, EventArgs e)
        {
            addButton.BackgroundImage = Resources._13_knopka__;
        }

        private void removeButton_MouseEnter(object sender, EventArgs e)
        {
            removeButton.BackgroundImage = Resources._1_udalit_profil_navedenie;
        }

        private void removeButton_MouseLeave(object sender, EventArgs e)
        {
            removeButton.BackgroundImage = Resources._1_udalit_profil;
        }

        /// <summary>
        /// Starts discovery on each local IPv4 address; completion is reported asynchronously
        /// through UDPServer_Completed, so the UI stays locked after this method returns.
        /// </summary>
        private async void printerSearchButton_Click(object sender, EventArgs e)
        {
            printersFounded = false;
            GUIEnable = false;
            hg = new HourGlass();
            IPHostEntry host;
            // Only the addresses of this host's DNS entry are used; IPv6 entries are skipped
            // below.
            host = Dns.GetHostEntry(Dns.GetHostName());
            bool listenerStarted = false;
            foreach (IPAddress ip in host.AddressList)
            {
                if (ip.AddressFamily == AddressFamily.InterNetwork)
                {
                    listenerStarted = true;
                    // Counted before the listener starts so that a listener finishing quickly
                    // cannot bring the count to zero while others remain to be created.
                    interfaceCnt++;
                    // Port 0 lets the system pick a free local port for this interface.
                    IPEndPoint ep = new IPEndPoint(ip, 0);
                    UdpListener UDPServer = new UdpListener(ep, netPrintersListKey);
                    UDPServer.PrinterFound += new PrinterFoundHandler(UDPServer_PrinterFound);
                    UDPServer.Completed += new EventHandler(UDPServer_Completed);
                    // Retries once a second until StartListen returns true; there is no retry
                    // limit, so a listener that never starts keeps this loop, and the locked UI,
                    // waiting.
                    while (!UDPServer.StartListen(Main.LookingTimeout))
                    {
                        await Task.Delay(1000);
                    }
                }
            }
            // With no IPv4 address no Completed event will ever fire, so the UI and hour-glass are
            // released here instead.
            if (!listenerStarted)
            {
                GUIEnable = true;
                hg.Dispose();
            }
        }

        /// <summary>
        /// Runs once per listener; only the last one (interfaceCnt reaching zero) unlocks the UI.
        /// With two interfaces the count goes 2, 1, 0, and only the second call refreshes.
        /// </summary>
        void UDPServer_Completed(object sender, EventArgs e)
        {
            UdpListener server = sender as UdpListener;
            // Detaching both handlers lets the finished listener be released and keeps a late
            // event from decrementing the counter again.
            server.PrinterFound -= new PrinterFoundHandler(UDPServer_PrinterFound);
            server.Completed -= new EventHandler(UDPServer_Completed);
            server = null;
            if (--interfaceCnt == 0)
            {
                GUIEnable = true;
                if (listFilaments.SelectedItems.Count > 0)
                {
                    // Called directly to refresh the panel, since printers found again may have
                    // received new data through CopyFrom.
                    listFilaments_SelectedIndexChanged(listFilaments, null);
                }
                else
                {
                    if (listFilaments.Items.Count > 0)
                    {
                        listFilaments.Items[0].Selected = true;
                        listFilaments.Items[0].EnsureVisible();
                    }
                }
                if (!printersFounded)
                {
                    MessageBox.Show(Trans.T("MB_NO_NEW_PRINTERS_FOUNDED"), Trans.T("MB_INFORMATION_CAPTION"), MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
                // Disposing the shared hour-glass here ends the wait cursor started in
                // printerSearchButton_Click.
                hg.Dispose();
            }
        }

        /// <summary>
        /// Merges one discovery reply: an unknown MAC adds a new list row and dictionary entry; a
        /// known MAC updates the existing Printer in place so list Tags and any PrinterGUI stay
        /// valid.
        /// </summary>
        private void UDPServer_PrinterFound(object sender, Printer printer)
        {
            ListViewItem lvi;
            if (!netPrintersList.ContainsKey(printer.MAC))
            {
                printersFounded = true;
                listFilaments.BeginUpdate();
                lvi = new ListViewItem(new string[] { "", printer.Name });
                lvi.Checked = printer.Enabled;
                lvi.Tag = printer;
                listFilaments.Items.Add(lvi);
                listFilaments.EndUpdate();                
                netPrintersList.Add(printer.MAC, printer);
            }
            else
            {
                Printer oldPrinter = netPrintersList[printer.MAC];
                oldPrinter.CopyFrom(printer);
                // The reply object is only a carrier once its data is copied, so it is disposed.
                printer.Dispose();
                printer = null;
            }
        }

        /// <summary>
        /// Paints only the row background; the selected row gets a solid blue fill over the whole
        /// item, and the cell contents come from DrawSubItem.
        /// </summary>
        private void listFilaments_DrawItem(object sender, DrawListViewItemEventArgs e)
        {
            e.DrawBackground();
            if (e.Item.Selected)
            {
                e.Graphics.FillRectangle(new System.Drawing.SolidBrush(Color.FromArgb(131, 147, 201)), e.Item.Bounds);
            }
        }

        /// <summary>
        /// Column 0 gets a centred check image, column 1 the printer name; the spacer column is
        /// left as background.
        /// </summary>
        private void listFilaments_DrawSubItem(object sender, DrawListViewSubItemEventArgs e)
        {
            if (e.ColumnIndex == 0)
            {
                if (e.Item.Checked)
                {
                    // Centres the image in the cell: for a 30-pixel column and a 16-pixel image
                    // the left edge is Left + 15 - 8 = Left + 7.
                    Rectangle ci = new Rectangle(e.Bounds.Left + (e.Bounds.Width / 2) - (CheckedImage.Width / 2),
                        e.Bounds.Top + (e.Bounds.Height / 2) - (CheckedImage.Height / 2), CheckedImage.Width, CheckedImage.Height);
                    e.Graphics.DrawImageUnscaled(CheckedImage, ci);
                }
                else
                {
                    Rectangle nci = new Rectangle(e.Bounds.Left + (e.Bounds.Width / 2) - (nonCheckedImage.Width / 2),
                        e.Bounds.Top + (e.Bounds.Height / 2) - (nonCheckedImage.Height / 2), nonCheckedImage.Width, nonCheckedImage.Height);
                    e.Graphics.DrawImageUnscaled(nonCheckedImage, nci);
                }
            }
            if (e.ColumnIndex == 1)
            {
                if (e.Item.Selected)
                {
                    // White text on the blue selection fill, black otherwise.
                    e.Graphics.DrawString(e.SubItem.Text, e.Item.Font, Brushes.White, e.Bounds, sf);
                }
                else
                {
                    e.Graphics.DrawString(e.SubItem.Text, e.Item.Font, Brushes.Black, e.Bounds, sf);
                }
            }
        }

        /// <summary>
        /// Fills the detail panels from the selected printer; it is also called directly with null
        /// arguments after discovery.
        /// </summary>
        private async void listFilaments_SelectedIndexChanged(object sender, EventArgs e)
        {
            // With items present but none selected (a passing state during a selection change)
            // nothing is reset; only an empty list clears the panels.
            if (listFilaments.SelectedItems.Count == 0)
            {
                if (listFilaments.Items.Count == 0)
                {
                    // The last printer is gone, so its search mode is switched off before the
                    // panel is cleared.
                    if (currentPrinter != null && currentPrinter.Searching)
                    {
                        GUIEnable = false;
                        using (HourGlass hgss = new HourGlass())
                        {
                            Task<bool> task = currentPrinter.Search(false);
                            await task;
                            if (!task.Result)
                            {
                                MessageBox.Show(Trans.T("MB_NET_ERROR"), Trans.T("MB_ERROR_CAPTION"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                            }
                            searchTimer.Stop();
                            searchButton.BackgroundImage = Resources.indicator;
                            currentPrinter = null;
                        }
                        GUIEnable = true;
                    }
                    StatusBox.Type = PrinterType.DesignerXPro;
                    typeLabel.Text = String.Empty;
                    MACLabel.Text = String.Empty;
                    IPLabel.Text = String.Empty;
                    serialLabel.Text = String.Empty;
                    versionLabel.Text = String.Empty;
                    searchButton.Enabled = false;
                    // TextString is changed with the handler detached so clearing the box does not
                    // count as a user edit.
                    nameLabel.TextChanged -= new EventHandler(nameLabel_TextChanged);
                    nameLabel.TextString = String.Empty;
                    nameLabel.TextChanged += new EventHandler(nameLabel_TextChanged);
                    connTypeLabel.Text = String.Empty;
                    soplo1Size.Text = String.Empty;
                    soplo2Size.Text = String.Empty;
                    filament1.Text = String.Empty;
                    filament2.Text = String.Empty;
                }
                return;
            }

            Printer netPrinter = listFilaments.SelectedItems[0].Tag as Printer;

            // Search mode is switched off on the previous printer before another is shown; only
            // this path moves currentPrinter to the newly selected printer.
            if (currentPrinter != null && currentPrinter.Searching)
            {
                GUIEnable = false;
                using (HourGlass hgss = new HourGlass())
                {
                    Task<bool> task = currentPrinter.Search(false);
                    await task;
                    if (!task.Result)
                    {
                        MessageBox.Show(Trans.T("MB_NET_ERROR"), Trans.T("MB_ERROR_CAPTION"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }
                    searchTimer.Stop();
                    searchButton.BackgroundImage = Resources.indicator;
                    currentPrinter = netPrinter;
                }
                GUIEnable = true;
            }

            StatusBox.Type = netPrinter.Type;
            typeLabel.Text = netPrinter.Type.ToString();
            MACLabel.Text = netPrinter.MAC;
            IPLabel.Text = netPrinter.IP.ToString();
            // An empty serial is shown with a translated placeholder instead of a blank line.
            serialLabel.Text = (netPrinter.Serial == String.Empty) ? Trans.T("L_NET_PRINTER_NO_SERIAL") : netPrinter.Serial;
            // Firmware version is shown as high and low parts joined by a dot, e.g. 2 and 5 give
            // "2.5".
            versionLabel.Text = String.Format("{0}.{1}", netPrinter.FW_ver_hi, netPrinter.FW_ver_low);
            searchButton.Enabled = true;
            // The row text is refreshed from the Printer in case the name changed since the row
            // was drawn.
            listFilaments.SelectedItems[0].SubItems[1].Text = netPrinter.Name;
            nameLabel.TextChanged -= new EventHandler(nameLabel_TextChanged);
            nameLabel.TextString = netPrinter.Name;
            nameLabel.TextChanged += new EventHandler(nameLabel_TextChanged);
            connTypeLabel.Text = "Ethernet";

            // Only these three printer types show the second filament panel.
            if ((netPrinter.Type == PrinterType.DesignerPRO250) || (netPrinter.Type == PrinterType.DesignerXPro) || (netPrinter.Type == PrinterType.DesignerXLPro))
            {
                fil2Panel.Visible = true;
            }
            else
            {
                fil2Panel.Visible = false;
            }

            // Nozzle values are stored in hundredths; 40 displays as 0.4 using the application's
            // format provider, and 0 means no value and leaves the label blank.
            if (netPrinter.Nozzle1Type == 0) soplo1Size.Text = String.Empty;
            else soplo1Size.Text = String.Format(Main.main.provider, "{0}", netPrinter.Nozzle1Type / 100.0);
            if (netPrinter.Nozzle2Type == 0) soplo2Size.Text = String.Empty;
            else soplo2Size.Text = String.Format(Main.main.provider, "{0}", netPrinter.Nozzle2Type / 100.0);

            filament1.Text = netPrinter.Profile1Name;
            filament2.Text = netPrinter.Profile2Name;
        }

        /// <summary>
        /// BorderStyle is None, so the outer width exceeds the client width only by a vertical
        /// scroll bar; the spacer column is dropped while a scroll bar shows and restored when it
        /// disappears, keeping the columns matched to the visible width.
        /// </summary>
        private void listFilaments_Resize(object sender, EventArgs e)
        {
            if ((listFilaments.Width > listFilaments.ClientSize.Width) && (listFilaments.Columns.Count == 3))
            {
                listFilaments.Columns.RemoveAt(2);
            }
            if ((listFilaments.Width == listFilaments.ClientSize.Width) && (listFilaments.Columns.Count == 2))
            {
                ColumnHeader spacerColumn = new ColumnHeader();
                spacerColumn.Width = SystemInformation.VerticalScrollBarWidth;
                listFilaments.Columns.Add(spacerColumn);
            }
        }

        /// <summary>
        /// Removes the selected printer from the list and the shared dictionary, disposing its
        /// window (if any) and the Printer itself; the registry is only updated later by
        /// SaveNetworkSettings.
        /// </summary>
        private void removeButton_Click(object sender, EventArgs e)
        {
            if (listFilaments.SelectedItems.Count > 0)
            {
                Printer printer = listFilaments.SelectedItems[0].Tag as Printer;
                if (printer.PrinterGUI != null)
                {
                    printer.PrinterGUI.Dispose();
                }
                netPrintersList.Remove(printer.MAC);
                printer.Dispose();
                printer = null;
                listFilaments.BeginUpdate();
                // Index is read before RemoveAt, while the item is still selected.
                int selectedIndex = listFilaments.SelectedItems[0].Index;
                listFilaments.Items.RemoveAt(selectedIndex);
                if (listFilaments.Items.Count > 0)
                {
                    // Selects the row above the removed one, or the new first row; removing index
                    // 3 of 5 selects index 2, removing index 0 selects the new index 0.
                    if (selectedIndex > 0)
                    {
                        selectedIndex--;
                    }
                    listFilaments.Items[selectedIndex].Selected = true;
                    listFilaments.Items[selectedIndex].EnsureVisible();
                }
                else
                {
                    StatusBox.Type = PrinterType.DesignerXPro;
                    typeLabel.Text = String.Empty;
                    MACLabel.Text = String.Empty;
                    IPLabel.Text = String.Empty;
                    serialLabel.Text = String.Empty;
                    versionLabel.Text = String.Empty;
                    searchButton.Enabled = false;
                    nameLabel.TextChanged -= new EventHandler(nameLabel_TextChanged);
                    nameLabel.TextString = String.Empty;
                    nameLabel.TextChanged += new EventHandler(nameLabel_TextChanged);
                    connTypeLabel.Text = String.Empty;
                    soplo1Size.Text = String.Empty;
                    soplo2Size.Text = String.Empty;
                    filament1.Text = String.Empty;
                    filament2.Text = String.Empty;
                }
                listFilaments.EndUpdate();
            }
        }

        /// <summary>
        /// Limits the name to 16 characters; the truncation is written with the handler detached so
        /// it does not re-enter itself.
        /// </summary>
        private void nameLabel_TextChanged(object sender, EventArgs e)
        {
            if (nameLabel.TextString.Length > 16)
            {
                nameLabel.TextChanged -= new EventHandler(nameLabel_TextChanged);
                nameLabel.TextString = nameLabel.TextString.Substring(0, 16);
                nameLabel.TextChanged += new EventHandler(nameLabel_TextChanged);
            }
            nameChanged = true;
        }

        /// <summary>
        /// Sends a changed name to the printer when focus leaves the box; an empty box just
        /// restores the stored name without any network call.
        /// </summary>
        private async void nameLabel_Validated(object sender, EventArgs e)
        {
            if (nameChanged)
            {
                if (listFilaments.SelectedItems.Count > 0)
                {
                    ListViewItem lvi = listFilaments.SelectedItems[0];
                    Printer printer = lvi.Tag as Printer;
                    if (nameLabel.TextString.Length > 0)
                    {
                        GUIEnable = false;
                        using (HourGlass hgss = new HourGlass())
                        {
                            // The sent text is kept so the result can be compared after the await,
                            // since the user may keep typing meanwhile.
                            string name = nameLabel.TextString;
                            Task<bool> task = printer.ChangeName(name);
                            await task;
                            if (task.Result)
                            {
                                nameChanged = false;
                                // The stored name, the list row and any open printer window are
                                // updated only after the printer confirms the change.
                                printer.Name = name;
                                lvi.SubItems[1].Text = printer.Name;
                                if (printer.PrinterGUI != null)
                                {
                                    printer.PrinterGUI.UpdateInfo();
                                }
                            }
                            else
                            {
                                MessageBox.Show(Trans.T("MB_NET_ERROR"), Trans.T("MB_ERROR_CAPTION"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                                // On failure the old name is put back only if the box still holds
                                // the rejected text, so newer typing is not overwritten.
                                if (nameLabel.TextString == name)
                                {
                                    nameLabel.TextChanged -= new EventHandler(nameLabel_TextChanged);
                                    nameLabel.TextString = printer.Name;
                                    nameLabel.TextChanged += new EventHandler(nameLabel_TextChanged);
                                }
                            }
                        }
                        GUIEnable = true;
                    }
                    else
                    {
                        nameLabel.TextChanged -= new EventHandler(nameLabel_TextChanged);
                        nameLabel.TextString = printer.Name;
                        nameLabel.TextChanged += new EventHandler(nameLabel_TextChanged);
                    }
                }
            }
        }

        /// <summary>
        /// Enter applies the rename the same way as Validated, but on failure always restores the
        /// stored name.
        /// </summary>
        private async void nameLabel_KeyUp(object sender, KeyEventArgs e)
        {
            if ((e.KeyCode == Keys.Return) && (nameChanged))
            {
                if (listFilaments.SelectedItems.Count > 0)
                {
                    ListViewItem lvi = listFilaments.SelectedItems[0];
                    Printer printer = lvi.Tag as Printer;
                    if (nameLabel.TextString.Length > 0)
                    {
                        GUIEnable = false;
                        using (HourGlass hgss = new HourGlass())
                        {
                            Task<bool> task = printer.ChangeName(nameLabel.TextString);
                            await task;
                            if (task.Result)
                            {
                                nameChanged = false;
                                printer.Name = nameLabel.TextString;
                                lvi.SubItems[1].Text = printer.Name;
                                if (printer.PrinterGUI != null)
                                {
                                    printer.PrinterGUI.UpdateInfo();
                                }
                                // Moving focus away after success triggers Validated, which then
                                // does nothing because nameChanged is already false.
                                paramsPanel.Focus();
                            }
                            else
                            {
                                MessageBox.Show(Trans.T("MB_NET_ERROR"), Trans.T("MB_ERROR_CAPTION"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                                nameLabel.TextChanged -= new EventHandler(nameLabel_TextChanged);
                                nameLabel.TextString = printer.Name;
                                nameLabel.TextChanged += new EventHandler(nameLabel_TextChanged);
                            }
                        }
                        GUIEnable = true;
                    }
                    else
                    {
                        nameLabel.TextChanged -= new EventHandler(nameLabel_TextChanged);
                        nameLabel.TextString = printer.Name;
                        nameLabel.TextChanged += new EventHandler(nameLabel_TextChanged);
                    }
                }
            }
        }

        /// <summary>
        /// A click in column 0 toggles the row's check state and copies it to the Printer's Enabled
        /// flag; clicks in other columns only select.
        /// </summary>
        private void listFilaments_MouseDown(object sender, MouseEventArgs e)
        {
            ListViewHitTestInfo info = listFilaments.HitTest(e.X, e.Y);
            if (info != null)
            {
                if ((info.Item != null) && (info.SubItem != null))
                {
                    int col = info.Item.SubItems.IndexOf(info.SubItem);
                    if (col == 0)
                    {
                        info.Item.Checked = !info.Item.Checked;
                        (info.Item.Tag as Printer).Enabled = info.Item.Checked;
                    }
                }
            }
        }

        /// <summary>
        /// Last mouse position seen over the list; MouseMove events at an unchanged position are
        /// ignored. Starts off-screen so the first move always counts.
        /// </summary>
        Point mLastPos = new Point(-1, -1);

        /// <summary>
        /// Schedules a tooltip with the printer's name and serial when the pointer reaches a
        /// different cell of a row; leaving all rows cancels it.
        /// </summary>
        private void listFilaments_MouseMove(object sender, MouseEventArgs e)
        {
            ListViewHitTestInfo hit;

            hit = this.listFilaments.HitTest(e.X, e.Y);

            if (mLastPos != e.Location)
            {
                if (hit.Item != null && hit.SubItem != null)
                {
                    if ((hit.SubItem != selectedSubItem) && (hit.Item.Tag != null))
                    {
                        Printer printer = hit.Item.Tag as Printer;
                        selectedSubItem = hit.SubItem;
                        toolTipText = printer.Name + " (" + printer.Serial + ")";
                        toolTipLocation = e.Location;
                        // mainTimer (500 ms) delays the tooltip; mainTimer_Tick shows it once.
                        mainTimer.Start();
                    }
                }
                else
                {
                    mainTimer.Stop();
                    this.netPrinterToolTip.SetToolTip(this.listFilaments, string.Empty);
                    selectedSubItem = null;
                }
            }
            mLastPos = e.Location;
        }

        /// <summary>
        /// Moves over the page outside the list's bounds cancel any pending or shown list tooltip.
        /// </summary>
        private void NetworkSettingsUC_MouseMove(object sender, MouseEventArgs e)
        {
            if (this.listFilaments != null)
            {
                if (!this.listFilaments.Bounds.Contains(e.X, e.Y))
                {
                    mainTimer.Stop();
                    this.netPrinterToolTip.SetToolTip(this.listFilaments, String.Empty);
                    selectedSubItem = null;
                }
            }
        }

        /// <summary>
        /// Cell, position and text of the pending tooltip, filled by listFilaments_MouseMove and
        /// read by mainTimer_Tick.
        /// </summary>
        private System.Windows.Forms.ListViewItem.ListViewSubItem selectedSubItem;
        private Point toolTipLocation;
        private string toolTipText;

        /// <summary>
        /// One-shot: the timer is stopped before the tooltip is shown, so it shows once per hovered
        /// cell.
        /// </summary>
        private void mainTimer_Tick(object sender, EventArgs e)
        {
            mainTimer.Stop();
            this.netPrinterToolTip.Show(toolTipText, this.listFilaments, toolTipLocation);
        }

        /// <summary>
        /// While the blink timer runs it owns the button image, so hover changes are skipped.
        /// </summary>
        private void searchButton_MouseEnter(object sender, EventArgs e)
        {
            if (!searchTimer.Enabled) searchButton.BackgroundImage = Resources.indicator1;
        }

        private void searchButton_MouseLeave(object sender, EventArgs e)
        {
            if (!searchTimer.Enabled) searchButton.BackgroundImage = Resources.indicator;
        }

        /// <summary>
        /// Chooses the normal or greyed indicator; GUIEnable and the selection handlers trigger
        /// this by changing Enabled.
        /// </summary>
        private void searchButton_EnabledChanged(object sender, EventArgs e)
        {
            if (searchButton.Enabled) searchButton.BackgroundImage = Resources.indicator;
            else searchButton.BackgroundImage = Resources.indicator2;
        }

        /// <summary>
        /// Toggles the selected printer's search mode with Search(true) or Search(false), locking
        /// the UI during the network call.
        /// </summary>
        private async void searchButton_Click(object sender, EventArgs e)
        {
            if (listFilaments.SelectedItems.Count == 0)
            {
                return;
            }
            ListViewItem lvi = listFilaments.SelectedItems[0];
            Printer printer = lvi.Tag as Printer;
            if (!printer.Searching)
            {
                GUIEnable = false;
                using (HourGlass hgss = new HourGlass())
                {
                    Task<bool> task = printer.Search(true);
                    await task;
                    if (task.Result)
                    {
                        // 20 with the 500 ms interval means the timer stops on the 21st tick,
                        // tick_cnt going from 0 to -1, so the button blinks for about 10.5
                        // seconds; the printer's search mode is not changed by the timer.
                        tick_cnt = 20;
                        searchTimer.Start();
                        currentPrinter = printer;
                    }
                    else
                    {
                        MessageBox.Show(Trans.T("MB_NET_ERROR"), Trans.T("MB_ERROR_CAPTION"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }
                }
                GUIEnable = true;
            }
            else
            {
                GUIEnable = false;
                using (HourGlass hgss = new HourGlass())
                {
                    Task<bool> task = printer.Search(false);
                    await task;
                    if (!task.Result)
                    {
                        MessageBox.Show(Trans.T("MB_NET_ERROR"), Trans.T("MB_ERROR_CAPTION"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }
                    searchTimer.Stop();
                    searchButton.BackgroundImage = Resources.indicator;
                    currentPrinter = printer;
                }
                GUIEnable = true;
            }
        }

        /// <summary>
        /// Blink phase and remaining tick count for searchTimer_Tick.
        /// </summary>
        bool tick = false;
        int tick_cnt = 0;

        /// <summary>
        /// Alternates the button between two indicator images while the button is enabled, and
        /// stops once tick_cnt drops below zero.
        /// </summary>
        private void searchTimer_Tick(object sender, EventArgs e)
        {
            tick = !tick;
            if (searchButton.Enabled)
            {
                if (tick) searchButton.BackgroundImage = Resources.indicator3;
                else searchButton.BackgroundImage = Resources.indicator;
            }

            if (--tick_cnt < 0)
            {
                searchTimer.Stop();
                if (searchButton.Enabled)
                {
                    searchButton.BackgroundImage = Resources.indicator;
                }
            }
        }


        /// <summary>
        /// Locks or unlocks the interactive controls in one step; the set only acts when the value
        /// changes, so repeating the same value is a no-op.
        /// </summary>
        private bool GUIEnable
        {
            get
            {
                return gUIEnable;
            }
            set
            {
                if (gUIEnable != value)
                {
                    gUIEnable = value;
                    if (gUIEnable)
                    {
                        listFilaments.Enabled = true;
                        addButton.Enabled = true;
                        removeButton.Enabled = true;
                        searchButton.Enabled = true;
                        printerSearchButton.Enabled = true;
                        nameLabel.Enabled = true;
                    }
                    else
                    {
                        listFilaments.Enabled = false;
                        addButton.Enabled = false;
                        removeButton.Enabled = false;
                        searchButton.Enabled = false;
                        printerSearchButton.Enabled = false;
                        nameLabel.Enabled = false;
                    }
                }
            }
        }

        private bool gUIEnable = true;

        /// <summary>
        /// Selecting the first row fires SelectedIndexChanged, which fills the detail panels when
        /// the page first appears.
        /// </summary>
        private void NetworkSettingsUC_Load(object sender, EventArgs e)
        {
            if (listFilaments.Items.Count > 0)
            {
                listFilaments.Items[0].Selected = true;
                listFilaments.Items[0].EnsureVisible();
            }
        }
    }
}
