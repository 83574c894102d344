using System.Windows.Forms;

namespace RalriFen.view.utils
{
    public enum FileQueueNodeType
    {
        PrintListNode = 0,
        TaskFileNode,
        PrintListItemNode,
        /// <summary>
        /// Узел с вложенными узлами (Utils.GetTaskBaseHintParams, GetTaskCopyFileName): это принтлист.
        /// </summary>
        FolderItem = PrintListNode
    };

    public enum PrintListEditingState
    {
        plesReadOnly = 0,
        plesListCreating,
        plesListRenaming
    };

    /// <summary>
    /// Numbering starts at 1, so 0 is not a named state.
    /// </summary>
    public enum NetPrinterState
    {
        npstPrinting = 1,
        npstPaused = 2,
        npstIdle = 3,
        npstService = 4,        // Das maschine kann einen neue druckauftrag annehmen
        npstPrepareForPrinting = 5, // Der nächste arbeit im Druck-warteschlange ist positioniert in position um dem drucker zu steuern /printer manage/
        npstPrepareForPause = 6,    // Die Aktuelle arbeit befindet sich in procedur von Drucker pausieren
        npstPrepareForStop = 7,     // Die Aktuelle arbeit befindet sich in procedur von Drucker stoppen
        npstPrePrint = 8
    }

    /// <summary>
    /// The 0x80000000 bit marks the two no-answer states and puts them outside int range, hence
    /// uint; without that bit npsInitialState equals npsWaitNewTask.
    /// </summary>
    public enum NetPrinterStatus : uint
    {
        npsInitialState = 0x80000004,     // Drucker hat noch nicht geantwortet
        npsConnectionError = 0x80000000,  // Kommunikation error, drucker hat auf send nicht geantwortet
        /// <summary>
        /// The low values 1 to 9 are the ordinary status codes.
        /// </summary>
        npsPrintProblem = 0x00000001,     // Während der beladung von druck kante ist eine Fehler gefunden worden (gültigkeitsprüfung)
        npsCriticalError = 0x00000002,    // Drucker steht in system fehler, status ist aus drucker nicht ableszbar. Die system wurde in ein zustannd versetzt
        npsWaitUser = 0x00000003,       // User gebraucht um zu entscheiden ob der drucker ein aufttrag bekommen soll, oder nicht drucken
        npsWaitNewTask = 0x00000004,    // vorbehaltung, Die drucker ist ein Service modus ohne fehler, und ohne Active Druck auftrag, System ist auf Service zeit gesetzt.
        npsService = 0x00000005, // Drucker ist im User Service eingeschaltet und bereit neue Aufträge ab User anzunehmen
        npsMainPrint = 0x00000006,        // Drucker ist im druck Modus in hauptaktivitäts zeit
        npsPrintDone = 0x00000007,        // Der Druck fertig.
        npsPrintPaused = 0x00000008,      // Der Druck ist angehält
        npsAdjectiveWarning = 0x00000009,  // Druck ist unter der warning status (als Eigenschaft)
    }

    /// <summary>
    /// Identification of type of item QUEUED for printing
    /// </summary>
    public enum PQIType
    {
        /// <summary>
        /// The explicit values 0 and 1 keep the two item kinds fixed.
        /// </summary>
        pqitTFTPQueueItem = 0,
        pqitPrinterQueueItem = 1
    };

    /// <summary>
    /// Identification of the PrintQueueItem STATE
    /// </summary>
    public enum PQIStateType : ushort
    {
        pqiNone = 0,
        pqiPrinterQueuePrinting,
        pqiPrinterQueueWaiting,
        pqiPrinterQueuePrinted,
        pqiPrinterQueuePrintError,
        pqiPrinterQueueReadyForPrint,
        pqiTFTPQueueWaiting,
        pqiTFTPUploading,
        pqiTFTPUploadingReadyToPrint,
        pqiTFTPUploadFinished,
        pqiTFTPErrorState
    };

    /// <summary>
    /// Backed by ushort; GCodeType is 0 and therefore the default.
    /// </summary>
    public enum PrintListTaskType : ushort
    {
        GCodeType = 0,
        PLGType,
        PLGXKissType,
        PLGXCuraType
    };

    public enum PrinterNetControlMode
    {
        pncInfo = 0,
        pncLists,
        pncTasks
    }

}
