/*
 * Draws a ThreeDView scene with fixed-function OpenGL and turns mouse input into camera changes or
 * model drags. The GL context lives from handle creation to handle destruction. If it cannot be
 * made, context stays null and painting falls back to a plain clear. Each paint draws into the
 * back buffer, may read that buffer into a bitmap for onScreenShotReady, and only then swaps, so
 * the plate thumbnail, drawn first, is overwritten before anything reaches the screen. Camera
 * values live on the scene object, so each scene keeps its own view. Picking and dragging are only
 * reported through events for handlers to act on.
 */
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.Reflection;
using System.Windows.Forms;
using OpenTK;
using OpenTK.Graphics;
using OpenTK.Graphics.OpenGL;
using OpenTK.Platform;
using RalriFen.model;

namespace RalriFen.view
{
    public delegate void OnScreenShotReady(Bitmap bmp);

    /// <summary>
    /// The OpenGL view (Main.threedview): the bed and print volume of Main.printerSettings and the
    /// models of the scene SetView gives (the composer's plate in model mode, the task preview
    /// in task mode). Left drag turns the camera or, on a model, moves it; right or middle drag pans;
    /// the wheel zooms. OpenTK 2.0 has no GLControl, so the context is made on this control's
    /// own window.
    /// </summary>
    public class ThreeDControl : UserControl
    {
        /// <summary>
        /// Raised on a left press over the plate, with the STL nearest the camera under the cursor.
        /// </summary>
        public event onObjectSelected eventObjectSelected;
        /// <summary>
        /// Raised during a model drag with the move since the last step, in bed units along X and
        /// Y.
        /// </summary>
        public event onObjectMoved eventObjectMoved;
        /// <summary>
        /// Raised with the plate thumbnail (isModelScreenShot true) or with the view's picture,
        /// the backdrop of the overlay buttons (isModelScreenShot false).
        /// </summary>
        public event OnScreenShotReady onScreenShotReady;
        /// <summary> While true every model rebuilds its buffers when painted; reset after each frame </summary>
        public bool updateCuts = false;
        /// <summary>
        /// True only while the onScreenShotReady call from the plate-thumbnail path runs, so
        /// handlers can tell the two pictures apart.
        /// </summary>
        public bool isModelScreenShot = false;

        /// <summary>
        /// A 45° vertical field of view, used both by the projection and by the pan's
        /// units-per-pixel.
        /// </summary>
        private const float fov = (float)(Math.PI / 4);
        /// <summary>
        /// Static so Toolkit.Init runs once per process, however many views are created.
        /// </summary>
        private static bool toolkitReady = false;
        private GraphicsContext context;
        private IWindowInfo windowInfo;
        /// <summary>
        /// Starts true so that the first frame also produces the overlay backdrop.
        /// </summary>
        private bool overlayShotPending = true;
        private bool modelShotPending = false;

        /// <summary>
        /// None while no button is held. It also holds back the overlay shot during drags.
        /// </summary>
        private MouseButtons dragButton = MouseButtons.None;
        private Point lastMouse;
        private bool movingModel = false;
        /// <summary>
        /// The grabbed point on the model; its Z fixes the plane in which the drag follows the
        /// mouse.
        /// </summary>
        private Vector3 lastMovePoint;

        public ThreeDControl()
        {
            // GL paints the whole surface, so Windows Forms must not erase or double-buffer it; GL
            // has its own back buffer, swapped in OnPaint.
            SetStyle(ControlStyles.Opaque | ControlStyles.UserPaint | ControlStyles.AllPaintingInWmPaint, true);
            SetStyle(ControlStyles.OptimizedDoubleBuffer, false);
            BackColor = Color.Gainsboro;
        }

