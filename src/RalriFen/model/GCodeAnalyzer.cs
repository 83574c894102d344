/*
 * Keeps a running model of the printer's state by replaying G-code commands one at a time through
 * Analyze, which updates the public fields in place. Moves change the position, the feed rate and
 * the active extruder's filament position, and add their travel time to printingTime. G92 and G28
 * shift or reset the offsets that later absolute moves are measured from. Extruders are created on
 * first reference and kept in the dictionary, so each tool keeps its temperature and filament
 * position across tool changes. Callers read the fields directly after each call.
 */
using System;
using System.Collections.Generic;

namespace RalriFen.model
{
    /// <summary>
    /// Machine state while G-code is read or sent: position, offsets (G92), absolute or relative
    /// mode, feed rate, the active extruder with its filament position and temperature, the bed
    /// temperature and the estimated printing time in seconds. Each command goes through Analyze.
    /// </summary>
    public class GCodeAnalyzer
    {
        public class Extruder
        {
            /// <summary>
            /// Filament position in mm with the offset included: an absolute E word is stored as
            /// eOffset + E.
            /// </summary>
            public double e = 0, eOffset = 0;
            public float temperature = 0;
        }

        public float x = 0, y = 0, z = 0, xOffset = 0, yOffset = 0, zOffset = 0;
        /// <summary>
        /// f starts at 1000, so moves sent before any F word still add time to the estimate.
        /// </summary>
        public float f = 1000, bedTemp = 0;
        public bool relative = false;
        public Extruder activeExtruder;
        public Dictionary<int, Extruder> extruders = new Dictionary<int, Extruder>();
        /// <summary>
        /// Seconds, summed from each move's length over its feed rate and from dwell times.
        /// </summary>
        public double printingTime = 0;

        public GCodeAnalyzer()
        {
            // Extruder 0 exists and is active from the start, so Analyze always has an
            // activeExtruder to update.
            activeExtruder = GetExtruder(0);
        }

        public Extruder GetExtruder(int t)
        {
            Extruder ex;
            // Creates the extruder on first use; later calls with the same number return the same
            // object, so its state is kept.
            if (!extruders.TryGetValue(t, out ex))
                extruders[t] = ex = new Extruder();
            return ex;
        }

        public void Analyze(GCode code)
        {
            if (code.hasG)
            {
                switch (code.G)
                {
                    case 0:
                    case 1:
                        {
                            // The previous position is kept to measure the length of the move for
                            // the time estimate.
                            float lx = x, ly = y, lz = z;
                            if (code.hasF) f = code.F;
                            if (relative)
                            {
                                // A missing word reads as 0 from GCode.get, so an axis that is not
                                // named adds nothing.
                                x += code.X; y += code.Y; z += code.Z;
                                activeExtruder.e += code.E;
                            }
                            else
                            {
                                // Absolute coordinates count from the G92 origin: after G92 X0 at
                                // x = 50, X10 puts x at 60.
                                if (code.hasX) x = xOffset + code.X;
                                if (code.hasY) y = yOffset + code.Y;
                                if (code.hasZ) z = zOffset + code.Z;
                                if (code.hasE) activeExtruder.e = activeExtruder.eOffset + code.E;
                            }
                            float dx = x - lx, dy = y - ly, dz = z - lz;
                            double dist = Math.Sqrt(dx * dx + dy * dy + dz * dz);
                            // F is in mm per minute, so a 10 mm move at F600 adds 10 * 60 / 600 =
                            // 1 second; a zero feed rate adds nothing.
                            if (f > 0) printingTime += dist * 60.0 / f;
                        }
                        break;
                    case 4:
                        // Dwell: P in milliseconds, S in seconds
                        printingTime += code.has('P') ? code.get('P') / 1000.0 : code.get('S');
                        break;
                    case 28:
                        {
                            // Plain G28 homes every axis; with axis words only the named axes are
                            // zeroed, and their offsets are dropped as well.
                            bool all = !code.hasX && !code.hasY && !code.hasZ;
                            if (all || code.hasX) { x = 0; xOffset = 0; }
                            if (all || code.hasY) { y = 0; yOffset = 0; }
                            if (all || code.hasZ) { z = 0; zOffset = 0; }
                        }
                        break;
                    case 90:
                        relative = false;
                        break;
                    case 91:
                        relative = true;
                        break;
                    case 92:
                        {
                            // The offsets are chosen so that the current position reads as the
                            // given coordinate.
                            bool all = !code.hasX && !code.hasY && !code.hasZ && !code.hasE;
                            if (code.hasX) xOffset = x - code.X;
                            if (code.hasY) yOffset = y - code.Y;
                            if (code.hasZ) zOffset = z - code.Z;
                            if (code.hasE) activeExtruder.eOffset = activeExtruder.e - code.E;
                            // Bare G92 makes the current position the origin of every axis and of
                            // the active extruder.
                            if (all) { xOffset = x; yOffset = y; zOffset = z; activeExtruder.eOffset = activeExtruder.e; }
                        }
                        break;
                }
            }
            else if (code.hasM)
            {
                switch (code.M)
                {
                    case 104:
                    case 109:
                        if (code.hasS)
                            (code.hasT ? GetExtruder(code.T) : activeExtruder).temperature = code.S;
                        break;
                    case 140:
                    case 190:
                        if (code.hasS) bedTemp = code.S;
                        break;
                }
            }
            else if (code.hasT)
            {
                // A T word without G or M selects the tool; its extruder is created if it was not
                // seen before.
                activeExtruder = GetExtruder(code.T);
            }
        }
    }
}
