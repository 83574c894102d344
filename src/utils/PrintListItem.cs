using System;
using System.Collections.Generic;

namespace RalriFen.view.utils
{
    /// <summary>
    /// Принтлист принтера (команда 2): имя и Guid.
    /// </summary>
    public class PrintListItem
    {
        public string PrintListName { get; set; } = String.Empty;
        public Guid Guid { get; set; }
    }

    /// <summary>
    /// Состояние принтлиста принтера (команда 3). State - значение PQIStateType.
    /// </summary>
    public class PrintListStateItem
    {
        public Guid Guid { get; set; }
        public UInt16 State { get; set; }
        public UInt16 QtyToPrint { get; set; }
        public UInt16 QtyPrinted { get; set; }
    }

    /// <summary>
    /// Задание активного принтлиста принтера (команда 17).
    /// </summary>
    public class PrintListTaskItem
    {
        public string TaskName { get; set; } = String.Empty;
        public Guid Guid { get; set; }
        public PQIStateType TaskState { get; set; }
        public PrintListTaskType TaskType { get; set; }
        public uint TaskSize { get; set; }
        public UInt16 QtyToPrint { get; set; }
        public UInt16 QtyPrinted { get; set; }
    }

    /// <summary>
    /// Ответ на команды 2, 3 и 17: в ItemsList лежат PrintListItem, PrintListStateItem или
    /// PrintListTaskItem - по команде.
    /// </summary>
    public class GetPrintListAnswer
    {
        public IPCResult Result { get; set; }
        public UInt16 ItemsQty { get; set; }
        public List<object> ItemsList { get; } = new List<object>();
    }

    /// <summary>
    /// Ответ на команду 18: Guid активного принтлиста.
    /// </summary>
    public class GetActivePrintListAnswer
    {
        public IPCResult Result { get; set; }
        public Guid Guid { get; set; }
    }
}
