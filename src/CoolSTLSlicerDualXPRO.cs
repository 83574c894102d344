/*
 * Builds a command line for an external slicing engine and runs it as a child process, turning one
 * or two STL models into a print job for a printer with two heads. The print settings come from
 * read-only properties that return constants, and the click handler turns some of them into wall
 * and layer counts and line spacings. A click on the OK button checks the model bounds, shows a
 * progress form, starts the process and closes the dialog with OK. procConvert is the shared
 * state: while it is set, another run is refused, and ConversionExited or the error path clears
 * it. Output lines and the exit notification arrive on background threads and are passed to the
 * main form through Invoke. A zero exit code there starts loading the generated G-code, and the
 * progress form is disposed whatever the exit code.
 */
namespace RalriFen.view
{
    using System;
    using System.ComponentModel;
    using System.Diagnostics;
    using System.IO;
    using System.Text;
    using System.Windows.Forms;
    using Microsoft.VisualBasic.Devices;
    using RalriFen;
    using RalriFen.model;
    using RalriFen.Properties;
    using RalriFen.view.utils;

    /// <summary>
    /// Окно подготовки задания для STL файла с постройкой на двух головах
    /// </summary>
    public class CoolSTLSlicerDualXPRO : ChildFormClass
    {
        /// <summary>
        /// The only control this form adds; its Click event starts the slicing run.
        /// </summary>
        private RalriFen.view.utils.CommonButton buttonOK;

        #region Печать

        /// <summary>
        /// Sent as machine_nozzle_size for extruder 0 (-e0); returns 0.3 whether or not IsAdvanced
        /// is set.
        /// </summary>
        public float Soplo_size_1
        {
            get
            {
                if (!IsAdvanced)
                    return 0.3f;
                else
                    return 0.3f;
            }
        }

        /// <summary>
        /// Sent as machine_nozzle_size for extruder 1 (-e1); returns 0.3 in both modes.
        /// </summary>
        public float Soplo_size_2
        {
            get
            {
                if (!IsAdvanced)
                    return 0.3f;
                else
                    return 0.3f;
            }
        }

        #endregion

        #region закладка Общие

        /// <summary>
        /// Толщина слоя
        /// </summary>
        public float LayerHeight
        {
            // Returns 0.2 in both modes, and is also the divisor that turns TopThickness and
            // BottomThickness into layer counts in buttonOK_Click.
            get
            {
                if (!IsAdvanced)
                    return 0.2f;
                else
                    return 0.2f;
            }
        }

        /// <summary>
        /// Толщина первого слоя
        /// </summary>
        public float LayerHeight_0
        {
            // Outside advanced mode this follows LayerHeight; in advanced mode it is a fixed 0.2,
            // which today gives the same value.
            get
            {
                if (!IsAdvanced)
                    return LayerHeight;
                else
                    return 0.2f;
            }
        }

        #endregion

        #region закладка Периметр

        /// <summary>
        /// Ширина внешнего периметра
        /// </summary>
        public float WallWidth_o
        {
            // Sent as wall_line_width_0 and subtracted once from WallThickness when the wall line
            // count is derived.
            get
            {
                if (!IsAdvanced)
                    return 0.36f;
                else
                    return 0.36f;
            }
        }


        /// <summary>
        /// Ширина внутреннего периметра
        /// </summary>
        public float WallWidth_i
        {
            // Sent as wall_line_width_x and used as the divisor in the wall line count, so each
            // wall after the outer one adds this width.
            get
            {
                if (!IsAdvanced)
                    return 0.36f;
                else
                    return 0.36f;
            }
        }

        #endregion

        #region закладка Стенки и дно

        /// <summary>
        /// Ширина линий перекрытий
        /// </summary>
        public float TopBottomWidth
        {
            // Sent as skin_line_width for the top and bottom solid layers.
            get
            {
                if (!IsAdvanced)
                    return 0.36f;
                else
                    return 0.36f;
            }
        }

        /// <summary>
        /// Ширина линий заполнения
        /// </summary>
        public float InfillWidth
        {
            // Sent both as infill_line_width and as skirt_brim_line_width, and used as the
            // numerator when infill_line_distance is derived from InfillDensity.
            get
            {
                if (!IsAdvanced)
                    return 0.36f;
                else
                    return 0.36f;
            }
        }

        /// <summary>
        /// Ширина линий поддержки
        /// </summary>
        public float SupportWidth
        {
            // Sent as support_line_width and used as the numerator when support_line_distance is
            // derived from SupportDensity.
            get
            {
                if (!IsAdvanced)
                    return 0.36f;
                else
                    return 0.36f;
            }
        }

        /// <summary>
        /// Ширина линий интерфейса поддержки
        /// </summary>
        public float SupportInterfaceWidth
        {
            // Sent both as the interface line width and as support_interface_line_distance, so
            // interface lines sit one line width apart.
            get
            {
                if (!IsAdvanced)
                    return 0.36f;
                else
                    return 0.36f;
            }
        }

