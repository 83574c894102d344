/*
 * Groups helper types nested in the main form: a Win32 window-flash structure, a firmware update
 * checker, a G-code preview builder and two tool strip renderers. The checker fetches a version
 * file for the stored hardware version, compares its first line with the stored software version,
 * may ask the user, then fetches the hex file named on the second line and passes it to
 * FirmwareUpdateForm. One WebClient serves both downloads, which are told apart by a
 * webClientState tag. JobUpdater turns Main.main.previewCodes into a new GCodeVisual and publishes
 * it on Main.main. The renderers draw custom backgrounds and separators and skip strip borders.
 */
using GenericUndoRedo;
using Ionic.Zip;
using LidorSystems.IntegralUI;
using LidorSystems.IntegralUI.Lists;
using LidorSystems.IntegralUI.Menus;
using Microsoft.Win32;
using OpenTK;
using OpenTK.Graphics.OpenGL;
using RalriFen.model;
using RalriFen.Properties;
using RalriFen.view;
using RalriFen.view.utils;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Net;
using System.Text;
using System.Windows.Forms;
using System.Xml.Serialization;
using VisualStyles = System.Windows.Forms.VisualStyles;

namespace RalriFen
{
    public partial class Main : Form
    {
        /// <summary>
        /// Field order and types follow the Win32 FLASHWINFO layout used by FlashWindowEx; a C#
        /// struct marshals sequentially by default, so reordering or retyping fields breaks the
        /// native call, and cbSize must hold the marshaled size of the structure.
        /// </summary>
        public struct FLASHWINFO
        {
            // Информация, пересылаемая в структуру
            public UInt32 cbSize;       // Размер структуры
            public IntPtr hwnd;          // Дескриптор мигающего окна
            public UInt32 dwFlags;      // Флаг, определяющий окна мигания
            public UInt32 uCount;       // Сколько раз нужно мигнуть
            public UInt32 dwTimeout;    // Частота мигания
        }