        #region Context
        protected override void OnHandleCreated(EventArgs e)
        {
            base.OnHandleCreated(e);
            try
            {
                if (!toolkitReady)
                {
                    // The toolkit must be initialised before any context is created.
                    Toolkit.Init(new ToolkitOptions { Backend = PlatformBackend.PreferX11 });
                    toolkitReady = true;
                }
                if (Environment.OSVersion.Platform == PlatformID.Unix)
                {
                    // Mono's Windows Forms runs on X11: the context goes on this control's X window.
                    Type xplat = Type.GetType("System.Windows.Forms.XplatUIX11, System.Windows.Forms");
                    // Reads static non-public fields of Mono's X11 driver by reflection to get the
                    // display, root window and screen. Any failure here is handled by the catch
                    // below.
                    BindingFlags flags = BindingFlags.Static | BindingFlags.NonPublic;
                    IntPtr display = (IntPtr)xplat.GetField("DisplayHandle", flags).GetValue(null);
                    IntPtr root = (IntPtr)xplat.GetField("RootWindow", flags).GetValue(null);
                    int screen = (int)xplat.GetField("ScreenNo", flags).GetValue(null);
                    windowInfo = Utilities.CreateX11WindowInfo(display, screen, Handle, root, IntPtr.Zero);
                }
                else
                {
                    windowInfo = Utilities.CreateWindowsWindowInfo(Handle);
                }
                context = new GraphicsContext(GraphicsMode.Default, windowInfo);
                // The context is made current before LoadAll, which loads the GL entry points for
                // it.
                context.MakeCurrent(windowInfo);
                ((IGraphicsContextInternal)context).LoadAll();
                // Buffers made in an earlier context are gone: every model uploads again.
                updateCuts = true;
            }
            catch (Exception ex)
            {
                // Without OpenGL the view stays an empty panel; the rest of the program works.
                Console.Error.WriteLine("3D view: no OpenGL context: " + ex.Message);
                // A null context is the flag that paint and resize check before any GL call.
                context = null;
            }
        }

        protected override void OnHandleDestroyed(EventArgs e)
        {
            if (context != null)
            {
                // Disposed before the base call, while the window it was made on still exists.
                context.Dispose();
                context = null;
            }
            base.OnHandleDestroyed(e);
        }

        protected override void OnResize(EventArgs e)
        {
            base.OnResize(e);
            // Lets the context follow the new window size, then asks for a full redraw together
            // with a new overlay shot.
            if (context != null) context.Update(windowInfo);
            UpdateChanges();
        }
        #endregion

        /// <summary> Schedules a redraw </summary>
        public void UpdateChanges()
        {
            overlayShotPending = true;
            Invalidate();
        }

        private ThreeDView view;

        /// <summary> Shows a scene: the plate (stlComposer1.cont) in model mode, jobPreview in task mode </summary>
        public void SetView(ThreeDView scene)
        {
            // The scene object is kept, not copied, so camera changes below persist in it.
            view = scene;
            UpdateChanges();
        }

        /// <summary> Models can be picked and moved only on the composer's plate </summary>
        private bool IsPlate(ThreeDView scene)
        {
            return Main.main != null && Main.main.stlComposer1 != null && scene == Main.main.stlComposer1.cont;
        }

        public void SetTopView()
        {
            if (view == null) return;
            view.userPosition = ThreeDView.DefaultPosition();
            // A pitch of 90° puts the camera straight above the bed with +Y pointing up the
            // screen. SetFrontView's pitch of 0 puts it on the −Y side, looking toward +Y with Z
            // pointing up.
            view.rotX = 90;
            view.rotZ = 0;
            view.zoom = 1;
            view.viewCenter = Vector3.Zero;
            UpdateChanges();
        }

        public void SetFrontView()
        {
            if (view == null) return;
            view.userPosition = ThreeDView.DefaultPosition();
            view.rotX = 0;
            view.rotZ = 0;
            view.zoom = 1;
            view.viewCenter = Vector3.Zero;
            UpdateChanges();
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            if (context == null)
            {
                // Without GL, GDI clears the panel so it does not show stale pixels.
                e.Graphics.Clear(BackColor);
                return;
            }
            // Made current on every paint, since other code may have used another context in
            // between.
            context.MakeCurrent(windowInfo);
            if (modelShotPending)
            {
                modelShotPending = false;
                // The thumbnail is drawn and read first; DrawScene then overwrites the same back
                // buffer.
                TakeModelScreenShot(Width, Height);
            }
            DrawScene(view, Width, Height);
            // The overlay backdrop is read only when the picture settles, not at each drag step.
            if (overlayShotPending && dragButton == MouseButtons.None)
            {
                overlayShotPending = false;
                RaiseScreenShot(false, Width, Height);
            }
            // Swapped last, because both shots read the back buffer.
            context.SwapBuffers();
        }

