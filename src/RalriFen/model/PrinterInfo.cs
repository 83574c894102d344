using System;
using System.ServiceModel.Channels;
using System.Windows.Forms;
using System.Xml.Serialization;

namespace RalriFen.model
{
    /// <summary>Callback executed on a printer connection change</summary>
    public delegate void OnPrinterConnectionChange(string msg);
    /// <summary>Callback triggered when the firmware for the selected printer is unknown</summary>
    public delegate void OnGetFirmwareInfo();
    /// <summary> Callback used for progress report notifications </summary>
    public delegate void OnJobProgress(float percent);
    /// <summary> Callback called when EEPROM Settings are received </summary>
    public delegate void OnEEPROMAdded(EEPROMParameter param);
    /// <summary> Callback called when Marlin EEPROM Settings are received </summary>
    public delegate void OnEEPROMMarlinAdded(EEPROMMarlinStorage param);
    /// <summary> Callback for each printer output you need to analyzeresponse </summary>
    public delegate void OnResponse(string response);
    /// <summary> Callback for periodic request of temperature </summary>
    public delegate void OnTempUpdate(float extruder, float printbed);
    /// <summary> Callback that stores temp metrics </summary>
    public delegate void OnTempMonitor(uint time, float temp, float target, int output);
    /// <summary> Callback used for debugging only </summary>
    public delegate void OnAnalyzerChange();
    /// <summary> Callback for each position printer update </summary>
    public delegate void OnPosChange(GCode code, float x, float y, float z);
    /// <summary> Callback for each position printer update if in idle mode </summary>
    public delegate void OnPosChangeFast(float x, float y, float z, double e);
    /// <summary> Callback for printer actions </summary>
    public delegate void OnPrinterAction(String action);
}
