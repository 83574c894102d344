/*
 * Handles the model list of the composer control and exports the current composition to files.
 * Each loaded model is a tree node whose Tag is its STL object, and its shells become child rows
 * with two extruder-choice columns. Moves and removals are recorded as mementos in
 * Main.main.history, and a move refreshes the out-of-volume flag against the printer settings. The
 * save paths rebuild world-space triangles through each model's UpdateMatrix and TransformPoint,
 * then write binary STL, OBJ or zipped AMF. saveSTLforCura runs on a BackgroundWorker and splits
 * the triangles by extruder into two STL files, reporting progress as it goes.
 */
using System;
using System.Collections.Generic;
using System.IO;
using LidorSystems.IntegralUI;
using System.Windows.Forms;
using RalriFen.model;
using System.ServiceModel;
using LidorSystems.IntegralUI.Lists;
using RalriFen.view.utils;
using Ionic.Zip;
using OpenTK;
using System.ComponentModel;
using System.Xml;
using System.Text;

namespace RalriFen.view
{
    public partial class STLComposer : UserControl
    {
        /// <summary>
        /// Adds one child row per shell under the model's node and fills the two extruder columns
        /// from model.extruder_map, whose key i+1 belongs to shell i. Updates are suspended until
        /// every row is added, so the tree redraws once.
        /// </summary>
        public void AddShellsToNode(TreeListViewNode node, STL model)
        {
            treeSTLObjects.SuspendUpdate();
            TreeListViewNode tempNode;
            TreeListViewSubItem subItem;
            bool dsFlag = false;
            // The four Designer printer types put image 4 in both columns, whatever the map holds.
            // Those cells get no Tag text.
            if (((PrinterItem)Main.main.printerTypeCombo.SelectedItem).Type == PrinterType.Designer || ((PrinterItem)Main.main.printerTypeCombo.SelectedItem).Type == PrinterType.DesignerClassic || ((PrinterItem)Main.main.printerTypeCombo.SelectedItem).Type == PrinterType.DesignerX || ((PrinterItem)Main.main.printerTypeCombo.SelectedItem).Type == PrinterType.DesignerXL)
            { 
                dsFlag = true;
            }
            if (model.nShells > 0)
            {
                for (int i = 0; i < model.nShells; i++)
                {
                    tempNode = new TreeListViewNode();
                    tempNode.ContextMenu = nodeContextMenu;
                    // Each shell row carries the same STL as its parent in Tag, so handlers that
                    // read Tag get the model, not the shell.
                    tempNode.Tag = model;
                    for (int j = 0; j < 3; j++)
                    {
                        subItem = new TreeListViewSubItem();
                        switch (j)
                        {
                            case 0:
                                subItem.Text = Trans.T("L_MODELS_SURFACES") + " " + (i + 1);
                                break;
                            case 1:
                                // Column 1 shows image 0 when the shell maps to extruder 1 and
                                // image 1 when it maps to extruder 2. Any other map value leaves
                                // Content and Value unset.
                                if (dsFlag)
                                {
                                    subItem.Content = "<div><table><tr height=\"48\" valign=\"center\"><td><img index=\"4\"></img></td></tr></table></div>";
                                    subItem.Value = 4;
                                }
                                else
                                {
                                    subItem.Tag = "Объект будет напечатан первым (левым) соплом.";
                                    switch (model.extruder_map[i + 1])
                                    {
                                        case 1:
                                            subItem.Content = "<div><table><tr height=\"48\" valign=\"center\"><td><img index=\"0\"></img></td></tr></table></div>";
                                            subItem.Value = 0;
                                            break;
                                        case 2:
                                            subItem.Content = "<div><table><tr height=\"48\" valign=\"center\"><td><img index=\"1\"></img></td></tr></table></div>";
                                            subItem.Value = 1;
                                            break;
                                        default:
                                            break;
                                    }
                                }
                                break;
                            case 2:
                                // Column 2 mirrors column 1: image 3 for extruder 1 and image 2
                                // for extruder 2. So images 0 and 2 are what each column shows
                                // when its own extruder is the one chosen.
                                if (dsFlag)
                                {
                                    subItem.Content = "<div><table><tr height=\"48\" valign=\"center\"><td><img index=\"4\"></img></td></tr></table></div>";
                                    subItem.Value = 4;
                                }
                                else
                                {
                                    subItem.Tag = "Объект будет напечатан вторым (правым) соплом. Рекомендуется для растворимых и легоотделяемых поддержек.";
                                    switch (model.extruder_map[i + 1])
                                    {
                                        case 1:
                                            subItem.Content = "<div><table><tr height=\"48\" valign=\"center\"><td><img index=\"3\"></img></td></tr></table></div>";
                                            subItem.Value = 3;
                                            break;
                                        case 2:
                                            subItem.Content = "<div><table><tr height=\"48\" valign=\"center\"><td><img index=\"2\"></img></td></tr></table></div>";
                                            subItem.Value = 2;
                                            break;
                                        default:
                                            break;
                                    }
                                }
                                break;
                        }
                        tempNode.SubItems.Add(subItem);
                    }
                    node.Nodes.Add(tempNode);
                }

                // Compares map entry 1 with entries 1 to Count-1. At the first entry that differs,
                // the model counts as mixed and the loop stops. Example: with entries 1:1 and 2:2,
                // i=2 differs, so the parent row is updated once.
                for (int i = 1; i < model.extruder_map.Values.Count; i++)
                {
                    if (model.extruder_map[1] != model.extruder_map[i])
                    {
                        // A mixed model gets 3 in map slot 0. Its parent row then shows each
                        // column's chosen image (0 and 2) at the same time.
                        model.extruder_map[0] = 3;
                        node.SubItems[1].Value = 0;
                        node.SubItems[1].Content = "<div><table><tr height=\"48\" valign=\"center\"><td><img index=\"0\"></img></td></tr></table></div>";
                        node.SubItems[2].Value = 2;
                        node.SubItems[2].Content = "<div><table><tr height=\"48\" valign=\"center\"><td><img index=\"2\"></img></td></tr></table></div>";
                        break;
                    }
                }
            }
            treeSTLObjects.ResumeUpdate();
        }