        /// <summary>
        /// Asks for the plate thumbnail: at the next paint the plate is rendered from a fixed
        /// camera and onScreenShotReady is raised with isModelScreenShot set. Taken at the paint,
        /// the shot sees the models after the caller has finished changing them.
        /// </summary>
        public void PrepareScreenShotView()
        {
            modelShotPending = true;
            Invalidate();
        }

        private void TakeModelScreenShot(int w, int h)
        {
            if (Main.main == null || Main.main.stlComposer1 == null || w <= 0 || h <= 0) return;
            CoolFormPrinterSettings ps = Main.printerSettings;
            ThreeDView shot = new ThreeDView();
            shot.models = Main.main.stlComposer1.cont.models;
            // The camera is set back 1.2 times the print-volume diagonal at a 35° elevation; for
            // 200×200×200 that is about 1.2 × 346.4 ≈ 415.7. The models list is the plate's own
            // list, not a copy.
            shot.userPosition = new Vector3(0, -1.2f * (float)Math.Sqrt(ps.PrintAreaWidth * ps.PrintAreaWidth + ps.PrintAreaDepth * ps.PrintAreaDepth + ps.PrintAreaHeight * ps.PrintAreaHeight), 0);
            shot.rotX = 35;
            DrawScene(shot, w, h);
            RaiseScreenShot(true, w, h);
        }

        private void RaiseScreenShot(bool model, int w, int h)
        {
            if (onScreenShotReady == null || w <= 0 || h <= 0) return;
            // With 32-bit pixels each row is w×4 bytes, so a pack alignment of 4 matches the
            // bitmap stride. BGRA byte order matches GDI+'s 32-bit layout.
            Bitmap bmp = new Bitmap(w, h, System.Drawing.Imaging.PixelFormat.Format32bppRgb);
            BitmapData data = bmp.LockBits(new Rectangle(0, 0, w, h), ImageLockMode.WriteOnly, System.Drawing.Imaging.PixelFormat.Format32bppRgb);
            // The back buffer still holds the frame just drawn, because the swap happens
            // afterwards.
            GL.ReadBuffer(ReadBufferMode.Back);
            GL.PixelStore(PixelStoreParameter.PackAlignment, 4);
            GL.ReadPixels(0, 0, w, h, OpenTK.Graphics.OpenGL.PixelFormat.Bgra, PixelType.UnsignedByte, data.Scan0);
            bmp.UnlockBits(data);
            // GL rows run bottom-up.
            bmp.RotateFlip(RotateFlipType.RotateNoneFlipY);
            // The flag is set only for the duration of the handler call.
            isModelScreenShot = model;
            onScreenShotReady(bmp);
            isModelScreenShot = false;
        }

        #region Drawing
        private static Vector3 BedCenter()
        {
            CoolFormPrinterSettings ps = Main.printerSettings;
            return new Vector3(ps.BedLeft + ps.PrintAreaWidth / 2, ps.BedFront + ps.PrintAreaDepth / 2, 0);
        }

        /// <summary> Camera of a scene: looks at the bed centre (plus pan) from its turn, elevation and distance </summary>
        private static void Camera(ThreeDView view, int w, int h, out Matrix4 modelView, out Matrix4 projection, out float dist)
        {
            // rotZ turns the camera around the bed's vertical axis and rotX raises it. dir points
            // from the target to the eye and up is perpendicular to it; with both angles at 0, dir
            // is (0, −1, 0) and up is (0, 0, 1).
            float yaw = view.rotZ * (float)Math.PI / 180f;
            float pitch = view.rotX * (float)Math.PI / 180f;
            // A zoom below 1 brings the eye closer; for example, |userPosition| = 400 with zoom
            // 0.5 gives a distance of 200.
            dist = view.userPosition.Length * view.zoom;
            Vector3 target = BedCenter() + view.viewCenter;
            Vector3 dir = new Vector3((float)(Math.Cos(pitch) * Math.Sin(yaw)), (float)(-Math.Cos(pitch) * Math.Cos(yaw)), (float)Math.Sin(pitch));
            Vector3 up = new Vector3((float)(-Math.Sin(pitch) * Math.Sin(yaw)), (float)(Math.Sin(pitch) * Math.Cos(yaw)), (float)Math.Cos(pitch));
            modelView = Matrix4.LookAt(target + dist * dir, target, up);
            // The sizes are clamped to at least 1 so that a zero-sized control does not divide by
            // zero.
            projection = Matrix4.CreatePerspectiveFieldOfView(fov, Math.Max(1, w) / (float)Math.Max(1, h), 1f, 20000f);
        }

