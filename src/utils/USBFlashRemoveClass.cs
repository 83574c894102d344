/*
 * Requests ejection of a removable, fixed or optical drive given as a drive letter with colon,
 * through Win32 and SetupAPI calls declared by P/Invoke. RemoveDrive opens the volume and reads
 * its storage device number with GetDeviceNumber. It then has GetDrivesDevInstByDeviceNumber
 * enumerate present device interfaces of the class matching the drive type and find the one with
 * the same number. That device instance's parent is then asked to eject, up to three times.
 * GetDeviceNumber closes every handle it is given, so each handle is used for a single query.
 */
using System;
using System.Linq;
using System.Runtime.InteropServices;
using System.Text;

namespace RalriFen.view.utils
{
    public class USBFlashRemoveClass
    {
        #region "Windows API defines"
        
        /// <summary>
        /// Device interface class GUIDs as strings; GetDrivesDevInstByDeviceNumber turns the
        /// floppy, disk and CD-ROM ones into Guid values to choose which interfaces to enumerate.
        /// </summary>
        private const string GUID_DEVINTERFACE_VOLUME = "53f5630d-b6bf-11d0-94f2-00a0c91efb8b";
        private const string GUID_DEVINTERFACE_DISK = "53f56307-b6bf-11d0-94f2-00a0c91efb8b";
        private const string GUID_DEVINTERFACE_FLOPPY = "53f56311-b6bf-11d0-94f2-00a0c91efb8b";
        private const string GUID_DEVINTERFACE_CDROM = "53f56308-b6bf-11d0-94f2-00a0c91efb8b";

        /// <summary>
        /// CreateFile and SetupDiGetClassDevs both report failure with this -1 handle value; the
        /// search compares at the process pointer width before using a handle.
        /// </summary>
        private const int INVALID_HANDLE_VALUE = -1;

        private const Int32 GENERIC_READ = unchecked((Int32)0x80000000);
        private const Int32 GENERIC_WRITE = 0x40000000;
        private const int FILE_SHARE_READ = 0x00000001;
        private const int FILE_SHARE_WRITE = 0x00000002;
        private const int OPEN_EXISTING = 3;

        private const int FSCTL_LOCK_VOLUME = 0x00090018;
        private const int FSCTL_DISMOUNT_VOLUME = 0x00090020;
        private const int IOCTL_STORAGE_EJECT_MEDIA = 0x2D4808;
        private const int IOCTL_STORAGE_MEDIA_REMOVAL = 0x002D4804;
        /// <summary>
        /// The control code GetDeviceNumber sends; the driver answers with a STORAGE_DEVICE_NUMBER.
        /// </summary>
        private const int IOCTL_STORAGE_GET_DEVICE_NUMBER = 0x002D1080;

        /// <summary>
        /// ERROR_NO_MORE_ITEMS ends the interface enumeration normally, and
        /// ERROR_INSUFFICIENT_BUFFER is the expected failure of the size-probing detail call.
        /// </summary>
        private const int ERROR_NO_MORE_ITEMS = 259;
        private const int ERROR_INSUFFICIENT_BUFFER = 122;
        private const int ERROR_INVALID_DATA = 13;

        /// <summary>
        /// Combined so SetupDiGetClassDevs lists only devices currently present, grouped by device
        /// interface.
        /// </summary>
        private const int DIGCF_PRESENT = 2;
        private const int DIGCF_DEVICEINTERFACE = 16;

        #endregion

        #region "Windows API Structure"

        /// <summary>
        /// Declared as a class so P/Invoke passes it by pointer; this lets the enumeration receive
        /// null for the optional argument and the detail call fill devInst, which the search
        /// returns.
        /// </summary>
        [StructLayout(LayoutKind.Sequential)]
        private class SP_DEVINFO_DATA
        {
            public int cbSize;
            public Guid classGuid;
            public int devInst;
            public IntPtr reserved;

