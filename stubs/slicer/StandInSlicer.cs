// STAND-IN SLICER (not the real outside slicer, which can't be had here).
// A small console program built as Kiss/kisslicer64.exe and Kiss/kisslicer.exe next to RalriFen.exe,
// where STLSliceClass_X_PRO and utils/CheckActivationClass.cs look for the slicer.
//   kisslicer64.exe -info                     prints its name and version (never a pro edition)
//   kisslicer64.exe -o <out.gcode> <slice.ini> slices the STL files named in the settings file
// The settings file (written by STLSliceClass_X_PRO) holds key=value lines: layer heights, widths,
// perimeters, infill, adhesion, raft, speeds, temperatures, model_1/model_2 (binary STL per nozzle)
// and prefix= lines copied after "; *** G-code Prefix ***" (the task header the loaders parse).
// Output: one "; BEGIN_LAYER_" block per layer (counted from the models' height and the layer
// height), perimeters and infill lines inside each island's footprint at that height with the
// nozzle of its STL file, tool changes, and the filament-used / path-time footer.
// Progress is printed as "Progress: N%". Support structures are not generated.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Text;

namespace StandInSlicer
{
    /// <summary>
    /// Reads a key=value settings file and one or two binary STL meshes, and writes G-code text.
    /// Main fills the shared settings dictionary and reads each model_N mesh, then Slice walks the
    /// layers and appends every output line to one static StringBuilder, which Main saves at the
    /// end. Each object layer cuts every mesh at mid-layer height into islands: bounding boxes of
    /// the cut segments, merged where they touch. Each island is drawn as rectangles, first
    /// perimeter loops inset by the extrusion width and then parallel fill lines. Travel and
    /// Extrude share the pen position, the extruder value and the per-tool totals, and they index
    /// those totals by the current tool. So Tool must select an extruder before any move, and Slice
    /// does this before each layer's moves.
    /// </summary>
    internal static class Program
    {
        private static readonly CultureInfo inv = CultureInfo.InvariantCulture;
        private static Dictionary<string, string> set = new Dictionary<string, string>();
        private static StringBuilder g = new StringBuilder();
        private static float x, y, z, e;
        private static int tool = -1;
        private static readonly float[] used = new float[2];
        // seconds per path kind and extruder: perimeter, loop, solid, sparse, jump, raft
        private static readonly float[,] times = new float[6, 2];

        private static int Main(string[] args)
        {
            if (args.Length > 0 && args[0] == "-info")
            {
                Console.WriteLine("RalriFen stand-in slicer 1.0 (basic edition)");
                return 0;
            }
            string outFile = null, ini = null;
            for (int i = 0; i < args.Length; i++)
            {
                if (args[i] == "-o" && i + 1 < args.Length) outFile = args[++i];
                else ini = args[i];
            }
            if (outFile == null || ini == null || !File.Exists(ini))
            {
                Console.Error.WriteLine("usage: kisslicer64.exe -o <out.gcode> <settings.ini> | -info");
                return 2;
            }
            try
            {
                var prefix = new List<string>();
                foreach (string line in File.ReadAllLines(ini))
                {
                    int eq = line.IndexOf('=');
                    if (line.StartsWith(";") || eq < 0) continue;
                    string k = line.Substring(0, eq), v = line.Substring(eq + 1);
                    if (k == "prefix") prefix.Add(v);
                    else set[k] = v;
                }
                var models = new List<Tri[]>();
                var nozzles = new List<int>();
                for (int n = 1; n <= 2; n++)
                {
                    string f;
                    if (set.TryGetValue("model_" + n, out f))
                    {
                        models.Add(ReadStl(f));
                        nozzles.Add(n - 1);
                    }
                }
                if (models.Count == 0) throw new Exception("no model files in " + ini);
                Slice(models, nozzles, prefix);
                File.WriteAllText(outFile, g.ToString());
                Console.WriteLine("Progress: 100%");
                return 0;
            }
            catch (Exception ex)
            {
                Console.Error.WriteLine(ex.Message);
                return 1;
            }
        }

