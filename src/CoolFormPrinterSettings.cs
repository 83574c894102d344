/*
 * Keeps printer profiles in the current user's registry and shows the active one. Each profile is
 * a subkey under "printer" that holds a "port" value, and the top key's "currentPrinter" value
 * names the active profile. The constructor fills the printer list from those subkeys, loads the
 * active profile and copies the two boxes into the shared connection through formToCon, which
 * raises eventPrinterChanged. Selecting, applying or deleting a profile repeats load or save
 * followed by formToCon, so the connection tracks the boxes. A user close only hides the form, so
 * its geometry fields stay readable for PointInside and the home-position properties.
 */
using Microsoft.Win32;
using RalriFen;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.IO.Ports;
using System.Windows.Forms;

namespace RalriFen.view
{

    public partial class CoolFormPrinterSettings : RalriFen.view.utils.ChildFormClass
    {
        /// <summary>
        /// Top per-user key, created or opened in the constructor; it stores "currentPrinter" and
        /// contains printerKey, which holds one subkey per profile. currentPrinterKey is the
        /// profile key last opened by load or save, and formToCon passes it to event handlers.
        /// </summary>
        public RegistryKey repetierKey;
        public RegistryKey printerKey;
        public RegistryKey currentPrinterKey;

        /// <summary>
        /// Shared connection taken from Main.conn; formToCon writes the box texts into it and
        /// conToForm reads them back.
        /// </summary>
        public RalriFen.model.PrinterConnection con;

        /// <summary>
        /// Corner of the printable box tested by PointInside; the box runs from BedLeft to BedLeft
        /// + PrintAreaWidth, and likewise for depth.
        /// </summary>
        public float BedLeft = 0f;
        public float BedFront = 0f;

        public bool HasDumpArea=false;
        public float DumpAreaLeft = 0f;
        public float DumpAreaFront = 0f;
        public float DumpAreaWidth = 0f;
        public float DumpAreaDepth = 0f;

        /// <summary>
        /// Bounds are inclusive, so with BedLeft 0 the point x = 200.001 still counts as inside.
        /// </summary>
        public float PrintAreaWidth = (float)200.001;
        public float PrintAreaDepth = (float)200.001;
        public float PrintAreaHeight = (float)210.001;

        /// <summary>
        /// Values returned by XHomePos and YHomePos for home modes 0 and 1.
        /// </summary>
        public float XMin = (float)-15.0;
        public float XMax = (float)200.0;
        public float YMin = (float)-2.0;
        public float YMax = (float)200.0;

        /// <summary>
        /// Home modes: 0 selects the minimum, 1 the maximum and 2 zero. Nothing here changes them,
        /// so XHomePos gives XMin (-15) and YHomePos gives YMin (-2).
        /// </summary>
        private int xhomeMode = 0;
        private int yhomeMode = 0;
        private int zhomemode = 0;

        public event PrinterChanged eventPrinterChanged;

        public CoolFormPrinterSettings() 
        {
            InitializeComponent();
            
            OKToolTip = new ToolTip();
            OKToolTip.SetToolTip(this.buttonOK, "Сохранить свойства принтера");
            


            DeleteToolTip= new ToolTip();
            DeleteToolTip.SetToolTip(this.buttonDelete, "Удалить текущий принтер");

            // CreateSubKey opens an existing key or creates a missing one, so the first run starts
            // with an empty profile list instead of failing.
            this.repetierKey = Registry.CurrentUser.CreateSubKey("SOFTWARE\\Renvera 3D\\Designer X PRO");
            this.printerKey = repetierKey.CreateSubKey("printer");

            this.con = Main.conn;
            // con must be assigned before conToForm reads it; the values it shows are then
            // overwritten by load.
            conToForm();

            comboPrinter.Items.Clear();
            foreach (string pn in printerKey.GetSubKeyNames())
            {
                this.comboPrinter.Items.Add(pn);
            }
            // Falls back to "default" when no active printer is stored; load then creates an empty
            // "default" profile through CreateSubKey.
            con.printerName = (string)repetierKey.GetValue("currentPrinter", "default");
            this.load(con.printerName);
            formToCon();

            // Subscribes to later language changes, then translates once for the current language.
            Main.main.languageChanged += new languageChangedEvent(translate);
            translate();

        
        }

        public void translate() 
        {
            labelPort.Text = RalriFen.model.Trans.T("L_PORT");
            labelPrinter.Text = RalriFen.model.Trans.T("L_PRINTER");
            this.Caption = RalriFen.model.Trans.T("W_PRINTER_SETTINGS");
        
        }

        /// <summary>
        /// An empty name is ignored. Otherwise the profile subkey is created if missing and the
        /// port box text is stored as "port".
        /// </summary>
        public void save(string printername)
        {
            if (printername.Length == 0) return;
            RegistryKey key = printerKey.CreateSubKey(printername);
            currentPrinterKey = key;
            key.SetValue("port", this.comboPort.Text);

        }