        /// <summary>
        /// Толщина верхнего и нижнего сплошного слоев по основанию модели
        /// </summary>
        public float WallThickness
        {
            // With 0.36 wall widths, 1.0 gives round(1 + 0.64 / 0.36) = round(2.78) = 3 walls in
            // buttonOK_Click.
            get
            {
                if (!IsAdvanced)
                    return 1f;
                else
                    return 1f;
            }
        }

        #endregion

        #region закладка Слои перекрытий

        /// <summary>
        /// Толщина верхнего сплошного слоя
        /// </summary>
        public float TopThickness
        {
            // Divided by LayerHeight to give top_layers: 1.0 / 0.2 = 5 layers.
            get
            {
                if (!IsAdvanced)
                    return 1f;
                else
                    return 1f;

            }
        }

        /// <summary>
        /// Толщина нижнего сплошного слоя
        /// </summary>
        public float BottomThickness
        {
            // Divided by LayerHeight to give bottom_layers: 1.0 / 0.2 = 5 layers.
            get
            {
                if (!IsAdvanced)
                    return 1f;
                else
                    return 1f;
            }
        }

        #endregion

        #region закладка Узор перекрытий

        /// <summary>
        /// Узор перекрытий
        /// </summary>
        public int TopBottomPattern
        {
            // Index into {"lines", "concentric", "zigzag"}, so 2 selects zigzag. A value outside 0
            // to 2 makes the lookup throw, and the click handler's catch shows the message.
            get
            {
                if (!IsAdvanced)
                    return 2;
                else
                    return 2;
            }
        }
        #endregion

        #region закладка О модели

        /// <summary>
        /// Заполнение
        /// </summary>
        public float InfillDensity
        {
            // A percentage. A value of 0 makes the click handler send an infill line distance of 0
            // instead of dividing by it.
            get
            {
                if (!IsAdvanced)
                    return 20;
                else
                    return 20;
            }
        }

        /// <summary>
        /// Узор заполнения
        /// </summary>
        public int InfillPattern
        {
            // Index into the nine infill pattern names in buttonOK_Click (0 is "grid"). It also
            // picks the factor of 2, 3 or 1 used in the infill distance.
            get
            {
                if (!IsAdvanced)
                    return 0;
                else
                    return 0;
            }
        }

        /// <summary>
        /// Толщина заполнения
        /// </summary>
        public float InfillLayerThickness
        {
            // Sent as infill_sparse_thickness. Outside advanced mode it follows LayerHeight, so
            // infill is laid at the same height as the other layers.
            get
            {
                if (!IsAdvanced)
                    return LayerHeight;
                else
                    return 0.2f;
            }
        }


        /// <summary>
        /// заполнение до периметров (внешние полости печатаются после периметров для предотвращения отваливания нитей) ---- true или false
        /// </summary>
        public bool InfillBeforeWalls
        {
            // bool.ToString gives "True", so the click handler lowercases it to the "true" form
            // the argument uses.
            get
            {
                if (!IsAdvanced)
                    return true;
                else
                    return true;
            }
        }

        /// <summary>
        /// Исключить мелкие полости
        /// </summary>
        public float MinInfillArea
        {
            // Sent as min_infill_area; the "F" format renders it as 70.00.
            get
            {
                if (!IsAdvanced)
                    return 70;
                else
                    return 70;
            }
        }

        /// <summary>
        /// включить поддержки ---- true или false
        /// </summary>
        public bool SupportEnable
        {
            // Lowercased to "true" or "false" for support_enable.
            get
            {
                if (!IsAdvanced)
                    return true;
                else
                    return true;
            }
        }


        /// <summary>
        /// голова для печати поддержки - 0 или 1
        /// </summary>
        public int SupportSoplo
        {
            // This one index is sent for all four support extruder settings (general, infill,
            // first layer, interface), so every part of the support goes to the same head; 1 is
            // the second head.
            get
            {
                if (!IsAdvanced)
                    return 1;
                else
                    return 1;
            }
        }


        /// <summary>
        /// делать поддержку растворимой - true или false
        /// </summary>
        public bool SolubleSupport
        {
            get
            {
                if (!IsAdvanced)
                    return true;
                else
                    return true;
            }
        }


        /// <summary>
        /// устануовить угол нависания - Х град
        /// </summary>
        public float SupportOverhangAngle
        {
            // Sent as support_angle in degrees; the "F" format renders it as 30.00.
            get
            {
                if (!IsAdvanced)
                    return 30;
                else
                    return 30;
            }
        }