        private struct Tri { public float[] X, Y, Z; public float ZMin, ZMax; }

        private static Tri[] ReadStl(string file)
        {
            using (var r = new BinaryReader(File.OpenRead(file)))
            {
                r.ReadBytes(80);
                int n = r.ReadInt32();
                var t = new Tri[n];
                for (int i = 0; i < n; i++)
                {
                    r.ReadBytes(12);
                    t[i].X = new float[3]; t[i].Y = new float[3]; t[i].Z = new float[3];
                    for (int j = 0; j < 3; j++)
                    {
                        t[i].X[j] = r.ReadSingle(); t[i].Y[j] = r.ReadSingle(); t[i].Z[j] = r.ReadSingle();
                    }
                    t[i].ZMin = Math.Min(t[i].Z[0], Math.Min(t[i].Z[1], t[i].Z[2]));
                    t[i].ZMax = Math.Max(t[i].Z[0], Math.Max(t[i].Z[1], t[i].Z[2]));
                    r.ReadUInt16();
                }
                return t;
            }
        }

        private static float F(string key, float def)
        {
            string v;
            float r;
            return set.TryGetValue(key, out v) && float.TryParse(v, NumberStyles.Float, inv, out r) ? r : def;
        }

        private static string N(float v)
        {
            return v.ToString("0.###", inv);
        }

        /// <summary>
        /// Islands of one model at height zc: bounding boxes of the cut segments, merged where they touch.
        /// </summary>
        private static List<float[]> Islands(Tri[] tris, float zc)
        {
            var boxes = new List<float[]>();
            foreach (Tri t in tris)
            {
                if (t.ZMin > zc || t.ZMax < zc) continue;
                float[] b = { float.MaxValue, float.MaxValue, float.MinValue, float.MinValue };
                int pts = 0;
                for (int i = 0; i < 3; i++)
                {
                    int j = (i + 1) % 3;
                    float z0 = t.Z[i], z1 = t.Z[j];
                    if ((z0 - zc) * (z1 - zc) > 0 || z0 == z1) continue;
                    float k = (zc - z0) / (z1 - z0);
                    float px = t.X[i] + k * (t.X[j] - t.X[i]), py = t.Y[i] + k * (t.Y[j] - t.Y[i]);
                    b[0] = Math.Min(b[0], px); b[1] = Math.Min(b[1], py); b[2] = Math.Max(b[2], px); b[3] = Math.Max(b[3], py);
                    pts++;
                }
                if (pts == 0) continue;
                for (int i = boxes.Count - 1; i >= 0; i--)
                {
                    float[] o = boxes[i];
                    if (o[0] <= b[2] + 0.01f && b[0] <= o[2] + 0.01f && o[1] <= b[3] + 0.01f && b[1] <= o[3] + 0.01f)
                    {
                        b[0] = Math.Min(b[0], o[0]); b[1] = Math.Min(b[1], o[1]); b[2] = Math.Max(b[2], o[2]); b[3] = Math.Max(b[3], o[3]);
                        boxes.RemoveAt(i);
                    }
                }
                boxes.Add(b);
            }
            return boxes;
        }

        private static void Tool(int t)
        {
            if (t == tool) return;
            string n = (t + 1).ToString();
            g.AppendLine(String.Format("; *** Selecting and Warming Extruder {0} to {1} C ***", n, N(F("temperature_" + n + "_C", 230))));
            g.AppendLine("T" + t);
            g.AppendLine("G92 E0");
            e = 0;
            tool = t;
        }

        private static void Travel(float nx, float ny)
        {
            float len = (float)Math.Sqrt((nx - x) * (nx - x) + (ny - y) * (ny - y));
            string n = (tool + 1).ToString();
            float r = len > 2 ? F("retract_" + n + "_mm", 1) : 0;
            if (r > 0) g.AppendLine("G1 E" + N(e - r) + " F" + N(F("retract_speed_" + n + "_mm_s", 40) * 60));
            g.AppendLine("G1 X" + N(nx) + " Y" + N(ny) + " F9000");
            if (r > 0) g.AppendLine("G1 E" + N(e) + " F" + N(F("retract_speed_" + n + "_mm_s", 40) * 60));
            times[4, tool] += len / 150f;
            x = nx; y = ny;
        }

