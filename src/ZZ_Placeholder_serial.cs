// TEMPORARY placeholder (serial area): replace each type with its real file, then delete this file.
namespace RalriFen.model { public class PrinterConnection {} public class EEPROMParameter {} public class EEPROMStorage {} public class EEPROMMarlinStorage {} }
namespace RalriFen.view { public class NozzleService : System.Windows.Forms.UserControl {} public class EndNozzleService : System.Windows.Forms.UserControl {} public class EjectFilament : System.Windows.Forms.UserControl {} public class FirmwareUpdate : System.Windows.Forms.UserControl {} }
