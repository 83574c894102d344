using System;
using System.Collections.Generic;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using RalriFen.view.utils;
using LidorSystems.IntegralUI.Lists;
using LidorSystems.IntegralUI;

namespace RalriFen
{
    /// <summary>
    /// Параметры отображения элемента дерева очереди печати
    /// </summary>
    public class FileQueueNodeParams: ICloneable
    {
        /// <summary>
        /// Параметры печати для печатаемого файла - номера последних примененных 
        /// для печати слоя и открытой полигональной настройки
        /// </summary>
        public ShortTaskParamsClass TaskParams { get; set; } = new ShortTaskParamsClass();
        /// <summary>
        /// Количество экземпляров. имеет значимость только для .GCODE или .BGCODE
        /// </summary>
        public int TaskCopiesCount { get; set; }
        /// <summary>
        /// Полное имя печатаемого файла
        /// </summary>
        public string FileName { get; set; }
        /// <summary>
        /// Имя печатаемого файла - последняя часть полного имени - для лучшего отображения
        /// в заголовке панели очереди печати
        /// </summary>
        public string TaskName { get; set; }
        /// <summary>
        /// Тип печатаемого файла
        /// </summary>
        public FileQueueNodeType NodeType { get; set; }
        /// <summary>
        /// TaskParams is cloned on its own so the copy does not share that object; the other
        /// members are strings, an enum and an int, so copying them keeps the two instances
        /// independent.
        /// </summary>
        public object Clone() 
        {
            return new FileQueueNodeParams() 
            {  
                TaskParams = (ShortTaskParamsClass)TaskParams.Clone(),
                FileName = FileName,
                TaskName = TaskName,
                NodeType = NodeType,
                TaskCopiesCount = TaskCopiesCount
            };
        }
    }
}

namespace RalriFen
{
    /// <summary>
    /// Параметры для настроек TaskCopiesCount
    /// </summary>
    public class EditorParams
    {
        public TreeListViewNode Node { get; set; }
        public TreeListView SecondTLV { get; set; }
        public EditorParams (TreeListView secondTLV, TreeListViewNode node) 
        {
            Node = node;
            SecondTLV = secondTLV;
        }
    }
    /// <summary>
    /// Расширения для работы с очередью печати
    /// </summary>
    public static class CommonUtil
    {
        /// <summary>
        /// Добавление в узел дерева очереди панели настройки TaskCopiesCount при 
        /// уточнении количества повторений печатаемого файла
        /// </summary>
        public static MyNumericUpDownCompact AddEditor(this TreeListViewNode node, TreeListView secondTLV, int initValue)
        {
            MyNumericUpDownCompact numEditor = new MyNumericUpDownCompact();

            numEditor.CanChangeValueByMouseWheel = false;
            numEditor.Tag = new EditorParams(secondTLV, node);

            numEditor.Size = new Size(45, 24);

            numEditor.Minimum = 1;
            numEditor.Maximum = 1000;
            // One assignment stores initValue in the node's FileQueueNodeParams and shows it in
            // the editor; node.Tag must be a FileQueueNodeParams, or the null from the cast
            // throws.
            numEditor.Value = ((node.Tag as FileQueueNodeParams).TaskCopiesCount = initValue);

            node.SubItems[1].Controls.Add(numEditor);
            string str = "<div><table width=\"100%\"><tr height=\"28\">";
            str += "<td width=\"100%\" style=\"align:middlecenter\"><control index =\"0\"></control></td>";
            str += "</tr></table></div>";
            // The markup shows control index 0 of this subitem, so numEditor must be the first
            // control in SubItems[1].Controls; QueueNodeChanger also reads it as Controls[0].
            node.SubItems[1].Content = str;

            return numEditor;
        }
        /// <summary>
        /// Преобразование элементов строкового листа в отдельную строку 
        /// с нужными разделителями между элементами
        /// </summary>
        public static string GetString(this List<string> list)
        {
            // Each item is followed by a line break, including the last; an empty list gives an
            // empty string. Example: ["a","b"] gives "a", newline, "b", newline.
            StringBuilder sb = new StringBuilder();
            foreach (string str in list)
            {
                sb.AppendLine(str);
            }

            return sb.ToString();
        }

    }

}