        /// <summary>
        /// указать тип поддержки (gyroid не поддерживается) - lines, triangles, concentric, concentric_3d, zigzag
        /// </summary>
        public int SupportPattern
        {
            // Index into {"lines", "grid", "triangles", "concentric", "concentric_3d", "zigzag"}
            // in the click handler. 2 selects triangles and the spacing factor of 3.
            get
            {
                if (!IsAdvanced)
                    return 2;
                else
                    return 2;
            }
        }

        /// <summary>
        /// устануовить плотность поддержки в процентах
        /// </summary>
        public float SupportDensity
        {
            // Sent as support_infill_rate and used as the divisor for support_line_distance; 0
            // makes that distance 0.
            get
            {
                if (!IsAdvanced)
                    return 15;
                else
                    return 15;
            }
        }

        #endregion

        #region закладка Платформа

        /// <summary>
        /// выбрать тип адгезии
        /// 0 - skirt, 1 - brim, 2 - raft, 3 - none
        /// </summary>
        public int AdhesionType
        {
            // Index into {"skirt", "brim", "raft", "none"}; 0 selects skirt, which extruder 0
            // prints.
            get
            {
                if (!IsAdvanced)
                    return 0;
                else
                    return 0;
            }
        }

        #endregion

        private IContainer components;
        /// <summary>
        /// A public flag read by every getter above. Only LayerHeight_0 and InfillLayerThickness
        /// take a different expression when it is set.
        /// </summary>
        public bool IsAdvanced;
        /// <summary>
        /// Not null while a slicing process is running. buttonOK_Click refuses a new run while it
        /// is set, and ConversionExited or the click handler's catch sets it back to null.
        /// </summary>
        private Process procConvert;

        /// <summary>
        /// Set to false at the start of every run; ConversionExited uses it to pass isSli3rWarning
        /// instead of isOk to the G-code loader.
        /// </summary>
        private bool SliceWarning;

        /// <summary>
        /// Model bounds and extruder assignment, given in the constructor and read by
        /// buttonOK_Click.
        /// </summary>
        private STLInfo STL_info;
        /// <summary>
        /// Progress form, created once in the constructor and disposed when a run ends or fails.
        /// </summary>
        private CoolInfoForm info;

        /// <summary>
        /// STL_info is stored before InitializeComponent. The progress form's stop event is wired
        /// to StopSlicing, so stopping from that form kills the running process.
        /// </summary>
        public CoolSTLSlicerDualXPRO(STLInfo stl_info)
        {
            STL_info = stl_info;

            InitializeComponent();

            info = new CoolInfoForm();
            // In job mode 1 the "start after slicing" box is hidden, but ConversionExited still
            // passes its Checked value to the loader.
            if (Main.conn.job.mode == 1) info.checkStartBoxAfterSlicing.Visible = false;

            info.eventStopSlicing += StopSlicing;

        }

        /// <summary>
        /// прерать преобразование
        /// </summary>
        private void StopSlicing()
        {
            // Kill throws when the process has already exited; the empty catch ignores that.
            // Cleanup is left to the Exited handler, ConversionExited.
            if (procConvert != null)
                try
                {
                    procConvert.Kill();
                }
                catch
                {
                }
        }

        /// <summary>
        /// вывести информацию о ходе преобразования
        /// </summary>
        private void ShowInfo(String str)
        {
            // Touches a control, so it must run on the UI thread; OutputDataHandler calls it
            // through Main.main.Invoke.
            info.ShowInfoLabel(str);
        }

        private void CloseInfoForm()
        {
            // Called directly on the click handler's error path, and through Invoke from
            // ConversionExited, which runs off the UI thread.
            info.Dispose();
        }

        /// <summary>
        /// Signature matching ShowInfo so it can be passed to Control.Invoke with one string
        /// argument.
        /// </summary>
        public delegate void InfoSend(String str);

        /// <summary>
        /// Signature matching CloseInfoForm so ConversionExited can marshal it to the UI thread.
        /// </summary>
        private delegate void InfoDispose();

        /// <summary>
        /// завершить преобразование
        /// </summary>
        private void ConversionExited(Object sender, EventArgs e)
        {
            // Raised by Process on a thread-pool thread because no SynchronizingObject is set,
            // which is why every UI call below goes through Main.main.Invoke.
            if (procConvert != null)
            {
                try
                {
                    // ExitCode is read before Close because Close releases the process handle,
                    // after which ExitCode can no longer be read.
                    int exit_code = procConvert.ExitCode;
                    procConvert.Close();
                    // Clearing the field lets the next click in buttonOK_Click start a new run.
                    procConvert = null;

                    // Only a clean exit loads a job. A killed or failed run just closes the
                    // progress form.
                    if (exit_code == 0)
                    {
                        LoadGCodeInThreadDelegate my = new LoadGCodeInThreadDelegate(Main.main.LoadGCodeInThread);
                        // Invoke blocks this thread until LoadGCodeInThread finishes on the UI
                        // thread. It receives the G-code path, the user's start-after-slicing
                        // choice and the warning status.
                        Main.main.Invoke(my,
                                         new Object[]
                                             {
                                                 Main.main.gCode_filename,
                                                 info.checkStartBoxAfterSlicing.Checked,
                                                 (SliceWarning
                                                      ? LoadGCodeStatus.isSli3rWarning
                                                      : LoadGCodeStatus.isOk)
                                             });
                    }
                    // The progress form is closed on both the success and the failure path.
                    InfoDispose id = CloseInfoForm;
                    Main.main.Invoke(id);
                }
                catch
                {
                }
            }
        }