        /// <summary>
        /// Starts an asynchronous load of one file through the model_loader worker, using the
        /// printer type selected at the moment of the call.
        /// </summary>
        public void openAndAddObject(string file)
        {
            // If no printer is in the combo, the method shows an error and loads nothing. This
            // also keeps the SelectedItem cast below from running on an empty list.
            if (Main.main.printerTypeCombo.Items.Count == 0)
            {
                MessageBox.Show(Trans.T("MB_NO_ACT_PRINTERS"), Trans.T("MB_ERROR_CAPTION"), MessageBoxButtons.OK, MessageBoxIcon.Stop);
                return;
            }
            // The worker cannot start a second run while busy. Pumping the message loop lets the
            // running load finish and raise its events, instead of freezing the UI while it waits.
            while (model_loader.IsBusy)
            {
                Application.DoEvents();
            }
            ModelLoadParams prms = new ModelLoadParams();
            prms.fileName = file;
            prms.printerType = ((PrinterItem)Main.main.printerTypeCombo.SelectedItem).Type;
            model_loader.RunWorkerAsync(prms);
        }

        /// <summary>
        /// Each file chosen in the dialog goes through Main.main.LoadGCodeOrSTL one at a time, in
        /// the order the dialog returns them.
        /// </summary>
        private void buttonAddSTL_Click(object sender, EventArgs e)
        {
            if (openFileSTL.ShowDialog() == DialogResult.OK)
            {
                foreach (string s in openFileSTL.FileNames)
                {
                    Main.main.LoadGCodeOrSTL(s, null);
                }
            }
        }

        /// <summary>
        /// Recomputes the model's bounding box and sets outside to true if any of its eight corners
        /// fails the printer volume test. It keeps the previous flag in oldOutside.
        /// </summary>
        public void updateSTLState(STL stl2)
        {
            CoolFormPrinterSettings cfps = Main.printerSettings;

            stl2.UpdateBoundingBox();
            stl2.oldOutside = stl2.outside;
            stl2.outside = false;
            // The eight tests are every min/max combination of x, y and z. A box from (0,0,0) to
            // (10,10,250) on a printer whose height ends below 250 fails the four zMax corners, so
            // outside becomes true.
            if (!cfps.PointInside(stl2.xMin, stl2.yMin, stl2.zMin)
             || !cfps.PointInside(stl2.xMax, stl2.yMin, stl2.zMin)
             || !cfps.PointInside(stl2.xMin, stl2.yMax, stl2.zMin)
             || !cfps.PointInside(stl2.xMax, stl2.yMax, stl2.zMin)
             || !cfps.PointInside(stl2.xMin, stl2.yMin, stl2.zMax)
             || !cfps.PointInside(stl2.xMax, stl2.yMin, stl2.zMax)
             || !cfps.PointInside(stl2.xMin, stl2.yMax, stl2.zMax)
             || !cfps.PointInside(stl2.xMax, stl2.yMax, stl2.zMax)) stl2.outside = true;
            // The view is regenerated only when the flag flips, not on every move inside or
            // outside the volume.
            if (stl2.oldOutside != stl2.outside) stl2.ForceViewRegeneration();
        }

