// TEMPORARY placeholder (lib area): replace with the real stubs/lib Tftp file.
namespace Tftp.Net { public interface ITftpTransfer {} public class TftpTransferProgress {} public class TftpTransferError {} public class TftpClient {} }