        /// <summary> Scale, rotation about X, Y, Z (degrees) and position, as STL.UpdateMatrix </summary>
        private static Matrix4 ModelMatrix(ThreeDModel m)
        {
            // OpenTK multiplies row vectors, so the left factor applies first: a vertex is scaled,
            // turned about X, then Y, then Z, and then moved.
            Matrix4 t = Matrix4.CreateScale(m.Scale.x, m.Scale.y, m.Scale.z);
            t = Matrix4.Mult(t, Matrix4.CreateRotationX(m.Rotation.x * (float)Math.PI / 180f));
            t = Matrix4.Mult(t, Matrix4.CreateRotationY(m.Rotation.y * (float)Math.PI / 180f));
            t = Matrix4.Mult(t, Matrix4.CreateRotationZ(m.Rotation.z * (float)Math.PI / 180f));
            return Matrix4.Mult(t, Matrix4.CreateTranslation(m.Position.x, m.Position.y, m.Position.z));
        }

        private void DrawScene(ThreeDView view, int w, int h)
        {
            GL.Viewport(0, 0, w, h);
            GL.ClearColor(BackColor);
            // The clear happens before the null checks, so a missing scene shows a plain
            // background.
            GL.Clear(ClearBufferMask.ColorBufferBit | ClearBufferMask.DepthBufferBit);
            if (view == null || Main.printerSettings == null) return;

            Matrix4 modelView, projection;
            float dist;
            Camera(view, w, h, out modelView, out projection, out dist);
            GL.MatrixMode(MatrixMode.Projection);
            GL.LoadMatrix(ref projection);
            GL.MatrixMode(MatrixMode.Modelview);
            // The light is set in eye space, so it follows the camera.
            GL.LoadIdentity();
            // The light is loaded under an identity modelview and has w = 0, which makes it a
            // directional light fixed relative to the eye.
            GL.Light(LightName.Light0, LightParameter.Position, new float[] { 0.3f, 0.6f, 1f, 0f });
            GL.Light(LightName.Light0, LightParameter.Diffuse, new float[] { 0.75f, 0.75f, 0.75f, 1f });
            GL.Light(LightName.Light0, LightParameter.Specular, new float[] { 0.3f, 0.3f, 0.3f, 1f });
            GL.LightModel(LightModelParameter.LightModelAmbient, new float[] { 0.35f, 0.35f, 0.35f, 1f });
            GL.LoadMatrix(ref modelView);
            GL.Enable(EnableCap.DepthTest);
            GL.ShadeModel(ShadingModel.Smooth);

            // DrawBed turns lighting off itself; lighting is enabled only for the models after it.
            DrawBed();

            GL.Enable(EnableCap.Lighting);
            GL.Enable(EnableCap.Light0);
            foreach (ThreeDModel model in view.models)
            {
                GL.PushMatrix();
                Matrix4 m = ModelMatrix(model);
                GL.MultMatrix(ref m);
                model.Paint();
                GL.PopMatrix();
                // STL leaves its buffers bound; client-array models draw from memory.
                GL.BindBuffer(BufferTarget.ArrayBuffer, 0);
                GL.BindBuffer(BufferTarget.ElementArrayBuffer, 0);
            }
            // Reset only after every model of this frame has painted.
            updateCuts = false;
            GL.Disable(EnableCap.Lighting);

            // A second pass without lighting draws the outline boxes. Outside-the-volume red takes
            // precedence over selection blue.
            foreach (ThreeDModel model in view.models)
            {
                STL stl = model as STL;
                if (stl == null) continue;
                if (stl.outside)
                    DrawBox(stl, Color.Red);
                else if (stl.Selected)
                    DrawBox(stl, Color.FromArgb(60, 60, 200));
            }
            DrawAxisHint(view);
        }