        /// <summary>
        /// Shifts the selected tree model by dx, dy in the XY plane, rechecks its volume state and
        /// redraws the 3D view.
        /// </summary>
        private void objectMoved(float dx, float dy)
        {
            if (treeSTLObjects.SelectedNode == null) return;
            STL sel = (STL)treeSTLObjects.SelectedNode.Tag;
            if (sel == null) return;
            sel.Position.x += dx;
            sel.Position.y += dy;
            updateSTLState(sel);
            Main.main.threedview.UpdateChanges();
            // Only the first move after a selection pushes the memento, which objectSelected built
            // from the position before the move. Later moves with the same selection add no
            // history entries.
            if (canUseMoveHistory)
            {
                canUseMoveHistory = false;
                Main.main.history.Do(msm);
            }
        }

        /// <summary>
        /// Syncs the tree selection with a model picked in the 3D view. It then prepares one move
        /// memento for whatever node is now selected.
        /// </summary>
        private void objectSelected(ThreeDModel sel)
        {
            if (sel != null)
            {
                treeSTLObjects.SelectedNodes.Clear();
                treeSTLObjects.SelectedNode = ((STL)sel).node;
            }
            if (treeSTLObjects.SelectedNode != null)
            {
                // The memento holds the node's index and the model's Position at selection time.
                // canUseMoveHistory lets objectMoved push it once.
                msm = new MoveSTLMemento(((STL)treeSTLObjects.SelectedNode.Tag).node.Index, ((STL)treeSTLObjects.SelectedNode.Tag).Position);
                canUseMoveHistory = true;
            }
        }

        /// <summary>
        /// Removes every model from the tree and from cont.models as one compound undo step, then
        /// resets autosizing and refreshes the controls, dimensions and 3D view. It returns at once
        /// when the tree is empty.
        /// </summary>
        public void STLsClear()
        {
            if (treeSTLObjects.Nodes.Count == 0) return;
            // The models are copied out first, so the removal loop does not walk the node
            // collection it is shrinking.
            LinkedList<STL> l = new LinkedList<STL>();
            foreach (TreeListViewNode n in treeSTLObjects.Nodes)
            {
                l.AddLast((STL)n.Tag);
            }
            // Wrapping the removals in BeginCompoundDo and EndCompoundDo lets the history undo the
            // whole clear as one step.
            Main.main.history.BeginCompoundDo();
            foreach (STL stl2 in l)
            {
                TreeListViewNode tmp = stl2.node;
                // The index is looked up afresh for each model because earlier removals shift the
                // positions. The memento is recorded before RemoveAt, while the index still
                // matches the node.
                int ins = treeSTLObjects.Nodes.IndexOf(tmp);
                Main.main.history.Do(new RemoveSTLMemento(ins, tmp));
                cont.models.Remove(stl2);
                treeSTLObjects.Nodes.RemoveAt(ins);
            }
            Main.main.history.EndCompoundDo();
            l.Clear();
            autosizeFailed = false;
            updateEnabled();
            UpdateSTLDimensions();
            Main.main.threedview.UpdateChanges();
            if (Main.main.threedview != null)
            {
                Main.main.threedview.PrepareScreenShotView();
            }
        }

