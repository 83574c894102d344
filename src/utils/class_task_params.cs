/*
 * Serializable data holders filled while a G-code file loads. TaskParamsClass holds the slicer
 * settings read from the header. PathTimeElapsedClass holds the path lengths, switch count and
 * per-extruder filament totals, and owns a TaskParamsClass. RecTaskParams carries the recommended
 * filaments and speed, two flags, and the Guid it inherits. All numeric fields default to zero and
 * all flags to false, so a tag absent from the file reads as 0 or false.
 */
using System;

namespace RalriFen.view.utils
{
    [Serializable]
    public class TaskParamsClass
    {
        public PrinterType PrinterType { get; set; } = PrinterType.None;
        public int TaskType { get; set; } = 0;
        public float LayerHeight { get; set; } = 0f;
        public float FirstLayerHeight { get; set; } = 0f;
        public int SparseInfill { get; set; } = 0;
        public int Infill { get; set; } = 0;
        /// <summary>
        /// A public field rather than a property: index 0 is set from ";POLYGON_SOPLO1_TYPE=" and
        /// index 1 from ";POLYGON_SOPLO2_TYPE=".
        /// </summary>
        public int[] SoplosType = new int[2] {0,0};
        /// <summary>
        /// Indexes 0 to 3 are set from ";POLYGON_FEEDRATE_0=" to ";POLYGON_FEEDRATE_3=".
        /// </summary>
        public int[] Speed = new int[4] {0,0,0,0};
        public float LayerWidth { get; set; } = 0f;
        public float InfillLayerWidth { get; set; } = 0f;
        public float SeamDepth { get; set; } = 0f;
        public float SeamGap { get; set; } = 0;
        public int SeamJitter { get; set; } = 0;
        public int SeamAlignment { get; set; } = 0;
        public bool SeamHide { get; set; } = false;
        public bool Support { get; set; } = false;
        public bool Soluble { get; set; } = false;
        public bool Optimum { get; set; } = false;
        public bool Raft { get; set; } = false;
        public bool CustomSupport { get; set; } = false;
        public int ActiveSoplo { get; set; } = 0;
        public int SupportDensity { get; set; } = 0;
        public int SupportAngle { get; set; } = 0;
        public float ZGap { get; set; } = 0f;
        public float MainXYGap { get; set; } = 0f;
        public float ZBand { get; set; } = 0f;
        public float SupportInflate { get; set; } = 0f;
        public int InterfaceLinesAngle { get; set; } = 0;
        public float InterfaceLinesWidth { get; set; } = 0f;
        public float InterfaceLinesGap { get; set; } = 0f;
        public float XYGap { get; set; } = 0f;
        public int AdhesionType { get; set; } = 0;
        public float BrimGap { get; set; } = 0f;
        public float BrimDia { get; set; } = 0f;
        public float SkinWidth { get; set; } = 0f;
        /// <summary>
        /// A float, because the loader parses this value with float parsing.
        /// </summary>
        public float PerimetersCount { get; set; } = 0f;
        public int InfillPattern { get; set; } = 0;
    }
    [Serializable]
    public class PathTimeElapsedClass
    {
        public float JumpPath { get; set; } = 0f;
        public float PillarPath { get; set; } = 0f;
        public float RaftPath { get; set; } = 0f;
        /// <summary>
        /// Путь пожной опоры
        /// </summary>
        public float SupportInrfPath { get; set; } = 0f;
        /// <summary>
        /// Длина пути опоры
        /// </summary>
        public float SupportPath { get; set; } = 0f;
        /// <summary>
        /// Длина пути контура
        /// </summary>
        public float PerimeterPath { get; set; } = 0f;
        /// <summary>
        /// Длина пути перемычки
        /// </summary>
        public float LoopPath { get; set; } = 0f;
        /// <summary>
        /// Длина пути заливки фиальным заполнением
        /// </summary>
        public float SolidPath { get; set; } = 0f;
        /// <summary>
        /// Длина пути заливки внутреннего пространства
        /// </summary>
        public float SparseInfillPath { get; set; } = 0f;
        /// <summary>
        /// Длина пути стекированной заливки внутреннего пространства
        /// </summary>
        public float StackedSparseInfillPath { get; set; } = 0f;
        /// <summary>
        /// Длина пути отката
        /// </summary>
        public float RetractPath { get; set; } = 0f;
        /// <summary>
        /// Holds the sum of four extruder values from the statistics line, like the other path
        /// properties.
        /// </summary>
        public float CrownPath { get; set; } = 0f;
        /// <summary>
        /// Длина пробного/выдавливаемого пути
        /// </summary>
        public float PrimePillarPath { get; set; } = 0f;
        /// <summary>
        /// Длина пути пауз
        /// </summary>
        public float PausePoint { get; set; } = 0f;
        /// <summary>
        /// Длина пути разгона/замедления
        /// </summary>
        public float ExtruderWarmUp { get; set; } = 0f;
        /// <summary>
        /// Кол-во свитчинга
        /// </summary>
        public float SwitchCount { get; set; } = 0;
        /// <summary>
        /// Index 0 holds the values from the "Ext 1 =" line and index 1 those from "Ext 2 =".
        /// </summary>
        public float[] FilamentLength = new float[2] {0,0};
        public float[] FilamentVolume = new float[2] {0,0};
        /// <summary>
        /// Created in the constructor, so it is non-null on every new instance.
        /// </summary>
        public TaskParamsClass TaskParams;

        public PathTimeElapsedClass()
        {
            TaskParams = new TaskParamsClass();
        }
    }
    [Serializable]
    public abstract class BaseTaskParams
    {
        /// <summary>
        /// Stays Empty unless a value is assigned, as the loader does from its constructor guid or
        /// a ";TID: " line.
        /// </summary>
        public Guid Guid { get; set; } = Guid.Empty;
    }
    [Serializable]
    public class RecTaskParams : BaseTaskParams
    {
        /// <summary>
        /// RecFil1 and RecFil2 stay null unless a matching filament line imports successfully.
        /// </summary>
        public Filament RecFil1;
        public Filament RecFil2;
        public int RecSpeed;
        /// <summary>
        /// True only when the last recommended speed or filament line processed succeeded.
        /// </summary>
        public bool UseRecParams;
        /// <summary>
        /// True when the header used the counted layout with a ";LINES_COUNT_PARAMS=" line.
        /// </summary>
        public bool NewParamsType;
    }
}