        /// <summary>
        /// Because this uses CreateSubKey, loading an unknown name creates an empty profile. If a
        /// profile has no "port" value, the port box keeps its current text.
        /// </summary>
        public void load(string printername)
        {
            if (printername.Length == 0) return;
            this.comboPrinter.Text = printername;
            RegistryKey key = printerKey.CreateSubKey(printername);
            currentPrinterKey = key;
            this.comboPort.Text = (string)key.GetValue("port", this.comboPort.Text);

        }


        /// <summary>
        /// The X and Y limits have no tolerance, but Z accepts points up to 0.001 below the bed.
        /// With the defaults, (100, 100, 210) is inside, while (100, 100, 210.5) and (-0.0005, 100,
        /// 5) are outside.
        /// </summary>
        public bool PointInside(float x,float y,float z) {
            if (z < -0.001 || z > this.PrintAreaHeight)
                return false;
            if (x < this.BedLeft || x > this.BedLeft + this.PrintAreaWidth)
                return false;            
            if (y < this.BedFront || y > this.BedFront + this.PrintAreaDepth)
                return false;
            return true;
        }

        public void formToCon()
        {
            // The name is compared before it is overwritten. Switching from "A" to "B" passes
            // true, reselecting "A" passes false, and a change to the port alone also passes
            // false.
            bool changed = false;
            changed = !con.printerName.Equals(this.comboPrinter.Text);
            con.printerName = this.comboPrinter.Text;            
            con.port=this.comboPort.Text;


            // Raised on every call, changed or not, with currentPrinterKey as the key argument.
            if (eventPrinterChanged != null)
            {                
                eventPrinterChanged.Invoke(currentPrinterKey,changed);
            }
        }

        public void conToForm()
        {
            this.comboPrinter.Text = con.printerName;
            this.comboPort.Text = con.port;
        }

        /// <summary>
        /// Mode 2 and any unknown mode both return 0.
        /// </summary>
        public float XHomePos
        {
            get
            {
                switch(xhomeMode)
                {
                    case 0: return this.XMin;
                    case 1: return this.XMax;
                    case 2: return 0;                
                    default: return 0;
                }

            }
        }

        public float YHomePos
        {
            get
            {
                switch (yhomeMode)
                {
                    case 0: return this.YMin;
                    case 1: return this.YMax;
                    case 2: return 0;
                    default: return 0;
                }

            }
        }

        /// <summary>
        /// Only mode 1 gives a non-zero height: the top of the print area, 210.001 by default.
        /// </summary>
        public float ZHomePos
        {
            get
            {
                switch (zhomemode)
                {
                    case 0: return 0;
                    case 1: return this.PrintAreaHeight;
                    case 2: return 0;
                    default: return 0;
                }

            }
        }

        #region --- Обработчики событий формы ---

        /// <summary>
        /// Обработчик события вызываемого при окончании процесса закрытия формы.
        /// Если закрывается форма пользователем отменяем ее закрытие и вызываем
        /// функцию для скрытия формы, чтобы основная программа могла пользоваться
        /// значениями элементов формы.
        /// </summary>
        /// <param name="sender">Объект - инициатор события</param>
        /// <param name="e">Аргументы события</param>
        private void CoolFormPrinterSettings_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Only user closes are intercepted. The typed printer name is stored as the active
            // one, then the boxes are reset to the stored values of the connection's profile.
            if (e.CloseReason == CloseReason.UserClosing)
            {

                repetierKey.SetValue("currentPrinter", this.comboPrinter.Text);
                load(con.printerName);


                this.Hide();
                Main.main.Update3D();

                // Cancelling keeps the form alive, so it can be shown again and its fields read
                // later.
                e.Cancel = true;
            }
        }

        private void CoolFormPrinterSettings_VisibleChanged(object sender, EventArgs e)
        {
            // Centres the form on its owner. An owner at (100, 100) sized 800x600 with a 460x250
            // form gives x = 100 + 400 - 230 = 270 and y = 100 + 300 - 125 = 275.
            if(this.Visible && Owner != null)
            {
                this.Location = new Point(Owner.Location.X+Owner.Width/2-this.Width/2,
                    Owner.Location.Y+Owner.Height/2-this.Height/2);                
            }
        }

        private void CoolFormPrinterSettings_Shown(object sender, EventArgs e)
        {
            // "Virtual Printer" always comes first, followed by the /dev/tty* device paths under
            // Mono on Unix, or by the system serial port names on other platforms.
            comboPort.Items.Clear();
            
            comboPort.Items.Add("Virtual Printer");
            if (Main.IsMono && System.Environment.OSVersion.Platform == PlatformID.Unix)
            {
                DirectoryInfo di = new DirectoryInfo("/dev");
                
                FileInfo[] rgFiles = di.GetFiles("tty*");

                foreach (FileInfo fi in rgFiles)
                {
                    comboPort.Items.Add(fi.FullName);
                }
            }
            else
            {
                foreach (string port in SerialPort.GetPortNames())
                {
                    comboPort.Items.Add(port);
                }
            }

        }