        /// <summary>
        /// Saves the whole composition in the format picked in the dialog. Filter 1 writes binary
        /// STL, 2 writes zipped AMF and 3 writes OBJ. Any other index writes nothing.
        /// </summary>
        private void buttonSave_Click(object sender, EventArgs e)
        {
            if (treeSTLObjects.Nodes.Count == 0) return;
            saveSTL.FileName = Main.main.ModelName;
            saveSTL.FilterIndex = 0;
            if (saveSTL.ShowDialog() == DialogResult.OK)
            {
                string rootPath = Path.GetPathRoot(saveSTL.FileName);
                // 500 * 1024 * 1024 = 524,288,000 bytes. With less free space on the target
                // drive's root, the save runs only if the user answers Yes to the warning.
                long minFreeSpace = 500L*1024*1024;
                long freeSpace = Main.GetTotalFreeSpace(rootPath);
                if (freeSpace < minFreeSpace)
                {
                    if (MessageBox.Show(Trans.T("MB_NO_FREE_SPACE_ON_DISK"), Trans.T("MB_WARNING_CAPTION"), MessageBoxButtons.YesNo, MessageBoxIcon.Warning) == DialogResult.Yes)
                    {
                        switch (saveSTL.FilterIndex)
                        {
                            case 2:
                                saveAMFComposition(saveSTL.FileName);
                                break;
                            case 3:
                                saveObjComposition(saveSTL.FileName);
                                break;
                            case 1:
                                saveComposition(saveSTL.FileName);
                                break;
                        }
                    }
                }
                else
                {
                    switch (saveSTL.FilterIndex)
                    {
                        case 2:
                            saveAMFComposition(saveSTL.FileName);
                            break;
                        case 1:
                            saveComposition(saveSTL.FileName);
                            break;
                        case 3:
                            saveObjComposition(saveSTL.FileName);
                            break;
                    }
                }
            }
        }

        /// <summary>
        /// Writes the transformed triangles as an OBJ text file. It can be limited to one model
        /// (stlToSave) and to one shell (surfaceIndex, where 0 means every shell).
        /// </summary>
        private void saveObjComposition(string fname, STL stlToSave = null, int surfaceIndex = 0)
        {
            if (treeSTLObjects.Nodes.Count == 0) return;
            List<STLTriangle> exr_arr = new List<STLTriangle>();
            foreach (TreeListViewNode node in treeSTLObjects.Nodes)
            {
                STL model = (STL)node.Tag;
                model.UpdateMatrix();
                if (stlToSave == null || stlToSave == model)
                {
                    foreach (STLTriangle triangle in model.list)
                    {
                        // Triangle shells are compared directly with surfaceIndex, so shells are
                        // numbered from 1 and 0 is free to mean no filter.
                        if (surfaceIndex == 0 || surfaceIndex == triangle.shell)
                        {
                            STLTriangle t2 = new STLTriangle();
                            t2.p1 = new Vector3();
                            t2.p2 = new Vector3();
                            t2.p3 = new Vector3();
                            // TransformPoint puts each vertex in world coordinates after
                            // UpdateMatrix, so the file holds the placed, rotated and scaled model
                            // rather than the raw mesh.
                            model.TransformPoint(ref triangle.p1, out t2.p1.X, out t2.p1.Y, out t2.p1.Z);
                            model.TransformPoint(ref triangle.p2, out t2.p2.X, out t2.p2.Y, out t2.p2.Z);
                            model.TransformPoint(ref triangle.p3, out t2.p3.X, out t2.p3.Y, out t2.p3.Z);
                            exr_arr.Add(t2);
                        }
                    }
                }
            }
            // Vertices equal under Vector3Eq are merged, so corners shared by neighbouring
            // triangles are written once.
            Dictionary<Vector3, int> dict = new Dictionary<Vector3, int>(new Vector3Eq());

            // OBJ vertex indices start at 1. Example: triangles (a,b,c) and (b,d,c) give a=1, b=2,
            // c=3, d=4 and the faces "f 1 2 3" and "f 2 4 3".
            int indx = 1;
            foreach (STLTriangle triangle in exr_arr)
            {
                if (!dict.ContainsKey(triangle.p1))
                {
                    dict.Add(triangle.p1, indx++);
                }
                if (!dict.ContainsKey(triangle.p2))
                {
                    dict.Add(triangle.p2, indx++);
                }
                if (!dict.ContainsKey(triangle.p3))
                {
                    dict.Add(triangle.p3, indx++);
                }
            }
            FileStream fs = File.Open(fname, FileMode.Create);
            TextWriter tw = new EnglishStreamWriter(fs);
            tw.WriteLine("# exported by RalriFen");
            // The v lines follow the dictionary's key order, and the f lines use the numbers given
            // at insertion. The output relies on these two orders matching.
            foreach (Vector3 v in dict.Keys)
            {
                tw.Write("v ");
                tw.Write(v.X);
                tw.Write(" ");
                tw.Write(v.Y);
                tw.Write(" ");
                tw.WriteLine(v.Z);
            }
            foreach (STLTriangle v in exr_arr)
            {
                tw.Write("f ");
                tw.Write(dict[v.p1]);
                tw.Write(" ");
                tw.Write(dict[v.p2]);
                tw.Write(" ");
                tw.Write(dict[v.p3]);
                tw.WriteLine();
            }
            tw.Close();
            fs.Close();
        }