        /// <summary>
        /// Must match the parameters of Main.main.LoadGCodeInThread, or the Invoke call above fails
        /// at run time.
        /// </summary>
        public delegate void LoadGCodeInThreadDelegate(String file, Boolean need_start_print, LoadGCodeStatus warning);

        /// <summary>
        /// вывод информации о ходе преобразования
        /// </summary>
        private void OutputDataHandler(Object sendingProcess,
                                       DataReceivedEventArgs
                                           outLine)
        {
            // Handles both stdout and stderr. A null Data marks the end of a stream and is
            // skipped.
            if (!string.IsNullOrEmpty(outLine.Data))
            {
                // Only lines whose lowercased text contains "starting" reach the progress label;
                // all other engine output is dropped.
                if (outLine.Data.ToLower().Contains("starting"))
                {

                    InfoSend is1 = new InfoSend(ShowInfo);
                    Main.main.Invoke(is1, new Object[] { outLine.Data });
                }
            }
        }

        /// <summary>
        /// Runs on the UI thread. It validates, builds the argument string, starts the engine and
        /// closes the dialog, and the rest of the run continues in ConversionExited.
        /// </summary>
        private void buttonOK_Click(Object sender, EventArgs e)
        {

            //delete лишние линии
            Main.main.editor.ClearLines();

            Boolean width_height_bad = false;

            // Defaults used when the model is not fully inside the print area.
            float center_x = 100;
            float center_y = 100;


            SliceWarning = false;

            // Only one engine process may run at a time, since procConvert, the handlers and the
            // progress form are shared.
            if (procConvert != null)
            {
                MessageBox.Show(@"Продолжается генерация предыдущего задания!", @"Ошибка", MessageBoxButtons.OK,
                                MessageBoxIcon.Error);
                return;
            }

            // Shows the progress form over the main window before the checks, so errors below must
            // dispose it.
            info.Start(Main.main);

            RalriFen.view.CoolFormPrinterSettings ps = Main.printerSettings;

            info.ShowInfoLabel("Анализ STL-файла ...");

            try
            {
                // Strict comparisons: a model touching any edge keeps the default centre. For
                // example xMin 20 and Width 40 give center_x = 40.
                if ((STL_info.xMin > ps.BedLeft) && (STL_info.yMin > ps.BedFront) &&
                    (STL_info.xMax < (ps.BedLeft + ps.PrintAreaWidth)) &&
                    (STL_info.yMax < (ps.BedFront + ps.PrintAreaDepth)))
                {
                    center_x = STL_info.xMin + STL_info.Width / 2;
                    center_y = STL_info.yMin + STL_info.Depth / 2;
                }

                // Math.Abs makes a negative extent count by its size.
                if ((Math.Abs(STL_info.Width) >= 194f) || (Math.Abs(STL_info.Depth) >= 194f))
                    width_height_bad = true;
            }
            catch
            {
                // If reading the bounds or the printer settings throws, the run ends here before
                // any process is created.
                info.Dispose();
                return;
            }

            info.ShowInfoLabel("Начали генерацию задания ...");

            // Created before the try so the catch can close it and clear the field.
            procConvert = new Process();

            try
            {

                string exe_file_name = @"curaEngine.exe";

                // Removes the G-code file from an earlier run before the new one starts.
                if (File.Exists(Main.main.gCode_filename))
                    File.Delete(Main.main.gCode_filename);

                // Must be set before Start, or Exited never fires and procConvert is never
                // cleared, which blocks every later run.
                procConvert.EnableRaisingEvents = true;
                procConvert.Exited += ConversionExited;

                procConvert.StartInfo.FileName = @"Cura" + Path.DirectorySeparatorChar + exe_file_name;

                //формирование аргументов преобразования
                var argument = new StringBuilder();
                // -j names the machine definition file; the -s name=value pairs that follow set
                // individual settings.
                argument.Append("slice -v -j \"Cura\\renvera_x_pro.def.json\"");

                // The start G-code is passed as one quoted value with real newline characters
                // inside the argument string.
                argument.Append(" -s machine_start_gcode=\"" +
                        "M107\n" +
                        "M85 S600\n" +
                        "G21\n" +
                        "G90\n" +
                        "M82\n" +
                        "G28\n" +
                        "G90\n\"");

                // The end G-code uses the same quoting and embedded newlines as the start block.
                argument.Append(" -s machine_end_gcode=\"" +
                        "T0\n" +
                        "M140 S0\n" +
                        "M104 T0 S0\n" +
                        "M104 T1 S0\n" +
                        "G1 X0 Y190 F10000.0\n" +
                        "G91\n" +
                        "G1 Z50 F400\n" +
                        "G90\n" +
                        "M214 X3 Y1 Z3\n\"");

                argument.Append(" -s mesh_position_x=-100");
                argument.Append(" -s mesh_position_y=-100");

                // Every float is formatted with "F" and Main.main.provider, so 0.2 becomes "0.20"
                // with that provider's decimal separator rather than the current culture's.
                argument.Append(string.Format(" -s layer_height={0}", LayerHeight.ToString("F", Main.main.provider)));
                argument.Append(string.Format(" -s layer_height_0={0}", LayerHeight_0.ToString("F", Main.main.provider)));
                argument.Append(string.Format(" -s wall_line_width_0={0}",
                                              WallWidth_o.ToString("F", Main.main.provider)));
                argument.Append(string.Format(" -s wall_line_width_x={0}",
                                              WallWidth_i.ToString("F", Main.main.provider)));
                argument.Append(string.Format(" -s skin_line_width={0}",
                                              TopBottomWidth.ToString("F", Main.main.provider)));
                argument.Append(string.Format(" -s infill_line_width={0}",
                                              InfillWidth.ToString("F", Main.main.provider)));
                // The skirt and brim width reuses InfillWidth, not a property of its own.
                argument.Append(string.Format(" -s skirt_brim_line_width={0}",
                                              InfillWidth.ToString("F", Main.main.provider)));
                argument.Append(string.Format(" -s support_line_width={0}",
                                              SupportWidth.ToString("F", Main.main.provider)));
                argument.Append(string.Format(" -s support_interface_line_width={0}",
                                              SupportInterfaceWidth.ToString("F", Main.main.provider)));

                argument.Append(string.Format(" -s wall_thickness={0}",
                                              WallThickness.ToString("F", Main.main.provider)));
                // Example: 1 + (1.00 - 0.36) / 0.36 = 2.78, which rounds to 3. Math.Round uses
                // round-half-to-even, and the result is printed without "F".
                argument.Append(string.Format(" -s wall_line_count={0}",
                                              Math.Round(1 + (WallThickness - WallWidth_o)/WallWidth_i)));

                argument.Append(string.Format(" -s top_thickness={0}", TopThickness.ToString("F", Main.main.provider)));
                // 1.0 / 0.2 gives 5; the rounding absorbs float error in the division.
                argument.Append(string.Format(" -s top_layers={0}", Math.Round(TopThickness/LayerHeight)));
                argument.Append(string.Format(" -s bottom_thickness={0}",
                                              BottomThickness.ToString("F", Main.main.provider)));
                argument.Append(string.Format(" -s bottom_layers={0}", Math.Round(BottomThickness/LayerHeight)));
                string[] str_param_top_bottom_pattern = new string[] {"lines", "concentric", "zigzag"};
                // TopBottomPattern 2 selects "zigzag"; an index outside the array throws into the
                // catch below.
                argument.Append(string.Format(" -s top_bottom_pattern={0}", str_param_top_bottom_pattern[TopBottomPattern]));
                argument.Append(string.Format(" -s fill_perimeter_gaps=everywhere"));
                argument.Append(string.Format(" -s z_seam_type=back"));
                argument.Append(string.Format(" -s z_seam_x=100"));
                argument.Append(string.Format(" -s z_seam_y=600"));
                argument.Append(string.Format(" -s skin_no_small_gaps_heuristic=true"));

                // Order matters: InfillPattern indexes this array, and the switch below groups the
                // same indices.
                string[] str_param_infill_pattern = new string[] { "grid", "lines", "triangles", "cubic", "cubicsubdiv", "tetrahedral", "concentric", "concentric_3d", "zigzag"};
                float infill_line_distance;
                // Density 0 gives a distance of 0 instead of an infinite float from dividing by
                // zero.
                if (InfillDensity == 0)
                {
                    infill_line_distance = 0;
                }
                else
                {
                    switch (InfillPattern)
                    {
                        case 0:
                        case 5:
                            // Grid example: 0.36 * 100 / 20 * 2 = 3.6, sent as "3.60".
                            infill_line_distance = InfillWidth*100/InfillDensity*2; // 0.36/density*100*2
                            break;
                        case 2:
                        case 3:
                        case 4:
                            // Triangles, cubic and cubicsubdiv use factor 3; at 20 % this gives
                            // 5.4.
                            infill_line_distance = InfillWidth*100/InfillDensity*3; // 0.36/density*100*3
                            break;
                        case 1:
                        case 6:
                        case 7:
                        case 8:
                            // Single-line patterns use factor 1; at 20 % this gives 1.8.
                            infill_line_distance = InfillWidth*100/InfillDensity; // 0.36/density*100
                            break;
                        default:
                            // Only reached for an index above 8, and then the infill_pattern
                            // lookup below throws anyway.
                            infill_line_distance = 0;
                            break;
                    }
                }

                argument.Append(string.Format(" -s infill_sparse_density={0}", InfillDensity.ToString("F", Main.main.provider)));
                argument.Append(string.Format(" -s infill_pattern={0}", str_param_infill_pattern[InfillPattern]));
                argument.Append(string.Format(" -s infill_line_distance={0}", infill_line_distance.ToString("F", Main.main.provider)));
                argument.Append(string.Format(" -s min_infill_area={0}", MinInfillArea.ToString("F", Main.main.provider)));
                // Lowercased because bool.ToString gives "True" or "False".
                argument.Append(string.Format(" -s infill_before_walls={0}",
                                              InfillBeforeWalls.ToString().ToLower()));
                argument.Append(string.Format(" -s infill_sparse_thickness={0}",
                                              InfillLayerThickness.ToString("F", Main.main.provider)));
                argument.Append(string.Format(" -s retraction_combing=noskin"));
                argument.Append(string.Format(" -s travel_retract_before_outer_wall=false"));
                argument.Append(string.Format(" -s travel_avoid_other_parts=false"));
                argument.Append(string.Format(" -s retraction_hop_enabled=true"));
                argument.Append(string.Format(" -s retraction_hop=0.5"));
                argument.Append(string.Format(" -s retraction_hop_after_extruder_switch=true"));
                argument.Append(string.Format(" -s support_enable={0}", SupportEnable.ToString().ToLower()));
                // All four support extruder settings take SupportSoplo, so they always agree.
                argument.Append(string.Format(" -s support_extruder_nr={0}", SupportSoplo));
                argument.Append(string.Format(" -s support_infill_extruder_nr={0}", SupportSoplo));
                argument.Append(string.Format(" -s support_extruder_nr_layer_0={0}", SupportSoplo));
                argument.Append(string.Format(" -s support_interface_extruder_nr={0}", SupportSoplo));
                argument.Append(string.Format(" -s support_type=everywhere"));
                argument.Append(string.Format(" -s support_angle={0}", SupportOverhangAngle.ToString("F", Main.main.provider)));
                // Order must match SupportPattern and the cases in the switch below.
                string[] str_param_support_pattern = new string[] { "lines", "grid", "triangles", "concentric", "concentric_3d", "zigzag" };
                float support_line_distance;
                if (SupportDensity == 0)
                {
                    support_line_distance = 0;
                }
                else
                {
                    switch (SupportPattern)
                    {
                        case 1://grid
                            support_line_distance = SupportWidth*100/SupportDensity*2; // 0.36/density*100*2
                            break;
                        case 2://triangles
                            // Triangles at 15 %: 0.36 * 100 / 15 * 3 = 7.2, sent as "7.20".
                            support_line_distance = SupportWidth*100/SupportDensity*3; // 0.36/density*100*3
                            break;
                        case 0://lines
                        case 3:
                        case 4:
                        case 5:
                            // Lines, concentric, concentric_3d and zigzag use factor 1; at 15 %
                            // this gives 2.4.
                            support_line_distance = SupportWidth*100/SupportDensity; // 0.36/density*100
                            break;
                        default:
                            support_line_distance = 0;
                            break;
                    }
                }

                argument.Append(string.Format(" -s support_pattern={0}", str_param_support_pattern[SupportPattern]));
                argument.Append(string.Format(" -s support_connect_zigzags=true"));
                argument.Append(string.Format(" -s support_infill_rate={0}",
                                              SupportDensity.ToString("F", Main.main.provider)));
                argument.Append(string.Format(" -s support_line_distance={0}",
                                              support_line_distance.ToString("F", Main.main.provider)));
                argument.Append(string.Format(" -s support_z_distance=0"));
                argument.Append(string.Format(" -s support_top_distance=0"));
                argument.Append(string.Format(" -s support_bottom_distance=0"));
                argument.Append(string.Format(" -s support_xy_distance=0"));
                argument.Append(string.Format(" -s support_xy_overrides_z=z_overrides_xy"));
                argument.Append(string.Format(" -s support_xy_distance_overhang=0.15"));
                argument.Append(string.Format(" -s support_bottom_stair_step_height=0.01"));
                argument.Append(string.Format(" -s support_join_distance=1"));
                argument.Append(string.Format(" -s support_offset=2"));
                argument.Append(string.Format(" -s support_interface_enable=true"));
                argument.Append(string.Format(" -s support_interface_height=1"));
                argument.Append(string.Format(" -s support_roof_height=1"));
                argument.Append(string.Format(" -s support_bottom_height=1"));
                argument.Append(string.Format(" -s support_interface_skip_height=0.01"));
                // Interface density is fixed at 100, and its line distance equals
                // SupportInterfaceWidth, 0.36.
                argument.Append(string.Format(" -s support_interface_density={0}", 100));
                argument.Append(string.Format(" -s support_interface_line_distance={0}",
                                              SupportInterfaceWidth.ToString("F", Main.main.provider)));
                argument.Append(string.Format(" -s support_interface_pattern={0}",
                                              "concentric"));
                argument.Append(string.Format(" -s support_use_towers=true"));
                argument.Append(string.Format(" -s support_tower_diameter=3"));
                argument.Append(string.Format(" -s support_minimal_diameter=3"));
                argument.Append(string.Format(" -s support_tower_roof_angle=65"));

                string[] str_param_adhesion_type = new string[] { "skirt", "brim", "raft", "none" };
                // AdhesionType 0 selects "skirt"; adhesion is always assigned to extruder 0.
                argument.Append(string.Format(" -s adhesion_type={0}", str_param_adhesion_type[AdhesionType]));
                argument.Append(string.Format(" -s adhesion_extruder_nr=0"));
                argument.Append(string.Format(" -s skirt_line_count=1"));
                argument.Append(string.Format(" -s skirt_gap=3"));
                argument.Append(string.Format(" -s skirt_brim_minimal_length=250"));
                argument.Append(string.Format(" -s brim_width=8"));
                argument.Append(string.Format(" -s brim_line_count=20"));
                argument.Append(string.Format(" -s brim_outside_only=true"));
                argument.Append(string.Format(" -s raft_margin=15"));
                argument.Append(string.Format(" -s raft_airgap=0.3"));
                argument.Append(string.Format(" -s layer_0_z_overlap=0.15"));
                argument.Append(string.Format(" -s raft_surface_layers=2"));
                argument.Append(string.Format(" -s raft_surface_thickness=0.2"));
                argument.Append(string.Format(" -s raft_surface_line_width=0.36"));
                argument.Append(string.Format(" -s raft_surface_line_spacing=0.36"));
                argument.Append(string.Format(" -s raft_interface_thickness=0.30"));
                argument.Append(string.Format(" -s raft_interface_line_width=0.72"));
                argument.Append(string.Format(" -s raft_interface_line_spacing=0.92"));
                argument.Append(string.Format(" -s raft_base_thickness=0.24"));
                argument.Append(string.Format(" -s raft_base_line_width=0.60"));
                argument.Append(string.Format(" -s raft_base_line_spacing=1.20"));
                argument.Append(string.Format(" -s raft_speed=30"));
                argument.Append(string.Format(" -s raft_surface_speed=30"));
                argument.Append(string.Format(" -s raft_interface_speed=30"));
                argument.Append(string.Format(" -s raft_base_speed=30"));
                argument.Append(string.Format(" -s raft_fan_speed=0"));
                argument.Append(string.Format(" -s raft_surface_fan_speed=0"));
                argument.Append(string.Format(" -s raft_interface_fan_speed=0"));
                argument.Append(string.Format(" -s raft_base_fan_speed=0"));

                //опция кулер
                argument.Append(@" -e0 -s cool_fan_enabled=1");
                argument.Append(string.Format(" -s cool_fan_speed=100"));
                argument.Append(string.Format(" -s cool_fan_speed_min=100"));
                argument.Append(string.Format(" -s cool_fan_speed_max=100"));
                argument.Append(string.Format(" -s cool_min_layer_time_fan_speed_max=10"));
                argument.Append(string.Format(" -s cool_fan_speed_0=0"));
                argument.Append(string.Format(" -s cool_fan_full_at_height=0.2"));
                argument.Append(string.Format(" -s cool_fan_full_layer=2"));
                argument.Append(string.Format(" -s cool_min_layer_time=5"));
                argument.Append(string.Format(" -s cool_min_speed=10"));
                argument.Append(string.Format(" -s cool_lift_head=false"));

                // The same cooling block is repeated after -e1 so the second head gets the same
                // fan settings as the first.
                argument.Append(@" -e1 -s cool_fan_enabled=1");
                argument.Append(string.Format(" -s cool_fan_speed=100"));
                argument.Append(string.Format(" -s cool_fan_speed_min=100"));
                argument.Append(string.Format(" -s cool_fan_speed_max=100"));
                argument.Append(string.Format(" -s cool_min_layer_time_fan_speed_max=10"));
                argument.Append(string.Format(" -s cool_fan_speed_0=0"));
                argument.Append(string.Format(" -s cool_fan_full_at_height=0.2"));
                argument.Append(string.Format(" -s cool_fan_full_layer=2"));
                argument.Append(string.Format(" -s cool_min_layer_time=5"));
                argument.Append(string.Format(" -s cool_min_speed=10"));
                argument.Append(string.Format(" -s cool_lift_head=false"));

                // Each nozzle size follows its own extruder switch, -e0 or -e1.
                argument.Append(string.Format(" -e0 -s machine_nozzle_size={0}",
                                              Soplo_size_1.ToString("F", Main.main.provider)));

                argument.Append(string.Format(" -e1 -s machine_nozzle_size={0}",
                                              Soplo_size_2.ToString("F", Main.main.provider)));

                // Relative path; it and the definition path resolve against the child's working
                // directory, set to Application.StartupPath below.
                argument.Append(@" -o ""Temp\composition.plgx""");

                // 1 loads the first STL on extruder 0, 2 loads the second STL on extruder 1, and 3
                // loads both; any other code adds no model.
                switch (STL_info.ExtruderCode)
                {
                    case 1:
                        argument.Append(" -e0 -l \"" + Main.main.stl1_filename + "\"");
                        break;
                    case 2:
                        argument.Append(" -e1 -l \"" + Main.main.stl2_filename + "\"");
                        break;
                    case 3:
                        argument.Append(" -e0 -l \"" + Main.main.stl1_filename + "\"");
                        argument.Append(" -e1 -l \"" + Main.main.stl2_filename + "\"");
                        break;
                }

                procConvert.StartInfo.Arguments = argument.ToString();

                // Shell execution must be off for output redirection; CreateNoWindow hides the
                // console.
                procConvert.StartInfo.UseShellExecute = false;
                procConvert.StartInfo.CreateNoWindow = true;
                procConvert.StartInfo.WorkingDirectory = Application.StartupPath;

                // stdout and stderr share one handler, so "starting" lines from either stream
                // reach the progress label.
                procConvert.StartInfo.RedirectStandardOutput = true;
                procConvert.OutputDataReceived += OutputDataHandler;
                procConvert.StartInfo.RedirectStandardError = true;
                procConvert.ErrorDataReceived += OutputDataHandler;

                // Handlers are attached before Start, and asynchronous reading begins only after
                // Start, as Process requires.
                procConvert.Start();
                procConvert.BeginOutputReadLine();
                procConvert.BeginErrorReadLine();

                // Closes this dialog with OK while the engine keeps running; completion is handled
                // in ConversionExited.
                DialogResult = DialogResult.OK;
            }
            catch (Exception excep)
            {
                // Any failure while building or starting shows the message, clears procConvert so
                // a retry is allowed, and disposes the progress form.
                MessageBox.Show(excep.Message);
                procConvert.Close();
                procConvert = null;

                CloseInfoForm();
            }
        }