            public SP_DEVINFO_DATA()
            {
                // SetupAPI checks cbSize against the layout it expects, so it comes from the
                // managed layout: 4 + 16 + 4 + 4 = 28 bytes in a 32-bit process, and 32 in a
                // 64-bit one where the IntPtr is 8 bytes aligned to 8.
                cbSize = Marshal.SizeOf(typeof(SP_DEVINFO_DATA));
                classGuid = Guid.Empty;
                reserved = IntPtr.Zero;
            }
        }

        /// <summary>
        /// Output of SetupDiEnumDeviceInterfaces; a new instance is made on each loop pass, so
        /// cbSize is set before every call.
        /// </summary>
        [StructLayout(LayoutKind.Sequential)]
        private class SP_DEVICE_INTERFACE_DATA
        {
            public int cbSize;
            public Guid interfaceClassGuid;
            public int flags;
            public IntPtr reserved;

            public SP_DEVICE_INTERFACE_DATA()
            {
                cbSize = Marshal.SizeOf(typeof(SP_DEVICE_INTERFACE_DATA));
                interfaceClassGuid = Guid.Empty;
                reserved = IntPtr.Zero;
            }
        }

        /// <summary>
        /// Only the fixed header is declared; the path string follows cbSize inside a native buffer
        /// of requiredSize bytes and is read by pointer offset. With Pack = 2 the managed size is 6
        /// bytes, 4 for cbSize and 2 for devicePath, the value the 32-bit branch writes into
        /// cbSize.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, Pack = 2)]
        private struct SP_DEVICE_INTERFACE_DETAIL_DATA
        {
            public int cbSize;
            public short devicePath;
        }

        /// <summary>
        /// Layout of the device-number reply: three 32-bit values, of which GetDeviceNumber reads
        /// DeviceNumber alone, so two partitions on one disk compare equal.
        /// </summary>
        private struct STORAGE_DEVICE_NUMBER
        {
            public int DeviceType;
            public int DeviceNumber;
            public int PartitionNumber;
        }

        #endregion

        #region "Windows API Functions"

        /// <summary>
        /// The code passes zero for access rights with read and write sharing, opening a device for
        /// queries without reading or writing its data.
        /// </summary>
        [DllImport("kernel32.dll", EntryPoint = "CreateFileW", CharSet = CharSet.Unicode, SetLastError = true)]
        private static extern IntPtr CreateFile(
          string lpFileName,
          int dwDesiredAccess,
          int dwShareMode,
          IntPtr lpSecurityAttributes,
          int dwCreationDisposition,
          int dwFlagsAndAttributes,
          IntPtr hTemplateFile);

        /// <summary>
        /// Plain IntPtr buffers keep marshaling manual: the caller allocates and frees the output
        /// memory and reads the byte count from pBytesReturned.
        /// </summary>
        [DllImport("kernel32.dll", ExactSpelling = true, SetLastError = true)]
        static extern bool DeviceIoControl(
                    IntPtr hDevice,
                    int dwIoControlCode,
                    IntPtr InBuffer,
                    int nInBufferSize,
                    IntPtr OutBuffer,
                    int nOutBufferSize,
                    out int pBytesReturned,
                    IntPtr pOverlapped);

        [DllImport("kernel32.dll", ExactSpelling = true, SetLastError = true)]
        private static extern bool CloseHandle(IntPtr handle);

        [return: MarshalAs(UnmanagedType.Bool)]
        [DllImport("setupapi.dll", CharSet = CharSet.Auto, SetLastError = true)]
        static extern bool SetupDiEnumDeviceInterfaces(
                IntPtr deviceInfoSet,
                SP_DEVINFO_DATA deviceInfoData,      // Input (optional) 
                ref Guid interfaceClassGuid,        // Input 
                Int32 memberIndex,                  // Input 
                SP_DEVICE_INTERFACE_DATA deviceInterfaceData); // Output 

        /// <summary>
        /// Called twice per interface: first with a null buffer and size 0 to learn requiredSize,
        /// then with a buffer of that size to get the device path.
        /// </summary>
        [DllImport("setupapi.dll", CharSet = CharSet.Auto, SetLastError = true)]
        private static extern bool SetupDiGetDeviceInterfaceDetail(
            IntPtr deviceInfoSet,
            SP_DEVICE_INTERFACE_DATA deviceInterfaceData,
            IntPtr deviceInterfaceDetailData,   // Output (optional) 
            Int32 deviceInterfaceDetailDataSize, // Input 
            ref Int32 requiredSize,             // Output (optional) 
            SP_DEVINFO_DATA deviceInfoData);    // Output (optional)