        /// <summary>
        /// Writes the composition as AMF. Each tree node becomes one object, with one volume per
        /// shell and a materialid set to that shell's extruder number. The finished XML is then
        /// repacked as a zip archive under the same file name.
        /// </summary>
        private void saveAMFComposition(string fname, STL stlToSave = null, int surfaceIndex = 0)
        {
            XmlWriter writer = null;
            // An empty tree returns before the try block, so no file is created and nothing is
            // zipped.
            if (treeSTLObjects.Nodes.Count == 0) return;
            int oID = 0;
            try
            {
                writer = XmlWriter.Create(fname);
                writer.WriteStartElement("amf");
                writer.WriteAttributeString("unit", "millimeter");

                writer.WriteStartElement("metadata");
                writer.WriteAttributeString("type", "cad");
                writer.WriteString("Polygon for Designer");
                writer.WriteEndElement();

                foreach (TreeListViewNode node in treeSTLObjects.Nodes)
                {
                    Dictionary<int, List<STLTriangle>> exr_arr = new Dictionary<int, List<STLTriangle>>();
                    // The id advances for every node, including ones skipped by the stlToSave
                    // filter, so an object's id is its 1-based position in the tree.
                    oID++;
                    STL model = (STL)node.Tag;
                    model.UpdateMatrix();
                    if (stlToSave == null || stlToSave == model)
                    {
                        foreach (STLTriangle triangle in model.list)
                        {
                            if (surfaceIndex == 0 || surfaceIndex == triangle.shell)
                            {
                                STLTriangle t2 = new STLTriangle();
                                t2.p1 = new Vector3();
                                t2.p2 = new Vector3();
                                t2.p3 = new Vector3();
                                model.TransformPoint(ref triangle.p1, out t2.p1.X, out t2.p1.Y, out t2.p1.Z);
                                model.TransformPoint(ref triangle.p2, out t2.p2.X, out t2.p2.Y, out t2.p2.Z);
                                model.TransformPoint(ref triangle.p3, out t2.p3.X, out t2.p3.Y, out t2.p3.Z);
                                // Triangles are grouped by their source shell, but each copy's
                                // shell field holds the extruder number from extruder_map. That
                                // number later becomes the volume's materialid.
                                t2.shell = model.extruder_map[triangle.shell];
                                if (!exr_arr.ContainsKey(triangle.shell))
                                {
                                    List<STLTriangle> tmp1 = new List<STLTriangle>();
                                    tmp1.Add(t2);
                                    exr_arr.Add(triangle.shell, tmp1);
                                }
                                else
                                {
                                    exr_arr[triangle.shell].Add(t2);
                                }
                            }
                        }

                        Dictionary<Vector3, int> dict = new Dictionary<Vector3, int>(new Vector3Eq());

                        // AMF vertex indices start at 0 and restart for each object, because dict
                        // is rebuilt per model.
                        int indx = 0;
                        foreach (List<STLTriangle> surface in exr_arr.Values)
                        {
                            foreach (STLTriangle triangle in surface)
                            {
                                if (!dict.ContainsKey(triangle.p1))
                                {
                                    dict.Add(triangle.p1, indx++);
                                }
                                if (!dict.ContainsKey(triangle.p2))
                                {
                                    dict.Add(triangle.p2, indx++);
                                }
                                if (!dict.ContainsKey(triangle.p3))
                                {
                                    dict.Add(triangle.p3, indx++);
                                }
                            }
                        }
                        writer.WriteStartElement("object");
                        writer.WriteAttributeString("id", oID.ToString());

                        writer.WriteStartElement("metadata");
                        writer.WriteAttributeString("type", "name");
                        string nd = String.Empty;
                        // When a single shell of a multi-shell model is exported, its index goes
                        // before the extension. Example: "part.stl" with surfaceIndex 2 becomes
                        // "part (2).stl".
                        if (surfaceIndex == 0 || model.nShells == 1)
                        {
                            nd = model.ToString();
                        }
                        else
                        {
                            nd = Path.GetFileNameWithoutExtension(model.ToString()) + String.Format(" ({0})", surfaceIndex) + Path.GetExtension(model.ToString());
                        }
                        writer.WriteString(nd);
                        writer.WriteEndElement();

                        writer.WriteStartElement("mesh");

                        writer.WriteStartElement("vertices");
                        foreach (Vector3 v in dict.Keys)
                        {
                            writer.WriteStartElement("vertex");

                            writer.WriteStartElement("coordinates");
                            // Coordinates are formatted with Main.main.provider rather than the
                            // thread culture.
                            writer.WriteElementString("x", v.X.ToString(Main.main.provider));
                            writer.WriteElementString("y", v.Y.ToString(Main.main.provider));
                            writer.WriteElementString("z", v.Z.ToString(Main.main.provider));
                            writer.WriteEndElement();

                            writer.WriteEndElement();
                        }
                        writer.WriteEndElement();
                        // Each non-empty shell group becomes one volume that indexes into the
                        // object's shared vertex list.
                        foreach (List<STLTriangle> shell in exr_arr.Values)
                        {
                            if (shell.Count > 0)
                            {
                                writer.WriteStartElement("volume");
                                writer.WriteAttributeString("materialid", shell[0].shell.ToString());
                                foreach (STLTriangle triangle in shell)
                                {
                                    writer.WriteStartElement("triangle");
                                    writer.WriteElementString("v1", dict[triangle.p1].ToString());
                                    writer.WriteElementString("v2", dict[triangle.p2].ToString());
                                    writer.WriteElementString("v3", dict[triangle.p3].ToString());
                                    writer.WriteEndElement();
                                }
                                writer.WriteEndElement();
                            }
                        }

                        writer.WriteEndElement();
                        writer.WriteEndElement();
                    }
                }

                writer.WriteEndElement();

                writer.Flush();
                writer.Close();
            }
            finally
            {
                if(writer != null)
                    writer.Close();
                // The XML file is read back and saved over the same path as a zip archive with the
                // file at its root. Entry names are encoded as windows-1251.
                using (ZipFile zip = new ZipFile(Encoding.GetEncoding("windows-1251")))
                {
                    zip.AddFile(fname, String.Empty);
                    zip.Save(fname);
                }
            }
        }