        #endregion

        #region --- Обработчики события элементов формы ---


        /// <summary>
        /// Обработчик события нажатия на кнопку OK
        /// </summary>
        /// <param name="sender">Объект - инициатор события</param>
        /// <param name="e">Аргументы события</param>
        private void buttonOK_Click(object sender, EventArgs e)
        {            
            // Saves the profile and lists a new name before formToCon runs, so the event handlers
            // receive this name's key and its saved port.
            buttonApply_Click(null,null);
            formToCon();
            Hide();

            Main.main.Update3D();
           
            
        }
        

        private void buttonApply_Click(object sender, EventArgs e)
        {
            String printername = this.comboPrinter.Text;
            // An empty name does nothing. For a new name, setting SelectedIndex raises
            // comboPrinter_SelectedIndexChanged, which loads the profile, calls formToCon and
            // records the name as currentPrinter.
            if (printername.Length == 0) return;

            save(this.comboPrinter.Text);
            if (comboPrinter.Items.IndexOf(printername) < 0)
            {
                comboPrinter.Items.Add(printername);
                comboPrinter.SelectedIndex = comboPrinter.Items.IndexOf(printername);
            }

            Main.main.Update3D();

        }

        private void buttonDelete_Click(object sender, EventArgs e)
        {
            // No is the default button. The name is captured before the box text is cleared.
            if (MessageBox.Show(model.Trans.T1("L_REALLY_DELETE_PRINTER",comboPrinter.Text), "", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2) == DialogResult.Yes)
            {
                String printerToDelete = this.comboPrinter.Text;
                // A name with no saved profile (typed into the box) has nothing to delete.
                printerKey.DeleteSubKeyTree(this.comboPrinter.Text, false);
                comboPrinter.Items.Remove(printerToDelete);
                comboPrinter.Text = "";
                // If no profiles remain, nothing is loaded and formToCon is not called; otherwise
                // the first remaining profile is loaded and pushed into the connection.
                if (comboPrinter.Items.Count > 0)
                {
                    comboPrinter.SelectedIndex = 0;
                    load(comboPrinter.Text);
                    formToCon();
                }
                
                
            }

        }



        /// <summary>
        /// Обработчик события изменения принтера.
        /// Этот обработчик срабатывает, если было изменено значение встроенного в комбо-бокс
        /// списка принтеров, тогда мы подгружаем параметры этого принтера в элементы
        /// формы.
        /// </summary>
        /// <param name="sender">Объект - инициатор события</param>
        /// <param name="e">Аргументы события</param>
        private void comboPrinter_SelectedIndexChanged(object sender, EventArgs e)
        {
            // An index of -1, meaning no list item is selected, is ignored.
            if (comboPrinter.SelectedIndex < 0) return;

            this.load(this.comboPrinter.Text);
            formToCon();
            repetierKey.SetValue("currentPrinter", this.comboPrinter.Text);
        }

        private void comboPort_DropDown(object sender, EventArgs e)
        {
            // Rebuilds the list each time it opens, so newly connected ports appear. The previous
            // text is then reselected, and IndexOf returns -1 if that port has disappeared.
            string lastTxt = comboPort.Text;
            this.comboPort.Items.Clear();
            comboPort.Items.Add("Virtual Printer");
            if (Main.IsMono && System.Environment.OSVersion.Platform == PlatformID.Unix)
            {
                DirectoryInfo di = new DirectoryInfo("/dev");
                FileInfo[] rgFiles = di.GetFiles("tty*");
                foreach (FileInfo fi in rgFiles)
                {
                    comboPort.Items.Add(fi.FullName);
                }
            }
            else
            {
                foreach (string port in SerialPort.GetPortNames())
                {
                    comboPort.Items.Add(port);
                }
            }
            comboPort.SelectedIndex = comboPort.Items.IndexOf(lastTxt);
        }

        private void comboPrinter_DrawItem(object sender, DrawItemEventArgs e)
        {
            ComboBox cbx = sender as ComboBox;
            // Shared by both combo boxes: the selected item is filled dark grey and the others get
            // the window colour, then the text is drawn at the item's top-left corner in the box's
            // foreground colour.
            if ((e.State& DrawItemState.Selected )== DrawItemState.Selected)
            {
                e.Graphics.FillRectangle(new SolidBrush(Color.DarkGray), e.Bounds);
            }
           else
            {
                e.Graphics.FillRectangle(new SolidBrush(SystemColors.Window), e.Bounds);
            }
            
    
               
            e.Graphics.DrawString(cbx.Items[e.Index].ToString(), e.Font, new SolidBrush(cbx.ForeColor), new Point(e.Bounds.X, e.Bounds.Y));
}


        #endregion

}

}