        [DllImport("setupapi.dll")]
        static extern IntPtr SetupDiGetClassDevs(
            ref Guid ClassGuid,     // Input (optional) 
            Int32 Enumerator,       // Input (optional) 
            IntPtr hwndParent,      // Input (optional) 
            Int32 Flags);           // Input 

        [DllImport("setupapi.dll")]
        static extern UInt32 SetupDiDestroyDeviceInfoList(IntPtr DeviceInfoSet);

        /// <summary>
        /// Returns the kind of drive for a root path such as E:\; RemoveDrive uses it to choose the
        /// interface class to search.
        /// </summary>
        [DllImport("kernel32.dll", EntryPoint = "GetDriveType")]
        private static extern DriveType GetDriveType([MarshalAs(UnmanagedType.LPStr)]string lpRootPathName);

        /// <summary>
        /// Writes the native device name behind a drive letter into lpTargetPath; a return of 0
        /// means failure, which RemoveDrive turns into false.
        /// </summary>
        [DllImport("kernel32.dll", EntryPoint = "QueryDosDevice")]
        private static extern UInt32 QueryDosDevice(string lpDeviceName, StringBuilder lpTargetPath, int ucchMax);

        /// <summary>
        /// Gives the parent node of a device instance; RemoveDrive sends the eject to that parent
        /// rather than to the matched instance itself.
        /// </summary>
        [DllImport("setupapi.dll", EntryPoint = "CM_Get_Parent")]
        private static extern int CM_Get_Parent(ref int pdnDevInst, int dnDevInst, int ulFlags);

        #endregion

        #region "Windows API CM Defines"

        /// <summary>
        /// Veto reasons in order from Ok = 0; RemoveDrive receives one but decides success by the
        /// return code alone.
        /// </summary>
        private enum PNP_VETO_TYPE
        {
            Ok,
            TypeUnknown,
            LegacyDevice,
            PendingClose,
            WindowsApp,
            WindowsService,
            OutstandingOpen,
            Device,
            Driver,
            IllegalDeviceRequest,
            InsufficientPower,
            NonDisableable,
            LegacyDriver,
            InsufficientRights
        }

        [DllImport("setupapi.dll", EntryPoint = "CM_Request_Device_Eject")]
        private static extern int CM_Request_Device_Eject(int dnDevInst, out PNP_VETO_TYPE pVetoType, System.Text.StringBuilder pszVetoName, int ulNameLength, int ulFlags);

        [DllImport("setupapi.dll", EntryPoint = "CM_Request_Device_Eject")]
        private static extern int CM_Request_Device_Eject_NoUi(int dnDevInst, IntPtr pVetoType, System.Text.StringBuilder pszVetoName, int ulNameLength, int ulFlags);

        #endregion

        #region "Win32 Drive Type Stuff"

        /// <summary>
        /// The import returns this enum directly, so its values must equal the numbers GetDriveType
        /// returns.
        /// </summary>
        private enum DriveType : uint
        {
            DRIVE_UNKNOWN = 0, //The drive type cannot be determined.
            DRIVE_NO_ROOT_DIR = 1, //The root directory does not exist.
            DRIVE_REMOVABLE = 2, //The disk can be removed from the drive.
            DRIVE_FIXED = 3, //The disk cannot be removed from the drive.
            DRIVE_REMOTE = 4, //The drive is a remote (network) drive.
            DRIVE_CDROM = 5, //The drive is a CD-ROM drive.
            DRIVE_RAMDISK = 6, //The drive is a RAM disk.
        }

        #endregion

        #region "Public Methods"