        /// <summary>
        /// Writes the selected triangles as binary STL. The header is 80 bytes, followed by a
        /// 32-bit count and one 50-byte record per triangle. Unlike the OBJ and AMF writers, it
        /// calls UpdateMatrix only for the models it exports.
        /// </summary>
        private void saveComposition(string fname, STL stlToSave = null, int surfaceIndex = 0)
        {
            List<STLTriangle> exr_arr = new List<STLTriangle>();
            foreach (TreeListViewNode node in treeSTLObjects.Nodes)
            {
                STL model = (STL)node.Tag;
                if (stlToSave == null || stlToSave == model)
                {
                    model.UpdateMatrix();
                    foreach (STLTriangle triangle in model.list)
                    {
                        if (surfaceIndex==0 || surfaceIndex == triangle.shell)
                        {
                            STLTriangle t2 = new STLTriangle();
                            t2.p1 = new Vector3();
                            t2.p2 = new Vector3();
                            t2.p3 = new Vector3();
                            // A fresh normal is computed from the transformed corners, because the
                            // stored one can point the wrong way after rotation or mirroring.
                            t2.normal = new Vector3();
                            model.TransformPoint(ref triangle.p1, out t2.p1.X, out t2.p1.Y, out t2.p1.Z);
                            model.TransformPoint(ref triangle.p2, out t2.p2.X, out t2.p2.Y, out t2.p2.Z);
                            model.TransformPoint(ref triangle.p3, out t2.p3.X, out t2.p3.Y, out t2.p3.Z);
                            float nx, ny, nz, ax, ay, az;
                            ax = t2.p2.X - t2.p1.X;
                            ay = t2.p2.Y - t2.p1.Y;
                            az = t2.p2.Z - t2.p1.Z;
                            nx = t2.p3.X - t2.p1.X;
                            ny = t2.p3.Y - t2.p1.Y;
                            nz = t2.p3.Z - t2.p1.Z;
                            // The normal is the cross product (p2-p1) x (p3-p1). Example:
                            // p1=(0,0,0), p2=(1,0,0), p3=(0,1,0) gives a=(1,0,0) and n=(0,1,0), so
                            // the normal is (0,0,1).
                            t2.normal.X = ay * nz - az * ny;
                            t2.normal.Y = az * nx - ax * nz;
                            t2.normal.Z = ax * ny - ay * nx;
                            Vector3.Normalize(ref t2.normal, out t2.normal);
                            exr_arr.Add(t2);
                        }
                    }
                }
            }
            // Triangles are ordered with STLTriangleComparer before writing, so the record order
            // depends on that comparer and not on tree order.
            exr_arr.Sort(new STLTriangleComparer());
            BinaryWriter bw = null;
            FileStream fs;
            try
            {
                fs = File.Open(fname, FileMode.Create);
                bw = new BinaryWriter(fs);
                // Twenty 4-byte zero ints fill the 80-byte header.
                for (int i = 0; i < 20; i++)
                {
                    bw.Write(0);
                }
                // With no triangles the file holds only the header and a zero count, 84 bytes in
                // all.
                bw.Write(exr_arr.Count);
                for (int i = 0; i < exr_arr.Count; i++)
                {
                    STLTriangle tr = exr_arr[i];
                    bw.Write(tr.normal.X);
                    bw.Write(tr.normal.Y);
                    bw.Write(tr.normal.Z);
                    bw.Write(tr.p1.X);
                    bw.Write(tr.p1.Y);
                    bw.Write(tr.p1.Z);
                    bw.Write(tr.p2.X);
                    bw.Write(tr.p2.Y);
                    bw.Write(tr.p2.Z);
                    bw.Write(tr.p3.X);
                    bw.Write(tr.p3.Y);
                    bw.Write(tr.p3.Z);
                    // Each record ends with the 2-byte attribute field, written as zero, which
                    // brings it to 50 bytes.
                    bw.Write((short)0);
                }
            }
            finally
            {
                if(bw!=null)
                    bw.Close();
            }
            fs.Close();
        }