        public static class CheckNewFirmware
        {
            /// <summary>
            /// Versions are kept as hundredths: a stored 120 is shown as 1.20, and a downloaded
            /// "1.25" becomes 125 before the comparison.
            /// </summary>
            private static int cur_hw_ver;
            private static int cur_sw_ver;
            /// <summary>
            /// Folder for downloaded files: the installPath registry value followed by Prog and a
            /// trailing separator, so file names can be appended directly.
            /// </summary>
            private static String tmp_file_path = String.Empty;
            private static WebClient webClient;
            /// <summary>
            /// Passed as the user token of each download so the shared handlers know which file
            /// finished; csNone is not passed by any download in this class.
            /// </summary>
            private enum webClientState
            {
                csNone,
                csVersionTXT,
                csHEXFile
            }
            /// <summary>
            /// Runs on first use of the class and reads Main.main.repetierKey, so Main.main must
            /// already be set; the handlers are wired only here, so every download reports to the
            /// same two methods.
            /// </summary>
            static CheckNewFirmware()
            {
                tmp_file_path = (string)Main.main.repetierKey.GetValue("installPath", String.Empty) + 
                                    $"{Path.DirectorySeparatorChar}Prog{Path.DirectorySeparatorChar}";
                UpdateVersions();
                webClient = new WebClient();
                webClient.DownloadFileCompleted += new AsyncCompletedEventHandler(Completed);
                webClient.DownloadProgressChanged += new DownloadProgressChangedEventHandler(ProgressChanged);
            }
            /// <summary>
            /// The registry values must be stored as integers, because the (int) cast unboxes and
            /// fails for any other type; missing values default to 100.
            /// </summary>
            private static void UpdateVersions()
            {
                cur_hw_ver = (int)Main.main.repetierKey.GetValue("HW", 100);
                cur_sw_ver = (int)Main.main.repetierKey.GetValue("SW", 100);
            }
            /// <summary>
            /// Starts only the first stage; everything after it proceeds from Completed. The
            /// hardware version picks the folder: a stored 120 gives HW_1.20, with two decimals and
            /// the decimal separator of Main.main.provider.
            /// </summary>
            public static void StartDownload()
            {
                webClient.DownloadFileAsync(new Uri($"http://firmware.example/download/" +
                        $"HW_{(cur_hw_ver / 100f).ToString("F2", Main.main.provider)}/version.txt"), tmp_file_path + "ver.txt", webClientState.csVersionTXT);

            }
            /// <summary>
            /// Progress of the version file download is ignored; only the hex download drives the
            /// progress indicator.
            /// </summary>
            private static void ProgressChanged(object sender, DownloadProgressChangedEventArgs e)
            {
                if ((webClientState)e.UserState == webClientState.csHEXFile)
                {
                    Main.main.animatedPP.SetInfoProgress(e.ProgressPercentage, RalriFen.view.utils.ProgressID.FIRMWARE_DOWNLOAD);
                }
            }
            /// <summary>
            /// Dispatches on the user token of the finished download. A failed version download is
            /// dropped without a message, while a failed hex download hides the progress text,
            /// shows an error and reopens the printer connection.
            /// </summary>
            private static void Completed(object sender, AsyncCompletedEventArgs e)
            {
                if (e.Error == null)
                {
                    webClientState state = (webClientState)e.UserState;
                    switch (state)
                    {
                        case webClientState.csVersionTXT:
                            {
                                if (File.Exists(tmp_file_path + "ver.txt"))
                                {
                                    // Просчитываем версию ПО
                                    var lines = File.ReadAllLines(tmp_file_path + "ver.txt", Encoding.GetEncoding(1251));
                                    float ver = 1;
                                    // The text is read with code page 1251 and parsed with
                                    // Main.main.provider. If the first line does not parse,
                                    // TryParse sets ver to 0, so the initial 1 is lost, new_sw_ver
                                    // is 0 and no update is offered.
                                    float.TryParse(lines[0], System.Globalization.NumberStyles.Float, Main.main.provider, out ver);
                                    int new_sw_ver = (int)(ver * 100);
                                    // Only a strictly higher version leads to a prompt; an equal
                                    // one is ignored.
                                    if (cur_sw_ver < new_sw_ver)
                                    {
                                        bool silence = Convert.ToBoolean(Main.main.repetierKey.GetValue("SilenceSW", false));
                                        int skipped_sw = (int)Main.main.repetierKey.GetValue("SkippedSW", 100);
                                        // The offer appears when the user has not silenced it, or
                                        // when the silenced version is older than this one: with
                                        // SkippedSW 125, a new 125 stays hidden but 130 is shown,
                                        // and SilenceSW is then cleared.
                                        if ((!silence) || ((silence) && (skipped_sw < new_sw_ver)))
                                        {
                                            Main.main.repetierKey.SetValue("SilenceSW", false);
                                            MessageBoxWithCheckBoxForm mbwform = new MessageBoxWithCheckBoxForm(cur_sw_ver, lines);
                                            switch (mbwform.ShowDialog())
                                            {
                                                case DialogResult.OK:
                                                    // If the printer connection opens without error it
                                                    // is closed again before the hex download starts;
                                                    // Completed reopens it after the update dialog or
                                                    // after a failed download.
                                                    if (!RalriFen.Main.conn.connected)
                                                        RalriFen.Main.conn.open();
                                                    // Проверка на случай разрыва связи в процессе загрузки файла
                                                    if (RalriFen.Main.conn.connected && !RalriFen.Main.conn.conn_error)
                                                    {
                                                        RalriFen.Main.conn.close();
                                                        // The second line of the version file gives the hex
                                                        // file address; this download reuses the same
                                                        // WebClient from inside its own completion handler.
                                                        webClient.DownloadFileAsync(new Uri(lines[1]), tmp_file_path + "internet_sw.hex", webClientState.csHEXFile);
                                                        Main.main.animatedPP.SetInfoLabelText(RalriFen.model.Trans.T("INFO_FILE_LOADING"), RalriFen.view.utils.ProgressID.FIRMWARE_DOWNLOAD);
                                                        Main.main.animatedPP.SetInfoProgress(0, RalriFen.view.utils.ProgressID.FIRMWARE_DOWNLOAD);
                                                    }
                                                    else
                                                        MessageBox.Show(RalriFen.model.Trans.T("MB_ERROR_PRINTER_CONNECTION"), RalriFen.model.Trans.T("MB_ERROR_CAPTION"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                                                    break;
                                                // Stores this version as skipped so later checks
                                                // stay silent until a newer version appears; any
                                                // other dialog result changes nothing.
                                                case DialogResult.Ignore:
                                                    Main.main.repetierKey.SetValue("SilenceSW", true);
                                                    Main.main.repetierKey.SetValue("SkippedSW", new_sw_ver);
                                                    break;
                                            }
                                            mbwform.Dispose();
                                        }
                                    }
                                    // The version file is deleted whether or not an update was
                                    // offered.
                                    File.Delete(tmp_file_path + "ver.txt");
                                }
                            }
                            break;
                        case webClientState.csHEXFile:
                            {
                                Main.main.animatedPP.HideInfoText(RalriFen.view.utils.ProgressID.FIRMWARE_DOWNLOAD);
                                // The update form works on the downloaded file and success is
                                // reported only for DialogResult.OK; the hex file is then deleted
                                // and the printer connection reopened.
                                if (File.Exists(tmp_file_path + "internet_sw.hex"))
                                {
                                    using (FirmwareUpdateForm fuForm = new FirmwareUpdateForm(tmp_file_path + "internet_sw.hex"))
                                    {
                                        if (fuForm.ShowDialog() != DialogResult.OK)
                                            MessageBox.Show(RalriFen.model.Trans.T("MB_UPDATE_PRINTER_ERROR"), RalriFen.model.Trans.T("MB_ERROR_CAPTION"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                                        else
                                            MessageBox.Show(RalriFen.model.Trans.T("MB_UPDATE_PRINTER_OK"), RalriFen.model.Trans.T("MB_INFORMATION_CAPTION"), MessageBoxButtons.OK, MessageBoxIcon.Information);
                                    }
                                    File.Delete(tmp_file_path + "internet_sw.hex");
                                    RalriFen.Main.conn.open();
                                }
                            }
                            break;
                    }
                }
                else if ((webClientState)e.UserState == webClientState.csHEXFile)
                {
                    Main.main.animatedPP.HideInfoText(RalriFen.view.utils.ProgressID.FIRMWARE_DOWNLOAD);
                    MessageBox.Show(RalriFen.model.Trans.T("MB_UPDATE_PRINTER_ERROR"), RalriFen.model.Trans.T("MB_ERROR_CAPTION"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                    RalriFen.Main.conn.open();
                }
            }
        }

        public class JobUpdater
        {
            private GCodeVisual visual;

            /// <summary>
            /// Runs the whole preview build and clears Main.main.previewThread itself when done.
            /// </summary>
            public void DoWork()
            {
                RepetierEditor editor = Main.main.editor;
                visual = new GCodeVisual();
                visual.showSelection = true;
                // ShowMode 0 limits the visual to layers ShowMinLayer through ShowMaxLayer, 1 to
                // the single layer ShowMaxLayer (for example 5 to 5); other modes keep the
                // visual's own limits.
                switch (editor.ShowMode)
                {
                    case 0:
                        visual.minLayer = editor.ShowMinLayer;
                        visual.maxLayer = editor.ShowMaxLayer;
                        break;
                    case 1:
                        visual.maxLayer = visual.minLayer = editor.ShowMaxLayer;
                        break;
                }

                // Only running out of memory is caught; the visual is emptied so a blank preview
                // is published instead of a partial one, while other exceptions still pass through
                // finally and then propagate.
                try { visual.parseGCodeShortArray(Main.main.previewCodes, true, 0, Main.main.isKissMode); }                 
                catch (OutOfMemoryException)
                {
                    visual.Clear();
                    MessageBox.Show(Trans.T("MB_MEMORY_ALLOCATION_ERROR"), Trans.T("MB_ERROR_CAPTION"), MessageBoxButtons.OK, MessageBoxIcon.Error);  
                }
                finally
                {
                    // Runs after success or failure: the source codes are released and the field
                    // nulled, so each preview run needs a fresh list; the print time and the new
                    // visual are set before jobPreviewThreadFinished is raised and previewThread
                    // cleared.
                    Main.main.previewCodes.Clear();
                    Main.main.previewCodes = null;
                    visual.Reduce();
                    Main.main.gcodePrintingTime = visual.ana.printingTime;
                    Main.main.newVisual = visual; // Replace old one in main thread. Old one get deleted by garbage collector
                    Main.main.jobPreviewThreadFinished = true;
                    Main.main.previewThread = null;
                }
            }
        }

        /// <summary>
        /// Draws like the system renderer except that the border override is left empty, so no tool
        /// strip border appears.
        /// </summary>
        private class CustomSystemRenderer : ToolStripSystemRenderer
        {
            protected override void OnRenderToolStripBorder(ToolStripRenderEventArgs e)
            {
            }
        }

        /// <summary>
        /// Paints menu items and tool buttons with gray highlights and background images, and draws
        /// no strip border.
        /// </summary>
        private class CustomRenderer : ToolStripRenderer
        {
            protected override void OnRenderMenuItemBackground(ToolStripItemRenderEventArgs e)
            {
                base.OnRenderMenuItemBackground(e);
                Rectangle bounds = new Rectangle();
                // Drop-down items highlight inside a 2-pixel left margin: a 120-pixel clip gives a
                // fill from x 2 with width 117. Top-level items fill the whole clip and also stay
                // highlighted while pressed.
                if (e.Item.IsOnDropDown)
                {
                    if (e.Item.Selected && e.Item.Enabled)
                    {
                        bounds = new Rectangle(2, 0, (int)(e.Graphics.VisibleClipBounds.Width) - 3, (int)e.Graphics.VisibleClipBounds.Height);
                        e.Graphics.FillRectangle(Brushes.DarkGray, bounds);
                    }
                }
                else
                {
                    if ((e.Item.Selected || e.Item.Pressed) && e.Item.Enabled)
                    {
                        bounds = new Rectangle(0, 0, (int)(e.Graphics.VisibleClipBounds.Width), (int)e.Graphics.VisibleClipBounds.Height);
                        e.Graphics.FillRectangle(Brushes.DarkGray, bounds);
                    }
                }
            }
            protected override void OnRenderSeparator(ToolStripSeparatorRenderEventArgs e)
            {
                base.OnRenderSeparator(e);
                // Draws the two-tone line over the item's full size after the base rendering.
                RenderSeparatorInternal(e.Graphics, e.Item, new Rectangle(Point.Empty, e.Item.Size), e.Vertical);
            }

            /// <summary>
            /// Draws a dark line beside a highlight line, each one pixel wide, centred across
            /// bounds; when bounds are at least 4 pixels long along the line, they are shortened by
            /// 2 at each end.
            /// </summary>
            private void RenderSeparatorInternal(Graphics g, ToolStripItem item, Rectangle bounds, bool vertical)
            {

                Color foreColor = item.ForeColor;

                // get a Pen based on the item's ForeColor (honor the system colors)
                Color backColor = item.BackColor;
                Pen penDark = SystemPens.ControlDark;

                // penGotCreated records whether penDark is a new pen owned by this method; system
                // pens are shared and must not be disposed.
                bool penGotCreated = GetPen(foreColor, ref penDark);

                try
                {
                    if (vertical)
                    {
                        if (bounds.Height >= 4)
                            bounds.Inflate(0, -2);
                        bool rightToLeft = item.RightToLeft == RightToLeft.Yes;
                        // Right-to-left items swap the order so the highlight line comes first.
                        Pen firstPen = rightToLeft ? SystemPens.ButtonHighlight : penDark;
                        Pen secondPen = rightToLeft ? penDark : SystemPens.ButtonHighlight;
                        // Example: width 7 and height 20 give lines at x 3 and 4, running from y 2
                        // to 18.
                        int x = bounds.Width / 2;
                        g.DrawLine(firstPen, x, bounds.Top, x, bounds.Bottom);
                        x++;
                        g.DrawLine(secondPen, x, bounds.Top, x, bounds.Bottom);
                    }
                    else
                    {
                        if (bounds.Width >= 4)
                            bounds.Inflate(-2, 0);
                        int y = bounds.Height / 2;
                        g.DrawLine(penDark, bounds.Left, y, bounds.Right, y);
                        y++;
                        g.DrawLine(SystemPens.ButtonHighlight, bounds.Left, y, bounds.Right, y);
                    }
                }
                finally
                {

                    // Only a pen created by GetPen is disposed here; the shared system pen is left
                    // alone.
                    if ((penGotCreated) && (penDark != null))
                    {
                        penDark.Dispose();
                    }
                }
            }

            /// <summary>
            /// Returns true only when it created a new pen the caller must dispose; for a system
            /// color it hands back the shared system pen and returns false.
            /// </summary>
            private static bool GetPen(Color color, ref Pen pen)
            {
                if (color.IsSystemColor)
                {
                    pen = SystemPens.FromSystemColor(color);
                    return false;
                }
                else
                {
                    pen = new Pen(color);
                    return true;
                }
            }
            protected override void OnRenderButtonBackground(ToolStripItemRenderEventArgs e)
            {
                base.OnRenderButtonBackground(e);
                // Every button except the one named toolStripEmergencyButton gets a background
                // image drawn from y 2 and 3 pixels shorter than the item: Resources.icon_fon when
                // enabled, Resources.icon_fon_neaktivno when disabled.
                if (e.Item.Name != "toolStripEmergencyButton")
                {
                    if (e.Item.Enabled)
                        e.Graphics.DrawImage(Resources.icon_fon, 0, 2, e.Item.Width, e.Item.Height - 3);
                    else
                        e.Graphics.DrawImage(Resources.icon_fon_neaktivno, 0, 2, e.Item.Width, e.Item.Height - 3);
                }
            }
            protected override void OnRenderSplitButtonBackground(ToolStripItemRenderEventArgs e)
            {
                base.OnRenderSplitButtonBackground(e);
                // The cast expects the item to be a ToolStripSplitButton.
                ToolStripSplitButton item = e.Item as ToolStripSplitButton;
                Rectangle buttonBounds = item.ButtonBounds;
                Rectangle dropDownButtonBounds = item.DropDownButtonBounds;

                VisualStyles.ToolBarState state = GetSplitButtonToolBarState(item, false);
                // Main part: pressed shows the disabled-state image framed in dim gray on top,
                // bottom and left; hot shows the normal image with a Peru divider at its right
                // edge; any other state shows the normal image.
                if ((state == VisualStyles.ToolBarState.Hot) || (state == VisualStyles.ToolBarState.Pressed))
                {
                    if (state == VisualStyles.ToolBarState.Pressed)
                    {
                        e.Graphics.DrawImage(Resources.icon_fon_neaktivno, 0, 2, e.Item.Width, e.Item.Height - 3);
                        e.Graphics.DrawLine(Pens.DimGray, buttonBounds.Left, buttonBounds.Top + 1, buttonBounds.Right, buttonBounds.Top + 1);
                        e.Graphics.DrawLine(Pens.DimGray, buttonBounds.Left, buttonBounds.Bottom - 1, buttonBounds.Right, buttonBounds.Bottom - 1);
                        e.Graphics.DrawLine(Pens.DimGray, buttonBounds.Left, buttonBounds.Top + 1, buttonBounds.Left, buttonBounds.Bottom - 1);
                    }
                    else
                    {
                        e.Graphics.DrawImage(Resources.icon_fon, 0, 2, e.Item.Width, e.Item.Height - 3);
                        e.Graphics.DrawLine(Pens.Peru, buttonBounds.Right, buttonBounds.Top + 2, buttonBounds.Right, buttonBounds.Bottom - 3);
                    }
                }
                else
                {
                    e.Graphics.DrawImage(Resources.icon_fon, 0, 2, e.Item.Width, e.Item.Height - 3);
                }
                // The drop-down part counts as pressed when either part is pressed and then gets a
                // full dim gray frame; the arrow is drawn in every state.
                state = GetSplitButtonToolBarState(item, true);
                if (state == VisualStyles.ToolBarState.Pressed)
                {
                    e.Graphics.DrawLine(Pens.DimGray, dropDownButtonBounds.Left, dropDownButtonBounds.Top + 1, dropDownButtonBounds.Right, dropDownButtonBounds.Top + 1);
                    e.Graphics.DrawLine(Pens.DimGray, dropDownButtonBounds.Left, dropDownButtonBounds.Bottom - 1, dropDownButtonBounds.Right, dropDownButtonBounds.Bottom - 1);
                    e.Graphics.DrawLine(Pens.DimGray, dropDownButtonBounds.Left, dropDownButtonBounds.Top + 1, dropDownButtonBounds.Left, dropDownButtonBounds.Bottom - 1);
                    e.Graphics.DrawLine(Pens.DimGray, dropDownButtonBounds.Right, dropDownButtonBounds.Top + 1, dropDownButtonBounds.Right, dropDownButtonBounds.Bottom - 1);
                }
                ToolStripArrowRenderEventArgs e2 = new ToolStripArrowRenderEventArgs(e.Graphics, item, dropDownButtonBounds, SystemColors.ControlText, ArrowDirection.Down);
                this.DrawArrow(e2);
            }
            /// <summary>
            /// Left empty so the strip has no border.
            /// </summary>
            protected override void OnRenderToolStripBorder(ToolStripRenderEventArgs e)
            {
            }
            /// <summary>
            /// A null button yields Normal and a disabled one Disabled. For the drop-down part a
            /// press or selection of either part counts, for the main part only its own, and
            /// pressed takes precedence over hot.
            /// </summary>
            private static VisualStyles.ToolBarState GetSplitButtonToolBarState(ToolStripSplitButton button, bool dropDownButton)
            {
                VisualStyles.ToolBarState state = VisualStyles.ToolBarState.Normal;
                if (button != null)
                {
                    if (!button.Enabled)
                    {
                        state = VisualStyles.ToolBarState.Disabled;

                    }
                    else if (dropDownButton)
                    {
                        if ((button.DropDownButtonPressed) || (button.ButtonPressed))
                            state = VisualStyles.ToolBarState.Pressed;
                        else
                            if ((button.DropDownButtonSelected) || (button.ButtonSelected))
                            state = VisualStyles.ToolBarState.Hot;

                    }
                    else
                    {

                        if (button.ButtonPressed)
                            state = VisualStyles.ToolBarState.Pressed;
                        else
                            if (button.ButtonSelected)
                            state = VisualStyles.ToolBarState.Hot;
                    }
                }
                return state;
            }
        }

    }
}