        private static void Extrude(float nx, float ny, float w, float h, float speed, int kind)
        {
            float len = (float)Math.Sqrt((nx - x) * (nx - x) + (ny - y) * (ny - y));
            float flow = F("flow_" + (tool + 1) + "_percent", 100) / 100f;
            float de = len * w * h * flow / (float)(Math.PI * 0.875 * 0.875);
            e += de;
            used[tool] += de;
            g.AppendLine("G1 X" + N(nx) + " Y" + N(ny) + " E" + N(e) + " F" + N(speed * 60));
            times[kind, tool] += len / speed;
            x = nx; y = ny;
        }

        private static void Loop(float[] b, float d, float w, float h, float speed, int kind)
        {
            float x0 = b[0] + d, y0 = b[1] + d, x1 = b[2] - d, y1 = b[3] - d;
            if (x1 <= x0 || y1 <= y0) return;
            Travel(x0, y0);
            Extrude(x1, y0, w, h, speed, kind);
            Extrude(x1, y1, w, h, speed, kind);
            Extrude(x0, y1, w, h, speed, kind);
            Extrude(x0, y0, w, h, speed, kind);
        }

        /// <summary>
        /// Parallel lines inside the box, along X on even layers and along Y on odd ones.
        /// </summary>
        private static void Fill(float[] b, float d, float spacing, float w, float h, float speed, int kind, int layer)
        {
            float x0 = b[0] + d, y0 = b[1] + d, x1 = b[2] - d, y1 = b[3] - d;
            if (x1 <= x0 || y1 <= y0 || spacing <= 0) return;
            bool alongX = layer % 2 == 0;
            float from = alongX ? y0 : x0, to = alongX ? y1 : x1;
            bool back = false;
            for (float c = from + spacing / 2; c < to; c += spacing, back = !back)
            {
                if (alongX)
                {
                    Travel(back ? x1 : x0, c);
                    Extrude(back ? x0 : x1, c, w, h, speed, kind);
                }
                else
                {
                    Travel(c, back ? y1 : y0);
                    Extrude(c, back ? y0 : y1, w, h, speed, kind);
                }
            }
        }