        /// <summary>
        /// Runs on a BackgroundWorker. It splits all triangles, in world coordinates, by extruder
        /// into Main.main.stl1_filename and stl2_filename. It reports 0 to 50 percent while
        /// transforming and 50 to 100 percent while writing, then hands an STLInfo with the
        /// extruder code and overall bounds back through progress 255.
        /// </summary>
        private void saveSTLforCura(BackgroundWorker bw)
        {
            STLInfo info = null;
            // Progress values 253 and 255 mark the start and the end of the job, and they carry a
            // status text and the result object instead of a percentage.
            bw.ReportProgress(253, Trans.T("INFO_FILE_NO_NAME_WRITING"));
            if (treeSTLObjects.Nodes.Count != 0)
            {
                // The bounds start at the opposite extremes, so the first vertex sets both the min
                // and the max on each axis.
                float xMax = Single.MinValue;
                float xMin = Single.MaxValue;
                float yMax = Single.MinValue;
                float yMin = Single.MaxValue;
                float zMax = Single.MinValue;
                float zMin = Single.MaxValue;
                HashSet<STLTriangle> stls1 = new HashSet<STLTriangle>();
                HashSet<STLTriangle> stls2 = new HashSet<STLTriangle>();
                int value = 0;
                int current = 0;
                int objsCountTotal = 0;
                foreach (TreeListViewNode node in treeSTLObjects.Nodes)
                {
                    STL model = (STL)node.Tag;
                    objsCountTotal += model.list.Count;
                }
                foreach (TreeListViewNode node in treeSTLObjects.Nodes)
                {
                    STL model = (STL)node.Tag;
                    model.UpdateMatrix();
                    foreach (STLTriangle triangle in model.list)
                    {
                        // The first half of the progress bar is current * 50 / total, rounded.
                        // Example: with 200 triangles, triangle 3 gives int(0.5 + 0.75) = 1, and a
                        // report goes out only when the value changes.
                        int newValue = (int)(0.5f + (++current) * 50f / objsCountTotal);
                        if (newValue != value)
                        {
                            bw.ReportProgress(newValue);
                            value = newValue;
                        }
                        STLTriangle t2 = new STLTriangle();
                        t2.p1 = new Vector3();
                        t2.p2 = new Vector3();
                        t2.p3 = new Vector3();
                        model.TransformPoint(ref triangle.p1, out t2.p1.X, out t2.p1.Y, out t2.p1.Z);
                        model.TransformPoint(ref triangle.p2, out t2.p2.X, out t2.p2.Y, out t2.p2.Z);
                        model.TransformPoint(ref triangle.p3, out t2.p3.X, out t2.p3.Y, out t2.p3.Z);
                        // Triangles mapped to any extruder other than 1 or 2 go into neither file,
                        // yet their vertices still count toward the bounds below.
                        t2.shell = model.extruder_map[triangle.shell];
                        if (t2.shell == 1)
                        {
                            stls1.Add(t2);
                        }
                        else if (t2.shell == 2)
                        {
                            stls2.Add(t2);
                        }
                        // All three corners of each triangle, including any dropped by the
                        // extruder check, widen the overall bounding box sent back in STLInfo.
                        for (int i = 0; i < 3; i++)
                        {
                            float x, y, z;
                            switch (i)
                            {
                                case 0:
                                    x = t2.p1.X;
                                    y = t2.p1.Y;
                                    z = t2.p1.Z;
                                    break;
                                case 1:
                                    x = t2.p2.X;
                                    y = t2.p2.Y;
                                    z = t2.p2.Z;
                                    break;
                                case 2:
                                    x = t2.p3.X;
                                    y = t2.p3.Y;
                                    z = t2.p3.Z;
                                    break;
                                default:
                                    x = y = z = 0;
                                    break;
                            }
                            xMin = Math.Min(xMin, x);
                            xMax = Math.Max(xMax, x);
                            yMin = Math.Min(yMin, y);
                            yMax = Math.Max(yMax, y);
                            zMin = Math.Min(zMin, z);
                            zMax = Math.Max(zMax, z);
                        }
                    }
                }
                // Bit 1 means extruder 1 has triangles and bit 2 means extruder 2 has them. Both
                // give 3, and none gives 0.
                int extruderCode = 0;
                if (stls1.Count > 0) extruderCode |= 1;
                if (stls2.Count > 0) extruderCode |= 2;
                info = new STLInfo(extruderCode, xMax, xMin, yMax, yMin, zMax, zMin);

                // The counter restarts so the second half of the bar runs across both files
                // together. After stls1 it has reached 50 + stls1 share, and it ends at 100 after
                // stls2.
                current = 0;
                string fname = "";
                if (stls1.Count > 0)
                {
                    fname = Main.main.stl1_filename;
                    FileStream fs = File.Open(fname, FileMode.Create);
                    BinaryWriter bw1 = new BinaryWriter(fs);
                    for (int i = 0; i < 20; i++)
                    {
                        bw1.Write(0);
                    }
                    bw1.Write(stls1.Count);
                    foreach (STLTriangle tr in stls1)
                    {
                        // Normals are not computed in this method, so each record carries whatever
                        // normal the new STLTriangle was created with.
                        int newValue = 50 + (int)(0.5f + (++current) * 50f / (stls1.Count + stls2.Count));
                        if (newValue != value)
                        {
                            bw.ReportProgress(newValue);
                            value = newValue;
                        }
                        bw1.Write(tr.normal.X);
                        bw1.Write(tr.normal.Y);
                        bw1.Write(tr.normal.Z);
                        bw1.Write(tr.p1.X);
                        bw1.Write(tr.p1.Y);
                        bw1.Write(tr.p1.Z);
                        bw1.Write(tr.p2.X);
                        bw1.Write(tr.p2.Y);
                        bw1.Write(tr.p2.Z);
                        bw1.Write(tr.p3.X);
                        bw1.Write(tr.p3.Y);
                        bw1.Write(tr.p3.Z);
                        bw1.Write((short)0);
                    }
                    bw1.Close();
                    fs.Close();
                }
                if (stls2.Count > 0)
                {
                    fname = Main.main.stl2_filename;
                    FileStream fs = File.Open(fname, FileMode.Create);
                    BinaryWriter bw2 = new BinaryWriter(fs);
                    for (int i = 0; i < 20; i++)
                    {
                        bw2.Write(0);
                    }
                    bw2.Write(stls2.Count);
                    foreach (STLTriangle tr in stls2)
                    {
                        int newValue = 50 + (int)(0.5f + (++current) * 50f / (stls1.Count + stls2.Count));
                        if (newValue != value)
                        {
                            bw.ReportProgress(newValue);
                            value = newValue;
                        }
                        bw2.Write(tr.normal.X);
                        bw2.Write(tr.normal.Y);
                        bw2.Write(tr.normal.Z);
                        bw2.Write(tr.p1.X);
                        bw2.Write(tr.p1.Y);
                        bw2.Write(tr.p1.Z);
                        bw2.Write(tr.p2.X);
                        bw2.Write(tr.p2.Y);
                        bw2.Write(tr.p2.Z);
                        bw2.Write(tr.p3.X);
                        bw2.Write(tr.p3.Y);
                        bw2.Write(tr.p3.Z);
                        bw2.Write((short)0);
                    }
                    bw2.Close();
                    fs.Close();
                }
            }
            // info stays null when the tree is empty, so the final report then carries no result.
            bw.ReportProgress(255, info);
            return;
        }
    }
}
