using System;
using System.Collections.Generic;
using System.Text;

namespace RalriFen.view.utils
{
    /// <summary>
    /// Тело команды 6 (вставка задания в принтлист). Раскладка в протоколе не описана, она задана
    /// здесь, и заглушка принтера (stubs/printer) следует ей (все числа little-endian):
    /// Guid списка[16], Guid задания[16], имя[TASK_FILE_NAME_SIZE] (cp1251, нули в конце),
    /// расширение файла[PLAYLIST_FILE_EXTENSION_SIZE] (".gcode", нули в конце), UInt16 тип,
    /// UInt32 размер, UInt16 количество копий - 78 байт. Файл задания принтер получает по TFTP под
    /// именем "Guid задания" + расширение.
    /// </summary>
    public class PrintListInsertTaskItem
    {
        public Guid ListGuid { get; set; }
        public Guid TaskGuid { get; set; }
        public string TaskName { get; set; } = String.Empty;
        public string Extension { get; set; } = String.Empty;
        public PrintListTaskType TaskType { get; set; }
        public uint TaskSize { get; set; }
        public UInt16 Qty { get; set; }

        public virtual byte[] GetBinaryData()
        {
            var data = new List<byte>();
            data.AddRange(Utils.Convert(ListGuid.ToByteArray()));
            data.AddRange(Utils.Convert(TaskGuid.ToByteArray()));
            data.AddRange(FixedString(TaskName, Utils.TASK_FILE_NAME_SIZE, Utils.TASK_FILE_NAME_SIZE - 1));
            data.AddRange(FixedString(Extension, Utils.PLAYLIST_FILE_EXTENSION_SIZE, Utils.PLAYLIST_FILE_EXTENSION_SIZE));
            data.AddRange(BitConverter.GetBytes((UInt16)TaskType));
            data.AddRange(BitConverter.GetBytes(TaskSize));
            data.AddRange(BitConverter.GetBytes(Qty));
            return data.ToArray();
        }

        /// <summary>
        /// Строка в cp1251 (не длиннее maxLength байт), дополненная нулями до size байт.
        /// </summary>
        public static byte[] FixedString(string text, int size, int maxLength)
        {
            var res = new byte[size];
            var bytes = Encoding.GetEncoding(1251).GetBytes(text ?? String.Empty);
            Array.Copy(bytes, res, Math.Min(bytes.Length, maxLength));
            return res;
        }
    }

    /// <summary>
    /// Тело команды 24: тело команды 6 и за ним UInt16 позиция в принтлисте, куда вставить
    /// задание (0 - в начало; 0xFFFF или больше числа заданий - в конец).
    /// </summary>
    public class PrintListInsertTaskItemEx : PrintListInsertTaskItem
    {
        public UInt16 Position { get; set; } = 0xFFFF;

        public override byte[] GetBinaryData()
        {
            var data = new List<byte>(base.GetBinaryData());
            data.AddRange(BitConverter.GetBytes(Position));
            return data.ToArray();
        }
    }
}