        private void DrawBed()
        {
            CoolFormPrinterSettings ps = Main.printerSettings;
            float x0 = ps.BedLeft, y0 = ps.BedFront, x1 = x0 + ps.PrintAreaWidth, y1 = y0 + ps.PrintAreaDepth, z1 = ps.PrintAreaHeight;
            GL.Disable(EnableCap.Lighting);
            GL.Color3(Color.FromArgb(250, 250, 250));
            GL.Begin(PrimitiveType.Quads);
            // The bed quad sits 0.1 below the grid at z = 0, so the lines stay visible in front of
            // it.
            GL.Vertex3(x0, y0, -0.1f);
            GL.Vertex3(x1, y0, -0.1f);
            GL.Vertex3(x1, y1, -0.1f);
            GL.Vertex3(x0, y1, -0.1f);
            GL.End();
            GL.LineWidth(1);
            GL.Color3(Color.FromArgb(205, 205, 205));
            GL.Begin(PrimitiveType.Lines);
            // Grid lines every 10 units from the bed's near edges up to x1 and y1.
            for (float x = x0; x <= x1; x += 10)
            {
                GL.Vertex3(x, y0, 0f);
                GL.Vertex3(x, y1, 0f);
            }
            for (float y = y0; y <= y1; y += 10)
            {
                GL.Vertex3(x0, y, 0f);
                GL.Vertex3(x1, y, 0f);
            }
            GL.End();
            // The print volume
            GL.Color3(Color.FromArgb(140, 140, 140));
            DrawBoxLines(x0, y0, 0, x1, y1, z1);
        }

        private static void DrawBoxLines(float x0, float y0, float z0, float x1, float y1, float z1)
        {
            // Twelve edges: the bottom and top rectangles, then four verticals.
            GL.Begin(PrimitiveType.Lines);
            float[] zs = { z0, z1 };
            foreach (float z in zs)
            {
                GL.Vertex3(x0, y0, z); GL.Vertex3(x1, y0, z);
                GL.Vertex3(x1, y0, z); GL.Vertex3(x1, y1, z);
                GL.Vertex3(x1, y1, z); GL.Vertex3(x0, y1, z);
                GL.Vertex3(x0, y1, z); GL.Vertex3(x0, y0, z);
            }
            GL.Vertex3(x0, y0, z0); GL.Vertex3(x0, y0, z1);
            GL.Vertex3(x1, y0, z0); GL.Vertex3(x1, y0, z1);
            GL.Vertex3(x1, y1, z0); GL.Vertex3(x1, y1, z1);
            GL.Vertex3(x0, y1, z0); GL.Vertex3(x0, y1, z1);
            GL.End();
        }

        private static void DrawBox(STL stl, Color c)
        {
            GL.Color3(c);
            // The box uses the STL's axis-aligned bounds, in bed coordinates.
            DrawBoxLines(stl.xMin, stl.yMin, stl.zMin, stl.xMax, stl.yMax, stl.zMax);
        }

        /// <summary> While the rotate page is open, the chosen axis (Main.Transformation 1/2/3) through the selected model </summary>
        private static void DrawAxisHint(ThreeDView view)
        {
            if (Main.Transformation < 1 || Main.Transformation > 3) return;
            foreach (ThreeDModel model in view.models)
            {
                if (!model.Selected) continue;
                Vector3 c = model.getCenter();
                float len = Math.Max(model.xMax - model.xMin, Math.Max(model.yMax - model.yMin, model.zMax - model.zMin));
                // 1, 2 and 3 select X, Y and Z, drawn in red, green and blue.
                Vector3 axis = Main.Transformation == 1 ? Vector3.UnitX : Main.Transformation == 2 ? Vector3.UnitY : Vector3.UnitZ;
                GL.LineWidth(3);
                GL.Color3(Main.Transformation == 1 ? Color.Red : Main.Transformation == 2 ? Color.Green : Color.Blue);
                GL.Begin(PrimitiveType.Lines);
                GL.Vertex3(c - axis * len);
                GL.Vertex3(c + axis * len);
                GL.End();
                GL.LineWidth(1);
            }
        }
        #endregion

