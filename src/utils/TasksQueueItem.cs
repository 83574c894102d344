using System;

namespace RalriFen.view.utils
{
    /// <summary>
    /// Описание задания, из которого строится строка очереди принтера (PrinterQueueItem):
    /// локальное задание, ждущее отправки по TFTP, или задание из очереди самого принтера.
    /// </summary>
    public class TasksQueueItem
    {
        public string TaskName { get; set; } = String.Empty;
        /// <summary>
        /// Имя файла задания: одно имя (ищется в папке очереди Main.tasksPath) или полный путь.
        /// </summary>
        public string FileName { get; set; } = String.Empty;
        public Guid Guid { get; set; } = Guid.Empty;
        public Guid ListGuid { get; set; } = Guid.Empty;
        public bool IsBaseListItem { get; set; }
        public bool IsInsertedItem { get; set; }
        public int Qty { get; set; }
        public int PrintedQty { get; set; }
        public PQIStateType TaskState { get; set; }
        public uint TaskSize { get; set; }
        public PrintListTaskType TaskType { get; set; }
    }
}
