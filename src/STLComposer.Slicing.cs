/*
 * Handles the composer's save and slicing buttons. saveModel_Click writes the selected tree node's
 * model through one of three save methods, chosen by the save dialog's filter, and warns first
 * when the target drive has less than 500 MB free. buttonSlice_Click refuses while a slicing job
 * is busy, warns about an unactivated printer, blocks when any top-level model is flagged as
 * outside, checks free space and then passes the printer type to SaveSTLToSlice. OpenSliceForm and
 * ShowSliceForm later show the slicing settings form over a half-transparent shadow form, and the
 * other handlers swap button images or briefly lock the cancel button.
 */
using System;
using System.Windows.Forms;
using Ionic.Zip;
using OpenTK;
using RalriFen;
using RalriFen.model;
using RalriFen.view.utils;
using LidorSystems.IntegralUI.Lists;
using System.IO;
using LidorSystems.IntegralUI;

namespace RalriFen.view
{
    public partial class STLComposer : UserControl
    {
        /// <summary>
        /// The node's tree level decides what index is passed to the save methods: 0 for a
        /// top-level node, or the child's position plus one for a level-1 node. A node at any
        /// deeper level returns without showing the dialog.
        /// </summary>
        private void saveModel_Click(object sender, EventArgs e) {
            TreeListViewNode selectedNode = this.treeSTLObjects.SelectedNode;
            STL model = (STL)selectedNode.Tag;
            // The dialog sets FilterIndex to the user's choice. The switches below map 1 to
            // saveComposition, 2 to saveAMFComposition and 3 to saveObjComposition, and any other
            // index writes nothing.
            saveSTL.FilterIndex = 0;

            if (selectedNode.Level == 0)
            {
                saveSTL.FileName = model.ToString();

                if (saveSTL.ShowDialog() == DialogResult.OK)
                {
                    String driveRoot = Path.GetPathRoot(saveSTL.FileName);
                    // 500 * 1024 * 1024 is 524,288,000 bytes. It is computed as an int, which it
                    // fits, and then widened to long.
                    long minFreeSpace = 500 * 1024 * 1024;
                    long freeOnDrive = Main.GetTotalFreeSpace(driveRoot);
                    if (freeOnDrive < minFreeSpace)
                    {
                        // Low space is only a warning. An explicit Yes runs the same format switch
                        // as the normal path below, while No or closing the box returns without
                        // writing.
                        if (MessageBox.Show(
                            Trans.T("MB_NO_FREE_SPACE_ON_DISK"),
                            Trans.T("MB_WARNING_CAPTION"),
                            MessageBoxButtons.YesNo,
                            MessageBoxIcon.Warning
                            ) != DialogResult.Yes)
                        {
                            return;
                        }
                        switch (saveSTL.FilterIndex)
                        {
                            case 2:
                                this.saveAMFComposition(saveSTL.FileName, (STL)selectedNode.Tag, 0);
                                break;
                            case 1:
                                this.saveComposition(saveSTL.FileName, (STL)selectedNode.Tag, 0);
                                break;
                            case 3:
                                this.saveObjComposition(saveSTL.FileName, (STL)selectedNode.Tag, 0);
                                break;
                        }
                        return;
                    }
                    switch (saveSTL.FilterIndex)
                    {
                        case 2:
                            this.saveAMFComposition(saveSTL.FileName, (STL)selectedNode.Tag, 0);
                            break;
                        case 1:
                            this.saveComposition(saveSTL.FileName, (STL)selectedNode.Tag, 0);
                            break;
                        case 3:
                            this.saveObjComposition(saveSTL.FileName, (STL)selectedNode.Tag, 0);
                            break;
                    }
                    return;
                }
                return;
            }
            if (selectedNode.Level == 1)
            {


                // When the parent has several children, the suggested name gets the 1-based child
                // number. For a model named "part.stl", the child at Index 1 becomes "part
                // (2).stl", which matches the index passed to the save methods. An only child
                // keeps the plain name.
                if (selectedNode.Parent.Nodes.Count > 1)
                {
                    saveSTL.FileName = Path.GetFileNameWithoutExtension(model.ToString()) + String.Format(" ({0})", selectedNode.Index + 1) + Path.GetExtension(model.ToString());
                }
                else
                {
                    saveSTL.FileName = model.ToString();
                }

                if (saveSTL.ShowDialog() == DialogResult.OK)
                {
                    String driveRoot = Path.GetPathRoot(saveSTL.FileName);
                    long minFreeSpace = 500 * 1024 * 1024;
                    long freeOnDrive = Main.GetTotalFreeSpace(driveRoot);
                    if (freeOnDrive < minFreeSpace)
                    {
                        if (MessageBox.Show(
                            Trans.T("MB_NO_FREE_SPACE_ON_DISK"),
                            Trans.T("MB_WARNING_CAPTION"),
                            MessageBoxButtons.YesNo,
                            MessageBoxIcon.Warning
                            ) != DialogResult.Yes)
                        {
                            return;
                        }
                        switch (saveSTL.FilterIndex)
                        {
                            case 2:
                                // selectedNode.Index + 1 is the same 1-based number used in the
                                // suggested file name.
                                this.saveAMFComposition(saveSTL.FileName, (STL)selectedNode.Tag, selectedNode.Index + 1);
                                break;
                            case 1:
                                this.saveComposition(saveSTL.FileName, (STL)selectedNode.Tag, selectedNode.Index + 1);
                                break;
                            case 3:
                                this.saveObjComposition(saveSTL.FileName, (STL)selectedNode.Tag, selectedNode.Index + 1);
                                break;
                        }
                        return;
                    }
                    switch (saveSTL.FilterIndex)
                    {
                        case 2:
                            this.saveAMFComposition(saveSTL.FileName, (STL)selectedNode.Tag, selectedNode.Index + 1);
                            break;
                        case 1:
                            this.saveComposition(saveSTL.FileName, (STL)selectedNode.Tag, selectedNode.Index + 1);
                            break;
                        case 3:
                            this.saveObjComposition(saveSTL.FileName, (STL)selectedNode.Tag, selectedNode.Index + 1);
                            break;

                    }
                    return;

                }
                return;
            }
            return;
        }