        #region Mouse
        /// <summary> The ray under a point of the control, in bed coordinates </summary>
        private bool MouseRay(ThreeDView view, Point p, out Vector3 origin, out Vector3 dir)
        {
            Matrix4 modelView, projection;
            float dist;
            Camera(view, Width, Height, out modelView, out projection, out dist);
            // Pixels are unprojected through the inverse of the same camera that DrawScene uses.
            // The row-vector order multiplies modelview first, then projection.
            Matrix4 inv = Matrix4.Invert(Matrix4.Mult(modelView, projection));
            // Maps the pixel to −1…1, flipping Y because screen rows grow downward; the centre
            // pixel maps to (0, 0).
            float nx = 2f * p.X / Math.Max(1, Width) - 1f;
            float ny = 1f - 2f * p.Y / Math.Max(1, Height);
            Vector4 near = Vector4.Transform(new Vector4(nx, ny, -1f, 1f), inv);
            Vector4 far = Vector4.Transform(new Vector4(nx, ny, 1f, 1f), inv);
            // The near (−1) and far (+1) depth points, after the perspective divide, give the
            // ray's origin and direction.
            origin = near.Xyz / near.W;
            dir = far.Xyz / far.W - origin;
            dir.Normalize();
            return true;
        }

        /// <summary> The nearest STL model hit by the ray, and where </summary>
        private STL PickModel(ThreeDView view, Vector3 origin, Vector3 dir, out Vector3 hit)
        {
            STL best = null;
            float bestT = float.MaxValue;
            foreach (ThreeDModel model in view.models)
            {
                STL stl = model as STL;
                if (stl == null || stl.list == null) continue;
                Matrix4 m = ModelMatrix(stl);
                // Every triangle is tested after moving its vertices with the model's matrix, so
                // the cost grows with the triangle count of the whole plate.
                foreach (STLTriangle t in stl.list)
                {
                    float d = RayTriangle(origin, dir, Vector3.TransformPosition(t.p1, m), Vector3.TransformPosition(t.p2, m), Vector3.TransformPosition(t.p3, m));
                    if (d > 0 && d < bestT)
                    {
                        bestT = d;
                        best = stl;
                    }
                }
            }
            // When nothing is hit, hit is the ray origin.
            hit = origin + dir * (best == null ? 0 : bestT);
            return best;
        }

        /// <summary> Möller–Trumbore: distance along the ray, or -1 when it misses </summary>
        private static float RayTriangle(Vector3 o, Vector3 d, Vector3 a, Vector3 b, Vector3 c)
        {
            Vector3 e1 = b - a, e2 = c - a;
            Vector3 p = Vector3.Cross(d, e2);
            float det = Vector3.Dot(e1, p);
            // A determinant near zero means the ray runs parallel to the triangle.
            if (Math.Abs(det) < 1e-9f) return -1;
            float inv = 1f / det;
            Vector3 s = o - a;
            float u = Vector3.Dot(s, p) * inv;
            // u and v are barycentric coordinates; the ray misses unless both are at least 0 and
            // their sum is at most 1.
            if (u < 0 || u > 1) return -1;
            Vector3 q = Vector3.Cross(s, e1);
            float v = Vector3.Dot(d, q) * inv;
            if (v < 0 || u + v > 1) return -1;
            // A negative result means the triangle lies behind the origin; PickModel keeps only
            // positive distances.
            return Vector3.Dot(e2, q) * inv;
        }

