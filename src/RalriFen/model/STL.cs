/*
 * Holds a triangle mesh with its placement (position, scale, rotation in degrees) and per-shell
 * extruder colours, and renders it with OpenGL. UpdateMatrix turns the placement into trans and
 * invTrans, and UpdateBoundingBox, TransformPoint and the bake methods all read those matrices, so
 * a placement change takes effect only after UpdateMatrix runs. Paint rebuilds flat float and int
 * lists from the triangles through FillMesh when a refresh is due, then Draw uploads them once
 * into four GL buffers and frees the lists. saveSTLtransformation writes the placement into the
 * vertices and resets it to identity, and restoreSTLtransformation applies invTrans back.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;
using OpenTK;
using OpenTK.Graphics;
using OpenTK.Graphics.OpenGL;
using LidorSystems.IntegralUI.Lists;
using System.Drawing;

namespace RalriFen.model
{
    public class STL : ThreeDModel
    {
        public string name = "Unknown";
        public string filename = "";
        /// <summary>
        /// Shell number drawn in the highlight colour (extruder index 0, red) by FillMesh while the
        /// model is Selected.
        /// </summary>
        public int selected_volume = 0;
        public List<STLTriangle> list;
        /// <summary>
        /// Maps shell number to extruder index; FillMesh and CopyFromSTL look up every shell a
        /// triangle uses, so a missing key throws KeyNotFoundException.
        /// </summary>
        public Dictionary<int, int> extruder_map;
        /// <summary>
        /// Last write time in ticks, stored by resetModifiedDate and compared by changedOnDisk; 0
        /// until the first reset.
        /// </summary>
        public long lastModified = 0;
        public bool outside = false;
        public bool oldOutside = false;

        /// <summary> Model transformation matrix </summary>
        public Matrix4 trans;
        /// <summary> Reverse model transformation matrix </summary>
        public Matrix4 invTrans;
        /// <summary>
        /// Set to false by CopyFromSTL once another mesh has been merged in.
        /// </summary>
        public bool can_reload = true;

        public TreeListViewNode node;
        /// <summary> Sets a value useful in case of  multiple shells in modelfiles </summary>
        public int nShells;

        // Storage for 3D rendering
        List<float> points, normals;
        /// <summary>
        /// Per-vertex indices (simply 0, 1, 2, ...) and packed per-vertex colours, built by
        /// FillMesh and freed after upload in Draw.
        /// </summary>
        List<int> triangles, glColors;
        /// <summary>
        /// Four GL buffer names when allocated, in the order Draw binds them: positions, normals,
        /// colours, indices.
        /// </summary>
        int[] bufs;
        /// <summary>
        /// Index count passed to DrawElements, three per triangle; e.g. 100 triangles give 300.
        /// </summary>
        int triCnt;
        /// <summary>
        /// When true the next Paint rebuilds the CPU lists; starting true makes the first Paint
        /// build the mesh.
        /// </summary>
        public bool ForceRefresh = true;
        /// <summary> Insert a list of triangles into to actual STL </summary>
        /// <param name="stl"></param>
        public void CopyFromSTL(STL stl)
        {
            // An empty source changes nothing, not even can_reload or nShells.
            if (stl.list.Count > 0)
            {
                foreach (STLTriangle t in stl.list)
                {
                    STLTriangle tri = new STLTriangle(t);
                    // Shifts shell numbers past this model's shells; e.g. with nShells 2 the
                    // source's shell 1 becomes 3.
                    tri.shell += nShells;
                    list.Add(tri);
                }
                for (int i = 1; i <= stl.nShells; i++)
                {
                    // Carries the source's extruder for shells 1..stl.nShells under the shifted
                    // keys; the source map needs each of those keys, and Add throws if this map
                    // already holds a shifted one.
                    extruder_map.Add(i + nShells, stl.extruder_map[i]);
                }
                can_reload = false;
                // Raised only after both loops, so every shifted shell and key used the old count
                // as offset.
                nShells += stl.nShells;
            }
        }
        public STL copySTL()
        {
            // Triangles and the extruder map are deep-copied; node, selected_volume and the render
            // lists are not carried over, so the copy builds its own mesh on its first Paint.
            STL stl = new STL();
            stl.filename = filename;
            stl.name = name;
            stl.lastModified = lastModified;
            stl.list = new List<STLTriangle>(list.Count);
            list.ForEach(item => stl.list.Add(new STLTriangle(item)));
            stl.Position.x = Position.x;
            // Places the copy beyond this model along Y by its Y extent plus 5; e.g. yMin 10, yMax
            // 30, Position.y 0 gives 25. Uses this model's last computed bounds.
            stl.Position.y = Position.y + 5f + yMax - yMin;
            stl.Position.z = Position.z;
            stl.Scale.x = Scale.x;
            stl.Scale.y = Scale.y;
            stl.Scale.z = Scale.z;
            stl.Rotation.x = Rotation.x;
            stl.Rotation.y = Rotation.y;
            stl.Rotation.z = Rotation.z;
            stl.Selected = false;
            stl.UpdateBoundingBox();
            stl.nShells = this.nShells;
            stl.extruder_map = new Dictionary<int, int>(extruder_map);
            return stl;
        }
        /// <summary> Forces a full redraw in next paint </summary>
        public void ForceViewRegeneration()
        {
            ForceRefresh = true;
        }

        /// <summary> Checks the last modification on input file and compares with the previous </summary>
        public bool changedOnDisk()
        {
            DateTime last = File.GetLastWriteTime(filename);
            // Any difference, newer or older, counts as a change; while lastModified is still 0 an
            // existing file reports true.
            return !(lastModified == last.Ticks);
        }

        /// <summary> Refresh the last modified attribute </summary>
        public void resetModifiedDate()
        {
            DateTime last = File.GetLastWriteTime(filename);
            lastModified = last.Ticks;
        }

        public override string ToString()
        {
            return name;
        }

        /// <summary> Used to "land" the stl. The mesh is always kept above the XY plane </summary>
        public void Land()
        {
            // Bounds must be fresh because zMin is read next.
            UpdateBoundingBox();
            // Lowest transformed point ends at z 0, e.g. zMin -3 raises Position.z by 3. zMin and
            // zMax keep their pre-shift values until the next UpdateBoundingBox; with an empty
            // list zMin is Single.MaxValue.
            Position.z -= zMin;
        }

        /// <summary> Center the mesh in X and Y axis. x and y are relative to bed </summary>
        /// <param name="x"></param>
        /// <param name="y"></param>
        public void Center(float x, float y)
        {
            Land();
            // Moves the box centre to (x, y): x 100 with xMin 20 and xMax 60 adds 60 to
            // Position.x. Land's Z shift leaves the X and Y bounds it refreshed valid.
            Position.x += x - 0.5f * (xMax + xMin);
            Position.y += y - 0.5f * (yMax + yMin);
        }
        public override Vector3 getCenter()
        {
            // Centre of the last computed world-space bounding box, not of the raw vertices.
            return new Vector3(0.5f * (xMin + xMax), 0.5f * (yMin + yMax), 0.5f * (zMin + zMax));
        }
        /// <summary> Transfors vertices, normals with transformation matrix </summary>
        public void saveSTLtransformation()
        {
            UpdateMatrix();
            List<STLTriangle> l = new List<STLTriangle>();
            foreach (STLTriangle t in list)
            {
                STLTriangle v = new STLTriangle();
                v.p1 = new Vector3();
                v.p2 = new Vector3();
                v.p3 = new Vector3();
                v.normal = new Vector3();

                TransformPoint(ref t.p1, out v.p1.X, out v.p1.Y, out v.p1.Z);
                TransformPoint(ref t.p2, out v.p2.X, out v.p2.Y, out v.p2.Z);
                TransformPoint(ref t.p3, out v.p3.X, out v.p3.Y, out v.p3.Z);
                // The normal is rebuilt as (p2-p1)×(p3-p1) instead of transforming t.normal, so it
                // follows vertex winding and stays correct under non-uniform scale; a degenerate
                // triangle gives a zero vector that Normalize turns into NaN.
                float ux = v.p2.X - v.p1.X;
                float uy = v.p2.Y - v.p1.Y;
                float uz = v.p2.Z - v.p1.Z;
                float vx = v.p3.X - v.p1.X;
                float vy = v.p3.Y - v.p1.Y;
                float vz = v.p3.Z - v.p1.Z;
                v.normal.X = uy * vz - uz * vy;
                v.normal.Y = uz * vx - ux * vz;
                v.normal.Z = ux * vy - uy * vx;
                Vector3.Normalize(ref v.normal, out v.normal);
                v.shell = t.shell;
                l.Add(v);
            }
            STLTriangleComparer comparer = new STLTriangleComparer();
            l.Sort(comparer);
            // Placement is reset so the baked vertices are not transformed twice; trans and
            // invTrans are left untouched, so invTrans still undoes the baked transform until
            // UpdateMatrix runs again.
            Position.x = Position.y = Position.z = 0;
            Rotation.x = Rotation.y = Rotation.z = 0;
            Scale.x = Scale.y = Scale.z = 1;

            #region ClearedBuffers
            if (points != null)
            {
                points.Clear();
                points = null;
            }
            if (normals != null)
            {
                normals.Clear();
                normals = null;
            }
            if (triangles != null)
            {
                triangles.Clear();
                triangles = null;
            }
            if (glColors != null)
            {
                glColors.Clear();
                glColors = null;
            }
            bufs = null;
            #endregion

            list.Clear();
            list = null;
            // A new list instance; anything still holding the old list sees it emptied by Clear.
            list = new List<STLTriangle>(l);
            l.Clear();
            l = null;
        }
        /// <summary> Transforms vertices, normals back with the reverse transformation matrix </summary>
        public void restoreSTLtransformation()
        {
            // Uses invTrans without calling UpdateMatrix: right after saveSTLtransformation that
            // undoes the bake, but any UpdateMatrix in between (UpdateBoundingBox, Land, Center)
            // makes it identity. Position, Rotation and Scale are not restored.
            List<STLTriangle> l = new List<STLTriangle>();
            foreach (STLTriangle t in list)
            {
                STLTriangle v = new STLTriangle();
                v.p1 = new Vector3();
                v.p2 = new Vector3();
                v.p3 = new Vector3();
                v.normal = new Vector3();

                ReverseTransformPoint(ref t.p1, out v.p1.X, out v.p1.Y, out v.p1.Z);
                ReverseTransformPoint(ref t.p2, out v.p2.X, out v.p2.Y, out v.p2.Z);
                ReverseTransformPoint(ref t.p3, out v.p3.X, out v.p3.Y, out v.p3.Z);
                float ux = v.p2.X - v.p1.X;
                float uy = v.p2.Y - v.p1.Y;
                float uz = v.p2.Z - v.p1.Z;
                float vx = v.p3.X - v.p1.X;
                float vy = v.p3.Y - v.p1.Y;
                float vz = v.p3.Z - v.p1.Z;
                v.normal.X = uy * vz - uz * vy;
                v.normal.Y = uz * vx - ux * vz;
                v.normal.Z = ux * vy - uy * vx;
                Vector3.Normalize(ref v.normal, out v.normal);
                v.shell = t.shell;
                l.Add(v);
            }
            l.Sort(new STLTriangleComparer());


            #region ClearedBuffers
            if (points != null)
            {
                points.Clear();
                points = null;
            }
            if (normals != null)
            {
                normals.Clear();
                normals = null;
            }
            if (triangles != null)
            {
                triangles.Clear();
                triangles = null;
            }
            if (glColors != null)
            {
                glColors.Clear();
                glColors = null;
            }
            bufs = null;
            #endregion

            list.Clear();
            list = null;
            list = new List<STLTriangle>(l);
            l.Clear();
            l = null;
        }
        /// <summary> Update 3D transformation matrix </summary>
        public void UpdateMatrix()
        {
            Matrix4 pos = Matrix4.CreateTranslation(Position.x, Position.y, Position.z);
            Matrix4 scale = Matrix4.CreateScale(Scale.x, Scale.y, Scale.z);
            Matrix4 x = Matrix4.CreateRotationX(Rotation.x * (float)Math.PI / 180f);
            Matrix4 y = Matrix4.CreateRotationY(Rotation.y * (float)Math.PI / 180f);
            Matrix4 z = Matrix4.CreateRotationZ(Rotation.z * (float)Math.PI / 180f);
            // With OpenTK's row-vector convention a point is scaled, rotated about X, then Y, then
            // Z, then translated; degrees are converted to radians.
            trans = Matrix4.Mult(scale, x);
            trans = Matrix4.Mult(trans, y);
            trans = Matrix4.Mult(trans, z);
            trans = Matrix4.Mult(trans, pos);
            // OpenTK's Invert throws for a singular matrix, which a zero scale on any axis
            // produces.
            invTrans = Matrix4.Invert(trans);
        }
        public void UpdateBoundingBox()
        {
            UpdateMatrix();
            // Opposite extremes let the first point set all six bounds; an empty list leaves each
            // min above its max.
            xMin = yMin = zMin = Single.MaxValue;
            xMax = yMax = zMax = Single.MinValue;
            foreach (STLTriangle t in list)
            {
                includePoint(ref t.p1);
                includePoint(ref t.p2);
                includePoint(ref t.p3);
            }
        }
        #region Point Translators
        private void includePoint(ref Vector3 v)
        {
            float x, y, z;
            Vector4 nv = new Vector4(v, 1);
            // Dotting (x, y, z, 1) with a column equals multiplying the row vector by trans, so w
            // = 1 picks up the translation in the last row; W is not needed for these affine
            // matrices.
            x = Vector4.Dot(trans.Column0, nv);
            y = Vector4.Dot(trans.Column1, nv);
            z = Vector4.Dot(trans.Column2, nv);
            xMin = Math.Min(xMin, x);
            xMax = Math.Max(xMax, x);
            yMin = Math.Min(yMin, y);
            yMax = Math.Max(yMax, y);
            zMin = Math.Min(zMin, z);
            zMax = Math.Max(zMax, z);
        }
        public void TransformPoint(ref Vector3 v, out float x, out float y, out float z)
        {
            Vector4 nv = new Vector4(v, 1);
            x = Vector4.Dot(trans.Column0, nv);
            y = Vector4.Dot(trans.Column1, nv);
            z = Vector4.Dot(trans.Column2, nv);
        }
        public void ReverseTransformPoint(ref Vector3 v, out float x, out float y, out float z)
        {
            Vector4 nv = new Vector4(v, 1);
            x = Vector4.Dot(invTrans.Column0, nv);
            y = Vector4.Dot(invTrans.Column1, nv);
            z = Vector4.Dot(invTrans.Column2, nv);
        }
        #endregion

        /// <summary>
        /// Flattens triangles into unshared vertices: three positions, three copies of the face
        /// normal and three colours per triangle, with index k addressing vertex k.
        /// </summary>
        private void FillMesh()
        {
            points = new List<float>();
            normals = new List<float>();
            triangles = new List<int>();
            glColors = new List<int>();
            int i = 0;
            foreach (STLTriangle t in list)
            {
                triangles.Add(i);
                // Index 0 (red) marks the selected shell of a selected model; every other triangle
                // takes its shell's extruder colour.
                glColors.Add(ColorToRgba32(selected_volume == t.shell && Selected ? 0 : extruder_map[t.shell]));
                triangles.Add(i + 1);
                glColors.Add(ColorToRgba32(selected_volume == t.shell && Selected ? 0 : extruder_map[t.shell]));
                triangles.Add(i + 2);
                glColors.Add(ColorToRgba32(selected_volume == t.shell && Selected ? 0 : extruder_map[t.shell]));

                normals.Add(t.normal.X); points.Add(t.p1.X);
                normals.Add(t.normal.Y); points.Add(t.p1.Y);
                normals.Add(t.normal.Z); points.Add(t.p1.Z);
                normals.Add(t.normal.X); points.Add(t.p2.X);
                normals.Add(t.normal.Y); points.Add(t.p2.Y);
                normals.Add(t.normal.Z); points.Add(t.p2.Z);
                normals.Add(t.normal.X); points.Add(t.p3.X);
                normals.Add(t.normal.Y); points.Add(t.p3.Y);
                normals.Add(t.normal.Z); points.Add(t.p3.Z);

                i += 3;

            }
        }

        /// <summary>
        /// Paints the loaded models on 3D view
        /// </summary>
        public override void Paint()
        {
            // Rebuilds when a refresh was requested or the 3D view reports updateCuts; otherwise
            // Draw reuses the existing buffers.
            if (ForceRefresh || Main.main.threedview.updateCuts)
            {
                // BuffsClear also deletes the GL buffers, so Draw uploads the fresh lists.
                BuffsClear();
                FillMesh();
            }
            Draw(Main.threeDSettings.drawMethod);
            // Cleared after drawing so later paints reuse the uploaded buffers.
            ForceRefresh = false;
        }
        public void BuffsClear()
        {
            if (points != null)
            {
                points.Clear();
                points = null;
            }
            if (normals != null)
            {
                normals.Clear();
                normals = null;
            }
            if (triangles != null)
            {
                triangles.Clear();
                triangles = null;
            }
            if (glColors != null)
            {
                glColors.Clear();
                glColors = null;
            }
            ClearGL();
        }

        private void ClearGL()
        {
            if (bufs != null)
            {
                // Deleting GL buffers needs the rendering OpenGL context current on this thread.
                GL.DeleteBuffers(bufs.Length, bufs);

                bufs = null;
            }
        }
        public static int ColorToRgba32(System.Drawing.Color c)
        {
            // On little-endian memory the bytes run R, G, B, A as ColorPointer reads them;
            // Color.Red packs to 0xFF0000FF. Alpha of 128 or more makes the int negative; only the
            // bits matter.
            return c.A << 24 | c.B << 16 | c.G << 8 | c.R; // 0xAA BB GG RR BGRA
        }
        /// <summary>
        /// 0 is red (FillMesh's selection highlight), 1 and 2 read the two filament colours from
        /// settings, anything else is magenta.
        /// </summary>
        public static int ColorToRgba32(int extruder_index)
        {
            System.Drawing.Color c;
            switch (extruder_index)
            {
                case 0:
                    c = System.Drawing.Color.Red;
                    break;
                case 1:
                    c = Main.threeDSettings.filament.BackColor;
                    break;
                case 2:
                    c = Main.threeDSettings.filament2.BackColor;
                    break;
                default:
                    c = System.Drawing.Color.Magenta;
                    break;
            }
            return c.A << 24 | c.B << 16 | c.G << 8 | c.R; // 0xAA BB GG RR BGRA
        }
        public void Draw(int method)
        {

            GL.LightModel(LightModelParameter.LightModelTwoSide, 1);
            Color c = Color.Black;
            GL.Material(MaterialFace.FrontAndBack, MaterialParameter.AmbientAndDiffuse, convertColor(c));
            GL.Material(MaterialFace.Front, MaterialParameter.Emission, new Color4(0, 0, 0, 0));
            GL.Material(MaterialFace.Front, MaterialParameter.Specular, new float[] { 1.0f, 1.0f, 1.0f, 1.0f });
            GL.Material(MaterialFace.Front, MaterialParameter.Shininess, 50.0f);


            GL.Disable(EnableCap.CullFace);
            GL.Enable(EnableCap.Normalize);
            GL.DepthFunc(DepthFunction.Less);

            // Buffers exist only for method 2; switching to another method frees them.
            if (bufs != null && method != 2)
            {
                GL.DeleteBuffers(bufs.Length, bufs);
                bufs = null;
            }

            // Only method 2 issues a draw call here; other methods just set and restore GL state.
            if (method == 2)
            {
                // Uploads once per buffer set and needs the lists FillMesh built; sizes are
                // element counts times 4 bytes, as float and int are both 4 bytes. The lists are
                // then freed, so a re-upload needs another FillMesh.
                if (bufs == null)
                {
                    bufs = new int[4];
                    GL.GenBuffers(bufs.Length, bufs);
                    GL.BindBuffer(BufferTarget.ArrayBuffer, bufs[0]);
                    GL.BufferData<float>(BufferTarget.ArrayBuffer, (IntPtr)(points.Count * 4), points.ToArray(), BufferUsageHint.StaticDraw);
                    GL.BindBuffer(BufferTarget.ArrayBuffer, bufs[1]);
                    GL.BufferData<float>(BufferTarget.ArrayBuffer, (IntPtr)(normals.Count * 4), normals.ToArray(), BufferUsageHint.StaticDraw);
                    GL.BindBuffer(BufferTarget.ArrayBuffer, bufs[2]);
                    GL.BufferData<int>(BufferTarget.ArrayBuffer, (IntPtr)(glColors.Count * 4), glColors.ToArray(), BufferUsageHint.StaticDraw);
                    GL.BindBuffer(BufferTarget.ElementArrayBuffer, bufs[3]);
                    GL.BufferData<int>(BufferTarget.ElementArrayBuffer, (IntPtr)(triangles.Count * 4), triangles.ToArray(), BufferUsageHint.StaticDraw);
                    // Saved before the index list is freed, since DrawElements needs the count on
                    // every later call.
                    triCnt = triangles.Count;
                    points.Clear();
                    points = null;
                    normals.Clear();
                    normals = null;
                    triangles.Clear();
                    triangles = null;
                    glColors.Clear();
                    glColors = null;
                }
                GL.BindBuffer(BufferTarget.ArrayBuffer, bufs[0]);
                GL.VertexPointer(3, VertexPointerType.Float, 0, 0);
                GL.EnableClientState(ArrayCap.VertexArray);

                GL.BindBuffer(BufferTarget.ArrayBuffer, bufs[1]);
                GL.NormalPointer(NormalPointerType.Float, 0, 0);
                GL.EnableClientState(ArrayCap.NormalArray);

                GL.BindBuffer(BufferTarget.ArrayBuffer, bufs[2]);
                GL.ColorMaterial(MaterialFace.Front, ColorMaterialParameter.AmbientAndDiffuse);
                // Stride 4 matches one packed 32-bit colour per vertex.
                GL.ColorPointer(4, ColorPointerType.UnsignedByte, 4, IntPtr.Zero);
                GL.EnableClientState(ArrayCap.ColorArray);

                GL.Enable(EnableCap.ColorMaterial);
                GL.BindBuffer(BufferTarget.ElementArrayBuffer, bufs[3]);
                // Indices are read as 32-bit unsigned, matching the int list uploaded to bufs[3].
                GL.DrawElements(PrimitiveType.Triangles, triCnt, DrawElementsType.UnsignedInt, 0);
                GL.Disable(EnableCap.ColorMaterial);
                GL.DisableClientState(ArrayCap.ColorArray);
                GL.DisableClientState(ArrayCap.VertexArray);
                GL.DisableClientState(ArrayCap.NormalArray);
            }
            // Restores state changed above so other drawing is unaffected.
            GL.LineWidth(1);
            GL.LightModel(LightModelParameter.LightModelTwoSide, 0);
            GL.Disable(EnableCap.Normalize);
        }
        #region Auxiliar
        public Color4 convertColor(Color col)
        {
            // Byte components select Color4's byte constructor, which scales 0–255 to 0–1.
            return new Color4(col.R, col.G, col.B, col.A);
        }

        #endregion
    }
}
