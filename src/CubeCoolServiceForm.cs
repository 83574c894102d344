/*
 * Runs a printer service dialog whose six buttons start filament loading, filament removal, nozzle
 * service, Z-offset correction, manual control or a firmware update, each shown in a panel below
 * the buttons. Loading, removal and nozzle service first ask for a filament, disable every button
 * and run the shared NozzleService control; when it raises eventTempIsReady, nozzle_tempIsReady
 * sends G-code through Main.conn for the current mode and swaps in the next control. Controls
 * raising eventExtruderIsOff call ExtruderIsOff, which hides the panel, re-enables the buttons and
 * resets mode to idle. The handlers share mode, filament_index, IsPlasticChange and
 * serviceClosing, and closing the form turns heaters off and disposes the sub-controls.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using RalriFen.view.utils;

namespace RalriFen.view
{
  public partial class CubeCoolServiceForm : ChildFormClass
  {
    int[,] filament_rej_temps = { { 70, 100 }, { 100, 130 } };
    int[] filament_rej_speeds = { 1000, 200 };

    /// <summary>
    /// Set true only after a removal finishes; a following load of the same filament then skips
    /// re-homing and repositioning. Nozzle service, manual control, Z correction and a finished
    /// load reset it, while the load and removal buttons leave it unchanged.
    /// </summary>
    bool IsPlasticChange = false;
    /// <summary>
    /// Set by the closing handler so the retract loop in nozzle_tempIsReady, which pumps messages
    /// while it waits, can stop.
    /// </summary>
    bool serviceClosing = false;

    /// <summary>
    /// Hosts the caption plus one service control at a time, placed below the button row at Top
    /// 200.
    /// </summary>
    Panel panel;
    Label caption;

    /// <summary>
    /// filament_index is the tool number picked in CoolABS_PLAForm and is sent as T{n};
    /// old_filament_index keeps the previous pick so a load can tell whether the tool changed.
    /// </summary>
    int filament_index = 0;
    int old_filament_index = 0;

    /// <summary>
    /// The current mode decides which branch nozzle_tempIsReady takes when heating completes; modes
    /// with no case there do nothing on that event.
    /// </summary>
    enum ServiceMode
    {
      IsIdle,
      IsNozzleService,
      IsFilamentRejection,
      IsFilamentEjection,
      IsTest,
      IsZaxisCorrection,
      IsPrinterHandling,
      SoftwareUpdate,
    };

    ServiceMode mode = ServiceMode.IsIdle;

    NozzleService ns;
    EndNozzleService ens;
    ZoffsetCorrection zoc;
    EjectFilament ef;
    FirmwareUpdate fu;

    /// <summary>
    /// The service controls are built once, subscribed once and reused by every action; each docks
    /// Fill inside panel. The panel goes to child index 0 so it draws above the designer controls.
    /// </summary>
    public CubeCoolServiceForm()
    {
      InitializeComponent();

      zoc = new ZoffsetCorrection();
      zoc.eventExtruderIsOff += ExtruderIsOff;
      zoc.Dock = DockStyle.Fill;

      ef=new EjectFilament();
      ef.eventExtruderIsOff += ExtruderIsOff;
      ef.Dock = DockStyle.Fill;

      ns = new NozzleService();
      ns.eventTempIsReady += nozzle_tempIsReady;
      ns.Dock = DockStyle.Fill;

      ens = new EndNozzleService();
      ens.eventExtruderIsOff += ExtruderIsOff;
      ens.Dock = DockStyle.Fill;

      fu = new FirmwareUpdate();
      fu.Dock = DockStyle.Fill;

      panel = new Panel();
      panel.BackColor = Color.White;
      panel.Visible = false;

      this.Controls.Add(panel);
      this.Controls.SetChildIndex(panel, 0);

      caption = new Label();
      caption.BackColor = Color.White;
      caption.Font = new Font("Arial", 14, FontStyle.Bold, GraphicsUnit.Pixel);
      caption.ForeColor = Color.FromArgb(62, 62, 62);
      caption.AutoSize = false;
      caption.Height = 30;
      caption.TextAlign = ContentAlignment.MiddleCenter;
      caption.Dock = DockStyle.Top;
    }

    /// <summary>
    /// Ends any action and restores the collapsed layout; it is raised by zoc, ef and ens and
    /// called directly when a removal finishes. Re-enabling all six buttons also makes the close
    /// handler stop asking for confirmation, since that check reads inj_button.Enabled.
    /// </summary>
    void ExtruderIsOff()
    {
      panel.Controls.Clear();
      panel.Visible = false;

      Height = 218;

      inj_button.Enabled = true;
      rej_button.Enabled = true;
      nozzle_button.Enabled = true;
      z_button.Enabled = true;
      test_button.Enabled = true;
      PO_update_button.Enabled = true;

      SetButtonOff();
      mode = ServiceMode.IsIdle;
    }
    /// <summary>
    /// Only direct children of the form are scanned, which is where the six buttons live;
    /// Invalidate makes each repaint with its normal image.
    /// </summary>
    void SetButtonOff()
    {
      foreach (Control c in this.Controls)
        if (c is CustomButton)
        {
          CustomButton b = c as CustomButton;
          b.Clicked = false;
          b.Invalidate();
        }
    }
    /// <summary>
    /// Leaves exactly the given button highlighted, so switching actions moves the highlight
    /// instead of adding one.
    /// </summary>
    void SetButtonClicked(CustomButton btn)
    {
      foreach (Control c in this.Controls)
        if (c is CustomButton)
        {
          CustomButton b = c as CustomButton;
          if (btn == b)
            b.Clicked = true;
          else
            b.Clicked = false;
          b.Invalidate();
        }
    }
    /// <summary>
    /// Handler for ns.eventTempIsReady; the same heating control serves three actions and mode
    /// picks what follows.
    /// </summary>
    private void nozzle_tempIsReady()
    {
      switch (mode)
      {
        case ServiceMode.IsNozzleService:
          Main.conn.injectManualCommand("G28 Z", true);
          Main.conn.injectManualCommand("G90", true);
          Main.conn.injectManualCommand("G21", true);
          Main.conn.injectManualCommand(String.Format("T{0}", filament_index), true);
          Main.conn.injectManualCommand("G1 Z150 F400", true); // Set Nozzle to Test pos
          Main.conn.injectManualCommand("G1 X100 Y0 F6000", true);  // Set extruder to Filament ejection position
          panel.Controls.Clear();
          caption.Text = "Сервис сопла";
          panel.Height = 135;
          Height = 353;
          panel.Controls.Add(caption);
          panel.Controls.Add(ens);
          panel.Controls.SetChildIndex(caption, 0);
          // Setting caption to index 0 and then the service control to index 0 leaves caption at
          // index 1; WinForms docks higher indices first, so the caption takes the top 30 pixels
          // before the Fill control takes the rest. Every panel build below uses this order.
          panel.Controls.SetChildIndex(ens, 0);
          break;
        case ServiceMode.IsFilamentEjection:
          // Example: remove T1, then load T1, and the homing and moves are skipped because the
          // head is already in place; load T0 after removing T1, and the full sequence runs.
          if (!IsPlasticChange || old_filament_index != filament_index)
          {
            Main.conn.injectManualCommand("G28 Z", true);                  // Z-axis home
            Main.conn.injectManualCommand("G90", true);                // Absolute coords on
            Main.conn.injectManualCommand("G21", true);                // Set MM on
            Main.conn.injectManualCommand(String.Format("T{0}", filament_index), true);                // Set filament
            Main.conn.injectManualCommand("G92 E0", true);             // Reset extruder position
            Main.conn.injectManualCommand("G1 Z30 F400", true);        // Set Nozzle to Test pos
            Main.conn.injectManualCommand("G1 X100 Y0 F6000", true);   // Set extruder to Filament ejection position
          }
          panel.Controls.Clear();
          caption.Text = "Заправка пластика";
          panel.Height = 155;
          Height = 373;
          panel.Controls.Add(caption);
          panel.Controls.Add(ef);
          panel.Controls.SetChildIndex(caption, 0);
          panel.Controls.SetChildIndex(ef, 0);
          // ef.Execute is called only after ef is in the panel, so its work starts with it
          // visible.
          ef.Execute();
          IsPlasticChange = false;
          break;
        case ServiceMode.IsFilamentRejection:
          Main.conn.injectManualCommand("G28 Z", true);                  // Z-axis home
          Main.conn.injectManualCommand("G90", true);                // Absolute coords on
          Main.conn.injectManualCommand("G21", true);                // Set MM on
          Main.conn.injectManualCommand(String.Format("T{0}", filament_index), true);                // Set filament
          Main.conn.injectManualCommand("G92 E0", true);             // Reset extruder position
          Main.conn.injectManualCommand("G1 Z30 F400", true);        // Set Nozzle to Test pos
          Main.conn.injectManualCommand("G1 X100 Y0 F6000", true);   // Set extruder to Filament ejection position
          Main.conn.injectManualCommand("M85 S600", true);           // WatchDog 10min
          Main.conn.injectManualCommand(String.Format("M104 T{0} S130", filament_index), true);
          Main.conn.injectManualCommand("G92 E0", true);             // Reset extruder position
          Main.conn.injectManualCommand("G1 E-20 F200", true);       // Retract 20mm of filament
          Main.conn.injectManualCommand("M214 X1 Y5 Z1", true);
          Main.conn.injectManualCommand("G92 E0", true);             // Reset extruder position
          // Steps run from E0 to E-99, so 100 one-millimetre retract moves under the absolute mode
          // set by G90 after the G92 reset. After each move the loop waits for
          // Main.conn.injectCommands to empty, pumping messages with DoEvents; that lets the close
          // handler run mid-loop, and if it sets serviceClosing the method returns at once without
          // the steps below.
          for (int m = 0; m > -100; m--)
          {
            Main.conn.injectManualCommand("G1 E" + m.ToString() + " F400", true);       // Retract 1mm of filament
            while (Main.conn.injectCommands.Count > 0 && !serviceClosing) Application.DoEvents();
            if (serviceClosing) return;
          }

          // After the last retract, the heater is set to 0, the form returns to idle, and
          // IsPlasticChange is set so a load of the same filament can skip repositioning.
          Main.conn.injectManualCommand("M104 S0", true);
          ExtruderIsOff();
          IsPlasticChange = true;
          break;
      }
    }

    /// <summary>
    /// Public entry that opens the update view without a click, then sets InternetButtonHighlight
    /// on the update control.
    /// </summary>
    public void Start_PO_Update()
    {
      PO_update_button_Click(null, null);
      fu.InternetButtonHighlight = true;
    }

    /// <summary>
    /// Unlike the heating actions, this one leaves every button enabled, so the user can switch
    /// away at any time; the panel stays hidden while it is rebuilt.
    /// </summary>
    private void PO_update_button_Click(object sender, EventArgs e)
    {
      mode = ServiceMode.SoftwareUpdate;
      SetButtonClicked(PO_update_button);
      panel.Visible = false;

      panel.Controls.Clear();
      panel.Left = 16;
      panel.Top = 200;
      panel.Height = 149;
      panel.Width = 675;
      Height = 373;

      caption.Text = "Обновление ПО принтера";
      panel.Controls.Add(caption);
      panel.Controls.Add(fu);
      panel.Controls.SetChildIndex(caption, 0);
      panel.Controls.SetChildIndex(fu, 0);
      panel.Visible = true;
    }

    /// <summary>
    /// Keeps the dialog centred over Main.main after every height change: with a 1000-pixel-wide
    /// main window and a 707-pixel form, X becomes the main window's left plus 146.
    /// </summary>
    private void CoolServiceForm_Resize(object sender, EventArgs e)
    {
      Location = new Point(Main.main.Location.X + (Main.main.Width - Width) / 2, Main.main.Location.Y + (Main.main.Height - Height) / 2);
      main_panel.Refresh();
    
    }

    /// <summary>
    /// Embeds Main.main.printPanel itself; adding it here takes it out of its previous parent, and
    /// the close handler clears the panel in this mode.
    /// </summary>
    private void test_button_Click(object sender, EventArgs e)
    {
      IsPlasticChange = false;
      mode = ServiceMode.IsPrinterHandling;
      SetButtonClicked(test_button);
      panel.Visible = false;

      panel.Controls.Clear();
      panel.Left = 5;
      panel.Top = 200;
      panel.Height = 501;
      panel.Width = 697;
      Height = 706;
      panel.Controls.Add(Main.main.printPanel);
      panel.Visible = true;
    }

    /// <summary>
    /// The panel size is set twice; the second pair (210 and 428) is what shows. Buttons stay
    /// disabled until zoc raises eventExtruderIsOff.
    /// </summary>
    private void z_button_Click(object sender, EventArgs e)
    {
      IsPlasticChange = false;
      mode = ServiceMode.IsZaxisCorrection;
      SetButtonClicked(z_button);
      
      panel.Controls.Clear();
      panel.Left = 16;
      panel.Top = 200;
      panel.Height = 114;
      panel.Width = 675;
      panel.Visible = true;
      Height = 332;

      inj_button.Enabled = false;
      rej_button.Enabled = false;
      nozzle_button.Enabled = false;
      z_button.Enabled = false;
      test_button.Enabled = false;
      PO_update_button.Enabled = false;

      panel.Controls.Clear();
      caption.Text = "Коррекция смещения оси Z";
      panel.Height = 210;
      Height = 428;
      panel.Controls.Add(caption);
      panel.Controls.Add(zoc);
      panel.Controls.SetChildIndex(caption, 0);
      panel.Controls.SetChildIndex(zoc, 0);
      zoc.Execute();
    }

    /// <summary>
    /// Cancelling the filament dialog returns before any state but old_filament_index changes.
    /// </summary>
    private void nozzle_button_Click(object sender, EventArgs e)
    {
      old_filament_index = filament_index;
      CoolABS_PLAForm form = new CoolABS_PLAForm();
      if (form.ShowDialog() == DialogResult.OK)
      {
        filament_index = form.GetFilament();
        form.Dispose();
      }
      else
      {
        form.Dispose();
        return;
      }

      IsPlasticChange = false;
      mode = ServiceMode.IsNozzleService;
      SetButtonClicked(nozzle_button);
      panel.Controls.Clear();
      panel.Left = 16;
      panel.Top = 200;
      panel.Height = 114;
      panel.Width = 675;
      panel.Visible = true;
      Height = 332;

      inj_button.Enabled = false;
      rej_button.Enabled = false;
      nozzle_button.Enabled = false;
      z_button.Enabled = false;
      test_button.Enabled = false;
      PO_update_button.Enabled = false;

      caption.Text = "Сервис сопла";
      panel.Controls.Add(caption);
      panel.Controls.Add(ns);
      panel.Controls.SetChildIndex(caption, 0);
      panel.Controls.SetChildIndex(ns, 0);

      // Heats through ns; the target action is chosen by mode, set above, when ns later raises
      // eventTempIsReady.
      ns.Execute(230,true,filament_index);
      
    }
    private void rej_button_Click(object sender, EventArgs e)
    {
      old_filament_index = filament_index;
      CoolABS_PLAForm form = new CoolABS_PLAForm();
      if (form.ShowDialog() == DialogResult.OK)
      {
        filament_index = form.GetFilament();
        form.Dispose();
      }
      else
      {
        form.Dispose();
        return;
      }

      mode = ServiceMode.IsFilamentRejection;
      SetButtonClicked(rej_button);
      panel.Controls.Clear();
      panel.Left = 16;
      panel.Top = 200;
      panel.Height = 114;
      panel.Width = 675;
      panel.Visible = true;
      Height = 332;

      inj_button.Enabled = false;
      rej_button.Enabled = false;
      nozzle_button.Enabled = false;
      z_button.Enabled = false;
      test_button.Enabled = false;
      PO_update_button.Enabled = false;

      caption.Text = "Извлечение пластика";
      panel.Controls.Add(caption);
      panel.Controls.Add(ns);
      panel.Controls.SetChildIndex(caption, 0);
      panel.Controls.SetChildIndex(ns, 0);
      // Same flow as nozzle service but with 100 as the first argument to ns.Execute; the retract
      // sequence runs in nozzle_tempIsReady.
      ns.Execute(100,true,filament_index);
    }
    /// <summary>
    /// IsPlasticChange is deliberately kept here so a load right after a removal of the same
    /// filament can skip repositioning.
    /// </summary>
    private void inj_button_Click(object sender, EventArgs e)
    {
      old_filament_index = filament_index;
      CoolABS_PLAForm form = new CoolABS_PLAForm();
      if (form.ShowDialog() == DialogResult.OK)
      {
        filament_index = form.GetFilament();
        form.Dispose();
      }
      else
      {
        form.Dispose();
        return;
      }

      mode = ServiceMode.IsFilamentEjection;
      SetButtonClicked(inj_button);
      panel.Controls.Clear();
      panel.Left = 16;
      panel.Top = 200;
      panel.Height = 114;
      panel.Width = 675;
      panel.Visible = true;
      Height = 332;

      inj_button.Enabled = false;
      rej_button.Enabled = false;
      nozzle_button.Enabled = false;
      z_button.Enabled = false;
      test_button.Enabled = false;
      PO_update_button.Enabled = false;

      caption.Text = "Заправка пластика";
      panel.Controls.Add(caption);
      panel.Controls.Add(ns);
      panel.Controls.SetChildIndex(caption, 0);
      panel.Controls.SetChildIndex(ns, 0);
      ns.Execute(230,true,filament_index);
    }
    /// <summary>
    /// A disabled inj_button marks a heating action or Z correction in progress; only then is
    /// confirmation asked and both tool heaters set to 0. Manual control additionally turns off the
    /// bed with M140 and detaches the shared print panel.
    /// </summary>
    private void CoolServiceForm_FormClosing(object sender, FormClosingEventArgs e)
    {
      if (inj_button.Enabled == false)
      {
        if (MessageBox.Show("Вы действительно хотите выйти из режима сервиса?", "Выход из режима сервиса",
          MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.No)
        {
          e.Cancel = true;
          return;
        }

        Main.conn.injectManualCommand("M104 T0 S0", true);
        Main.conn.injectManualCommand("M104 T1 S0", true);
      }
      // Set before the controls are disposed so a retract loop still pumping messages exits
      // instead of continuing.
      serviceClosing = true;

      if (mode == ServiceMode.IsPrinterHandling)
      {
        Main.conn.injectManualCommand("M104 T0 S0", true);
        Main.conn.injectManualCommand("M104 T1 S0", true);
        Main.conn.injectManualCommand("M140 S0", true);
        panel.Controls.Clear();
      }

      // The service controls are disposed by hand because any not currently in the panel belongs
      // to no parent that would dispose it.
      ns.Dispose();
      ens.Dispose();
      zoc.Dispose();
      ef.Dispose();
      fu.Dispose();
    }
  }
} 