        private static void Slice(List<Tri[]> models, List<int> nozzles, List<string> prefix)
        {
            float lh = F("layer_thickness_mm", 0.2f), flh = F("first_layer_thickness_mm", lh);
            float pw = F("extrusion_width_mm", 0.45f), iw = F("infill_extrusion_width_mm", pw);
            int perims = Math.Max(1, (int)Math.Round(F("perimeters", 2)));
            float infill = F("infill_percent", 20), skin = F("skin_thickness_mm", 1);
            int sparseEvery = Math.Max(1, (int)F("sparse_infill_every_layers", 1));
            int adhesion = (int)F("adhesion", 0), supportTool = F("support_extruder", 1) == 2 ? 1 : 0;
            bool raft = F("raft", 0) == 1;
            float sOuter = F("speed_outer_perimeter_mm_s", 30), sInner = F("speed_inner_perimeter_mm_s", 45);
            float sSolid = F("speed_solid_mm_s", 45), sSparse = F("speed_sparse_mm_s", 60);

            float zMax = 0;
            foreach (Tri[] m in models)
                foreach (Tri t in m) zMax = Math.Max(zMax, t.ZMax);
            int layers = zMax <= flh ? 1 : 1 + (int)Math.Ceiling((zMax - flh) / lh - 0.001);
            int raftLayers = raft ? 2 : 0;

            g.AppendLine("; RalriFen stand-in slicer 1.0");
            g.AppendLine("; *** G-code Prefix ***");
            foreach (string p in prefix) g.AppendLine(p);
            g.AppendLine("; *** Main G-code ***");
            g.AppendLine("M190 S" + N(F("bed_temperature_1_C", 100)));
            for (int t = 0; t < 2; t++) g.AppendLine("M104 T" + t + " S" + N(F("temperature_" + (t + 1) + "_C", 230)));
            g.AppendLine("G28");
            g.AppendLine("G90");
            g.AppendLine("M82");
            g.AppendLine("G92 E0");

            int total = layers + raftLayers, done = 0, lastPercent = -1;
            float zRaft = raftLayers * flh;
            List<float[]> first = new List<float[]>();
            for (int i = 0; i < models.Count; i++) first.AddRange(Islands(models[i], Math.Min(flh / 2, zMax / 2)));
            for (int r = 0; r < raftLayers; r++)
            {
                z = (r + 1) * flh;
                g.AppendLine("; BEGIN_LAYER_RAFT z=" + N(z));
                g.AppendLine("G1 Z" + N(z) + " F600");
                Tool(supportTool);
                foreach (float[] b in first)
                {
                    float[] big = { b[0] - 3, b[1] - 3, b[2] + 3, b[3] + 3 };
                    Fill(big, 0, r == 0 ? iw * 2 : iw, iw, flh, sSolid / 2, 5, r);
                }
                g.AppendLine("; END_LAYER_RAFT z=" + N(z));
                Progress(++done, total, ref lastPercent);
            }
            for (int l = 0; l < layers; l++)
            {
                float h = l == 0 ? flh : lh;
                float zTop = flh + l * lh;
                float zc = zTop - h / 2;
                z = zTop + zRaft;
                g.AppendLine("; BEGIN_LAYER_OBJECT z=" + N(z));
                g.AppendLine("G1 Z" + N(z) + " F600");
                for (int i = 0; i < models.Count; i++)
                {
                    List<float[]> islands = Islands(models[i], zc);
                    if (islands.Count == 0) continue;
                    Tool(nozzles[i]);
                    foreach (float[] b in islands)
                    {
                        if (l == 0 && !raft && adhesion == 1)
                            for (float d = F("brim_mm", 5); d > 0; d -= pw) Loop(b, -d, pw, h, sOuter, 0);
                        if (l == 0 && !raft && adhesion == 2)
                        {
                            float gap = F("skirt_gap_mm", 2) + pw;
                            Loop(b, -gap, pw, h, sOuter, 0);
                        }
                        Loop(b, pw / 2, pw, h, sOuter, 0);
                        for (int p = 1; p < perims; p++) Loop(b, pw / 2 + p * pw, pw, h, sInner, 1);
                        float inset = perims * pw;
                        bool solid = zTop <= skin + 0.001f || zTop >= zMax - skin;
                        if (solid) Fill(b, inset, iw, iw, h, sSolid, 2, l);
                        else if (infill > 0 && l % sparseEvery == 0) Fill(b, inset, iw * 100f / infill, iw, h * sparseEvery, sSparse, 3, l);
                    }
                }
                g.AppendLine("; END_LAYER_OBJECT z=" + N(z));
                Progress(++done, total, ref lastPercent);
            }

            g.AppendLine("; *** G-code Postfix ***");
            g.AppendLine("M104 T0 S0");
            g.AppendLine("M104 T1 S0");
            g.AppendLine("M140 S0");
            g.AppendLine("G1 Z" + N(z + 10) + " F600");
            g.AppendLine("M84");
            g.AppendLine("; Filament used per extruder:");
            for (int t = 0; t < 2; t++)
                g.AppendLine(String.Format(inv, ";    Ext {0} = {1:0.00} mm  ({2:0.00} cc)", t + 1, used[t], used[t] / 10 * Math.PI * 0.0875 * 0.0875));
            string[] kinds = { "Perimeter Path", "Loop Path", "Solid Path", "Sparse Infill Path", "Jump Path", "Raft Path" };
            for (int k = 0; k < kinds.Length; k++)
                g.AppendLine(String.Format(inv, ";   Time (s): {0} > {1:0.0} : {2:0.0} : 0 : 0", kinds[k], times[k, 0], times[k, 1]));
        }

        private static void Progress(int done, int total, ref int last)
        {
            int p = done * 99 / total;
            if (p == last) return;
            last = p;
            Console.WriteLine("Progress: " + p + "%");
        }
    }
}
