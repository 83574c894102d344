/*
 * Manages how loaded models are placed and transformed on the print bed: it splits a multi-shell
 * model into separate objects, centers models, packs them automatically, makes copies, and scales
 * or rotates them through a modal transformation form. It also reloads models whose files changed
 * on disk and builds a project name from the loaded file names. Each edit records a memento in
 * Main.main.history, and multi-object edits are grouped into one compound step. Scale and rotate
 * store the model and its pre-dialog values in the shared fields stl, x, y, z, xPos, yPos and zPos
 * when the form opens. The FormClosed handler reads them back, so a dialog must be opened by these
 * handlers before it closes. Autoposition does nothing while autosizeFailed is set; only the land
 * and transform-close paths shown here clear it.
 */
using OpenTK;
using OpenTK.Graphics;
using RalriFen.model;
using RalriFen.Properties;
using RalriFen.view.utils;
using System;
using GenericUndoRedo;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.IO.Ports;
using System.Windows.Forms;

namespace RalriFen.view
{
    public partial class STLComposer : UserControl
    {
        /// <summary>
        /// Replaces the selected model with one object per shell returned by SplitSTLList. Each
        /// piece is centered on the bed and landed, and the removal and all additions go into a
        /// single SplitSTLMemento so one undo reverses the whole split.
        /// </summary>
        private void buttonLand_Click(object sender, EventArgs e)
        {
            STL tmp_stl = (STL)treeSTLObjects.SelectedNode.Tag;
            // Returns only when the node's Tag holds no model.
            if (tmp_stl == null) { return; }

            // Only models with more than one shell are split. A model with one shell or none gets
            // the warning in the else branch instead.
            if (tmp_stl.nShells > 1)
            {
                List<int> history_node_index = new List<int>();
                List<int> history_new_node_index = new List<int>();
                LidorSystems.IntegralUI.Lists.Collections.TreeListViewNodeCollection removed = 
                    new LidorSystems.IntegralUI.Lists.Collections.TreeListViewNodeCollection();
                LidorSystems.IntegralUI.Lists.Collections.TreeListViewNodeCollection added = 
                    new LidorSystems.IntegralUI.Lists.Collections.TreeListViewNodeCollection();

                // The index is captured while the node is still in the tree, so the memento can
                // put it back at the same position.
                history_node_index.Add  (tmp_stl.node.Index);
                removed.Add(tmp_stl.node);

                // The original is taken out of both cont.models and the tree before the pieces are
                // added, so it does not stay beside its own shells.
                cont.models.Remove(tmp_stl);
                treeSTLObjects.Nodes.Remove(tmp_stl.node);
                List<STL> new_stl_s = SplitSTLList(tmp_stl);
                foreach (STL new_stl in new_stl_s)
                {
                    // The target is the middle of the print area. For example, BedLeft 0 with
                    // PrintAreaWidth 200 gives x = 100, and BedFront 10 with PrintAreaDepth 180
                    // gives y = 100.
                    new_stl.Center(Main.printerSettings.BedLeft + Main.printerSettings.PrintAreaWidth / 2, Main.printerSettings.BedFront + Main.printerSettings.PrintAreaDepth / 2);
                    new_stl.Land();

                    // Pieces with no entries in list are skipped entirely: they get no node, no
                    // model entry and no history record.
                    if (new_stl.list.Count > 0)
                    {
                        LidorSystems.IntegralUI.Lists.TreeListViewNode new_node = AddSTLToTreeListView(new_stl);
                        new_node.ContextMenu = this.nodeContextMenu;
                        history_new_node_index.Add(new_node.Index);
                        added.Add(new_node);
                        cont.models.AddLast(new_stl);
                        // Selection moves to each added node in turn, so the last kept piece ends
                        // up selected.
                        treeSTLObjects.SelectedNode = new_node;
                        // Clearing the failure flag lets the Autoposition call below run for the
                        // new set of objects.
                        autosizeFailed = false;
                        updateSTLState(new_stl);
                    }
                }

                Main.main.history.Do(new SplitSTLMemento(removed, history_node_index, added, history_new_node_index));

                // With a single surviving piece the centered placement is kept, and packing runs
                // only when several nodes exist.
                if (treeSTLObjects.Nodes.Count > 1)
                {
                    Autoposition();
                }

                if (Main.main.threedview != null)
                {
                    Main.main.threedview.PrepareScreenShotView();
                }
            } else
            {
                MessageBox.Show(Trans.T("MB_MODEL_ONLY_ONE_SURFACE_ERROR"), Trans.T("MB_WARNING_CAPTION"),
                    MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }

        /// <summary>
        /// Moves the selected model to the middle of the print area.
        /// </summary>
        private void buttonCenter_Click(object sender, EventArgs e)
        {
            STL tmp_stl = (STL)treeSTLObjects.SelectedNode.Tag;
            // The memento is created before Center runs, so it holds the old position that undo
            // restores.
            Main.main.history.Do(new MoveSTLMemento(tmp_stl.node.Index, tmp_stl.Position));
            tmp_stl.Center(Main.printerSettings.BedLeft + Main.printerSettings.PrintAreaWidth / 2,
                           Main.printerSettings.BedFront + Main.printerSettings.PrintAreaDepth / 2);
            updateSTLState(tmp_stl);
            Main.main.threedview.UpdateChanges();
            if (Main.main.threedview != null)
            {
                Main.main.threedview.PrepareScreenShotView();
            }
        }
        /// <summary>
        /// Builds a name from the distinct model names in the tree, without extensions, joined by
        /// underscores. A name that appears more than once gets _xN. For example, cup.stl twice and
        /// lid.stl once give the parts _cup_x2 and _lid, in the dictionary's enumeration order.
        /// </summary>
        public string MakeTaskName()
        {
            string result = string.Empty;
            if (treeSTLObjects.Nodes.Count > 0)
            {
                // Maps each model's ToString text to how many tree nodes carry it.
                Dictionary <string, int> temp = new Dictionary<string, int>();
                foreach (LidorSystems.IntegralUI.Lists.TreeListViewNode tmp_treeNode in treeSTLObjects.Nodes)
                {
                    STL tmp_stl = (STL)tmp_treeNode.Tag;
                    string file_name = tmp_stl.ToString();

                    if(!temp.ContainsKey(file_name))
                    {
                        temp.Add(file_name, 0);
                    }
                    temp[file_name]++;
                }
                foreach (string key in temp.Keys)
                {
                    string name = key;
                    int counter = temp[key];

                    // Only a dot after the first character counts as an extension start, and text
                    // is cut from the last dot. So a.b.stl becomes a.b, while .stl or a name with
                    // no dot stays whole.
                    if (name.LastIndexOf('.') > 0)
                    {
                        name = name.Remove(name.LastIndexOf('.'), name.Length - name.LastIndexOf('.'));
                    }

                    if(counter > 1)
                    {
                        name += String.Format("_x{0}", counter);
                    }

                    result += "_" + name;
                }
            } else
            {
                // An empty tree returns the translated default project name and skips the
                // truncation below.
                return Trans.T("L_PROJECT_NAME");
            }
            // The cut to 110 characters includes the leading underscore, so after that underscore
            // is dropped the name is at most 109 characters.
            if(result.Length > 110)
            {
                result = result.Remove(110);
            }
            // Every part was added as "_" + name, so the first character is always an underscore
            // when nodes exist, and removing it leaves the joined name.
            return result.Remove(0, 1);
        }

        /// <summary>
        /// Refreshes the project name text box, Main.main.Title and Main.main.ModelName from
        /// MakeTaskName, but only while the user has not set a name of their own.
        /// </summary>
        public void SetAutoProjectName()
        {
            if (!Main.main.IsUserProjectName)
            {
                // The TextChanged handler is detached while the text is set in code, so this
                // assignment is not handled as a user edit. It is attached again right after.
                projectNameTextBox.TextChanged -= projectNameTextBox_TextChanged;
                projectNameTextBox.Text = Main.main.Title = Main.main.ModelName = MakeTaskName();
                projectNameTextBox.TextChanged += projectNameTextBox_TextChanged;
            }
        }

        /// <summary>
        /// Stores the printer type and the current screenshot in fields before starting the
        /// model_saver background worker. With an empty tree, only the printer type is stored and
        /// the worker is not started.
        /// </summary>
        public void SaveSTLToSlice(PrinterType printerType)
        {
            slicePrinterType = printerType;
            if (treeSTLObjects.Nodes.Count == 0) { return; }
            ModelView = screenShot.Image;
            
            model_saver.RunWorkerAsync();
        }

        /// <summary>
        /// Packs the bounding boxes of all models with RectPacker, letting it grow from 1x1 up to
        /// the print area. The packed block is then centered on the bed, and every model is moved
        /// into its slot as one undoable compound step.
        /// </summary>
        public void Autoposition()
        {
            // Once packing has failed, later calls do nothing until another path clears
            // autosizeFailed, for example landing or closing a transform dialog.
            if (autosizeFailed)
            {
                return;
            }

            RectPacker packer = new RectPacker(1,1);

            // This is a margin added on every side of each footprint, in bed units. A model 40.2
            // wide gets a packed width of 2*3 + ceil(40.2) = 47.
            int offset = 3;
            CoolFormPrinterSettings printerSettings = Main.printerSettings;
            float print_area_w = printerSettings.PrintAreaWidth;
            float print_area_h = printerSettings.PrintAreaDepth;
            float offset_x = printerSettings.BedLeft;
            float offset_y = printerSettings.BedFront;
            
            foreach ( LidorSystems.IntegralUI.Lists.TreeListViewNode child in treeSTLObjects.Nodes )
            {
                STL stl = (STL)child.Tag;
                int w = 2 * offset + (int)Math.Ceiling(stl.xMax - stl.xMin);
                int h = 2 * offset + (int)Math.Ceiling(stl.yMax - stl.yMin);

                // The print area is truncated to whole units for the packer. A model that does not
                // fit sets the flag, but the loop goes on, so every model is still offered to the
                // packer.
                if (!packer.addAtEmptySpotAutoGrow(new PackerRect(0, 0, w, h, stl), (int)print_area_w, (int)print_area_h))
                {
                    autosizeFailed = true;
                }
            }

            // On any failure the user is told and no model is moved, because the moves below
            // happen only after packing succeeds.
            if (autosizeFailed)
            {
                MessageBox.Show(global::RalriFen.model.Trans.T("MB_TOO_MUCH_OBJECTS_ON_BED"),
                    global::RalriFen.model.Trans.T("MB_ERROR_CAPTION"),
                    MessageBoxButtons.OK,
                    MessageBoxIcon.Stop);
                return;
            }

            // Centers the packed block in the print area. For example, an area 200 wide with a
            // packed width of 120 leaves 40 on each side.
            float centerOffsetX = (print_area_w - packer.w) / 2;
            float centerOffsetY = (print_area_h - packer.h) / 2;

            // All the MoveSTLMemento records between Begin and End form one undo step for the
            // whole arrangement.
            Main.main.history.BeginCompoundDo();
            
            foreach (PackerRect item in packer.vRects)
            {
                STL stl = (STL)item.obj;
                Main.main.history.Do(new MoveSTLMemento(stl.node.Index, stl.Position));
                // The slot's corner is offset by the bed origin, the centering shift and the
                // margin, so the model sits inside its padded rectangle.
                float newXPos = offset_x + centerOffsetX + item.x + offset;
                float newYPos = offset_y + centerOffsetY + item.y + offset;
                // The position is shifted by the gap between the model's current minimum and the
                // target, so the model's minimum corner lands on the target. For example, xMin 10
                // and target 55 add 45 to Position.x.
                stl.Position.x += newXPos - stl.xMin;
                stl.Position.y += newYPos - stl.yMin;
                // The bounding box is refreshed because xMin and yMin are stale after the position
                // changes.
                stl.UpdateBoundingBox();
            }
            Main.main.history.EndCompoundDo();
            
            // Each model's state display is refreshed only after all of them have moved.
            foreach (LidorSystems.IntegralUI.Lists.TreeListViewNode child in treeSTLObjects.Nodes)
            {
                updateSTLState((STL)child.Tag);
            }
            
            Main.main.threedview.UpdateChanges();
            
            if (Main.main.threedview != null)
            {
                Main.main.threedview.PrepareScreenShotView();
            }
        }

        private void buttonAutoplace_Click(object sender, EventArgs e)
        {
            this.Autoposition();
        }

        /// <summary>
        /// Runs when the transformation form closes and acts on its Style. Style 0 adds copies,
        /// Style 1 finishes a rotation and Style 2 finishes a scaling. Each branch re-enables the
        /// main form and refreshes the 3D view, and the shadow form is always closed at the end.
        /// </summary>
        void StlTransformationContainer_FormClosed(object sender, FormClosedEventArgs e)
        {
            STLTransformationContainer stc_frm = sender as STLTransformationContainer;
            switch (stc_frm.Style)
            {
                // Copies are added only when the dialog returned OK and asked for at least one
                // copy. Cancelling still re-enables the main form below.
                case 0:
                    {
                        if (stc_frm.DialogResult == DialogResult.OK)
                        {
                            int copies = Main.main.stcForm.GetCopies();
                            if (copies > 0)
                            {
                                List<STL> tmplist = new List<STL>();
                                STL tmp_stl = (STL)treeSTLObjects.SelectedNode.Tag;
                                // Each copy is made from the copy before it, so the copies form a
                                // chain that starts at the selected model.
                                for (int i = 0; i < copies; i++)
                                {
                                    STL nextSTL = tmp_stl.copySTL();
                                    tmp_stl = nextSTL;
                                    tmplist.Add(nextSTL);
                                }
                                // One AddSTLMemento per copy, recorded before the copy is added
                                // and grouped so that a single undo removes the whole batch.
                                Main.main.history.BeginCompoundDo();
                                foreach (STL item in tmplist)
                                {
                                    Main.main.history.Do(new AddSTLMemento());
                                    LidorSystems.IntegralUI.Lists.TreeListViewNode treenode = AddSTLToTreeListView(item);
                                    cont.models.AddLast(item);
                                    treeSTLObjects.SelectedNode = treenode;
                                }
                                Main.main.history.EndCompoundDo();
                                // GetAutoposition is nullable, and only an explicit true triggers
                                // packing. Null or false leaves the copies where copySTL placed
                                // them.
                                if (Main.main.stcForm.GetAutoposition().HasValue)
                                {
                                    if (Main.main.stcForm.GetAutoposition().Value)
                                    {
                                        this.Autoposition();
                                    }
                                }
                            }
                        }
                        // The main form is re-enabled on both OK and Cancel, since opening the
                        // dialog disabled it.
                        Main.main.EnableMainForm();
                        Main.main.threedview.UpdateChanges();
                        if (Main.main.threedview != null)
                        {
                            Main.main.threedview.PrepareScreenShotView();
                        }
                    }
                    break;
                // Completes a rotation, using the model and values stored in the shared fields by
                // rotate_button_Click.
                case 1:
                    {
                        // On Cancel, the rotation saved when the dialog opened is restored and the
                        // model is landed again.
                        if (stc_frm.DialogResult != DialogResult.OK)
                        {
                            stl.Rotation.x = x;
                            stl.Rotation.y = y;
                            stl.Rotation.z = z;
                            stl.Land();
                        }
                        else
                        {
                            // On OK, the memento holds the pre-dialog rotation and position and a
                            // new Matrix4 built from invTrans's rows, and the transformation is
                            // then saved on the model.
                            Main.main.history.Do(new RotationSTLMemento(stl.node.Index, new Coord3D(x, y, z), new Coord3D(xPos, yPos, zPos),
                                new Matrix4(stl.invTrans.Row0, stl.invTrans.Row1, stl.invTrans.Row2, stl.invTrans.Row3)));
                            stl.saveSTLtransformation();
                        }
                        // Clears the global transformation mode and re-arms autopositioning,
                        // because the model's footprint may have changed.
                        Main.Transformation = 0;
                        autosizeFailed = false;
                        // A lone model is simply re-centered, while several models are repacked so
                        // the changed footprint does not overlap others.
                        if (treeSTLObjects.Nodes.Count == 1)
                        {
                            stl.Center(Main.printerSettings.BedLeft + Main.printerSettings.PrintAreaWidth / 2, Main.printerSettings.BedFront + Main.printerSettings.PrintAreaDepth / 2);
                        }
                        else
                        {
                            Autoposition();
                        }
                        stl.ForceViewRegeneration();
                        updateSTLState(stl);
                        Main.main.EnableMainForm();
                        Main.main.threedview.UpdateChanges();
                        UpdateSTLDimensions();
                        if (Main.main.threedview != null)
                        {
                            Main.main.threedview.PrepareScreenShotView();
                        }
                    }
                    break;
                // Completes a scaling in the same way as rotation, but restores or records Scale
                // instead of Rotation.
                case 2:
                    {
                        if (stc_frm.DialogResult != DialogResult.OK)
                        {
                            stl.Scale.x = x;
                            stl.Scale.y = y;
                            stl.Scale.z = z;
                            stl.Land();
                        }
                        else
                        {
                            Main.main.history.Do(new ScaleSTLMemento(stl.node.Index, new Coord3D(x, y, z), new Coord3D(xPos, yPos, zPos),
                                new Matrix4(stl.invTrans.Row0, stl.invTrans.Row1, stl.invTrans.Row2, stl.invTrans.Row3)));
                            stl.saveSTLtransformation();
                        }
                        Main.Transformation = 0;
                        autosizeFailed = false;
                        if (treeSTLObjects.Nodes.Count == 1)
                        {
                            stl.Center(Main.printerSettings.BedLeft + Main.printerSettings.PrintAreaWidth / 2, Main.printerSettings.BedFront + Main.printerSettings.PrintAreaDepth / 2);
                        }
                        else
                        {
                            Autoposition();
                        }
                        stl.ForceViewRegeneration();
                        updateSTLState(stl);
                        Main.main.EnableMainForm();
                        Main.main.threedview.UpdateChanges();
                        UpdateSTLDimensions();
                        if (Main.main.threedview != null)
                        {
                            Main.main.threedview.PrepareScreenShotView();
                        }
                    }
                    break;
            }
            // Runs for every Style, closing the half-transparent shadow form created when the
            // dialog opened.
            Main.main.shadowForm.Close();
        }

        /// <summary>
        /// Opens the transformation form in copy mode just below up_panel, across the full client
        /// width and 467 high. A half-transparent shadow form covers the remaining area below it.
        /// The main form stays disabled until the FormClosed handler re-enables it.
        /// </summary>
        private void buttonCopyObjects_Click(object sender, EventArgs e)
        {
            Main.main.shadowForm = new STLSliceShadow();
            Main.main.shadowForm.Move += new EventHandler(this.StlForm_Move);
            Main.main.stcForm = new STLTransformationContainer(Main.main.shadowForm);
            Main.main.childForm = Main.main.stcForm;
            Main.main.stcForm.Move += new EventHandler(this.StlForm_Move);
            Main.main.stcForm.FormClosed += new FormClosedEventHandler(this.StlTransformationContainer_FormClosed);
            Main.main.stcForm.Location = new Point(Main.main.Location.X + Main.main.up_panel.Location.X, Main.main.Location.Y + Main.main.up_panel.Location.Y);
            Main.main.stcForm.Width = Main.main.DisplayRectangle.Width;
            // The shadow form is placed using this height, so the height must be set before the
            // shadow's location.
            Main.main.stcForm.Height = 467;
            Main.main.shadowForm.Location = new Point(Main.main.Location.X, Main.main.Location.Y + Main.main.up_panel.Location.Y + Main.main.stcForm.Height);
            Main.main.shadowForm.Width = Main.main.DisplayRectangle.Width;
            Main.main.shadowForm.Show(Main.main);
            Main.main.shadowForm.Opacity = 0.5;
            Main.main.shadowForm.BackgroundImageLayout = ImageLayout.Stretch;
            Main.main.shadowForm.BackgroundImage = Resources.test;
            // Whatever client height remains under the dialog goes to the shadow form, and 2 or
            // less becomes 0. For example, 900 - 60 - 467 = 373.
            int i = Main.main.DisplayRectangle.Height - Main.main.up_panel.Location.Y - Main.main.stcForm.Height;
            Main.main.shadowForm.Height = ((i <= 2) ? 0 : i);
            Main.main.stcForm.SetCopyMode();
            Main.main.stcForm.Show(Main.main);
            Main.main.DisableMainForm();
            Main.main.UpdateChildFormOffset();
            Main.main.BringToFront();
            Main.main.stcForm.Select();
        }

        /// <summary>
        /// Checks whether any reloadable model's file changed on disk and asks whether to reload.
        /// Yes clears the scene and reopens each reloadable file the recorded number of times. No
        /// resets the modified dates so the same change is not reported again.
        /// </summary>
        public void recheckChangedFiles()
        {
            // The flag blocks re-entry while this check runs, for example while the message box is
            // open, and it is cleared at the end.
            if (inRecheckFiles == true) { return; }
            inRecheckFiles = true;
            bool is_changed = false;
            foreach (LidorSystems.IntegralUI.Lists.TreeListViewNode child in this.treeSTLObjects.Nodes)
            {
                STL tmp_stl = (STL)child.Tag;
                // Only models marked can_reload trigger the question. The first such change found
                // is enough.
                if (tmp_stl.changedOnDisk() && tmp_stl.can_reload == true)
                {
                    is_changed = true;
                    break;
                }
            }
            if (is_changed)
            {
                // The question is asked only once, whatever the number of changed files.
                if (MessageBox.Show(Trans.T("MB_MODEL_CHANGED"), Trans.T("MB_QUESTION_CAPTION"),
                    MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                {
                    Dictionary<String, int> objects_map = new Dictionary<string, int>();
                    foreach (LidorSystems.IntegralUI.Lists.TreeListViewNode child in this.treeSTLObjects.Nodes)
                    {
                        STL tmp_stl = (STL)child.Tag;
                        if (tmp_stl.can_reload == true)
                        {
                            // The first model from a file counts as 1, and further models from the
                            // same file are counted only when the file name contains the model's
                            // name.
                            if (!objects_map.ContainsKey(tmp_stl.filename))
                            {
                                objects_map.Add(tmp_stl.filename, 1);
                            } else if(tmp_stl.filename.Contains(tmp_stl.name))
                            {
                                objects_map[tmp_stl.filename]++;
                            }
                        }
                        
                    }
                    // The tree and model list are emptied completely, so models with can_reload
                    // false are not in the reopened scene.
                    this.treeSTLObjects.Nodes.Clear();
                    this.cont.models.Clear();
                    foreach (KeyValuePair<string, int> item in objects_map)
                    {
                        // Each reloadable file is reopened once for every counted instance, so
                        // placement and transformations are those given by openAndAddObject.
                        for(int i = 0; i < item.Value; i++)
                            openAndAddObject(item.Key);
                    }
                    Main.main.threedview.UpdateChanges();
                } else
                {
                    // Declining resets the stored date of each changed model, including those that
                    // cannot reload.
                    foreach (LidorSystems.IntegralUI.Lists.TreeListViewNode child in this.treeSTLObjects.Nodes)
                    {
                        STL tmp_stl = (STL)child.Tag;
                        if (tmp_stl.changedOnDisk())
                        { 
                            tmp_stl.resetModifiedDate();
                        }

                    }
                }
            }
            inRecheckFiles = false;
        }
        
        /// <summary>
        /// Opens the transformation form in scale mode for the single selected model. The model's
        /// current scale and position are stored in the shared fields so the close handler can
        /// restore them on Cancel or record them in a memento on OK.
        /// </summary>
        private void scale_button_Click(object sender, EventArgs e)
        {
            if (this.treeSTLObjects.SelectedNode == null)
            {
                return;
            }

            // Every model's Selected flag is set so that only the clicked model is marked.
            stl = (STL)treeSTLObjects.SelectedNode.Tag;
            foreach (STL item in this.cont.models)
            {
                item.Selected = (item == stl);
            }

            // With more than one node selected, stl is cleared, nothing opens, and the shared
            // fields keep their earlier values.
            if (treeSTLObjects.SelectedNodes.Count > 1)
            {
                stl = null;
            }

            if (stl != null)
            {
                x = stl.Scale.x;
                y = stl.Scale.y;
                z = stl.Scale.z;
                xPos = stl.Position.x;
                yPos = stl.Position.y;
                zPos = stl.Position.z;
                Main.main.shadowForm = new STLSliceShadow();
                Main.main.shadowForm.Move += new EventHandler(StlForm_Move);
                Main.main.stcForm = new STLTransformationContainer(Main.main.shadowForm);
                Main.main.childForm = Main.main.stcForm;
                Main.main.stcForm.Move += new EventHandler(StlForm_Move);
                Main.main.stcForm.FormClosed += new FormClosedEventHandler(this.StlTransformationContainer_FormClosed);
                Main.main.stcForm.Location = new Point(Main.main.Location.X + Main.main.up_panel.Location.X, Main.main.Location.Y + Main.main.up_panel.Location.Y);
                Main.main.stcForm.Width = Main.main.DisplayRectangle.Width;
                Main.main.stcForm.Height = 467;
                Main.main.shadowForm.Location = new Point(Main.main.Location.X, Main.main.Location.Y + Main.main.up_panel.Location.Y + Main.main.stcForm.Height);
                Main.main.shadowForm.Width = Main.main.DisplayRectangle.Width;
                Main.main.shadowForm.Show(Main.main);
                Main.main.shadowForm.Opacity = 0.5;
                Main.main.shadowForm.BackgroundImageLayout = ImageLayout.Stretch;
                Main.main.shadowForm.BackgroundImage = Resources.test;
                int i = Main.main.DisplayRectangle.Height - Main.main.up_panel.Location.Y - Main.main.stcForm.Height;
                Main.main.shadowForm.Height = ((i <= 2) ? 0 : i);
                // The node count is passed along with the model, and the form's layout and
                // placement follow the same steps as the copy dialog.
                Main.main.stcForm.SetScaleMode(stl, this.treeSTLObjects.Nodes.Count);
                Main.main.stcForm.Show(Main.main);
                Main.main.DisableMainForm();
                Main.main.UpdateChildFormOffset();
                Main.main.BringToFront();
                Main.main.stcForm.Select();
            }
        }

        /// <summary>
        /// Same flow as scale_button_Click, but stores the current rotation in x, y and z and opens
        /// the form in rotate mode.
        /// </summary>
        private void rotate_button_Click(object sender, EventArgs e)
        {
            stl = (STL)treeSTLObjects.SelectedNode.Tag;

            foreach (STL item in this.cont.models)
            {
                item.Selected = (item == stl);
            }

            if (treeSTLObjects.SelectedNodes.Count > 1)
            {
                stl = null;
            }

            if (stl != null)
            {
                x = stl.Rotation.x;
                y = stl.Rotation.y;
                z = stl.Rotation.z;
                xPos = stl.Position.x;
                yPos = stl.Position.y;
                zPos = stl.Position.z;
                Main.main.shadowForm = new STLSliceShadow();
                Main.main.shadowForm.Move += new EventHandler(StlForm_Move);
                Main.main.stcForm = new STLTransformationContainer(Main.main.shadowForm);
                Main.main.childForm = Main.main.stcForm;
                Main.main.stcForm.Move += new EventHandler(StlForm_Move);
                Main.main.stcForm.FormClosed += new FormClosedEventHandler(this.StlTransformationContainer_FormClosed);
                Main.main.stcForm.Location = new Point(Main.main.Location.X + Main.main.up_panel.Location.X, Main.main.Location.Y + Main.main.up_panel.Location.Y);
                Main.main.stcForm.Width = Main.main.DisplayRectangle.Width;
                Main.main.stcForm.Height = 467;
                Main.main.shadowForm.Location = new Point(Main.main.Location.X, Main.main.Location.Y + Main.main.up_panel.Location.Y + Main.main.stcForm.Height);
                Main.main.shadowForm.Width = Main.main.DisplayRectangle.Width;
                Main.main.shadowForm.Show(Main.main);
                Main.main.shadowForm.Opacity = 0.5;
                Main.main.shadowForm.BackgroundImageLayout = ImageLayout.Stretch;
                Main.main.shadowForm.BackgroundImage = Resources.test;
                int i = Main.main.DisplayRectangle.Height - Main.main.up_panel.Location.Y - Main.main.stcForm.Height;
                Main.main.shadowForm.Height = ((i <= 2) ? 0 : i);
                Main.main.stcForm.SetRotateMode(stl, this.treeSTLObjects.Nodes.Count);
                Main.main.stcForm.Show(Main.main);
                Main.main.DisableMainForm();
                Main.main.UpdateChildFormOffset();
                Main.main.BringToFront();
                Main.main.stcForm.Select();
            }
        }


        /// <summary>
        /// Shows the highlighted background while the pointer is over the button, and the next
        /// handler restores the normal image when it leaves.
        /// </summary>
        private void scale_button_MouseEnter(object sender, EventArgs e)
        {
            (sender as Button).BackgroundImage = Resources.menu_button_select_50_49;
        }

        private void scale_button_MouseLeave(object sender, EventArgs e)
        {
            (sender as Button).BackgroundImage = Resources.menu_button_image_50_49;
        }

        /// <summary>
        /// Reuses the add-model handler and passes no sender or event arguments.
        /// </summary>
        private void button1_Click_1(object sender, EventArgs e)
        {
            buttonAddSTL_Click(null, null);
        }

        private void buttonSave_MouseEnter(object sender, EventArgs e)
        {
            (sender as Button).BackgroundImage = Resources.button_save_select;
        }

        private void buttonSave_MouseLeave(object sender, EventArgs e)
        {
            (sender as Button).BackgroundImage = Resources.button_save_image;
        }

        /// <summary>
        /// Keeps each model's selected volume and Selected flag in step with the tree selection.
        /// The dimension display and 3D view are refreshed only when something actually changed.
        /// </summary>
        private void treeSTLObjects_AfterSelect(object sender, LidorSystems.IntegralUI.ObjectEventArgs e)
        {
            if (treeSTLObjects.SelectedNode != null)
            {
                bool is_changed = false;

                STL tmp_stl = (STL)treeSTLObjects.SelectedNode.Tag;

                int prev_volume = tmp_stl.selected_volume;
                // Level 1 nodes are the volumes under a model. Their Tag is read as the model, and
                // the index maps to volumes starting at 1.
                if (treeSTLObjects.SelectedNode.Level == 1)
                {
                    tmp_stl.selected_volume = treeSTLObjects.SelectedNode.Index + 1; //index 0 reserved for outer
                                                                            //1 for first volume, 2 for second, etc...
                } else
                {
                    tmp_stl.selected_volume = 0;
                }
                

                // A change in model count since the last refresh also forces a redraw.
                // oldModelsCount is stored from the tree's node count and compared with
                // cont.models.Count.
                is_changed = (prev_volume != tmp_stl.selected_volume) || 
                             !(oldModelsCount == this.cont.models.Count);

                // Every model is visited and the loop does not stop early, so all Selected flags
                // are updated even after a change is found.
                foreach (STL item in this.cont.models)
                {
                    var temp = item.Selected;
                    item.Selected = item == tmp_stl;

                    is_changed = is_changed || !(temp == item.Selected);
                }
                
                if (is_changed)
                {
                    this.oldModelsCount = this.treeSTLObjects.Nodes.Count;

                    updateEnabled();

                    UpdateSTLDimensions();

                    Main.main.threedview.updateCuts = true;
                    Main.main.threedview.UpdateChanges();
                }
            }
        }

        /// <summary>
        /// Sets the extruder image indices shown for each model and its volumes. With one nozzle
        /// both columns use index 4. Otherwise left uses 0 and right uses 3.
        /// </summary>
        public void ChangeNodesAndSTL(bool isOneNozzle)
        {
            int leftIndex = 0;
            int rightIndex = 0;

            if (isOneNozzle)
            {
                leftIndex = 4;
                rightIndex = 4;
            } else
            {
                leftIndex = 0;
                rightIndex = 3;
            }

            // A node is changed only when its left or right column currently holds index 4, or
            // when one-nozzle mode applies to all nodes.
            foreach (LidorSystems.IntegralUI.Lists.TreeListViewNode child in this.treeSTLObjects.Nodes)
            {
                //if its a 2 color print
                if ((int)child.SubItems[1].Value == 4 || (int)child.SubItems[2].Value == 4 || isOneNozzle) {
                    STL stl = (STL)child.Tag;

                    // Sets extruder_map keys 0 through Count - 1 to 1, so every volume is assigned
                    // the same extruder.
                    for (int i = 0; i < stl.extruder_map.Values.Count; i++)
                    {
                        stl.extruder_map[i] = 1;
                    }

                    // Content holds the HTML the cell displays, and Value keeps the same index so
                    // the index-4 test above can read it on the next call.
                    child.SubItems[1].Content = String.Format("<div><table><tr height=\"48\" valign=\"center\"><td><img index=\"{0}\"></img></td></tr></table></div>", leftIndex);
                    child.SubItems[1].Value = leftIndex;

                    child.SubItems[2].Content = String.Format("<div><table><tr height=\"48\" valign=\"center\"><td><img index=\"{0}\"></img></td></tr></table></div>", rightIndex);
                    child.SubItems[2].Value = rightIndex;

                    foreach (LidorSystems.IntegralUI.Lists.TreeListViewNode subChild in child.Nodes)
                    {
                        subChild.SubItems[1].Content = String.Format("<div><table><tr height=\"48\" valign=\"center\"><td><img index=\"{0}\"></img></td></tr></table></div>", leftIndex);
                        subChild.SubItems[1].Value = leftIndex;

                        subChild.SubItems[2].Content = String.Format("<div><table><tr height=\"48\" valign=\"center\"><td><img index=\"{0}\"></img></td></tr></table></div>", rightIndex);
                        subChild.SubItems[2].Value = rightIndex;
                    }

                    // The 3D view is flagged and refreshed once for each changed node.
                    Main.main.threedview.updateCuts = true;
                    Main.main.threedview.UpdateChanges();
                }
            }
        }
    }
}
