/*
 * Loads AMF models, plain or packed in a zip archive, into STL triangle lists on a
 * BackgroundWorker. It also drives the model tree, where the user assigns whole models or single
 * volumes to nozzles, deletes models and sees tooltips. Import results travel only through
 * ReportProgress: status texts, per-volume percentages and finally the list of models. Every STL
 * carries extruder_map, whose key 0 sums up the whole model (3 meaning mixed) and whose keys
 * 1..nShells hold each volume's extruder; the loader, SplitSTLList and the tree click handler all
 * keep that layout. Hover state is shared through imageSubItem, selectedSubItem, tt and mainTimer,
 * which MouseMove arms and mainTimer_Tick consumes.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using RalriFen.view.utils;
using RalriFen.model;
using OpenTK;
using System.IO;
using System.Globalization;
using System.Xml;
using GenericUndoRedo;
using System.Text.RegularExpressions;
using System.Security.Cryptography;
using LidorSystems.IntegralUI.Lists;
using Ionic.Zip;
using System.IO.Compression;
using ZipFile = Ionic.Zip.ZipFile;

namespace RalriFen.view
{
    public partial class STLComposer : UserControl
    {
        /// <summary>
        /// Importing AMF model set into 3DView
        /// </summary>
        /// <param name="filename">AMF file name</param>
        /// <param name="pt">Target printer</param>
        /// <param name="bw">Background worker progressing</param>
        public void importAMF_list(String filename, PrinterType pt, BackgroundWorker bw)
        {
            // ret stays null unless the object list is reached; whatever it holds when the method
            // ends, including objects finished before a failure, is sent with the final progress
            // report.
            List<STL> ret = null;
            XmlDocument doc = null;
            float scalecoef = 1.0f; //1.0f - миллиметры, 1000.0f - метры
            // unpacked stays true only when the input opened as a zip archive, and it decides
            // whether the extracted copy is deleted at the end.
            bool unpacked = true;
            // f_in keeps the path the user chose, because filename is redirected to the extracted
            // copy; model names and timestamps come from f_in.
            String f_in = filename;

           
            try {
                // A file that is not a zip archive makes this constructor throw ZipException, and
                // the input is then read directly as XML. Entry names are decoded with code page
                // 1251.
                using (ZipFile zip = new ZipFile(filename, System.Text.Encoding.GetEncoding(1251)))
                {
                    bw.ReportProgress(253, Trans.T("INFO_FILE_UNZIP"));
                    String AMFFile = String.Empty;                    
                    // Extraction progress reaches the UI progress bar through zip_ExtractProgress.
                    zip.ExtractProgress += new EventHandler<ExtractProgressEventArgs>(zip_ExtractProgress);
                    foreach (ZipEntry e in zip)
                    {
                        // An entry whose name leads out of the temp folder is not unpacked
                        if (!Path.GetFullPath(Path.Combine(Path.GetTempPath(), e.FileName.Replace('\\', '/'))).StartsWith(Path.GetFullPath(Path.GetTempPath())))
                            continue;
                        // AMFFile ends up naming the last entry extracted, so only that entry is
                        // loaded when the archive holds several.
                        AMFFile = e.FileName;
                        // Files of the same name already in the temp folder are replaced without
                        // asking.
                        e.Extract(Path.GetTempPath(), ExtractExistingFileAction.OverwriteSilently);
                                               
                    }                    
                    
                    // GetTempPath ends with a directory separator, so plain concatenation forms
                    // the extracted file's path.
                    filename = Path.GetTempPath() + AMFFile;
                }
            }
            catch (ZipException)
            {
                unpacked = false;
            }
           
            try
            {                
                bw.ReportProgress(252, Trans.T("INFO_FILE_PREPARE"));
                doc = new XmlDocument();
                // With no resolver, the loader does not fetch external DTDs or entities referenced
                // by the document.
                doc.XmlResolver = null;
                doc.Load(filename);

                bw.ReportProgress(253, Trans.T("INFO_FILE_LOADING"));
                // A document without an amf root leaves root null; the attribute access then
                // throws and the outer catch reports a load error.
                XmlNode root = doc.SelectSingleNode("/amf");
                // Coordinates are converted to millimetres, and the unit is compared in lower
                // case, so Meter also matches. An absent or unrecognised unit keeps the factor 1.
                // For example, unit inch gives 25.4, so a coordinate of 2 becomes 50.8.
                if (root.Attributes["unit"] != null)
                {
                    if (root.Attributes["unit"].InnerText.ToLower() == "meter")
                    {
                        scalecoef = 1000.0f;
                    }
                    if (root.Attributes["unit"].InnerText.ToLower() == "millimeter")
                    {
                        scalecoef = 1.0f;
                    }
                    if (root.Attributes["unit"].InnerText.ToLower() == "micrometer")
                    {
                        scalecoef = 0.001f;
                    }
                    if (root.Attributes["unit"].InnerText.ToLower() == "feet")
                    {
                        scalecoef = 304.8f;
                    }
                    if (root.Attributes["unit"].InnerText.ToLower() == "inch")
                    {
                        scalecoef = 25.4f;
                    }
                }
                
                XmlNodeList objectNodes = doc.SelectNodes("/amf/object");
                if (objectNodes != null)
                {
                    // previousProgress lives across all volumes, so a percentage equal to the last
                    // one sent is not reported again.
                    int previousProgress = 0;
                    int k = 0;
                    ret = new List<STL>();
                    // objectNumber counts objects in document order from 1 and only feeds the
                    // fallback name.
                    int objectNumber = 0;
                    // Each object
                    foreach (XmlNode objectNode in objectNodes)
                    {
                        // Vertices come from every coordinates element under the object, in
                        // document order, and the triangle indices v1..v3 address this list from
                        // 0.
                        XmlNodeList coordinateNodes = objectNode.SelectNodes(".//coordinates");
                        XmlNodeList volumeNodes = objectNode.SelectNodes(".//volume");

                        if (volumeNodes != null)
                        {
                            objectNumber++;
                            STL stl = new STL();
                            stl.list = new List<STLTriangle>();
                            stl.filename = f_in;

                            // Only the first metadata child is examined, and it sets the name only
                            // when its type attribute is name.
                            XmlNode metaNode = objectNode.SelectSingleNode("./metadata");
                            if (metaNode != null)
                            {
                                XmlAttribute typeAttrib = metaNode.Attributes["type"];
                                if (typeAttrib != null)
                                {
                                    if (typeAttrib.Value == "name")
                                    {
                                        stl.name = metaNode.InnerText;
                                    }
                                }
                            }

                            // Если имя в amf не указано, берем из файла
                            if (stl.name == string.Empty || stl.name == "Unknown")
                            {
                                // With several objects, the object number goes before the last
                                // dot: for part.amf and the second object the name becomes
                                // part2.amf.
                                FileInfo fileInfo = new FileInfo(f_in);
                                if (objectNodes.Count > 1)
                                {
                                    stl.name = fileInfo.Name.Insert(fileInfo.Name.LastIndexOf("."), objectNumber.ToString());
                                }
                                else
                                {
                                    stl.name = fileInfo.Name;
                                }
                            }

                            // The timestamp comes from the user's file rather than from the temp
                            // copy, since filename was set to f_in.
                            stl.lastModified = File.GetLastWriteTime(stl.filename).Ticks;
                            // Each volume becomes one shell, numbered from 1 in document order.
                            stl.nShells = volumeNodes.Count;
                            // nextId is the object-level default. Only 1 and 2 are accepted;
                            // anything else, including an unparsable value that TryParse turns
                            // into 0, falls back to 1.
                            int nextId = -1;
                            if (objectNode.NodeType == XmlNodeType.Element)
                            {
                                XmlAttribute materialid = ((XmlElement)objectNode).Attributes["materialid"];
                                if (materialid != null)
                                {
                                    int idVal = 0;
                                    int.TryParse(materialid.Value, out idVal);
                                    if (idVal > 0 && idVal < 3) // AMF format postulates nonnegative material IDs 
                                        nextId = idVal;
                                }
                            }
                            // The map gets keys 0 through nShells, one more than the volume count,
                            // with key 0 as the model-wide entry. For two volumes and object
                            // materialid 2 it starts as {0:2, 1:2, 2:2}.
                            stl.extruder_map = new Dictionary<int, int>();
                            for (int i = 0; i <= stl.nShells; ++i) 
                            {
                                if (nextId > 0)
                                    stl.extruder_map.Add(i, nextId);
                                else
                                    stl.extruder_map.Add(i, 1); // Deliver default result
                            }

                            int shellIndex = 0;

                            foreach (XmlNode volumeNode in volumeNodes)
                            {
                                // shellIndex is incremented first so volumes are numbered from 1,
                                // matching the map keys and the triangle shell numbers.
                                ++shellIndex;
                                if (volumeNode.NodeType == XmlNodeType.Element)
                                {
                                    // A volume's own materialid of 1 or 2 overrides the object
                                    // default for that shell only.
                                    XmlAttribute materialid = ((XmlElement)volumeNode).Attributes["materialid"];
                                    if (materialid != null)
                                    {
                                        int idVal = 0;
                                        int.TryParse(materialid.Value, out idVal);
                                        if (idVal > 0 && idVal < 3) // AMF format postulates nonnegative material IDs
                                            stl.extruder_map[shellIndex] = idVal;
                                    }
                                }

                                XmlNodeList facets_list = volumeNode.SelectNodes(".//triangle");
                                if ((coordinateNodes != null) && (facets_list != null)) // Load 3D coordinates and check for errors
                                {
                                    // Progress restarts at zero for every volume, so the bar shows
                                    // per-volume rather than whole-file progress.
                                    bw.ReportProgress(0);
                                    k = 0;

                                    foreach (XmlNode triangleNode in facets_list)
                                    {
                                        // This is the rounded percentage of triangles done in this
                                        // volume: the 1st of 3 gives (int)(0.5 + 33.3) = 33, and
                                        // the 3rd gives 100.
                                        int progress = (int)(0.5f + (++k) * 100.0f / facets_list.Count);
                                        if (progress != previousProgress)
                                        {
                                            bw.ReportProgress(progress);
                                            previousProgress = progress;
                                        }
                                        STLTriangle t1 = new STLTriangle();
                                        // A missing v1, v2 or v3 child, or a non-integer index,
                                        // throws and ends the whole import through the outer
                                        // catch.
                                        int[] indices = { int.Parse(triangleNode["v1"].InnerText), int.Parse(triangleNode["v2"].InnerText), int.Parse(triangleNode["v3"].InnerText) };
                                        Vector3[] verticesArray = new Vector3[3];
                                        for (int i = 0; i < 3; ++i)
                                        {
                                            // Numbers are read with GCode.format rather than the
                                            // current culture.
                                            float vtx_x = float.Parse(coordinateNodes[indices[i]]["x"].InnerText, NumberStyles.Float, GCode.format);
                                            float vtx_y = float.Parse(coordinateNodes[indices[i]]["y"].InnerText, NumberStyles.Float, GCode.format);
                                            float vtx_z = float.Parse(coordinateNodes[indices[i]]["z"].InnerText, NumberStyles.Float, GCode.format);
                                            // Values are rounded to 8 decimals before scaling.
                                            verticesArray[i] = new Vector3((float)Math.Round(vtx_x, 8), (float)Math.Round(vtx_y, 8), (float)Math.Round(vtx_z, 8));
                                        }

                                        t1.p1 = verticesArray[0];
                                        t1.p2 = verticesArray[1];
                                        t1.p3 = verticesArray[2];
                                        // Scaling happens before the normal is recomputed, so the
                                        // normal is derived from the final vertex positions.
                                        VScale(ref t1.p1, scalecoef);
                                        VScale(ref t1.p2, scalecoef);
                                        VScale(ref t1.p3, scalecoef);

                                        // Each triangle is tagged with its 1-based shell, which
                                        // SplitSTLList uses to regroup triangles.
                                        t1.shell = shellIndex;

                                        RecomputeNormal(ref t1);

                                        stl.list.Add(t1);
                                    }
                                }
                            }
                            // Key 0 is rebuilt after all volumes are read: it takes volume 1's
                            // extruder, or 3 when any volume differs. For {1:1, 2:2} the loop
                            // finds the mismatch at i = 2 and sets key 0 to 3. An object without
                            // volumes has no key 1, so this lookup throws and the import is
                            // reported as failed.
                            stl.extruder_map[0] = stl.extruder_map[1];
                            // Values.Count equals nShells + 1, so i runs over exactly the volume
                            // keys 1..nShells.
                            for (int i = 1; i < stl.extruder_map.Values.Count; ++i)
                            {
                                if (stl.extruder_map[1] != stl.extruder_map[i]) // not all volumes prefer the same material
                                {
                                    stl.extruder_map[0] = 3;
                                    break;
                                }
                            }

                            // For these printer types every entry, key 0 included, is forced to 1,
                            // which also clears a mixed marker of 3.
                            if (pt == PrinterType.Designer || pt == PrinterType.DesignerX || pt == PrinterType.DesignerXL || pt == PrinterType.DesignerClassic)
                            {
                                for (int i = 0; i < stl.extruder_map.Values.Count; ++i)
                                {
                                    stl.extruder_map[i] = 1;
                                }
                            }
                            ret.Add(stl);
                        }
                    }
                }
            }
            catch (Exception) 
            {
                // Any parse or XML failure only produces this error report; ret may still hold
                // objects completed earlier and is sent below.
                bw.ReportProgress(254, Trans.T("MB_MODEL_LOAD_ERROR"));                
            }
            // Only the extracted temp copy is deleted. When the input was not an archive, filename
            // still names the user's file and is left alone.
            if (unpacked)
            {
                if (File.Exists(filename))
                {
                    File.Delete(filename);
                }
            }
            // Code 255 carries the result list and is sent whether loading succeeded or not, so
            // the value may be null.
            bw.ReportProgress(255, ret);
        }

        /// <summary>
        /// Preparing unzipping process
        /// </summary>
        /// <param name="e">Extracting Progress</param>
        private void StepEntryProgress(ExtractProgressEventArgs e)
        {
            // When called off the UI thread, the handler re-invokes itself on the main form's
            // thread before touching controls.
            if (Main.main.InvokeRequired)
            {
                Main.main.Invoke(new ExtractEntryProgressEventHandler(StepEntryProgress),
                                new object[] { e });
            }
            else
            {                
                // This is the rounded percentage of the current entry's bytes written: 512 of 2048
                // bytes gives (int)(0.5 + 25) = 25.
                Main.main.animatedPP.SetInfoProgress((int)(0.5f + 100.0f * e.BytesTransferred / e.TotalBytesToTransfer), ProgressID.MODEL_FILE_READ, null);                
            }
        }

        /// <summary>
        /// Progress for unzipping
        /// </summary>        
        private void zip_ExtractProgress(object sender, ExtractProgressEventArgs e)
        {
            // Only byte-written events move the bar; other extraction events are ignored.
            if (e.EventType == ZipProgressEventType.Extracting_EntryBytesWritten)
            {
                StepEntryProgress(e);
            }
        }


        /// <summary>
        /// Creates new STL object per STX group
        /// </summary>
        /// <param name="model">Original model to split</param>
        /// <returns>List of STL objects</returns>
        public List<STL> SplitSTLList(STL model)
        {
            List<STL> ret = null; // Ретурн делаем null на случай файла без частей (причем неважно, это STL или AMF)
            // A model with one shell or none yields null rather than a one-item list.
            if (model.nShells > 1)
            {
                ret = new List<STL>();
                // Shells are numbered from 1, so pass i collects the triangles with shell i + 1.
                // Triangles whose shell lies outside 1..nShells land in no part.
                for (int i = 0; i < model.nShells; i++)
                {
                    STL stl = new STL();
                    // Each part starts with the parent's position, scale and rotation.
                    stl.Position.x = model.Position.x;
                    stl.Position.y = model.Position.y;
                    stl.Position.z = model.Position.z;
                    stl.Scale.x = model.Scale.x;
                    stl.Scale.y = model.Scale.y;
                    stl.Scale.z = model.Scale.z;
                    stl.Rotation.x = model.Rotation.x;
                    stl.Rotation.y = model.Rotation.y;
                    stl.Rotation.z = model.Rotation.z;

                    stl.list = new List<STLTriangle>();
                    stl.filename = model.filename;
                    // The part number is inserted before the extension: a model whose ToString is
                    // part.amf gives part (1).amf, part (2).amf and so on.
                    stl.name = Path.GetFileNameWithoutExtension(model.ToString()) + String.Format(" ({0})", i + 1) + Path.GetExtension(model.ToString());
                    stl.can_reload = false;
                    
                    foreach (STLTriangle t in model.list)
                    {
                        // Matching triangles are added as new STLTriangle instances built from the
                        // originals and renumbered to shell 1, the only shell of the part.
                        STLTriangle t1 = new STLTriangle(t);
                        if (t1.shell == i + 1)
                        {
                            t1.shell = 1;
                            stl.list.Add(t1);
                        }
                    }
                    stl.nShells = 1;
                    stl.extruder_map = new Dictionary<int, int>();
                    // Both key 0 and key 1 take the parent's extruder for that shell, which keeps
                    // the layout of a one-volume model.
                    stl.extruder_map.Add(0, model.extruder_map[i + 1]);
                    stl.extruder_map.Add(1, model.extruder_map[i + 1]);

                    ret.Add(stl);
                }
            }
            return ret;
        }

        /// <summary>
        /// Handles clicks on the nozzle icons of the tree. Top-level nodes stand for models and
        /// their children for the model's volumes, and both carry the STL in Tag. Column 1 shows
        /// state 0 or 1 and column 2 shows 3 or 2. A click on a cell showing 0 or 3 moves the item
        /// to extruder 2, while 1 or 2 moves it to extruder 1, so each click toggles.
        /// </summary>
        private void treeSTLObjects_ItemObjectClicked(object sender, LidorSystems.IntegralUI.ObjectClickEventArgs e)
        {
            TreeListView list = sender as TreeListView;
            // The clicked cell is looked up in the selected node, and that cell's parent node
            // decides the level.
            TreeListViewSubItem subItem = list.GetSubItem(list.SelectedNode, e.Position);
            TreeListViewNode node = subItem.Parent;

            STL model = (STL)node.Tag;

            // Designer-family printers ignore nozzle clicks, which matches the import forcing all
            // of their maps to 1; nothing is changed or recorded.
            if ((Main.main.printerTypeCombo.SelectedItem as PrinterItem).Type == PrinterType.Designer ||
                (Main.main.printerTypeCombo.SelectedItem as PrinterItem).Type == PrinterType.DesignerX ||
                (Main.main.printerTypeCombo.SelectedItem as PrinterItem).Type == PrinterType.DesignerXL ||
                (Main.main.printerTypeCombo.SelectedItem as PrinterItem).Type == PrinterType.DesignerClassic)
            {
                return;
            }

            switch (node.Level)
            {
                case 0: // Мы на уровне одного экструдера
                    // Column values 0 and 2 together are the mixed state set when volumes differ.
                    // Changing the whole model overwrites every volume, so the user must confirm
                    // first.
                    if ((int)node.SubItems[1].Value == 0 && (int)node.SubItems[2].Value == 2)
                    {
                        if (MessageBox.Show(Trans.T("MB_MODEL_MULTYCOLOR_Q"), Trans.T("MB_QUESTION_CAPTION"), MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.No)
                        {
                            return;
                        }
                    }
                    switch ((int)subItem.Value) // требуемое значение
                    {
                        case 0: // нажата меленькая иконка первого сопла
                        case 3: //нажата большая иконка первого сопла
                            node.SubItems[1].Value = 1; // задается меленькая иконка первого сопла
                            node.SubItems[2].Value = 2; // задается большая иконка второго сопла
                            model.extruder_map[0] = 2;
                            node.SubItems[1].Content = "<div><table><tr height=\"48\" valign=\"center\"><td><img index=\"1\"></img></td></tr></table></div>";
                            node.SubItems[2].Content = "<div><table><tr height=\"48\" valign=\"center\"><td><img index=\"2\"></img></td></tr></table></div>";
                            break;
                        case 1: // нажата меленькая иконка второго сопла
                        case 2: // нажата большая иконка второго сопла
                            node.SubItems[1].Value = 0; // задается меленькая иконка первого сопла
                            node.SubItems[2].Value = 3; // задается большая иконка первого сопла
                            model.extruder_map[0] = 1;
                            node.SubItems[1].Content = "<div><table><tr height=\"48\" valign=\"center\"><td><img index=\"0\"></img></td></tr></table></div>";
                            node.SubItems[2].Content = "<div><table><tr height=\"48\" valign=\"center\"><td><img index=\"3\"></img></td></tr></table></div>";
                            break;
                    }
                    // The model-level choice is pushed down to every volume: key child.Index + 1
                    // and the child's icons follow key 0. A two-volume model switched to extruder
                    // 2 ends with {0:2, 1:2, 2:2}.
                    foreach (TreeListViewNode child in node.Nodes)
                    {
                        model.extruder_map[child.Index + 1] = model.extruder_map[0];
                        child.SubItems[1].Value = node.SubItems[1].Value;
                        child.SubItems[2].Value = node.SubItems[2].Value;
                        child.SubItems[1].Content = node.SubItems[1].Content;
                        child.SubItems[2].Content = node.SubItems[2].Content;
                    }

                    // The view is regenerated so the new nozzle assignment shows in 3D.
                    model.ForceViewRegeneration();
                    Main.main.threedview.UpdateChanges();
                    break;
                case 1: // Мы на уровне объекта
                    switch ((int)subItem.Value) // требуемое значение
                    {
                        case 0: // нажата меленькая иконка первого сопла
                        case 3: //нажата большая иконка первого сопла
                            node.SubItems[1].Value = 1; // задается меленькая иконка первого сопла
                            node.SubItems[2].Value = 2; // задается большая иконка второго сопла
                            // A volume node writes only its own key, node.Index + 1; key 0 is
                            // recomputed below.
                            model.extruder_map[node.Index + 1] = 2;
                            node.SubItems[1].Content = "<div><table><tr height=\"48\" valign=\"center\"><td><img index=\"1\"></img></td></tr></table></div>";
                            node.SubItems[2].Content = "<div><table><tr height=\"48\" valign=\"center\"><td><img index=\"2\"></img></td></tr></table></div>";
                            break;
                        case 1: // нажата меленькая иконка второго сопла
                        case 2: // нажата большая иконка второго сопла
                            node.SubItems[1].Value = 0; // задается меленькая иконка первого сопла
                            node.SubItems[2].Value = 3; // задается большая иконка первого сопла
                            model.extruder_map[node.Index + 1] = 1;
                            node.SubItems[1].Content = "<div><table><tr height=\"48\" valign=\"center\"><td><img index=\"0\"></img></td></tr></table></div>";
                            node.SubItems[2].Content = "<div><table><tr height=\"48\" valign=\"center\"><td><img index=\"3\"></img></td></tr></table></div>";
                            break;
                    }
                    // The same rule as the importer applies: key 0 becomes 3 when any volume
                    // differs from volume 1, and otherwise it takes the shared extruder. The
                    // parent row then shows the mixed icons 0 and 2, or the icons of that
                    // extruder.
                    bool extrudersDiffer = false;
                    for (int i = 1; i < model.extruder_map.Values.Count; ++i)
                    {
                        if (model.extruder_map[1] != model.extruder_map[i])
                        {
                            extrudersDiffer = true;
                            break;
                        }
                    }
                    if (extrudersDiffer)    // volumes differ
                    {
                        model.extruder_map[0] = 3;
                        node.Parent.SubItems[1].Value = 0; // задается меленькая иконка первого сопла
                        node.Parent.SubItems[1].Content = "<div><table><tr height=\"48\" valign=\"center\"><td><img index=\"0\"></img></td></tr></table></div>";
                        node.Parent.SubItems[2].Value = 2; // задается большая иконка второго сопла
                        node.Parent.SubItems[2].Content = "<div><table><tr height=\"48\" valign=\"center\"><td><img index=\"2\"></img></td></tr></table></div>";
                    }
                    else // all volumes are in the same extruder
                    {
                        model.extruder_map[0] = model.extruder_map[node.Index + 1];
                        switch (model.extruder_map[0])
                        {
                            case 1: // меленькая иконка первого сопла: 1:0 (0:1), большая: 2:3
                                node.Parent.SubItems[1].Value = 0;
                                node.Parent.SubItems[1].Content = "<div><table><tr height=\"48\" valign=\"center\"><td><img index=\"0\"></img></td></tr></table></div>";
                                node.Parent.SubItems[2].Value = 3; // задается большая иконка первого сопла
                                node.Parent.SubItems[2].Content = "<div><table><tr height=\"48\" valign=\"center\"><td><img index=\"3\"></img></td></tr></table></div>";
                                break;
                            case 2: // меленькая иконка второго сопла: 0:1 (1:0), большая: 3:2
                                node.Parent.SubItems[1].Value = 1;
                                node.Parent.SubItems[1].Content = "<div><table><tr height=\"48\" valign=\"center\"><td><img index=\"1\"></img></td></tr></table></div>";
                                node.Parent.SubItems[2].Value = 2; // задается большая иконка второго сопла
                                node.Parent.SubItems[2].Content = "<div><table><tr height=\"48\" valign=\"center\"><td><img index=\"2\"></img></td></tr></table></div>";
                                break;
                        }
                    }
                    model.selected_volume = 0;
                    model.ForceViewRegeneration();
                    Main.main.threedview.UpdateChanges();
                    break;
            }
            // The change is recorded for undo with the node level, the parent index (-1 for a
            // model row), the node index, the clicked column and that cell's current value.
            Main.main.history.Do(new ChangeSoploSTLMemento(node.Level, node.Level == 0 ? -1 : node.Parent.Index, node.Index, subItem.Index, (int)subItem.Value));
            if (Main.main.threedview != null)
            {
                Main.main.threedview.PrepareScreenShotView();
            }
        }

        /// <summary>
        /// Tracks the pointer over the tree for two effects. The delete cross in column 3 lights up
        /// while the pointer is inside it, and any cell with a Tag arms mainTimer to show that Tag
        /// as a delayed tooltip.
        /// </summary>
        private void treeSTLObjects_MouseMove(object sender, MouseEventArgs e)
        {
            LidorSystems.IntegralUI.Lists.TreeListViewNode node = treeSTLObjects.GetNodeAt(e.Location);
            if (node != null)
            {
                LidorSystems.IntegralUI.Lists.TreeListViewSubItem subItem = treeSTLObjects.GetSubItem(node, e.Location);
                if (subItem != null)
                {
                    if (subItem.Index == 3)
                    {
                        // Moving to another row's cross first restores the previously lit one, so
                        // at most one cross is highlighted; afterwards imageSubItem is either null
                        // or this cell.
                        if (imageSubItem != null && imageSubItem != subItem)
                        {
                            imageSubItem.Image = Properties.Resources._28_Menu_krestik;
                            imageSubItem = null;
                        }

                        // The cross hit box is 14 by 14 at the left edge of the cell, centred
                        // vertically: a cell at Y 100 with height 48 gives a box starting at Y
                        // 117.
                        int width = 14;
                        int height = 14;
                        int x = subItem.Bounds.X;
                        int y = subItem.Bounds.Y + (subItem.Bounds.Height - height) / 2;

                        Rectangle rect = new Rectangle(x, y, width, height);
                        if (rect.Contains(e.Location))
                        {
                            if (imageSubItem != subItem)
                            {
                                subItem.Image = Properties.Resources._28_Menu_krestik_select1;
                                imageSubItem = subItem;
                            }
                        }
                        else
                        {
                            if (imageSubItem != null)
                            {
                                // imageSubItem can only be this cell here, so resetting subItem
                                // resets the lit cross.
                                subItem.Image = Properties.Resources._28_Menu_krestik;
                                imageSubItem = null;
                            }
                        }
                    }
                    else
                    {
                        if (imageSubItem != null)
                        {
                            imageSubItem.Image = Properties.Resources._28_Menu_krestik;
                            imageSubItem = null;
                        }
                    }

                    if (subItem.Tag != null)
                    {
                        // The timer restarts only when the pointer reaches a different cell, so
                        // small movements inside one cell do not delay the tooltip again; any open
                        // tooltip is disposed first.
                        if (selectedSubItem != subItem)
                        {
                            mainTimer.Stop();
                            if (tt != null)
                                tt.Dispose();
                            selectedSubItem = subItem;
                            toolTipText = subItem.Tag.ToString();
                            toolTipLocation = e.Location;
                            mainTimer.Start();                           
                        }
                    }
                    else
                    {
                        // Leaving tagged cells cancels a pending tooltip and clears
                        // selectedSubItem. Every such path stops the timer before clearing it,
                        // which mainTimer_Tick relies on.
                        mainTimer.Stop();
                        if (tt != null)
                            tt.Dispose();
                        selectedSubItem = null;
                    }
                }
                else
                {
                    mainTimer.Stop();
                    if (tt != null)
                        tt.Dispose();
                    selectedSubItem = null;
                }
            }
            else
            {
                mainTimer.Stop();
                if (tt != null)
                    tt.Dispose();
                selectedSubItem = null;
            }
        }

        /// <summary>
        /// Acts as a one-shot delay armed by MouseMove: it stops itself and shows the stored text
        /// at the stored point.
        /// </summary>
        private void mainTimer_Tick(object sender, EventArgs e)
        {
            mainTimer.Stop();
            // Column 0 shows its tooltip only when its text is clipped, that is, when the drawn
            // rectangle is narrower than the text; other columns always show it.
            if (selectedSubItem.Index > 0 || selectedSubItem.TextRect.Width < selectedSubItem.TextSize.Width)
            {
                tt = new ToolTip();
                tt.Show(toolTipText, this.treeSTLObjects, toolTipLocation.X, toolTipLocation.Y);
            }
        }

        /// <summary>
        /// Column 0 is narrowed by the system scroll bar width when the vertical bar appears and
        /// widened back when the bar disappears. scrollBarVisible records which adjustment was
        /// made, so repeated events do not shrink or grow the column twice.
        /// </summary>
        private void treeSTLObjects_ScrollBarVisibilityChanged(object sender, EventArgs e)
        {
            // Updates are suspended so the width change is redrawn once.
            this.treeSTLObjects.SuspendUpdate();
            if (!scrollBarVisible && this.treeSTLObjects.IsVScrollVisible())
            {
                scrollBarVisible = true;
                LidorSystems.IntegralUI.Lists.TreeListViewColumn check = this.treeSTLObjects.Columns[0];
                check.Width = check.Width - SystemInformation.VerticalScrollBarWidth;
            }
            else if (scrollBarVisible && !this.treeSTLObjects.IsVScrollVisible())
            {
                scrollBarVisible = false;
                LidorSystems.IntegralUI.Lists.TreeListViewColumn check = this.treeSTLObjects.Columns[0];
                check.Width = check.Width + SystemInformation.VerticalScrollBarWidth;
            }
            this.treeSTLObjects.ResumeUpdate();
        }


        /// <summary>
        /// Right-clicking empty space opens the clear-table menu. A click of any button inside a
        /// row's cross deletes that model.
        /// </summary>
        private void treeSTLObjects_MouseClick(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Right)
            {
                if (this.treeSTLObjects.GetNodeAt(e.Location) == null)
                    this.ClearTableСontextMenu.Show(this.treeSTLObjects, e.Location);
            }

            LidorSystems.IntegralUI.Lists.TreeListViewNode node = treeSTLObjects.GetNodeAt(e.Location);
            if (node != null)
            {
                LidorSystems.IntegralUI.Lists.TreeListViewSubItem subItem = treeSTLObjects.GetSubItem(node, e.Location);
                if (subItem != null)
                {
                    if (subItem.Index == 3)
                    {
                        // This uses the same 14 by 14 hit box as treeSTLObjects_MouseMove, so the
                        // highlighted cross and the clickable area match.
                        int width = 14;
                        int height = 14;
                        int x = subItem.Bounds.X;
                        int y = subItem.Bounds.Y + (subItem.Bounds.Height - height) / 2;

                        Rectangle rect = new Rectangle(x, y, width, height);
                        if (rect.Contains(e.Location))
                        {
                            // Rows without an STL in Tag are ignored.
                            STL stl = (STL)node.Tag;
                            if (stl == null)
                            {
                                return;
                            }
                            // The index among top-level nodes is taken and recorded with the node
                            // for undo before anything is removed. The model then leaves both the
                            // container and the tree.
                            int index = treeSTLObjects.Nodes.IndexOf(node);
                            Main.main.history.Do(new RemoveSTLMemento(index, node));
                            this.cont.models.Remove(stl);                           
                            this.treeSTLObjects.Nodes.RemoveAt(index);
                            this.autosizeFailed = false;

                            // If the removed row held the selection, the first remaining row is
                            // selected; an empty tree is left without a selection.
                            if (this.treeSTLObjects.SelectedNodes.Count == 0)
                            {
                                if (this.treeSTLObjects.Nodes.Count > 0)
                                {
                                    this.treeSTLObjects.Nodes[0].Selected = true;
                                }
                            }

                            updateEnabled();
                            UpdateSTLDimensions();
                            Main.main.threedview.UpdateChanges();
                            if (Main.main.threedview != null)
                            {
                                Main.main.threedview.PrepareScreenShotView();
                            }
                        }
                    }
                }
            }
        }

        private void treeSTLObjects_NodeAdded(object sender, LidorSystems.IntegralUI.ObjectEventArgs e)
        {
            // Adding a row regenerates the automatic project name.
            SetAutoProjectName();
        }

        private void treeSTLObjects_NodeRemoved(object sender, LidorSystems.IntegralUI.ObjectEventArgs e)
        {
            // oldModelsCount is set to the remaining row count before the project name is
            // regenerated.
            oldModelsCount = treeSTLObjects.Nodes.Count;
            SetAutoProjectName();
        }

        private void projectNameTextBox_TextChanged(object sender, EventArgs e)
        {
            // Strips characters that are invalid in file names or paths: for my:part? the box
            // becomes mypart. Assigning Text raises this handler again, and that pass has nothing
            // left to strip.
            String newProjectName = projectNameTextBox.Text;

            string invalidchars = new string(Path.GetInvalidFileNameChars()) + new string(Path.GetInvalidPathChars());
            // The characters are escaped and placed in one character class, so any single one of
            // them matches.
            Regex containsABadCharacter = new Regex("[" + Regex.Escape(invalidchars) + "]");
            projectNameTextBox.Text = containsABadCharacter.Replace(newProjectName, "");

            // Any edit, including the stripped assignment, marks the name as chosen by the user.
            Main.main.IsUserProjectName = true;

            Main.main.Title = Main.main.ModelName = projectNameTextBox.Text;
        }

        private void очиститьСтолToolStripMenuItem_Click(object sender, EventArgs e)
        {
            STLsClear();
        }

        private void treeSTLObjects_DragEnter(object sender, DragEventArgs e)
        {
            // Dragged tree rows are moved, dropped files are copied, and anything else is refused.
            if (e.Data.GetDataPresent(typeof(LidorSystems.IntegralUI.Lists.TreeListViewNode)))
            {
                e.Effect = DragDropEffects.Move;
            }
            else if (e.Data.GetDataPresent(DataFormats.FileDrop))
            {
                e.Effect = DragDropEffects.Copy;
            }
            else
            {
                e.Effect = DragDropEffects.None;
            }
        }

        private void treeSTLObjects_MouseLeave(object sender, EventArgs e)
        {
            // Leaving the tree cancels the pending tooltip and restores the lit cross, the same
            // reset MouseMove does when the pointer leaves a cell.
            mainTimer.Stop();
            if (tt != null)
                tt.Dispose();
            selectedSubItem = null;
            if (imageSubItem != null)
            {
                imageSubItem.Image = Properties.Resources._28_Menu_krestik;
                imageSubItem = null;
            }
        }
    }
}