        /// <summary> Where the ray meets the horizontal plane at height z </summary>
        private static bool PlanePoint(Vector3 origin, Vector3 dir, float z, out Vector3 p)
        {
            p = origin;
            // Returns false when the ray is parallel to the plane or meets it behind the origin.
            if (Math.Abs(dir.Z) < 1e-6f) return false;
            float t = (z - origin.Z) / dir.Z;
            if (t < 0) return false;
            p = origin + dir * t;
            return true;
        }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            base.OnMouseDown(e);
            // Taking focus lets the control receive wheel events.
            Focus();
            if (view == null) return;
            dragButton = e.Button;
            lastMouse = e.Location;
            movingModel = false;
            // Only a left press on the plate that hits a model starts a model drag; any other left
            // drag orbits the camera.
            if (e.Button == MouseButtons.Left && IsPlate(view))
            {
                Vector3 origin, dir, hit;
                MouseRay(view, e.Location, out origin, out dir);
                STL picked = PickModel(view, origin, dir, out hit);
                if (picked != null)
                {
                    movingModel = true;
                    lastMovePoint = hit;
                    if (eventObjectSelected != null) eventObjectSelected(picked);
                    UpdateChanges();
                }
            }
        }

        protected override void OnMouseMove(MouseEventArgs e)
        {
            base.OnMouseMove(e);
            if (view == null || dragButton == MouseButtons.None) return;
            int dx = e.X - lastMouse.X, dy = e.Y - lastMouse.Y;
            // The position is stored before branching, so each step's delta counts from the
            // previous event whichever branch runs.
            lastMouse = e.Location;
            if (movingModel)
            {
                // The grabbed point follows the mouse in its horizontal plane.
                Vector3 origin, dir, p;
                MouseRay(view, e.Location, out origin, out dir);
                // The grabbed point stays at its original height. If the ray misses the plane, the
                // step is skipped and the last point is kept.
                if (PlanePoint(origin, dir, lastMovePoint.Z, out p))
                {
                    float mx = p.X - lastMovePoint.X, my = p.Y - lastMovePoint.Y;
                    lastMovePoint = p;
                    if (eventObjectMoved != null) eventObjectMoved(mx, my);
                }
                return;
            }
            if (dragButton == MouseButtons.Left)
            {
                view.rotZ -= dx * 0.5f;
                // Turns 0.5° per pixel; for example, dx = 10 gives rotZ − 5. Pitch is limited to
                // ±90°.
                view.rotX = Math.Max(-90f, Math.Min(90f, view.rotX + dy * 0.5f));
            }
            else
            {
                // Pan in the screen plane, so the bed follows the mouse.
                Matrix4 modelView, projection;
                float dist;
                Camera(view, Width, Height, out modelView, out projection, out dist);
                // Converts pixels to bed units at the target distance: dist 400 gives 2 × 400 ×
                // tan 22.5° ≈ 331.4 units over a height of 600, about 0.55 per pixel.
                float perPixel = 2f * dist * (float)Math.Tan(fov / 2) / Math.Max(1, Height);
                // OpenTK's LookAt keeps the camera's right and up axes, in bed coordinates, in the
                // first two columns.
                Vector3 right = new Vector3(modelView.M11, modelView.M21, modelView.M31);
                Vector3 up = new Vector3(modelView.M12, modelView.M22, modelView.M32);
                view.viewCenter -= right * dx * perPixel - up * dy * perPixel;
            }
            // Drags only invalidate; the overlay shot is requested again at mouse up.
            Invalidate();
        }

        protected override void OnMouseUp(MouseEventArgs e)
        {
            base.OnMouseUp(e);
            // Read before the reset, to know whether this drag moved a model.
            bool moved = movingModel;
            dragButton = MouseButtons.None;
            movingModel = false;
            UpdateChanges();
            // A moved model changes the plate thumbnail.
            if (moved) PrepareScreenShotView();
        }

        protected override void OnMouseWheel(MouseEventArgs e)
        {
            base.OnMouseWheel(e);
            if (view == null) return;
            // Each notch scales zoom by 0.9 forward or 1.1 back, so 1 becomes 0.9 and then 0.81.
            // It is limited to the range 0.05 to 10.
            view.zoom = Math.Max(0.05f, Math.Min(10f, view.zoom * (e.Delta > 0 ? 0.9f : 1.1f)));
            UpdateChanges();
        }
        #endregion
    }
}