        /*************************СЛАЙСЕР**************************/

        private void buttonAddSTL_MouseEnter(object sender, EventArgs e) {
            (sender as Button).BackgroundImage = global::RalriFen.Properties.Resources.button_add_stl_select;
        }
        private void buttonAddSTL_MouseLeave(object sender, EventArgs e) {
            (sender as Button).BackgroundImage = global::RalriFen.Properties.Resources.button_add_stl_image;
        }

        /// <summary>
        /// Stopping goes through the static STLSliceClass_X_PRO.StopSlicing, so no reference to the
        /// running slice object is needed here.
        /// </summary>
        private void cancelButton_Click(object sender, EventArgs e) {
            STLSliceClass_X_PRO.StopSlicing();
        }
        private void cancelButton_MouseEnter(object sender, EventArgs e) {
            cancelButton.BackgroundImage = global::RalriFen.Properties.Resources.knopka_otmena_navedenie_319_51;
        }
        private void cancelButton_MouseLeave(object sender, EventArgs e) {
            cancelButton.BackgroundImage = global::RalriFen.Properties.Resources.кнопка_отмена_319_51;
        }

        /// <summary>
        /// Each time the cancel button becomes visible, it stays disabled until cancelButtonTimer
        /// first ticks. Clicks during that interval have no effect.
        /// </summary>
        private void cancelButton_VisibleChanged(object sender, EventArgs e) {
            if (cancelButton.Visible) {
                cancelButton.Enabled = false;
                cancelButtonTimer.Start();
            }
        }

        /// <summary>
        /// The timer stops itself on its first tick, so it re-enables the button only once per
        /// showing.
        /// </summary>
        private void cancelButtonTimer_Tick(object sender, EventArgs e) {
            cancelButtonTimer.Stop();
            cancelButton.Enabled = true;
        }

        /// <summary>
        /// Switches between the inactive and active images so the button's look follows its Enabled
        /// state.
        /// </summary>
        private void buttonSlice_EnabledChanged(object sender, EventArgs e) {
            if (!buttonSlice.Enabled) {
                buttonSlice.BackgroundImage = global::RalriFen.Properties.Resources._1_podgotovit_zadanie_neaktiv_319_51;
            } else {
                buttonSlice.BackgroundImage = global::RalriFen.Properties.Resources._2_podgotovit_zadanie_aktiv_319_51;
            }
        }

        private void buttonSlice_MouseEnter(object sender, EventArgs e) {
            buttonSlice.BackgroundImage = global::RalriFen.Properties.Resources._3_podgotovit_zadanie_navedenie_319_51;
        }
        private void buttonSlice_MouseLeave(object sender, EventArgs e) {
            buttonSlice.BackgroundImage = global::RalriFen.Properties.Resources._2_podgotovit_zadanie_aktiv_319_51;
        }

