using System;
using System.Windows.Forms;

namespace RalriFen
{
    /// <summary>
    /// Точка входа: главное окно с аргументами командной строки (файл для загрузки).
    /// </summary>
    static class Program
    {
        [STAThread]
        static void Main(string[] args)
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            Application.Run(new Main(args));
        }
    }
}