        /// <summary>
        /// Disposes designer components only on explicit disposal, then defers to the base form.
        /// </summary>
        protected override void Dispose(Boolean disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer layout: places the single button in the base class's main_panel and wires its
        /// Click event to buttonOK_Click.
        /// </summary>
        private void InitializeComponent()
        {
            this.buttonOK = new RalriFen.view.utils.CommonButton();
            this.main_panel.SuspendLayout();
            this.SuspendLayout();
            // 
            // main_panel
            // 
            this.main_panel.Controls.Add(this.buttonOK);
            // 
            // buttonOK
            // 
            this.buttonOK.Active = false;
            this.buttonOK.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonOK.BackgroundImage = global::RalriFen.Properties.Resources.Button_centre;
            this.buttonOK.ClickImage = null;
            this.buttonOK.Font = new System.Drawing.Font("Arial", 14F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel, ((byte)(204)));
            this.buttonOK.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(62)))), ((int)(((byte)(62)))), ((int)(((byte)(62))))); 
            this.buttonOK.LeftImage = global::RalriFen.Properties.Resources.Button_left_side;
            this.buttonOK.Location = new System.Drawing.Point(176, 195);
            this.buttonOK.Margin = new System.Windows.Forms.Padding(5, 6, 0, 0);
            this.buttonOK.Name = "buttonOK";
            this.buttonOK.RightImage = global::RalriFen.Properties.Resources.Button_right_side;
            this.buttonOK.Size = new System.Drawing.Size(192, 38);
            this.buttonOK.TabIndex = 8;
            this.buttonOK.Text = "Запустить подготовку";
            this.buttonOK.UseVisualStyleBackColor = false;
            this.buttonOK.Click += new System.EventHandler(this.buttonOK_Click);
            // 
            // CoolSTLSlicerDualXPRO
            // 
            this.Caption = "Подготовка задания";
            this.ClientSize = new System.Drawing.Size(554, 475);
            this.Name = "CoolSTLSlicerDualXPRO";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.main_panel.ResumeLayout(false);
            this.ResumeLayout(false);

        }
    }
}
