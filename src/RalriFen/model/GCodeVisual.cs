using System;
using System.Collections.Generic;
using System.Drawing;
using System.Runtime.InteropServices;
using OpenTK.Graphics.OpenGL;

namespace RalriFen.model
{
    /// <summary>
    /// Toolpath preview of a task for the 3D view: the moves of layers minLayer..maxLayer as line
    /// segments, extrusion per extruder, and with showSelection the top shown layer highlighted
    /// together with its travel moves.
    /// </summary>
    public class GCodeVisual : ThreeDModel
    {
        public bool showSelection = false;
        public int minLayer = 0;
        public int maxLayer = int.MaxValue;
        public GCodeAnalyzer ana = new GCodeAnalyzer();

        // Parse buffers: vertex pairs (x,y,z,x,y,z) per segment. Reduce turns them into arrays.
        private List<float>[] extrusion = { new List<float>(), new List<float>() };
        private List<float> selection = new List<float>();
        private List<float> travel = new List<float>();
        private float[][] extrusionArr = { new float[0], new float[0] };
        private float[] selectionArr = new float[0];
        private float[] travelArr = new float[0];
        private bool empty = true;

        private static readonly Color[] extruderColors = { Color.FromArgb(255, 140, 0), Color.FromArgb(30, 144, 255) };
        private static readonly Color selectionColor = Color.FromArgb(220, 20, 60);
        private static readonly Color travelColor = Color.FromArgb(120, 120, 120);

        /// <summary>
        /// Runs every line from startIndex through the analyzer and keeps the moves of the shown
        /// layers. Layer numbers are those the loader gave each line (the slicer's layer markers);
        /// a file without markers is all layer 0, so it is shown whole.
        /// </summary>
        public void parseGCodeShortArray(List<GCodeShort> codes, bool clear, int startIndex, bool isKiss)
        {
            if (clear) Clear();
            for (int i = startIndex; i < codes.Count; i++)
            {
                GCodeShort gs = codes[i];
                GCode code = new GCode(GCodeCompressed.enc.GetString(gs.text));
                float lx = ana.x, ly = ana.y, lz = ana.z;
                GCodeAnalyzer.Extruder lext = ana.activeExtruder;
                double le = lext.e;
                ana.Analyze(code);
                if (!code.hasG || code.G > 1 || gs.layer < minLayer || gs.layer > maxLayer)
                    continue;
                if (lx == ana.x && ly == ana.y && lz == ana.z)
                    continue;
                bool top = showSelection && gs.layer == maxLayer;
                List<float> target;
                if (ana.activeExtruder == lext && lext.e > le)
                    target = top ? selection : extrusion[lext == ana.GetExtruder(0) ? 0 : 1];
                else if (top)
                    target = travel;
                else
                    continue;
                target.Add(lx); target.Add(ly); target.Add(lz);
                target.Add(ana.x); target.Add(ana.y); target.Add(ana.z);
                AddBounds(lx, ly, lz);
                AddBounds(ana.x, ana.y, ana.z);
            }
        }

        private void AddBounds(float x, float y, float z)
        {
            if (empty)
            {
                xMin = xMax = x; yMin = yMax = y; zMin = zMax = z;
                empty = false;
                return;
            }
            xMin = Math.Min(xMin, x); xMax = Math.Max(xMax, x);
            yMin = Math.Min(yMin, y); yMax = Math.Max(yMax, y);
            zMin = Math.Min(zMin, z); zMax = Math.Max(zMax, z);
        }

        public void Clear()
        {
            for (int i = 0; i < 2; i++)
            {
                extrusion[i] = new List<float>();
                extrusionArr[i] = new float[0];
            }
            selection = new List<float>();
            travel = new List<float>();
            selectionArr = new float[0];
            travelArr = new float[0];
            ana = new GCodeAnalyzer();
            xMin = xMax = yMin = yMax = zMin = zMax = 0;
            empty = true;
        }

        /// <summary>
        /// Moves the parsed segments into the arrays Paint draws and frees the parse buffers.
        /// </summary>
        public void Reduce()
        {
            for (int i = 0; i < 2; i++)
            {
                extrusionArr[i] = extrusion[i].ToArray();
                extrusion[i] = new List<float>();
            }
            selectionArr = selection.ToArray();
            travelArr = travel.ToArray();
            selection = new List<float>();
            travel = new List<float>();
        }

        public override void Paint()
        {
            GL.PushAttrib(AttribMask.EnableBit | AttribMask.CurrentBit | AttribMask.LineBit);
            GL.Disable(EnableCap.Lighting);
            GL.Disable(EnableCap.Texture2D);
            GL.EnableClientState(ArrayCap.VertexArray);
            GL.LineWidth(1f);
            for (int i = 0; i < 2; i++)
                DrawLines(extrusionArr[i], extruderColors[i]);
            DrawLines(travelArr, travelColor);
            GL.LineWidth(2f);
            DrawLines(selectionArr, selectionColor);
            GL.DisableClientState(ArrayCap.VertexArray);
            GL.PopAttrib();
        }

        private static void DrawLines(float[] arr, Color color)
        {
            if (arr.Length < 6) return;
            GCHandle h = GCHandle.Alloc(arr, GCHandleType.Pinned);
            try
            {
                GL.Color3(color);
                GL.VertexPointer(3, VertexPointerType.Float, 0, h.AddrOfPinnedObject());
                GL.DrawArrays(PrimitiveType.Lines, 0, arr.Length / 3);
            }
            finally
            {
                h.Free();
            }
        }
    }
}
