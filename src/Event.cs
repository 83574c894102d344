namespace RalriFen.view
{
    /// <summary>
    /// Event listeners and handlers
    /// </summary>
    public delegate void StartSliceEventHandler(object sender, SliceEventArgs e);
    public delegate void ProStartSliceEventHandler(object sender, ProSliceEventArgs e);
    /// <summary>
    /// Handler invoked to close any control in RalriFen
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="result"></param>
    public delegate void CloseControlEventHandler(object sender, System.Windows.Forms.DialogResult result);

    public delegate void ChangeSettingsEventHandler(object sender, int settingsType);
    public delegate void CheckActivationEventHandler(object sender, bool isActivated);

    /// <summary>
    /// This type is separate from RalriFen.model.OnResponse despite the same signature; one cannot
    /// be assigned to the other.
    /// </summary>
    public delegate void OnResponse(string response);
    public delegate void OnTempIsReady();
    public delegate void PrinterChanged(Microsoft.Win32.RegistryKey printerKey, bool printerChanged);

    public delegate void onObjectSelected(RalriFen.model.ThreeDModel selModel);
    public delegate void onObjectUnSelected(System.Windows.Forms.MouseEventArgs e);
    public delegate void onObjectMoved(float dx, float dy);

    /// <summary>
    /// cfmNetwork is 0 and therefore the default mode.
    /// </summary>
    public enum ConfigFormMode
    {
        cfmNetwork = 0,
        cfmPrinterSettings
    }

    /// <summary>
    /// Since disconnected is 0, an unset PrinterStatus reads as disconnected.
    /// </summary>
    public enum PrinterStatus
    {
        disconnected = 0,
        idle,
        heatingExtruder,
        heatingBed,
        motorStopped,
        jobPaused,
        jobKilled,
        jobFinsihed
    }
}