        /// <summary>
        /// Expects a letter and colon, for example E:, which becomes \\.\E: for CreateFile, E:\ for
        /// GetDriveType and E: for QueryDosDevice. Returns false at the first failed step and true
        /// once an eject request returns 0; Win32Exception from the device search is not caught
        /// here.
        /// </summary>
        public static bool RemoveDrive(string driveCharWithColon)
        {
            // Get a handle to the drive.
            IntPtr handle = CreateFile(@"\\.\" + driveCharWithColon, 0, FILE_SHARE_READ | FILE_SHARE_WRITE, IntPtr.Zero, OPEN_EXISTING, 0, IntPtr.Zero);
            // Nothing was opened on failure, so there is nothing to close before returning.
            if (handle.ToInt32() == INVALID_HANDLE_VALUE)
            {
                return false;
            }

            // Get the DeviceNumber according to the handle.
            Int64 DeviceNumber = GetDeviceNumber(handle);
            // GetDeviceNumber has already closed handle whether or not it found a number; -1 means
            // the query returned no data.
            if (DeviceNumber == -1)
            {
                return false;
            }

            // Get the drive type which is required to match the device numbers correctly
            string driveName = driveCharWithColon + @"\";
            // Removable maps to the floppy or disk class, fixed to disk, CD-ROM to CD-ROM; any
            // other type makes the search return 0.
            DriveType CurDriveType = GetDriveType(driveName);

            // See if we can get a DOS path
            StringBuilder dosDeviceName = new StringBuilder(250);
            // Buffer and length agree at 250 characters; later code only checks the result for
            // \Floppy.
            UInt32 queryResult = QueryDosDevice(driveCharWithColon, dosDeviceName, 250);
            if (queryResult == 0)
            {
                return false;
            }

            // Finally the get DevInstance according to
            Int64 devInstance = GetDrivesDevInstByDeviceNumber(DeviceNumber, CurDriveType, dosDeviceName.ToString());
            // 0 covers both an unsupported drive type and a search where no interface matched the
            // device number.
            if (devInstance == 0)
            {
                return false;
            }

            // Get the parent to the device.
            int parentDevInst = 0;
            // The eject is sent to the parent of the volume's device. The return code is not
            // checked, so a failure leaves parentDevInst at 0.
            CM_Get_Parent(ref parentDevInst, (int)devInstance, 0);

            //Give it a few tries
            for (int j = 1; j <= 3; j++)
            {
                // Veto Type
                PNP_VETO_TYPE vetoType;

                // A more detailed explanation string (in the case of PNP_VETO_LEGACY_DEVICE)
                System.Text.StringBuilder vetoName = new System.Text.StringBuilder(1024);

                // Perform the eject (https://msdn.microsoft.com/en-us/library/windows/hardware/ff553666(v=vs.85).aspx)
                int result = CM_Request_Device_Eject(parentDevInst, out vetoType, vetoName, vetoName.Capacity, 0);

                // Success?
                if (result == 0)
                {
                    return true;
                }

                // Wait half a second
                System.Threading.Thread.Sleep(500);
            }
            // Reached after three nonzero results, each followed by a 500 ms sleep, so a vetoed
            // eject reports false after about 1.5 seconds.
            return false;
        }
        #endregion

        #region "Private Functions"

        /// <summary>
        /// Sends the device-number control code on handle and returns the DeviceNumber field
        /// widened to Int64, or -1 when no bytes came back. The handle is closed in the finally
        /// block whatever happens, so callers must treat it as consumed.
        /// </summary>
        private static Int64 GetDeviceNumber(IntPtr handle)
        {
            Int64 DeviceNumber = -1;

            // Buffer for the STORAGE_DEVICE_NUMBER struct
            int outBufSize = 1024;

            // 1024 bytes is far more than the 12-byte reply, so the size never limits it; the
            // buffer is freed before returning.
            IntPtr outBuffer = Marshal.AllocHGlobal(outBufSize);
            int numBytes;

            try
            {
                // The Boolean result is not read; numBytes is what decides below whether the
                // buffer holds a reply.
                DeviceIoControl(handle, IOCTL_STORAGE_GET_DEVICE_NUMBER, IntPtr.Zero, 0, outBuffer, outBufSize, out numBytes, IntPtr.Zero);
            }
            finally
            {
                CloseHandle(handle);
            }

            if (numBytes > 0)
            {
                STORAGE_DEVICE_NUMBER devNumber = (STORAGE_DEVICE_NUMBER)
                  Marshal.PtrToStructure(outBuffer, typeof(STORAGE_DEVICE_NUMBER));

                DeviceNumber = devNumber.DeviceNumber;
            }

            Marshal.FreeHGlobal(outBuffer);

            return DeviceNumber;
        }

        /// <summary>
        /// Finds the device instance whose storage device number equals DeviceNumber. It enumerates
        /// present interfaces of the class chosen from DriveType, gets each one's device path,
        /// opens it and compares its number; the first match returns its devInst. Returns 0 for
        /// unsupported types or no match, and throws Win32Exception for enumeration or detail
        /// errors other than the expected ones.
        /// </summary>
        private static Int64 GetDrivesDevInstByDeviceNumber(long DeviceNumber, DriveType DriveType, string dosDeviceName)
        {
            Guid guid;

            // Consulted for removable drives alone, where a \Floppy device name selects the floppy
            // class instead of disk.
            bool bIsFloppy = dosDeviceName.Contains(@"\Floppy");

            switch (DriveType)
            {
                case DriveType.DRIVE_REMOVABLE:
                    if (bIsFloppy)
                    {
                        guid = new Guid(GUID_DEVINTERFACE_FLOPPY);
                    }
                    else
                    {
                        guid = new Guid(GUID_DEVINTERFACE_DISK);
                    }
                    break;
                case DriveType.DRIVE_FIXED:
                    guid = new Guid(GUID_DEVINTERFACE_DISK);
                    break;
                case DriveType.DRIVE_CDROM:
                    guid = new Guid(GUID_DEVINTERFACE_CDROM);
                    break;
                default:
                    return 0;
            }

            // The list holds present devices exposing the chosen interface; each normal return
            // below destroys it first.
            IntPtr hDevInfo = SetupDiGetClassDevs(ref guid, 0, IntPtr.Zero, DIGCF_PRESENT | DIGCF_DEVICEINTERFACE);
            if (IntPtr.Size == 4)
            {
                //32Bit
                if (hDevInfo.ToInt32() == INVALID_HANDLE_VALUE)
                {
                    throw new System.ComponentModel.Win32Exception(Marshal.GetLastWin32Error());
                }
            }
            else
            {
                // 64Bit
                if (hDevInfo.ToInt64() == INVALID_HANDLE_VALUE)
                {
                    throw new System.ComponentModel.Win32Exception(Marshal.GetLastWin32Error());
                }
            }

            // Index passed to SetupDiEnumDeviceInterfaces; it rises by one per interface until the
            // call reports ERROR_NO_MORE_ITEMS.
            Int32 itemIdx = 0;

            while (true)
            {
                // Interface data to recieve an enumerated interface from SetupDiEnumDeviceInterfaces
                SP_DEVICE_INTERFACE_DATA deviceInterfaceData = new SP_DEVICE_INTERFACE_DATA();

                // Enumerate the interface for our GUID
                // https://msdn.microsoft.com/en-us/library/windows/desktop/ff551015(v=vs.85).aspx
                if (!SetupDiEnumDeviceInterfaces(hDevInfo, null, ref guid, itemIdx, deviceInterfaceData))
                {
                    // If we got no more item error code - bail out.
                    int lastError = Marshal.GetLastWin32Error();
                    if (lastError == ERROR_NO_MORE_ITEMS)
                    {
                        break;
                    }

                    throw new System.ComponentModel.Win32Exception(lastError);
                }

                // Setup for interface detail query
                SP_DEVINFO_DATA deviceInfoData = new SP_DEVINFO_DATA();
                // Starts at 0 so the probing call can write the byte count that the header and
                // path together need.
                Int32 requiredSize = 0;

                // https://msdn.microsoft.com/en-us/library/windows/desktop/ff551120(v=vs.85).aspx
                if (!SetupDiGetDeviceInterfaceDetail(hDevInfo, deviceInterfaceData, IntPtr.Zero, 0, ref requiredSize, deviceInfoData))
                {
                    // Expecting insufficiend buffer
                    int lastError = Marshal.GetLastWin32Error();
                    if (lastError != ERROR_INSUFFICIENT_BUFFER)
                    {
                        throw new System.ComponentModel.Win32Exception(lastError);
                    }
                }

                // Setup for the detail query
                IntPtr deviceInterfaceDetailDataBuffer = Marshal.AllocHGlobal(requiredSize);
                SP_DEVICE_INTERFACE_DETAIL_DATA deviceInterfaceDetail = new SP_DEVICE_INTERFACE_DETAIL_DATA();

                // cbSize must state the fixed header size, not the buffer size: 8 in a 64-bit
                // process, where the header is padded, and the 6 bytes of the packed layout in a
                // 32-bit one.
                if (IntPtr.Size == 8) // for 64 bit operating systems
                    deviceInterfaceDetail.cbSize = 8;
                else
                    deviceInterfaceDetail.cbSize = Marshal.SizeOf(typeof(SP_DEVICE_INTERFACE_DETAIL_DATA));

                // Writes that cbSize into the first bytes of the native buffer, where the second
                // detail call reads it.
                Marshal.StructureToPtr(deviceInterfaceDetail, deviceInterfaceDetailDataBuffer, false);

                // Actually do the detail query. Detail from this is just the device path which we will need later
                if (!SetupDiGetDeviceInterfaceDetail(
                    hDevInfo,
                    deviceInterfaceData,
                    deviceInterfaceDetailDataBuffer,
                    requiredSize,
                    ref requiredSize,
                    deviceInfoData))
                {
                    Marshal.FreeHGlobal(deviceInterfaceDetailDataBuffer);
                    throw new System.ComponentModel.Win32Exception(Marshal.GetLastWin32Error());
                }

                // Convert the path to a .NET string
                IntPtr pDevicePathName;

                // The path starts right after the 4-byte cbSize field, so the buffer address is
                // advanced by the size of an Int32 at the process pointer width.
                if (IntPtr.Size == 4)
                {
                    //32 Bit
                    pDevicePathName = (IntPtr)(deviceInterfaceDetailDataBuffer.ToInt32() + Marshal.SizeOf(typeof(Int32)));
                }
                else
                {
                    //64 Bit
                    pDevicePathName = (IntPtr)(deviceInterfaceDetailDataBuffer.ToInt64() + Marshal.SizeOf(typeof(Int32)));
                }

                // Reads up to the terminating null; the buffer can be freed right after, since the
                // string is now managed.
                string devicePathName = Marshal.PtrToStringAuto(pDevicePathName);
                Marshal.FreeHGlobal(deviceInterfaceDetailDataBuffer);

                // Opened the same way as the drive in RemoveDrive; a failed open moves on to the
                // next interface.
                IntPtr disk = CreateFile(
                     devicePathName,
                     0,
                     FILE_SHARE_READ | FILE_SHARE_WRITE,
                     IntPtr.Zero,
                     OPEN_EXISTING,
                     0,
                     IntPtr.Zero);

                if (IntPtr.Size == 4)
                {
                    //32Bit
                    if (disk.ToInt32() != INVALID_HANDLE_VALUE)
                    {
                        Int64 deviceNum = GetDeviceNumber(disk);
                        // Equal numbers mean this interface belongs to the drive's physical
                        // device; GetDeviceNumber has already closed disk, and devInst comes from
                        // the detail call.
                        if (DeviceNumber == deviceNum)
                        {
                            SetupDiDestroyDeviceInfoList(hDevInfo);
                            return deviceInfoData.devInst;
                        }
                    }
                }
                else
                {
                    //64Bit
                    if (disk.ToInt64() != INVALID_HANDLE_VALUE)
                    {
                        Int64 deviceNum = GetDeviceNumber(disk);

                        if (DeviceNumber == deviceNum)
                        {
                            SetupDiDestroyDeviceInfoList(hDevInfo);
                            return deviceInfoData.devInst;
                        }
                    }
                }
                // Reached when the open failed or the numbers differed.
                itemIdx += 1;
            }

            // No interface matched, so 0 tells RemoveDrive the drive was not found.
            SetupDiDestroyDeviceInfoList(hDevInfo);
            return 0;
        }

        #endregion
    }
}
