/*
 * Handles drag-and-drop on the model tree and imports OBJ, ASCII STL, binary STL and 3DS files
 * into STL models on a BackgroundWorker. A file drop sends each mesh file to the main loader.
 * Dragging one top-level model node onto another merges the two models into a single node and
 * records an undo step. Each importer reports progress to the worker: 253 with a loading message,
 * plain percentages while parsing, 254 with an error message, and finally 255 with the list of
 * loaded models. The mesh importers build triangles and recompute every normal from vertex order.
 * OBJ and STL group triangles into shells with GetShellsCount, while 3DS makes one shell per
 * object, and every importer maps each shell to extruder 1.
 */
using System;
using System.Windows.Forms;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Linq;
using OpenTK;
using RalriFen.model;
using RalriFen.view.utils;
using LidorSystems.IntegralUI.Lists;
using LidorSystems.IntegralUI.Lists.Collections;
using GenericUndoRedo;
using Microsoft.WindowsAPICodePack.Taskbar;

namespace RalriFen.view
{
    public partial class STLComposer : UserControl
    {

        #region "menuSTLComposer"







        /// <summary>
        /// Handles two kinds of drop. A file drop loads mesh files. A tree-node drop merges the
        /// dragged top-level model into the model it lands on.
        /// </summary>
        private void treeSTLObjects_DragDrop(object sender, DragEventArgs e)
        {
            if (e.Data.GetDataPresent(DataFormats.FileDrop))
            {
                string[] files = (string[])e.Data.GetData(DataFormats.FileDrop);

                try
                {
                    // Only .stl, .obj, .amf and .3ds names are loaded, and the extension check
                    // ignores case. Other files are skipped silently. The first exception stops
                    // the remaining files and is shown in a message box.
                    foreach (string droppedFile in files)
                    {
                        string lowerName = droppedFile.ToLower();
                        if (lowerName.EndsWith(".stl") || lowerName.EndsWith(".obj") || lowerName.EndsWith(".amf") || lowerName.EndsWith(".3ds"))
                        {
                            Main.main.LoadGCodeOrSTL(droppedFile, null);
                        }
                    }
                }
                catch (Exception ex)
                {
                    MessageBox.Show(ex.Message);
                }
            }
            else
            {
                // Drop coordinates arrive in screen space and must be converted to tree client
                // space before GetNodeAt can hit-test them.
                Point pt = treeSTLObjects.PointToClient(new Point(e.X, e.Y));

                if (e.Data.GetDataPresent(typeof(TreeListViewNode)))
                {
                    TreeListViewNode node = ((TreeListViewNode)e.Data.GetData((typeof(TreeListViewNode))));

                    // Each node's Tag is cast to STL, so every node in this tree must carry an STL
                    // model there.
                    STL draggedStl = (STL)node.Tag;

                    TreeListViewNode node_to = treeSTLObjects.GetNodeAt(pt);
                    // Dropping on empty space or onto the dragged node itself does nothing.
                    if (node_to == null)
                        return;
                    STL stl_to = (STL)node_to.Tag;

                    if (node == node_to)
                        return;

                    // Only two top-level model nodes can be combined. If either node is a shell
                    // sub-node, an error box is shown instead.
                    if (node.Level == 0 && node_to.Level == 0)
                    {
                        List<int> modelnum_from = new List<int>();
                        List<int> modelnum_to = new List<int>();
                        TreeListViewNodeCollection nodelistfrom = new TreeListViewNodeCollection();
                        TreeListViewNodeCollection nodelistto = new TreeListViewNodeCollection();

                        // The clone of the target node becomes the merged model's node. Each
                        // sub-item Tag is replaced by its string form, produced by string.Format
                        // with "{0}".
                        TreeListViewNode clone = (TreeListViewNode)node_to.Clone();
                        for (int i = 0; i < node_to.SubItems.Count; i++)
                        {
                            clone.SubItems[i].Tag = string.Format("{0}", node_to.SubItems[i].Tag);
                        }
                        // Indices are taken before any node is removed, since removals shift
                        // Index. The "from" lists hold both merged nodes in ascending index order,
                        // so undo can insert them one by one; the "to" lists hold the clone, whose
                        // index is taken once both originals are gone.
                        TreeListViewNode first = node.Index < node_to.Index ? node : node_to;
                        TreeListViewNode second = first == node ? node_to : node;
                        modelnum_from.Add(first.Index);
                        nodelistfrom.Add(first);

                        modelnum_from.Add(second.Index);
                        nodelistfrom.Add(second);

                        nodelistto.Add(clone);

                        // The merged model starts as a copy of the target model, then CopyFromSTL
                        // is called with the dragged model. The originals are removed further
                        // down.
                        STL new_stl = stl_to.copySTL();
                        new_stl.CopyFromSTL(draggedStl);
                        // Centred on the middle of the print area, e.g. a 200 x 200 area at bed
                        // offset 0 gives (100, 100).
                        new_stl.Center(Main.printerSettings.BedLeft + Main.printerSettings.PrintAreaWidth / 2, Main.printerSettings.BedFront + Main.printerSettings.PrintAreaDepth / 2);
                        new_stl.Land();

                        // Model and node are linked both ways, through Tag and through node, so
                        // later code can move from either one to the other.
                        clone.Tag = new_stl;
                        new_stl.node = clone;

                        // Children cloned from the target are discarded, and AddShellsToNode
                        // rebuilds them from the merged model's shells.
                        clone.Nodes.Clear();
                        AddShellsToNode(clone, new_stl);

                        cont.models.AddLast(new_stl);

                        // The clone is inserted at the target's position, ahead of it, so it takes
                        // the target's place once both originals are removed below.
                        treeSTLObjects.Nodes.Insert(node_to.Index, clone);

                        cont.models.Remove(draggedStl);
                        treeSTLObjects.Nodes.Remove(node);
                        cont.models.Remove(stl_to);
                        treeSTLObjects.Nodes.Remove(node_to);
                        modelnum_to.Add(clone.Index);

                        treeSTLObjects.SelectedNode = clone;

                        updateSTLState(new_stl);

                        // The memento receives the two removed nodes with their original indices
                        // and the clone with its final index. These are the values the history
                        // needs to undo or redo the merge.
                        Main.main.history.Do(new SplitSTLMemento(
                            nodelistfrom, modelnum_from,
                            nodelistto, modelnum_to
                            ));

                        // Autoposition runs only when more than one model node remains after the
                        // merge.
                        if (treeSTLObjects.Nodes.Count > 1)
                        {
                            Autoposition();
                        }

                        // The 3D view may not exist yet, so the screenshot view is refreshed only
                        // when it does.
                        if (Main.main.threedview != null)
                        {
                            Main.main.threedview.PrepareScreenShotView();
                        }

                    }
                    else
                    {
                        MessageBox.Show(Trans.T("MB_CAN_COMBINE_ONLY_MODELS_ERROR"),
                            Trans.T("MB_ERROR_CAPTION"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }

                }
            }
        }

        /// <summary>
        /// Starting a drag with the left button sends the dragged tree item as the drag data.
        /// DragDrop later reads it back as a TreeListViewNode.
        /// </summary>
        private void treeSTLObjects_ItemDrag(object sender, ItemDragEventArgs e)
        {
            if (e.Button == MouseButtons.Left)
            {
                treeSTLObjects.DoDragDrop(e.Item, DragDropEffects.All);
            }
        }

        /// <summary>
        /// Parses three space-separated floats with GCode.format. For example, "1.5  2 -3" gives
        /// (1.5, 2, -3), because runs of spaces are trimmed away. Fewer than three parts throw
        /// "Format error". A part that fails to parse leaves that component at 0, so "1 2 3 4"
        /// gives Z = 0 because "3 4" is not a number.
        /// </summary>
        private static Vector3 extractVector(string s)
        {
            Vector3 result = new Vector3 ();
            s = s.Trim();
            int pos = s.IndexOf(' ');
            if (pos<0) throw new Exception("Format error");
            float.TryParse(s.Substring(0, pos), NumberStyles.Float, GCode.format, out result.X);
            s = s.Substring(pos).Trim();
            pos = s.IndexOf(' ');
            if (pos<0) throw new Exception("Format error");
            float.TryParse(s.Substring(0, pos), NumberStyles.Float, GCode.format, out result.Y);
            s = s.Substring(pos).Trim();
            float.TryParse(s, NumberStyles.Float, GCode.format, out result.Z);
            return result;
        }
        private static float GetLength(Vector3 v)
        {
            return (float)Math.Sqrt(v.X * v.X + v.Y * v.Y + v.Z * v.Z);
        }

        /// <summary>
        /// Scales v to unit length. A zero vector stays zero rather than becoming NaN through
        /// division by zero. For example, (3, 0, 4) becomes (0.6, 0, 0.8).
        /// </summary>
        private static void NormalizeSafe(ref Vector3 v)
        {
            float mag = GetLength(v);
            if (mag == 0)
            {
                v.X = v.Y = 0;
                v.Z = 0;
                return;
            }
            v.X /= mag;
            v.Y /= mag;
            v.Z /= mag;
        }

        /// <summary>
        /// Right-handed cross product; for example, (1,0,0) × (0,1,0) = (0,0,1).
        /// </summary>
        private static Vector3 CrossProduct (Vector3 vector1, Vector3 vector2)
        {
            return new Vector3(vector1.Y * vector2.Z - vector1.Z * vector2.Y,
                vector1.Z * vector2.X - vector1.X * vector2.Z,
                vector1.X * vector2.Y - vector1.Y * vector2.X);
        }

        /// <summary>
        /// Labels each triangle with a shell number from 1 upward, so that triangles linked through
        /// shared edges share a number, and returns how many shells were found. Triangles that
        /// already have a non-zero shell are neither relabelled nor counted unless
        /// clear_tri_shell_info resets them first. An empty list returns 0 and reports no progress.
        /// </summary>
        private static int GetShellsCount(STL stl, bool clear_tri_shell_info, BackgroundWorker bw)
        {
            int currentshell = 0;

            if (stl.list.Count > 0)
            {
                // Edges are compared through EdgesEq. The first Edge object seen for a key is both
                // key and value, and its trilist collects every triangle that uses that edge.
                Dictionary<Edge, Edge> EdgeHash = new Dictionary<Edge, Edge>(new EdgesEq());


                if (clear_tri_shell_info) {
                    foreach (STLTriangle tri in stl.list)
                    {
                        tri.shell = 0;
                    }
                }

                int currentStep = 0;
                int entireCount = 0;
                foreach (STLTriangle tri in stl.list)
                {
                    // The first pass maps progress onto 25–75. For example, with 200 triangles,
                    // the 100th gives 25 + (int)(0.5 + 25) = 50. A report is sent only when the
                    // rounded step changes.
                    int shellStep = 25 + (int)(0.5f + ((++entireCount) * 50f / stl.list.Count));

                    if (shellStep != currentStep) { 
                        bw.ReportProgress(shellStep);
                        currentStep = shellStep;
                    }

                    Edge e1 = new Edge(tri.p1, tri.p2);
                    Edge e2 = new Edge(tri.p2, tri.p3);
                    Edge e3 = new Edge(tri.p3, tri.p1);

                    if (!EdgeHash.ContainsKey(e1))
                    {
                        e1.trilist.Add(tri);
                        EdgeHash.Add(e1, e1);
                    }
                    else
                    {
                        EdgeHash[e1].trilist.Add(tri);
                    }

                    if (!EdgeHash.ContainsKey(e2))
                    {
                        e2.trilist.Add(tri);
                        EdgeHash.Add(e2, e2);
                    }
                    else
                    {
                        EdgeHash[e2].trilist.Add(tri);
                    }

                    if (!EdgeHash.ContainsKey(e3))
                    {
                        e3.trilist.Add(tri);
                        EdgeHash.Add(e3, e3);
                    }
                    else
                    {
                        EdgeHash[e3].trilist.Add(tri);
                    }
                }

                // The second pass is a breadth-first flood fill. Each still-unlabelled triangle
                // starts a new shell, which spreads layer by layer across shared edges.
                currentStep = 0;
                entireCount = 0;
                foreach (STLTriangle tri in stl.list)
                {
                    if (tri.shell == 0)
                    {
                        tri.shell = ++currentshell;
                        HashSet<STLTriangle> frontier = new HashSet<STLTriangle>();
                        HashSet<STLTriangle> nextFrontier = new HashSet<STLTriangle>();
                        frontier.Add(tri);
                        while (frontier.Count > 0)
                        {
                            foreach (STLTriangle tri1 in frontier)
                            {
                                // This pass maps progress onto 75–100. Each triangle enters a
                                // frontier at most once, because it is labelled as it is added, so
                                // the count ends near the total triangle count.
                                int shellStep = 75 + (int)(0.5f + ((++entireCount) * 25f / stl.list.Count));
                                if (shellStep != currentStep)
                                {
                                    bw.ReportProgress(shellStep);
                                    currentStep = shellStep;
                                }

                                for (int i = 0; i < 3; i++)
                                {
                                    // EdgeHash[e] throws KeyNotFoundException unless GetEdge
                                    // returns an edge equal, under EdgesEq, to one built from p1,
                                    // p2 and p3 in the first pass.
                                    Edge e = tri1.GetEdge(i);
                                    foreach (STLTriangle tri2 in EdgeHash[e].trilist)
                                    {
                                        if (tri2.shell == 0)
                                        {
                                            tri2.shell = currentshell;
                                            nextFrontier.Add(tri2);
                                        }
                                    }
                                }
                            }
                            // The next layer becomes the frontier, and a fresh set collects the
                            // layer after it. The loop ends when a layer adds nothing new.
                            frontier = nextFrontier;
                            nextFrontier = new HashSet<STLTriangle>();
                        }
                    }
                }
            }
            return currentshell;
        }

        /// <summary>
        /// Fills data completely. Stream.Read may return fewer bytes than asked, so reading repeats
        /// until the buffer is full. If the stream ends first, an EndOfStreamException reports how
        /// many bytes were missing.
        /// </summary>
        private static void ReadArray(Stream stream, byte[] data)
        {
            int offset = 0;
            int remaining = data.Length;

            while (remaining > 0)
            {
                int read = stream.Read(data, offset, remaining);
                if (read <= 0)
                    throw new
                            EndOfStreamException
                            (String.Format("End of stream reached with {0} bytes left to read", remaining));
                remaining -= read;
                offset += read;
            }
        }

        private static float ScalarProduct(Vector3 vector1, Vector3 vector2)
        {
            return vector1.X * vector2.X + vector1.Y * vector2.Y + vector1.Z * vector2.Z;
        }

        private static void VScale(ref Vector3 v, float factor)
        {
            v.X *= factor;
            v.Y *= factor;
            v.Z *= factor;
        }

        /// <summary>
        /// Sets the normal to the normalised (p2 − p1) × (p3 − p2), so it follows vertex winding.
        /// For example, p1 = (0,0,0), p2 = (1,0,0) and p3 = (1,1,0) give (1,0,0) × (0,1,0) =
        /// (0,0,1). A degenerate triangle gets a zero normal.
        /// </summary>
        private static void RecomputeNormal(ref STLTriangle tri)
        {
            Vector3 v1 = Vector3.Subtract(tri.p2, tri.p1);
            Vector3 v2 = Vector3.Subtract(tri.p3, tri.p2);
            tri.normal = CrossProduct(v1, v2);
            NormalizeSafe(ref tri.normal);
        }

        /// <summary>
        /// Negates the normal and swaps p1 with p2, so the winding is reversed to match the flipped
        /// normal.
        /// </summary>
        private static void FlipDirection(ref STLTriangle tri)
        {
            VScale(ref tri.normal, -1);
            Vector3 tmp = tri.p1;
            tri.p1 = tri.p2;
            tri.p2 = tmp;
        }
            

        /// <summary>
        /// Mixes truncated coordinates, with X scaled by 4, into an int. Equal vectors give equal
        /// hashes, but different vectors can collide.
        /// </summary>
        private static int vertexHash(Vector3 v)
        {
            return ((int)(v.X * 4.0)) ^ ((int)v.Y << 16) ^ ((int)v.Z << 8) ^ ((int)v.Z ^ ((int)v.Y << 8));
        }

        private static float Distance(Vector3 v1, Vector3 v2)
        {
            float xd = (v1.X - v2.X);
            float yd = (v1.Y - v2.Y);
            float zd = (v1.Z - v2.Z);
            return (float)Math.Sqrt(xd * xd + yd * yd + zd * zd);
        }

        /// <summary>
        /// Reads an OBJ file, using only "v" and "f" lines, into one STL model. It maps progress
        /// onto 0–25 across the lines, then 25–100 inside GetShellsCount.
        /// </summary>
        public void importObj_list(string filename, BackgroundWorker bw)
        {
            List<STL> result = null;
            bool bad_vertex = false;
            try
            {
                bw.ReportProgress(253, Trans.T("INFO_FILE_LOADING"));
                result = new List<STL>();
                STL stl = new STL();
                stl.list = new List<STLTriangle>();
                stl.filename = filename;
                FileInfo info = new FileInfo(filename);
                stl.name = info.Name;
                stl.lastModified = File.GetLastWriteTime(stl.filename).Ticks;
                // Lines may end with CRLF or LF.
                string[] lines = File.ReadAllText(filename).Split(new string[] { "\r\n", "\n" }, StringSplitOptions.None);
                int nVertex = 0;
                List<Vector3> points = new List<Vector3>();
                int currentStep1 = 0;
                int entireCount1 = 0;
                foreach (string line in lines)
                {
                    int step = (int)(0.5f + ((++entireCount1) * 25f / lines.Length));
                    if (step != currentStep1) { 
                        bw.ReportProgress(step);
                        currentStep1 = step;
                    }

                    // Lines are trimmed and lower-cased. Blank lines and "#" comments are skipped,
                    // and so is any line without a space after its keyword.
                    string ln = line.Trim().ToLower();
                    if (ln.Length == 0 || ln.StartsWith("#"))
                        continue;
                    int pos = ln.IndexOf(" ");
                    if (pos >= 0)
                    {
                        string cmd = ln.Substring(0, pos);
                        if (cmd == "v")
                        {
                            Vector3 v = extractVector(ln.Substring(pos + 1));
                            points.Add(v);
                            nVertex++;
                        }
                        else
                        if (cmd == "f")
                        {
                            // One double space is collapsed before splitting. Each parameter may
                            // be "v/vt/vn", and only the vertex index before the first slash is
                            // used.
                            ln = ln.Substring(pos + 1).Replace("  ", " ");
                            string[] parameters = ln.Split(new char[] { ' ' });
                            int[] polynom = new int[parameters.Length];
                            int[] normals = new int[parameters.Length];
                            Vector3?[] normal = new Vector3?[3];
                            pos = 0;
                            foreach (string param in parameters)
                            {
                                string[] words = param.Split(new char[] { '/' });
                                if (words.Length == 0)
                                    continue;
                                // OBJ indices are 1-based, and negative indices count back from
                                // the vertices read so far. With 10 vertices, "3" becomes 2 and
                                // "-1" becomes 9. A token that fails to parse gives 0, which
                                // becomes -1 and is out of range.
                                int.TryParse(words[0], out polynom[pos]);
                                if (polynom[pos] < 0)
                                {
                                    polynom[pos] += nVertex;
                                }
                                else
                                {
                                    polynom[pos]--;
                                }
                                // An index outside the vertices read so far sets bad_vertex, which
                                // ends reading after the current line.
                                if (polynom[pos] < 0 || polynom[pos] >= nVertex)
                                {
                                    bad_vertex = true;
                                    break;
                                }
                                pos++;
                            }
                            // Polygons are split into a fan around the first vertex, giving n − 2
                            // triangles. For example, the quad 0,1,2,3 becomes (0,1,2) and
                            // (0,2,3).
                            for (int i = 2; i < parameters.Length; i++)
                            {
                                STLTriangle t = new STLTriangle();
                                // Coordinates are rounded to 8 decimal places, as in the other
                                // importers.
                                t.p1 = new Vector3((float)Math.Round(points[polynom[0]].X, 8), (float)Math.Round(points[polynom[0]].Y, 8), (float)Math.Round(points[polynom[0]].Z, 8));
                                t.p2 = new Vector3((float)Math.Round(points[polynom[i - 1]].X, 8), (float)Math.Round(points[polynom[i - 1]].Y, 8), (float)Math.Round(points[polynom[i - 1]].Z, 8));
                                t.p3 = new Vector3((float)Math.Round(points[polynom[i]].X, 8), (float)Math.Round(points[polynom[i]].Y, 8), (float)Math.Round(points[polynom[i]].Z, 8));

                                RecomputeNormal(ref t);

                                stl.list.Add(t);
                            }
                        }
                        if (bad_vertex)
                            break;
                    }
                }

                stl.nShells = GetShellsCount(stl, false, bw);

                // Keys 0 to nShells inclusive all map to extruder 1. For example, 2 shells give
                // keys 0, 1 and 2.
                stl.extruder_map = new Dictionary<int, int>();

                for (int i = 0; i <= stl.nShells; i++)
                {
                    stl.extruder_map.Add(i, 1);
                }
                result.Add(stl);
            }

            catch (Exception)
            {
                // Any exception is reported with code 254. The 255 report follows in every case,
                // carrying result as it stands at that point.
                bw.ReportProgress(254, Trans.T("MB_MODEL_LOAD_ERROR"));
            }

            bw.ReportProgress(255, result);
        }

        /// <summary>
        /// Parses ASCII STL by searching for its keywords. There is no try/catch here, so parse
        /// errors propagate to the caller.
        /// </summary>
        public void importSTLAscii_list(string filename, BackgroundWorker bw)
        {
            bw.ReportProgress(253, Trans.T("INFO_FILE_LOADING"));

            List<STL> result = null;
            result = new List<STL>();
            STL stl = new STL();
            stl.list = new List<STLTriangle>();
            stl.filename = filename;
            FileInfo info = new FileInfo(filename);
            stl.name = info.Name;
            stl.lastModified = File.GetLastWriteTime(stl.filename).Ticks;
            string all = File.ReadAllText(filename);
            // nFacets counts every occurrence of the text "facet", including those inside
            // "endfacet". It is used only as the progress divisor.
            string findstr = "facet";
            int nFacets = 0;
            int index = 0;
            while ((index = all.IndexOf(findstr, index)) != -1)
            {
                index += findstr.Length;
                nFacets++;
            }

            int currentPos = 0;
            int facet_next, vertex_start, point_end;
            int currentStep2 = 0;
            int entireCount2 = 0;
            // The loop continues while "facet" is found at a position greater than 0. A match at
            // index 0 ends it.
            while ((facet_next = all.IndexOf("facet", currentPos)) > 0)
            {
                int step = (int)(0.5f + ((++entireCount2) * 25f / nFacets));
                if (step != currentStep2)
                {
                    bw.ReportProgress(step);
                    currentStep2 = step;
                }

                STLTriangle t = new STLTriangle();
                int end = all.IndexOf("endfacet", facet_next + 5);
                // The file's normal is parsed from the text between "normal" and "outer loop",
                // whose lengths 6 and 10 explain the offsets. RecomputeNormal later replaces it.
                int normalStart = all.IndexOf("normal", facet_next) + 6;
                int normalStop = all.IndexOf("outer loop", normalStart);
                Vector3 normalvector = extractVector(all.Substring(normalStart, normalStop - normalStart));
                normalStop += 10;
                // Each vertex's numbers lie between one "vertex" keyword and the next, and the
                // third ends at "endloop". The offsets 6 and 7 skip "vertex" plus, in the second
                // case, one character, which extractVector's Trim makes harmless.
                vertex_start = all.IndexOf("vertex", normalStop) + 6;
                point_end = all.IndexOf("vertex", vertex_start);
                Vector3 point1 = extractVector(all.Substring(vertex_start, point_end - vertex_start));
                t.p1 = new Vector3((float)Math.Round(point1.X, 8), (float)Math.Round(point1.Y, 8), (float)Math.Round(point1.Z, 8));
                point_end += 7;

                vertex_start = all.IndexOf("vertex", point_end);
                Vector3 point2 = extractVector(all.Substring(point_end, vertex_start - point_end));
                t.p2 = new Vector3((float)Math.Round(point2.X, 8), (float)Math.Round(point2.Y, 8), (float)Math.Round(point2.Z, 8));
                vertex_start += 7;

                point_end = all.IndexOf("endloop", vertex_start);
                Vector3 point3 = extractVector(all.Substring(vertex_start, point_end - vertex_start));
                t.p3 = new Vector3((float)Math.Round(point3.X, 8), (float)Math.Round(point3.Y, 8), (float)Math.Round(point3.Z, 8));
                // The next search resumes just past "endfacet", which is 8 characters long.
                currentPos = end + 8;

                RecomputeNormal(ref t);

                stl.list.Add(t);
            }

            stl.nShells = GetShellsCount(stl, false, bw);

            stl.extruder_map = new Dictionary<int, int>();

            for (int i = 0; i <= stl.nShells; i++)
            {
                stl.extruder_map.Add(i, 1);
            }

            result.Add(stl);

            bw.ReportProgress(255, result);
        }

        /// <summary>
        /// Binary STL has an 80-byte header, an int32 facet count and 50 bytes per facet: 12 floats
        /// plus a 2-byte attribute. For example, 100 facets need 84 + 5000 = 5084 bytes. Any other
        /// file length is handed to the ASCII parser, which sends its own 255 report.
        /// </summary>
        public void importSTL_list(string filename, BackgroundWorker bw)
        {
            List<STL> result = null;
            try
            {
                FileStream stl_file = File.OpenRead(filename);
                byte[] header = new byte[80];
                ReadArray(stl_file, header);
                BinaryReader br = new BinaryReader(stl_file);
                int facetCount = br.ReadInt32();
                if (stl_file.Length != (84 + facetCount * 50))
                {
                    stl_file.Close();
                    importSTLAscii_list(filename, bw);
                    return;
                }

                bw.ReportProgress(253, Trans.T("INFO_FILE_LOADING"));

                result = new List<STL>();
                STL stl = new STL();
                stl.list = new List<STLTriangle>();
                stl.filename = filename;
                FileInfo info = new FileInfo(filename);
                stl.name = info.Name;
                stl.lastModified = File.GetLastWriteTime(stl.filename).Ticks;

                Dictionary<int, HashSet<Vector3>> s = new Dictionary<int, HashSet<Vector3>>();

                int currentStep2 = 0;
                for (int i = 0; i < facetCount; i++)
                {
                    int step = (int)(0.5f + ((i + 1) * 25f / facetCount));
                    if (step != currentStep2)
                    {
                        bw.ReportProgress(step);
                        currentStep2 = step;
                    }

                    STLTriangle tri = new STLTriangle();
                    // The stored normal is read only to advance the stream. RecomputeNormal
                    // replaces it from the vertices.
                    Vector3 normal = new Vector3(br.ReadSingle(), br.ReadSingle(), br.ReadSingle());
                    Vector3[] vertices = new Vector3[3];
                    for (int j = 0; j < 3; j++)
                    {
                        vertices[j] = new Vector3((float)Math.Round(br.ReadSingle(), 8), (float)Math.Round(br.ReadSingle(), 8), (float)Math.Round(br.ReadSingle(), 8));
                    }
                    tri.p1 = vertices[0];
                    tri.p2 = vertices[1];
                    tri.p3 = vertices[2];

                    RecomputeNormal(ref tri);

                    stl.list.Add(tri);
                    // Skips the 2-byte attribute field that ends each facet record.
                    br.ReadUInt16();
                }

                br.Close();
                stl_file.Close();

                stl.nShells = GetShellsCount(stl, false, bw);

                stl.extruder_map = new Dictionary<int, int>();

                for (int i = 0; i <= stl.nShells; i++)
                {
                    stl.extruder_map.Add(i, 1);
                }

                result.Add(stl);

            }
            catch (Exception)
            {
                bw.ReportProgress(254, Trans.T("MB_MODEL_LOAD_ERROR"));
            }

            bw.ReportProgress(255, result);
        }

        /// <summary>
        /// Loads a 3DS scene with _3DSLoader. Each object becomes one shell, numbered from 1, with
        /// no edge analysis, and progress maps onto 0–100 across all faces. A scene with no objects
        /// sends 255 with a null result. Loader exceptions are not caught here.
        /// </summary>
        public void import3Ds_list(string filename, BackgroundWorker bw)
        {
            List<STL> result = null;

            _3DSLoader loader = new _3DSLoader();
            _3DSLoader._3DScene scene = loader.Load(filename);
            if (scene.GetObjectCount() > 0)
            {
                bw.ReportProgress(253, Trans.T("INFO_FILE_LOADING"));
                result = new List<STL>();
                STL stl = new STL();
                stl.list = new List<STLTriangle>();
                stl.filename = filename;
                FileInfo info = new FileInfo(filename);
                stl.name = info.Name;
                stl.lastModified = File.GetLastWriteTime(stl.filename).Ticks;
                int currentshell = 0;
                int totalCount = 0;
                foreach (_3DSLoader._3DObject o in scene.GetObjects())
                {
                    totalCount += o.GetFaceCount();
                }

                int currentStep = 0;
                int entireCount = 0;
                foreach (_3DSLoader._3DObject o in scene.GetObjects())
                {
                    currentshell++;
                    for (int i = 0; i < o.GetFaceCount(); i++)
                    {
                        int s = (int)(0.5f + ((++entireCount) * 100f / totalCount));

                        if (s != currentStep)
                        {
                            bw.ReportProgress(s);
                            currentStep = s;
                        }

                        _3DSLoader._3DFace f = o.GetFace(i);

                        _3DSLoader._3DVertex v;
                        STLTriangle tri = new STLTriangle();
                        // The normal starts at zero and is then derived from the vertex winding by
                        // RecomputeNormal.
                        tri.normal = new Vector3(0, 0, 0);
                        v = o.GetVertex(f.Vertex1);
                        tri.p1 = new Vector3((float)Math.Round(v.X, 8), (float)Math.Round(v.Y, 8), (float)Math.Round(v.Z, 8));
                        v = o.GetVertex(f.Vertex2);
                        tri.p2 = new Vector3((float)Math.Round(v.X, 8), (float)Math.Round(v.Y, 8), (float)Math.Round(v.Z, 8));
                        v = o.GetVertex(f.Vertex3);
                        tri.p3 = new Vector3((float)Math.Round(v.X, 8), (float)Math.Round(v.Y, 8), (float)Math.Round(v.Z, 8));

                        tri.shell = currentshell;

                        RecomputeNormal(ref tri);

                        stl.list.Add(tri);
                    }
                }

                // The shell count equals the number of objects in the scene, and the extruder map
                // is filled from that count.
                stl.nShells = currentshell;

                stl.extruder_map = new Dictionary<int, int>();

                for (int i = 0; i <= stl.nShells; i++)
                {
                    stl.extruder_map.Add(i, 1);
                }

                result.Add(stl);
            }
            bw.ReportProgress(255, result);
        }


        #endregion



    }
}
