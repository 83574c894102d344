/*
 * Reads a G-code file line by line on a worker thread and turns each non-comment line into a
 * GCodeShort, tagged with the number of layer markers seen so far. Comment lines that come before
 * the first command are buffered as a header. Once ";POLYGON_END_PARAMS" arrives, ParseHeader
 * decodes that buffer into taskParams and pauseList, and SetTaskParams fills
 * pathTimeElapsed.TaskParams. Comment lines after the first command count layers and tool
 * selections; once the filament-statistics marker is seen, they carry path lengths summed by
 * GetExtrudersValues. Progress goes to the main form each time the whole percent changes. The
 * finally block hands every collected result to the callback and clears the static IsBusy flag,
 * and because lines is set to null there, each instance serves one call of ThreadProc.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using RalriFen.model;

namespace RalriFen.view.utils
{
    /// <summary>
    /// Holds all state for one file load; the constructor prepares the empty result containers and
    /// ThreadProc fills them and passes them on.
    /// </summary>
    internal class SetContentThread
    {
        /// <summary>
        /// Static, so it is shared by every instance: the constructor raises it and the finally
        /// block of ThreadProc lowers it.
        /// </summary>
        public static bool IsBusy;
        /// <summary>
        /// Path given to the constructor; ThreadProc reads both its length and its lines.
        /// </summary>
        private string name;
        /// <summary>
        /// Not read while parsing; it is passed unchanged to the callback.
        /// </summary>
        private bool _need_print;
        /// <summary>
        /// Set to true once a header ending in ";POLYGON_END_PARAMS" has been parsed; after that,
        /// header collection stops, and the value is passed to the callback.
        /// </summary>
        private bool _isKiss;
        /// <summary>
        /// Starts as the status given to the constructor and is replaced only when ThreadProc
        /// catches an out-of-memory or IO exception.
        /// </summary>
        private LoadGCodeStatus _warning;
        /// <summary>
        /// Collects each non-comment line as a GCodeShort; it is handed to the callback and then
        /// set to null.
        /// </summary>
        private List<GCodeShort> lines;
        /// <summary>
        /// Layer numbers taken from ";PAUSE_POLYGON_LAYER=" header lines, in file order and with
        /// duplicates kept.
        /// </summary>
        private List<uint> pauseList;
        /// <summary>
        /// Receives the slicer settings from the header, plus the path lengths, switch count and
        /// filament totals from the statistics block.
        /// </summary>
        private PathTimeElapsedClass pathTimeElapsed;
        /// <summary>
        /// Receives the recommended speed and filaments, the header layout flag and the task Guid.
        /// </summary>
        private RecTaskParams taskParams;
        private SetContentThreadCallback _callback;
        private SetProgressInfoDelegate _progressDelegate;

        /// <summary>
        /// Constructs class and prepares to asynchronous gcode processing
        /// </summary>
        /// <param name="filename">Full gcode filename</param>
        /// <param name="need_print">Is printer connected</param>
        /// <param name="callbackDelegate">Delegate from Main to call when loading is finished</param>
        /// <param name="progressDelegate">Delegate from Main to send loading progress in percent</param>
        /// <param name="warning">Status handed on to the callback (the slicer's warning)</param>
        public SetContentThread(string filename, bool need_print, SetContentThreadCallback callbackDelegate, SetProgressInfoDelegate progressDelegate, System.Guid guid, LoadGCodeStatus warning = LoadGCodeStatus.isOk)
        {
            name = filename;
            _need_print = need_print;
            _warning = warning;
            _callback = callbackDelegate;
            _progressDelegate = progressDelegate;
            lines = new List<GCodeShort>();
            pauseList = new List<uint>();
            pathTimeElapsed = new PathTimeElapsedClass();
            taskParams = new RecTaskParams();
            // Both flags start false, and ParseHeader raises them only if it finds the matching
            // tags. The guid passed in is kept unless a ";TID: " line in a counted service block
            // replaces it.
            taskParams.UseRecParams = false;
            taskParams.NewParamsType = false;
            taskParams.Guid = guid;
            _isKiss = false;
            // The flag is raised when the loader is built, not when ThreadProc starts, so it
            // already reads busy before the work begins.
            IsBusy = true;
        }

        /// <summary>
        /// Decodes the buffered header in one of two layouts. If a ";LINES_COUNT_PARAMS=" line is
        /// present, the header uses counted blocks, each introduced by a count line. Otherwise
        /// every line is scanned flat, and the first ";POLYGON" line divides the recommended values
        /// from the slicer settings. An empty list changes nothing.
        /// </summary>
        private void ParseHeader(List<string> headerLines)
        {
            // Each index/count pair locates one counted block; an index of -1 means that block was
            // not found.
            int imageCountIndex = -1;
            int imageCount = 0;
            int serviceCountIndex = -1;
            int serviceCount = 0;
            int paramsCountIndex = -1;
            int paramsCount = 0;

            if (headerLines.Count > 0)
            {
                // This first pass only locates the count lines; the content of each block is read
                // afterwards.
                for (int i = 0; i < headerLines.Count; i++)
                {
                    string sbs = headerLines[i];
                    if (sbs.StartsWith(";LINES_COUNT"))
                    {
                        if (sbs.StartsWith(";LINES_COUNT_SERVICE="))
                        {
                            string servPars = headerLines[i].Substring(";LINES_COUNT_SERVICE=".Length);
                            int servParsInt = 0;
                            // If the count does not parse, it stays 0 and the block is treated as
                            // empty.
                            int.TryParse(servPars, out servParsInt);
                            serviceCountIndex = i;
                            serviceCount = servParsInt;
                            // Jumps over the block body so its lines are not tested as count
                            // lines; a count of 3 found at index 0 moves i to 3, and the loop's
                            // i++ resumes the scan at index 4.
                            i += serviceCount;
                        }
                        else if (sbs.StartsWith(";LINES_COUNT_IMAGE="))
                        {
                            string imagePar = headerLines[i].Substring(";LINES_COUNT_IMAGE=".Length);
                            int imageParsInt = 0;
                            int.TryParse(imagePar, out imageParsInt);
                            imageCountIndex = i;
                            imageCount = imageParsInt;
                            // The image block is skipped the same way and is not read anywhere
                            // else here.
                            i += imageCount;
                        }
                        else if (sbs.StartsWith(";LINES_COUNT_PARAMS="))
                        {
                            string paramPars = headerLines[i].Substring(";LINES_COUNT_PARAMS=".Length);
                            int paramParsInt = 0;
                            int.TryParse(paramPars, out paramParsInt);
                            // Finding this tag is what selects the counted layout for the rest of
                            // the method.
                            taskParams.NewParamsType = true;
                            paramsCountIndex = i;
                            paramsCount = paramParsInt;
                            // Scanning stops at the params block, so no count line after it is
                            // looked for.
                            break;
                        }
                    }
                }
                if(taskParams.NewParamsType)
                {
                    if(serviceCountIndex >= 0)
                    {
                        // Indexes straight into headerLines using the declared count. A count of 5 at index
                        // 2 reads entries 3 to 7, so the list must hold at least that many lines.
                        for (int i = 0; i < serviceCount; i++)
                        {
                            string tmpsb = headerLines[i + serviceCountIndex + 1];
                            // The service block may carry the task id, recommended values and
                            // pause layers, in any order.
                            if (tmpsb.StartsWith(";TID: "))
                            {
                                string servPars = tmpsb.Substring(";TID: ".Length);
                                System.Guid gui;
                                if(System.Guid.TryParse(servPars, out gui))
                                {
                                    // A parsable id replaces the guid given to the constructor; an
                                    // unparsable one sets it to Guid.Empty, so the constructor
                                    // guid is lost in that case as well.
                                    taskParams.Guid = gui;
                                }
                                else
                                {
                                    taskParams.Guid = System.Guid.Empty;
                                }
                            }
                            else if (tmpsb.StartsWith(";renveraPrintSpeed="))
                            {
                                string recspeedPars = tmpsb.Substring(";renveraPrintSpeed=".Length);
                                int recspeed = 0;
                                int.TryParse(recspeedPars, out recspeed);
                                taskParams.RecSpeed = recspeed;
                                // Order matters: whichever of these lines comes last decides
                                // UseRecParams. A failed filament1 line followed by the speed line
                                // leaves it true, while the speed line followed by a failed
                                // filament1 line leaves it false.
                                taskParams.UseRecParams = true;
                            }
                            else if (tmpsb.StartsWith(";renveraFilament1"))
                            {
                                Filament flpar = new Filament();
                                if (flpar.ImportFilament(tmpsb))
                                {
                                    taskParams.RecFil1 = flpar;
                                }
                                else
                                {
                                    taskParams.UseRecParams = false;
                                }
                            }
                            else if (tmpsb.StartsWith(";renveraFilament2"))
                            {
                                Filament flpar = new Filament();
                                if (flpar.ImportFilament(tmpsb))
                                {
                                    taskParams.RecFil2 = flpar;
                                }
                                else
                                {
                                    taskParams.UseRecParams = false;
                                }
                            }
                            else if (tmpsb.StartsWith(";PAUSE_POLYGON_LAYER="))
                            {
                                string tmpLayer = tmpsb.Substring(";PAUSE_POLYGON_LAYER=".Length);
                                uint tmpLayerInt = 0;
                                uint.TryParse(tmpLayer, out tmpLayerInt);
                                // A layer number that does not parse is still added, as 0.
                                pauseList.Add(tmpLayerInt);
                            }
                        }
                    }
                    if(paramsCountIndex >= 0)
                    {
                        // Lines before the first ";POLYGON" line in the params block are ignored;
                        // every line after it goes to SetTaskParams. The marker line itself is
                        // only used to pick the printer type.
                        bool startRead = false;
                        for (int i = 0; i < paramsCount; i++)
                        {
                            string tmpsb = headerLines[i + paramsCountIndex + 1];
                            if(startRead)
                            {
                                SetTaskParams(tmpsb, pathTimeElapsed);
                            }
                            else
                            {
                                if (tmpsb.StartsWith(";POLYGON"))
                                {
                                    startRead = true;
                                    // The longer prefixes are tested first because the shorter
                                    // ones match them too: ";POLYGON_X" also matches
                                    // ";POLYGON_X_PRO" and ";POLYGON_XL", and ";POLYGON_DESIGNER"
                                    // also matches ";POLYGON_DESIGNER_CL". A marker that matches
                                    // none leaves the printer type unchanged.
                                    if(tmpsb.StartsWith(";POLYGON_X_PRO"))
                                    {
                                        pathTimeElapsed.TaskParams.PrinterType = PrinterType.DesignerXPro;
                                    }
                                    else if(tmpsb.StartsWith(";POLYGON_PRO_250"))
                                    {
                                        pathTimeElapsed.TaskParams.PrinterType = PrinterType.DesignerPRO250;
                                    }
                                    else if(tmpsb.StartsWith(";POLYGON_DESIGNER_CL"))
                                    {
                                        pathTimeElapsed.TaskParams.PrinterType = PrinterType.DesignerClassic;
                                    }
                                    else if(tmpsb.StartsWith(";POLYGON_DESIGNER"))
                                    {
                                        pathTimeElapsed.TaskParams.PrinterType = PrinterType.Designer;
                                    }
                                    else if(tmpsb.StartsWith(";POLYGON_XL_PRO"))
                                    {
                                        pathTimeElapsed.TaskParams.PrinterType = PrinterType.DesignerXLPro;
                                    }
                                    else if(tmpsb.StartsWith(";POLYGON_XL"))
                                    {
                                        pathTimeElapsed.TaskParams.PrinterType = PrinterType.DesignerXL;
                                    }
                                    else if (tmpsb.StartsWith(";POLYGON_X"))
                                    {
                                        pathTimeElapsed.TaskParams.PrinterType = PrinterType.DesignerX;
                                    }

                                }
                            }
                        }
                        return; // на данный момент нам нужна только эта часть полигонового кода
                    }
                }
                else
                {
                    // startRead covers the lines before the first ";POLYGON" line, which hold
                    // recommended values and pause layers; startRead2 covers the lines after it,
                    // which are slicer settings. Once the marker is seen, recommended-value tags
                    // are no longer read. This layout has no ";TID: " handling, so the constructor
                    // guid stays.
                    bool startRead = true;
                    bool startRead2 = false;
                    foreach (string sbs in headerLines)
                    {
                        if (startRead2)
                        {
                            SetTaskParams(sbs, pathTimeElapsed);
                        }
                        else
                        {
                            // Any line starting with ";POLYGON" counts as the marker, whatever
                            // follows; that line is not passed to SetTaskParams.
                            if (sbs.StartsWith(";POLYGON"))
                            {
                                startRead2 = true;
                                startRead = false;
                                if (sbs.StartsWith(";POLYGON_X_PRO"))
                                {
                                    pathTimeElapsed.TaskParams.PrinterType = PrinterType.DesignerXPro;
                                }
                                else if (sbs.StartsWith(";POLYGON_PRO_250"))
                                {
                                    pathTimeElapsed.TaskParams.PrinterType = PrinterType.DesignerPRO250;
                                }
                                else if (sbs.StartsWith(";POLYGON_DESIGNER_CL"))
                                {
                                    pathTimeElapsed.TaskParams.PrinterType = PrinterType.DesignerClassic;
                                }
                                else if (sbs.StartsWith(";POLYGON_DESIGNER"))
                                {
                                    pathTimeElapsed.TaskParams.PrinterType = PrinterType.Designer;
                                }
                                else if (sbs.StartsWith(";POLYGON_XL_PRO"))
                                {
                                    pathTimeElapsed.TaskParams.PrinterType = PrinterType.DesignerXLPro;
                                }
                                else if (sbs.StartsWith(";POLYGON_XL"))
                                {
                                    pathTimeElapsed.TaskParams.PrinterType = PrinterType.DesignerXL;
                                }
                                else if (sbs.StartsWith(";POLYGON_X"))
                                {
                                    pathTimeElapsed.TaskParams.PrinterType = PrinterType.DesignerX;
                                }
                            }
                            else if (startRead)
                            {
                                // These are separate ifs rather than else-ifs, but the prefixes
                                // differ, so at most one of them matches a given line. As in the
                                // counted layout, the last speed or filament line decides
                                // UseRecParams.
                                if (sbs.StartsWith(";renveraPrintSpeed="))
                                {
                                    string recspeedPars = sbs.Substring(";renveraPrintSpeed=".Length);
                                    int recspeed = 0;
                                    int.TryParse(recspeedPars, out recspeed);
                                    taskParams.RecSpeed = recspeed;
                                    taskParams.UseRecParams = true;
                                }
                                if (sbs.StartsWith(";renveraFilament1"))
                                {
                                    Filament flpar = new Filament();
                                    if (flpar.ImportFilament(sbs))
                                    {
                                        taskParams.RecFil1 = flpar;
                                    }
                                    else
                                    {
                                        taskParams.UseRecParams = false;
                                    }
                                }
                                if (sbs.StartsWith(";renveraFilament2"))
                                {
                                    Filament flpar = new Filament();
                                    if (flpar.ImportFilament(sbs))
                                    {
                                        taskParams.RecFil2 = flpar;
                                    }
                                    else
                                    {
                                        taskParams.UseRecParams = false;
                                    }
                                }
                                if (sbs.StartsWith(";PAUSE_POLYGON_LAYER="))
                                {
                                    string tmpLayer = sbs.Substring(";PAUSE_POLYGON_LAYER=".Length);
                                    uint tmpLayerInt = 0;
                                    uint.TryParse(tmpLayer, out tmpLayerInt);
                                    pauseList.Add(tmpLayerInt);
                                }
                            }
                        }
                    }
                    return;
                }
            }
        }

        /// <summary>
        /// Sets one field of pathTimeElapsed.TaskParams from a ";POLYGON_&lt;KEY&gt;=value" line,
        /// and ignores lines with an unknown key. Every key includes its '=', so a key such as
        /// ";POLYGON_SUPPORT=" cannot match ";POLYGON_SUPPORT_CUSTOM=". The value is the text
        /// between the first and the second '='. Integers are parsed with the current culture,
        /// floats with GCode.format, and a value that does not parse becomes 0.
        /// </summary>
        private void SetTaskParams(string line, PathTimeElapsedClass taskParamsClass)
        {
            if (line.StartsWith(";POLYGON_USER_TYPE="))
            {
                string[] slicerInfo = line.Split(new char[] { '=' });
                int type = 0; int.TryParse(slicerInfo[1], out type);
                pathTimeElapsed.TaskParams.TaskType = type;
            }
            else if (line.StartsWith(";POLYGON_SOPLO1_TYPE="))
            {
                string[] slicerInfo = line.Split(new char[] { '=' });
                int type = 0; int.TryParse(slicerInfo[1], out type);
                pathTimeElapsed.TaskParams.SoplosType[0] = type;
            }
            else if (line.StartsWith(";POLYGON_SOPLO2_TYPE="))
            {
                string[] slicerInfo = line.Split(new char[] { '=' });
                int type = 0; int.TryParse(slicerInfo[1], out type);
                pathTimeElapsed.TaskParams.SoplosType[1] = type;
            }
            else if (line.StartsWith(";POLYGON_LAYER_HEIGHT="))
            {
                string[] slicerInfo = line.Split(new char[] { '=' });
                float type = 0; float.TryParse(slicerInfo[1], System.Globalization.NumberStyles.Float, RalriFen.model.GCode.format, out type);
                pathTimeElapsed.TaskParams.LayerHeight = type;
            }
            else if (line.StartsWith(";POLYGON_FIRST_LAYER_HEIGHT="))
            {
                string[] slicerInfo = line.Split(new char[] { '=' });
                float type = 0; float.TryParse(slicerInfo[1], System.Globalization.NumberStyles.Float, RalriFen.model.GCode.format, out type);
                pathTimeElapsed.TaskParams.FirstLayerHeight = type;
            }
            else if (line.StartsWith(";POLYGON_SPARSE_INFILL="))
            {
                string[] slicerInfo = line.Split(new char[] { '=' });
                int type = 0; int.TryParse(slicerInfo[1], out type);
                pathTimeElapsed.TaskParams.SparseInfill = type;
            }
            else if (line.StartsWith(";POLYGON_INFILL_PERCENT="))
            {
                string[] slicerInfo = line.Split(new char[] { '=' });
                int type = 0; int.TryParse(slicerInfo[1], out type);
                pathTimeElapsed.TaskParams.Infill = type;
            }
            else if (line.StartsWith(";POLYGON_FEEDRATE_0="))
            {
                string[] slicerInfo = line.Split(new char[] { '=' });
                int type = 0; int.TryParse(slicerInfo[1], out type);
                pathTimeElapsed.TaskParams.Speed[0] = type;
            }
            else if (line.StartsWith(";POLYGON_FEEDRATE_1="))
            {
                string[] slicerInfo = line.Split(new char[] { '=' });
                int type = 0; int.TryParse(slicerInfo[1], out type);
                pathTimeElapsed.TaskParams.Speed[1] = type;
            }
            else if (line.StartsWith(";POLYGON_FEEDRATE_2="))
            {
                string[] slicerInfo = line.Split(new char[] { '=' });
                int type = 0; int.TryParse(slicerInfo[1], out type);
                pathTimeElapsed.TaskParams.Speed[2] = type;
            }
            else if (line.StartsWith(";POLYGON_FEEDRATE_3="))
            {
                string[] slicerInfo = line.Split(new char[] { '=' });
                int type = 0; int.TryParse(slicerInfo[1], out type);
                pathTimeElapsed.TaskParams.Speed[3] = type;
            }
            else if (line.StartsWith(";POLYGON_LAYER_WIDTH="))
            {
                string[] slicerInfo = line.Split(new char[] { '=' });
                float type = 0; float.TryParse(slicerInfo[1], System.Globalization.NumberStyles.Float, RalriFen.model.GCode.format, out type);
                pathTimeElapsed.TaskParams.LayerWidth = type;
            }
            else if (line.StartsWith(";POLYGON_INFILL_LAYER_WIDTH="))
            {
                string[] slicerInfo = line.Split(new char[] { '=' });
                float type = 0; float.TryParse(slicerInfo[1], System.Globalization.NumberStyles.Float, RalriFen.model.GCode.format, out type);
                pathTimeElapsed.TaskParams.InfillLayerWidth = type;
            }
            else if (line.StartsWith(";POLYGON_SEAM_DEPTH="))
            {
                string[] slicerInfo = line.Split(new char[] { '=' });
                float type = 0; float.TryParse(slicerInfo[1], System.Globalization.NumberStyles.Float, RalriFen.model.GCode.format, out type);
                pathTimeElapsed.TaskParams.SeamDepth = type;
            }
            else if (line.StartsWith(";POLYGON_SEAM_GAP="))
            {
                string[] slicerInfo = line.Split(new char[] { '=' });
                float type = 0; float.TryParse(slicerInfo[1], System.Globalization.NumberStyles.Float, RalriFen.model.GCode.format, out type);
                pathTimeElapsed.TaskParams.SeamGap = type;
            }
            else if (line.StartsWith(";POLYGON_SEAM_JITTER="))
            {
                string[] slicerInfo = line.Split(new char[] { '=' });
                int type = 0; int.TryParse(slicerInfo[1], out type);
                pathTimeElapsed.TaskParams.SeamJitter = type;
            }
            else if (line.StartsWith(";POLYGON_SEAM_ALIGNMENT="))
            {
                string[] slicerInfo = line.Split(new char[] { '=' });
                int type = 0; int.TryParse(slicerInfo[1], out type);
                pathTimeElapsed.TaskParams.SeamAlignment = type;
            }
            else if (line.StartsWith(";POLYGON_SEAM_HIDE="))
            {
                string[] slicerInfo = line.Split(new char[] { '=' });
                int type = 0; int.TryParse(slicerInfo[1], out type);
                // Convert.ToBoolean on an int gives true for any non-zero value, so "=2" also sets
                // the flag and an unparsable value clears it.
                pathTimeElapsed.TaskParams.SeamHide = System.Convert.ToBoolean(type);
            }
            else if (line.StartsWith(";POLYGON_SUPPORT="))
            {
                string[] slicerInfo = line.Split(new char[] { '=' });
                int type = 0; int.TryParse(slicerInfo[1], out type);
                pathTimeElapsed.TaskParams.Support = System.Convert.ToBoolean(type);
            }
            else if (line.StartsWith(";POLYGON_SOLUBLE="))
            {
                string[] slicerInfo = line.Split(new char[] { '=' });
                int type = 0; int.TryParse(slicerInfo[1], out type);
                pathTimeElapsed.TaskParams.Soluble = System.Convert.ToBoolean(type);
            }
            else if (line.StartsWith(";POLYGON_OPTIMUM="))
            {
                string[] slicerInfo = line.Split(new char[] { '=' });
                int type = 0; int.TryParse(slicerInfo[1], out type);
                pathTimeElapsed.TaskParams.Optimum = System.Convert.ToBoolean(type);
            }
            else if (line.StartsWith(";POLYGON_RAFT="))
            {
                string[] slicerInfo = line.Split(new char[] { '=' });
                int type = 0; int.TryParse(slicerInfo[1], out type);
                pathTimeElapsed.TaskParams.Raft = System.Convert.ToBoolean(type);
            }
            else if (line.StartsWith(";POLYGON_SUPPORT_CUSTOM="))
            {
                string[] slicerInfo = line.Split(new char[] { '=' });
                int type = 0; int.TryParse(slicerInfo[1], out type);
                pathTimeElapsed.TaskParams.CustomSupport = System.Convert.ToBoolean(type);
            }
            else if (line.StartsWith(";POLYGON_ACTIVE_SOPLO="))
            {
                string[] slicerInfo = line.Split(new char[] { '=' });
                int type = 0; int.TryParse(slicerInfo[1], out type);
                pathTimeElapsed.TaskParams.ActiveSoplo = type;
            }
            else if (line.StartsWith(";POLYGON_SUPPORT_DENSITY="))
            {
                string[] slicerInfo = line.Split(new char[] { '=' });
                int type = 0; int.TryParse(slicerInfo[1], out type);
                pathTimeElapsed.TaskParams.SupportDensity = type;
            }
            else if (line.StartsWith(";POLYGON_SUPPORT_ANGLE="))
            {
                string[] slicerInfo = line.Split(new char[] { '=' });
                int type = 0; int.TryParse(slicerInfo[1], out type);
                pathTimeElapsed.TaskParams.SupportAngle = type;
            }
            else if (line.StartsWith(";POLYGON_SUPPORT_ZGAP="))
            {
                string[] slicerInfo = line.Split(new char[] { '=' });
                float type = 0; float.TryParse(slicerInfo[1], System.Globalization.NumberStyles.Float, RalriFen.model.GCode.format, out type);
                pathTimeElapsed.TaskParams.ZGap = type;
            }
            else if (line.StartsWith(";POLYGON_SUPPORT_MAINXYGAP="))
            {
                string[] slicerInfo = line.Split(new char[] { '=' });
                float type = 0; float.TryParse(slicerInfo[1], System.Globalization.NumberStyles.Float, RalriFen.model.GCode.format, out type);
                pathTimeElapsed.TaskParams.MainXYGap = type;
            }
            else if (line.StartsWith(";POLYGON_SUPPORT_ZBAND="))
            {
                string[] slicerInfo = line.Split(new char[] { '=' });
                float type = 0; float.TryParse(slicerInfo[1], System.Globalization.NumberStyles.Float, RalriFen.model.GCode.format, out type);
                pathTimeElapsed.TaskParams.ZBand = type;
            }
            else if (line.StartsWith(";POLYGON_SUPPORT_INFLATE="))
            {
                string[] slicerInfo = line.Split(new char[] { '=' });
                float type = 0; float.TryParse(slicerInfo[1], System.Globalization.NumberStyles.Float, RalriFen.model.GCode.format, out type);
                pathTimeElapsed.TaskParams.SupportInflate = type;
            }
            else if (line.StartsWith(";POLYGON_SUPPORT_ILA="))
            {
                string[] slicerInfo = line.Split(new char[] { '=' });
                int type = 0; int.TryParse(slicerInfo[1], out type);
                pathTimeElapsed.TaskParams.InterfaceLinesAngle = type;
            }
            else if (line.StartsWith(";POLYGON_SUPPORT_ILW="))
            {
                string[] slicerInfo = line.Split(new char[] { '=' });
                float type = 0; float.TryParse(slicerInfo[1], System.Globalization.NumberStyles.Float, RalriFen.model.GCode.format, out type);
                pathTimeElapsed.TaskParams.InterfaceLinesWidth = type;
            }
            else if (line.StartsWith(";POLYGON_SUPPORT_ILG="))
            {
                string[] slicerInfo = line.Split(new char[] { '=' });
                float type = 0; float.TryParse(slicerInfo[1], System.Globalization.NumberStyles.Float, RalriFen.model.GCode.format, out type);
                pathTimeElapsed.TaskParams.InterfaceLinesGap = type;
            }
            else if (line.StartsWith(";POLYGON_SUPPORT_XYGAP="))
            {
                string[] slicerInfo = line.Split(new char[] { '=' });
                float type = 0; float.TryParse(slicerInfo[1], System.Globalization.NumberStyles.Float, RalriFen.model.GCode.format, out type);
                pathTimeElapsed.TaskParams.XYGap = type;
            }
            else if (line.StartsWith(";POLYGON_ADHEZION="))
            {
                string[] slicerInfo = line.Split(new char[] { '=' });
                int type = 0; int.TryParse(slicerInfo[1], out type);
                pathTimeElapsed.TaskParams.AdhesionType = type;
            }
            else if (line.StartsWith(";POLYGON_ADHEZION_GAP="))
            {
                string[] slicerInfo = line.Split(new char[] { '=' });
                float type = 0; float.TryParse(slicerInfo[1], System.Globalization.NumberStyles.Float, RalriFen.model.GCode.format, out type);
                pathTimeElapsed.TaskParams.BrimGap = type;
            }
            else if (line.StartsWith(";POLYGON_ADHEZION_DIA="))
            {
                string[] slicerInfo = line.Split(new char[] { '=' });
                float type = 0; float.TryParse(slicerInfo[1], System.Globalization.NumberStyles.Float, RalriFen.model.GCode.format, out type);
                pathTimeElapsed.TaskParams.BrimDia = type;
            }
            else if (line.StartsWith(";POLYGON_SKIN_WIDTH="))
            {
                string[] slicerInfo = line.Split(new char[] { '=' });
                float type = 0; float.TryParse(slicerInfo[1], System.Globalization.NumberStyles.Float, RalriFen.model.GCode.format, out type);
                pathTimeElapsed.TaskParams.SkinWidth = type;
            }
            else if (line.StartsWith(";POLYGON_PERIMETERS_COUNT="))
            {
                string[] slicerInfo = line.Split(new char[] { '=' });
                float type = 0; float.TryParse(slicerInfo[1], System.Globalization.NumberStyles.Float, RalriFen.model.GCode.format, out type);
                // The perimeter count is read as a float, matching the property's type.
                pathTimeElapsed.TaskParams.PerimetersCount = type;
            }
            else if (line.StartsWith(";POLYGON_INFILL_PATTERN="))
            {
                string[] slicerInfo = line.Split(new char[] { '=' });
                int type = 0; int.TryParse(slicerInfo[1], out type);
                pathTimeElapsed.TaskParams.InfillPattern = type;
            }
        }

        /// <summary>
        /// Splits on ':' and sums fields 1 to 4 as floats. For example, "x: 1.5: 2: 0: 0" gives
        /// 3.5, since Float style allows the leading spaces. A field that does not parse adds 0.
        /// </summary>
        private float GetExtrudersValues(string line)
        {
            float res = 0.0f;
            string[] Pths = line.Split(new char[] { ':' });
            for (int t = 0; t < 4; t++)
            {
                float tmp = 0;
                float.TryParse(Pths[1 + t], System.Globalization.NumberStyles.Float, RalriFen.model.GCode.format, out tmp);
                res += tmp;
            }
            return res;
        }

        /// <summary>
        /// Keeps only digits and dots: " 123.4mm (" becomes "123.4". A new Regex is built on every
        /// call.
        /// </summary>
        string CleanString(string phone)
        {
            System.Text.RegularExpressions.Regex digitsOnly = new Regex(@"[^0-9.]");
            return digitsOnly.Replace(phone, @"");
        }

        /// <summary>
        /// Asynchronous gcode processing method
        /// </summary>
        public void ThreadProc()
        {
            try
            {
                bool is_header = false;
                bool inStatistics = false;
                pathTimeElapsed.SwitchCount = 0;
                // The printer type is reset before any header is parsed, so a file without a
                // ";POLYGON" marker reports None.
                pathTimeElapsed.TaskParams.PrinterType = PrinterType.None;
                int _percent = 0;
                int _percent_prev = -1;
                int layer_id = 0;
                List<string> headerLines = new List<string>();
                int read_bytes = 0;
                // Progress is estimated from character counts plus one newline per line rather
                // than from actual bytes read.
                int separator_len = Environment.NewLine.Length;
                FileInfo fi = new FileInfo(name);
                long total_bytes = fi.Length;
                // File.ReadLines is lazy. First() reads only the first line, and the foreach below
                // starts again at the top, so the first line is also handled in the loop.
                IEnumerable<string> file = File.ReadLines(name);
                string first_line = file.First();
                // A header is recognised either here, from the first line, or later, from the ";
                // *** G-code Prefix ***" line.
                if (first_line.StartsWith(";LINES_COUNT_SERVICE=") || first_line.StartsWith(";TASK_TIME_POLYGON"))
                {
                    is_header = true;
                }
                foreach (string line in file)
                {
                    read_bytes += line.Length;
                    read_bytes += separator_len;
                    // An empty line yields '\0' from FirstOrDefault, so it is stored as a command
                    // rather than treated as a comment.
                    if (line.FirstOrDefault() != ';')
                    {
                        GCodeShort gc = new GCodeShort(GCodeCompressed.enc.GetBytes(line));
                        // The layer is the number of "; BEGIN_LAYER_" lines seen so far, so
                        // commands before the first marker get layer 0 and commands after it get
                        // layer 1.
                        gc.layer = layer_id;
                        lines.Add(gc);
                    }
                    else
                    {
                        // Comments after the first command belong to the body; comments before it
                        // are header candidates.
                        if (lines.Count > 0)
                        {
                            // Once set, inStatistics stays on for the rest of the file, and body
                            // comments are then matched only against the statistics labels, no
                            // longer counted as layers or switches.
                            if (inStatistics)
                            {
                                // '>' is turned into ':' so that labels using either separator
                                // split the same way in GetExtrudersValues.
                                string l = line.Replace('>', ':');
                                // The leading ": " keeps similar labels apart: ": Jump Path" does
                                // not match "Destring/Wipe/Jump Path", and ": Pillar Path" does
                                // not match "Prime Pillar Path".
                                if (l.Contains(": Jump Path"))
                                {
                                    pathTimeElapsed.JumpPath = GetExtrudersValues(l);
                                    // continue also skips the progress update for this line; the
                                    // percent catches up on the next line that reaches it.
                                    continue;
                                }
                                else if (l.Contains(": Pillar Path"))
                                {
                                    pathTimeElapsed.PillarPath = GetExtrudersValues(l);
                                    continue;
                                }
                                else if (l.Contains(": Raft Path"))
                                {
                                    pathTimeElapsed.RaftPath = GetExtrudersValues(l);
                                    continue;
                                }
                                else if (l.Contains(": Support Interface Path"))
                                {
                                    pathTimeElapsed.SupportInrfPath = GetExtrudersValues(l);
                                    continue;
                                }
                                else if (l.Contains(": Support (may Stack) Path"))
                                {
                                    pathTimeElapsed.SupportPath = GetExtrudersValues(l);
                                    continue;
                                }
                                else if (l.Contains(": Perimeter Path"))
                                {
                                    pathTimeElapsed.PerimeterPath = GetExtrudersValues(l);
                                    continue;
                                }
                                else if (l.Contains(": Loop Path"))
                                {
                                    pathTimeElapsed.LoopPath = GetExtrudersValues(l);
                                    continue;
                                }
                                else if (l.Contains(": Solid Path"))
                                {
                                    pathTimeElapsed.SolidPath = GetExtrudersValues(l);
                                    continue;
                                }
                                else if (l.Contains(": Sparse Infill Path"))
                                {
                                    pathTimeElapsed.SparseInfillPath = GetExtrudersValues(l);
                                    continue;
                                }
                                else if (l.Contains(": Stacked Sparse Infill Path"))
                                {
                                    pathTimeElapsed.StackedSparseInfillPath = GetExtrudersValues(l);
                                    continue;
                                }
                                else if (l.Contains(": Destring/Wipe/Jump Path"))
                                {
                                    pathTimeElapsed.RetractPath = GetExtrudersValues(l);
                                    continue;
                                }
                                else if (l.Contains(": Crown Path"))
                                {
                                    pathTimeElapsed.CrownPath = GetExtrudersValues(l);
                                    continue;
                                }
                                else if (l.Contains(": Prime Pillar Path"))
                                {
                                    pathTimeElapsed.PrimePillarPath = GetExtrudersValues(l);
                                    continue;
                                }
                                else if (l.Contains(": Pause Point"))
                                {
                                    pathTimeElapsed.PausePoint = GetExtrudersValues(l);
                                    continue;
                                }
                                else if (l.Contains(": Extruder Warm-Up"))
                                {
                                    pathTimeElapsed.ExtruderWarmUp = GetExtrudersValues(l);
                                    continue;
                                }
                                else if (l.Contains("Ext 1 ="))
                                {
                                    // The text after '=' is split at '(', giving the length before
                                    // it and the volume after it, each stripped to digits and
                                    // dots. For example, "Ext 1 = 100.5 (20.1)" gives 100.5 and
                                    // 20.1.
                                    string[] filLoad = l.Split(new char[] { '=' });
                                    filLoad = filLoad[1].Split(new char[] { '(' });
                                    float.TryParse(CleanString(filLoad[0]), System.Globalization.NumberStyles.Float, RalriFen.model.GCode.format, out float val);
                                    pathTimeElapsed.FilamentLength[0] = val;
                                    float.TryParse(CleanString(filLoad[1]), System.Globalization.NumberStyles.Float, RalriFen.model.GCode.format, out val);
                                    pathTimeElapsed.FilamentVolume[0] = val;
                                    continue;
                                }
                                else if (l.Contains("Ext 2 ="))
                                {
                                    string[] filLoad = l.Split(new char[] { '=' });
                                    filLoad = filLoad[1].Split(new char[] { '(' });
                                    float.TryParse(CleanString(filLoad[0]), System.Globalization.NumberStyles.Float, RalriFen.model.GCode.format, out float val);
                                    pathTimeElapsed.FilamentLength[1] = val;
                                    float.TryParse(CleanString(filLoad[1]), System.Globalization.NumberStyles.Float, RalriFen.model.GCode.format, out val);
                                    pathTimeElapsed.FilamentVolume[1] = val;
                                    continue;
                                }
                            }
                            else
                            {
                                if (line.StartsWith("; BEGIN_LAYER_"))
                                {
                                    layer_id++;
                                }
                                else if (line.StartsWith("; *** Selecting"))
                                {
                                    // SwitchCount counts tool-selection comments in the body.
                                    pathTimeElapsed.SwitchCount++;
                                }
                                else if (line.StartsWith("; Filament used per extruder:"))
                                {
                                    inStatistics = true;
                                }
                            }
                        }
                        else
                        {
                            // Header collection stops once a header has been parsed, so later
                            // comments before the first command are dropped.
                            if (!_isKiss)
                            {
                                // If ";POLYGON_END_PARAMS" never comes before the first command,
                                // ParseHeader is never called and the buffered lines are
                                // discarded.
                                if (is_header)
                                {
                                    headerLines.Add(line);
                                    if (line.StartsWith(";POLYGON_END_PARAMS"))
                                    {
                                        _isKiss = true;
                                        ParseHeader(headerLines);
                                    }
                                }
                                else if (line.StartsWith("; *** G-code Prefix ***"))
                                {
                                    is_header = true;
                                    headerLines.Add(line);
                                }
                            }
                        }
                    }
                    // The percent is truncated to an integer: 512 of 2048 estimated bytes gives
                    // 25.
                    _percent = (int)(100.0f * read_bytes / total_bytes);
                    if (_percent_prev != _percent)
                    {
                        // Progress is reported only when this runs off the UI thread. Invoke is
                        // synchronous, so reading waits for the handler to finish.
                        if (Main.main.InvokeRequired)
                        {
                            Main.main.Invoke(this._progressDelegate, _percent, ProgressID.PLG_FILE_READ, null);
                        }
                        // The previous percent is updated whether or not a report was sent, so
                        // each value is considered once.
                        _percent_prev = _percent;
                    }
                }
            }
            catch (OutOfMemoryException)
            {
                // The lines parsed before the failure are still handed to the callback, along with
                // this status.
                _warning = LoadGCodeStatus.isOutOfMemory;
            }
            catch (IOException)
            {
                // Other exception types are not caught here; they propagate after the finally
                // block has run.
                _warning = LoadGCodeStatus.isFileBlocked;
            }
            finally
            {
                if (_callback != null)
                {
                    if (Main.main.InvokeRequired)
                    {
                        // The callback is raised only when this runs off the UI thread. Because
                        // Invoke waits, the handler receives the list before this instance drops
                        // its reference on the next line.
                        Main.main.Invoke(this._callback, lines, pauseList, pathTimeElapsed, taskParams, _need_print, _warning, _isKiss);
                    }
                }
                lines = null;
                // Cleared last, after the callback has returned or been skipped.
                IsBusy = false;
            }
        }
    }
}