        /// <summary>
        /// The steps run in a fixed order: busy check, printer selection, activation warning,
        /// oversize check, disk-space check and finally SaveSTLToSlice. The busy check and the
        /// oversize check each return early.
        /// </summary>
        private void buttonSlice_Click(object sender, EventArgs e) {

            if (STLSliceClass_X_PRO.IsBusy()) {
                MessageBox.Show(Trans.T("MB_ALREADY_TASK_GEN"),
                    Trans.T("MB_ERROR_CAPTION"),
                    MessageBoxButtons.OK,
                    MessageBoxIcon.Error
                );
                return;
            }

            if (Main.main.printerTypeCombo.SelectedItem != null) {
                PrinterItem selectedPrinter = Main.main.printerTypeCombo.SelectedItem as PrinterItem;
                // An unactivated printer only triggers a warning and slicing continues. If
                // SelectedItem is not a PrinterItem, the as cast yields null.
                if (selectedPrinter.Activated != ActivateType.Activated) {
                    MessageBox.Show(
                        Trans.T("MB_PRINTER_NOT_ACTIVATED"),
                        Trans.T("MB_WARNING_CAPTION"),
                        MessageBoxButtons.OK,
                        MessageBoxIcon.Warning
                    );
                }

                //поиск модели, выходяющей за пределы области печати
                bool findToBigModel = false;
                // Only the top-level nodes are checked, with each Tag cast to STL. The first model
                // flagged outside ends the search and cancels slicing with an error.
                foreach (TreeListViewNode node in this.treeSTLObjects.Nodes) {
                    if (((STL)node.Tag).outside) {
                        findToBigModel = true;
                        break;
                    }
                }
                if (findToBigModel) {
                    MessageBox.Show(
                        Trans.T("MB_STL_WRONG_SIZE"),
                        Trans.T("MB_ERROR_CAPTION"),
                        MessageBoxButtons.OK,
                        MessageBoxIcon.Error
                    );
                    return;
                }

                //проверка на свободное место диске
                String driveRoot = Path.GetPathRoot(Main.main.stl1_filename);
                long minFreeSpace = 500 * 1024 * 1024;
                // Free space is measured on the drive of Main.main.stl1_filename, using the same
                // 500 MB threshold as saving.
                long freeOnDrive = Main.GetTotalFreeSpace(driveRoot);
                if (freeOnDrive < minFreeSpace) {
                    // Answering Yes proceeds despite low space, and any other answer cancels
                    // without slicing.
                    if (MessageBox.Show(
                            Trans.T("MB_NO_FREE_SPACE_ON_DISK"),
                            Trans.T("MB_WARNING_CAPTION"),
                            MessageBoxButtons.YesNo,
                            MessageBoxIcon.Warning
                        ) == DialogResult.Yes) {
                        
                        SaveSTLToSlice((Main.main.printerTypeCombo.SelectedItem as PrinterItem).Type);
                    }
                } else {
                    SaveSTLToSlice((Main.main.printerTypeCombo.SelectedItem as PrinterItem).Type);
                }
            } else {
                // This branch runs when no printer is selected in printerTypeCombo, and nothing is
                // sliced.
                MessageBox.Show(Trans.T("MB_NO_ACTIVATED_PRINTER"),
                    Trans.T("MB_ERROR_CAPTION"),
                    MessageBoxButtons.OK,
                    MessageBoxIcon.Error
                );
            }

        }

        /// <summary>
        /// Тип принтера, выбранный при нажатии "Подготовить задание" (SaveSTLToSlice).
        /// </summary>
        private PrinterType slicePrinterType;

        /// <summary>
        /// model_saver записал STL по соплам (прогресс 255): открывает панель настроек нарезки
        /// под верхней панелью окна, с тенью под ней.
        /// </summary>
        private void OpenSliceForm(STLInfo info) {
            // A null info shows no form. Otherwise a new STLSliceClass_X_PRO is built from info
            // and the main window's ModelName.
            if (info == null) return;
            ShowSliceForm(new STLSliceClass_X_PRO(info, Main.main.ModelName));
        }

        /// <summary>
        /// A new shadow form is created on every call and stored in Main.main.shadowForm. It is
        /// shown owned by the main window, sized to the main window's display width, and set to 0.5
        /// opacity with a stretched background image.
        /// </summary>
        private void ShowSliceForm(STLSliceClass_X_PRO sliceClass) {
            Main.main.shadowForm = new STLSliceShadow();
            Main.main.shadowForm.Width = Main.main.DisplayRectangle.Width;
            Main.main.shadowForm.Show(Main.main);
            Main.main.shadowForm.Opacity = 0.5;
            Main.main.shadowForm.BackgroundImageLayout = ImageLayout.Stretch;
            Main.main.shadowForm.BackgroundImage = global::RalriFen.Properties.Resources.test;
            // slicePrinterType is read here, so it must be set before the form opens.
            STLSlicerXPRO slicerForm = new STLSlicerXPRO(sliceClass, Main.main.shadowForm, slicePrinterType);
            // The position is in screen coordinates: the main window's location plus up_panel's
            // offset inside it. This places the slicer form over the top panel at the same width
            // as the shadow.
            slicerForm.Location = new System.Drawing.Point(Main.main.Location.X + Main.main.up_panel.Location.X, Main.main.Location.Y + Main.main.up_panel.Location.Y);
            slicerForm.Width = Main.main.DisplayRectangle.Width;
            // Closing the slicer always closes the shadow form created for it. A restart reuses
            // the same sliceClass instance, so its state carries over into the freshly built
            // shadow and slicer forms.
            slicerForm.FormClosed += (s, e) => {
                Main.main.shadowForm.Close();
                // Переключение базовых/расширенных настроек закрывает панель: открываем заново.
                if (slicerForm.NeedRestart) ShowSliceForm(sliceClass);
            };
            // The mode is set and Main.main.childForm is assigned before the form is shown, and
            // UpdateChildFormOffset is called after Show.
            slicerForm.SetSliceMode();
            Main.main.childForm = slicerForm;
            slicerForm.Show(Main.main);
            Main.main.UpdateChildFormOffset();
        }

        /// <summary>
        /// The designer's components container is disposed only on an explicit dispose, where
        /// disposing is true, and the base class then releases the control itself.
        /// </summary>
        protected override void Dispose(bool disposing) {
            if (disposing && components != null) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
