/*
 * Implements the Windows-specific system operations on top of BasicWindowsSystemProxy through
 * native calls and WMI. Driver INF files are copied in or removed with SetupAPI, and each result
 * becomes 0 or an error code, with a status message left in mLastError. Printers are created by
 * handing a PrintUI command line to printui.dll, TCP/IP ports are written as WMI
 * Win32_TCPIPPrinterPort instances, and an existing printer is found by joining Win32_Printer to
 * its port's host address. The console helper attaches to the parent process's console.
 */
using System;
using System.Linq;
using System.Runtime.InteropServices;
using com.Microsoft.Windows.Common;
using System.Management;

namespace com.Microsoft.Windows.Windows7
{
    public class Win7SystemProxy : BasicWindowsSystemProxy
    {
        /// <summary>
        /// Copies an inf file and its associated files to the system information directory.
        /// </summary>
        [DllImport("setupapi.dll", SetLastError = true)]
        public static extern bool SetupCopyOEMInf(string sourceInfFileName,
        string oemSourceMediaLocation,
        OemSourceMediaType oemSourceMediaType,
        OemCopyStyle copyStyle,
        string destinationInfFileName,
        int destinationInfFileNameSize,
        ref int requiredSize,
        ref string destinationInfFileNameComponent);


        /// <summary>
        /// The SetupUninstallOEMInf function uninstalls an OEM INF file from the system and removes the INF.
        /// </summary>
        /// <param name="SourceInfoFileName">Type: LPCTSTR, Name of the OEM file to be uninstalled. (Eg. "oem70.inf").</param>
        /// <param name="Flags">Type: DWORD, Supported only is: 0x0000001 ( SUOI_FORCEDELETE )  This function may remove INF files that are in use flag.</param>
        /// <param name="Reserved">Reserved, set to 0.</param>
        /// <returns>Type: BOOL - Returns TRUE on success, FALSE on failure.</returns>
        [DllImport("setupapi.dll", SetLastError = true)]
        public static extern bool SetupUninstallOEMInf(
            string SourceInfoFileName,
            int Flags,
            IntPtr Reserved);


        /// <summary>
        /// SetLastError lets a failure be read with Marshal.GetLastWin32Error; the call fails when
        /// the process already has a console or the parent has none.
        /// </summary>
        [DllImport("kernel32.dll", ExactSpelling = true, SetLastError = true)]
        private static extern bool AttachConsole(Int32 processId);


        #region "Printer Functions"
        [DllImport("winspool.drv")]
        private static extern bool OpenPrinter(
            string printerName,
            out IntPtr phPrinter,
            ref PrinterDefaults printerDefaults);


        [DllImport("winspool.drv")]
        private static extern bool ClosePrinter(IntPtr phPrinter);


        [DllImport("winspool.drv", CharSet = CharSet.Unicode)]
        private static extern bool XcvDataW(
          IntPtr hXcv,
          string pszDataName,
          IntPtr pInputData,
          uint cbInputData,
          out IntPtr pOutputData,
          uint cbOutputData,
          out uint pcbOutputNeeded,
          out uint pdwStatus);



        /// <summary>
        /// Unicode entry point of printui.dll that takes a PrintUI command line; it returns
        /// nothing, so callers cannot tell whether the command succeeded.
        /// </summary>
        [
        DllImport("printui.dll",
        CharSet = CharSet.Unicode,
        SetLastError = true)
        ]
        private static extern void PrintUIEntryW(
                IntPtr hwnd,
                IntPtr hinst,
                string lpszCmdLine,
                int nCmdShow);
        #endregion

        public Win7SystemProxy()
        {
        }

        public override bool EnableConsoleOutput()
        {
            // Attach to the console of the parent process (-1)
            return AttachConsole(-1);
        }


        /// <summary>
        /// Returns 0 on success; on failure it returns the Win32 error saved right after the native
        /// call, or -1 when that error is 0, so any non-zero result means failure. Formatting
        /// mLastError first is harmless because GetLastWin32Error reads the value the runtime
        /// stored when the call returned.
        /// </summary>
        public override Int32 UninstallDriver(string infPath)
        {
            Int32 rc = 0;
            if (SetupUninstallOEMInf(infPath, 0x00000001, IntPtr.Zero) == true)
            {
                mLastError = String.Format("SetupUninstallOEMInf [{0}]. Success.", infPath);
                return 0;
            }
            else
            {
                mLastError = String.Format("SetupUninstallOEMInf: Failed! Inf: {0}.", infPath);
                rc = Marshal.GetLastWin32Error();
                if (rc == 0)
                {
                    rc = -1;
                }
            }
            return rc;
        }

        /// <summary>
        /// Copies the INF in with SpCopyNooverwrite and returns 0 or an error code the same way
        /// UninstallDriver does.
        /// </summary>
        public override Int32 InstallDriver(string infPath)
        {
            Int32 rc = 0;
            int requiredSize = 0;
            string destFileName = null;

            // No destination buffer is passed (null with size 0), so requiredSize is the size
            // information that the failure message reports.
            if (SetupCopyOEMInf(infPath, null, OemSourceMediaType.SpostNone,
                OemCopyStyle.SpCopyNooverwrite, null, 0, ref requiredSize, ref destFileName))
            {

                mLastError = String.Format("SetupCopyOEMInf: Dest value [{0}]", destFileName);
                return 0;
            }
            else
            {
                mLastError = String.Format("SetupCopyOEMInf: Failed! Size: {0}", requiredSize);
                rc = Marshal.GetLastWin32Error();
                if (rc == 0)
                {
                    rc = -1;
                }
            }
            return rc;
        }

        /// <summary>
        /// Identical to InstallDriver apart from passing SpCopyNewer as the copy style.
        /// </summary>
        public override Int32 CopyInstallDriver(string infPath)
        {
            Int32 rc = 0;
            int requiredSize = 0;
            string destFileName = null;

            if (SetupCopyOEMInf(infPath, null, OemSourceMediaType.SpostNone,
                OemCopyStyle.SpCopyNewer, null, 0, ref requiredSize, ref destFileName))
            {

                mLastError = String.Format("SetupCopyOEMInf: Dest value [{0}]", destFileName);
                return 0;
            }
            else
            {
                mLastError = String.Format("SetupCopyOEMInf: Failed! Size: {0}", requiredSize);
                rc = Marshal.GetLastWin32Error();
                if (rc == 0)
                {
                    rc = -1;
                }
            }
            return rc;
        }

        /// <summary>
        /// Writes a Win32_TCPIPPrinterPort instance named portName that points at ipAddress on port
        /// 9100 with SNMP off; UpdateOrCreate means an existing port of the same name is
        /// overwritten rather than rejected. Returns false only when Put throws.
        /// </summary>
        public override bool AddTCPIPPrinterPort(string portName, string ipAddress)
        {
            ManagementClass management = new ManagementClass("Win32_TCPIPPrinterPort");
            ManagementObject manageObject = management.CreateInstance();
            if (manageObject != null)
            {
                manageObject["Name"] = portName;
                manageObject["HostAddress"] = ipAddress;
                manageObject["PortNumber"] = 9100;
                // Protocol 1 selects raw printing in Win32_TCPIPPrinterPort, as opposed to 2 for
                // LPR.
                manageObject["Protocol"] = 1;
                manageObject["SNMPCommunity"] = "public";
                manageObject["SNMPEnabled"] = false;
                manageObject["SNMPDevIndex"] = 1;
            }
            PutOptions putOptions = new PutOptions();
            putOptions.Type = PutType.UpdateOrCreate;

            if (manageObject != null)
            {
                try
                {
                    manageObject.Put(putOptions);
                    System.Threading.Thread.Sleep(1000);
                }
                catch (Exception)
                {
                    return false;
                }
            }
            return true;
        }

        public override bool CreatePrinter(string printerName, string modelName, string portName)
        {
            bool hr = false;

            if (!string.IsNullOrEmpty(printerName))
            {
                string cmdLine = string.Format("/if /b \"{0}\" /r \"{1}\" /m \"{2}\" ",
                        printerName, portName, modelName);
                // nCmdShow 0 requests no visible window.
                PrintUIEntryW(IntPtr.Zero, IntPtr.Zero,
                        cmdLine, 0);
                hr = true;
            }
            return hr;
        }

        /// <summary>
        /// Returns true when a printer using driverName sits on a TCP/IP port whose HostAddress
        /// equals ipAddress, ignoring case. Each printer's PortName is looked up in
        /// Win32_TCPIPPrinterPort, so printers on ports that aren't TCP/IP ports yield no row and
        /// are skipped. A ManagementException in a port lookup skips that printer, while failures
        /// of the printer query itself propagate.
        /// </summary>
        public override bool FindExistingPrinter(string driverName, string ipAddress)
        {
            using ManagementObjectSearcher searcher = new ManagementObjectSearcher(
            "SELECT * FROM Win32_Printer WHERE DriverName = '" + EscapeWql(driverName) + "'"
             );

            using ManagementObjectCollection printers = searcher.Get();
            foreach (ManagementObject printer in printers)
            {
                // Get the printer's port name
                string portName = printer["PortName"]?.ToString();

                if (!string.IsNullOrEmpty(portName))
                {
                    // Query the port's host address
                    try
                    {
                        using ManagementObjectSearcher portSearcher = new ManagementObjectSearcher(
                            "SELECT HostAddress FROM Win32_TCPIPPrinterPort WHERE Name = '" + EscapeWql(portName) + "'"
                        );

                        using ManagementObjectCollection ports = portSearcher.Get();
                        // The using declarations above dispose both port objects when this
                        // iteration ends, including through the early return.
                        var hostAddressObject = ports.Cast<ManagementObject>().FirstOrDefault();
                        if (hostAddressObject != null)
                        {
                            string hostName = hostAddressObject["HostAddress"]?.ToString();
                            if (hostName != null && hostName.Equals(ipAddress, StringComparison.OrdinalIgnoreCase))
                            {
                                // we found it, return true.
                                return true;
                            }
                        }
                    }
                    catch (ManagementException)
                    {
                    }
                }
            }
            // default to not found
            return false;
        }

        /// <summary>
        /// Doubles each backslash, then escapes each single quote with a backslash so the value can
        /// sit inside a quoted WQL literal; backslashes go first so the quote escapes aren't
        /// doubled. For example it's\x becomes it\'s\\x. Null returns null, which string
        /// concatenation turns into an empty literal ''.
        /// </summary>
        private static string EscapeWql(string value)
        {
            return value?.Replace("\\", "\\\\").Replace("'", "\\'");
        }


    }

    [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
    internal struct PortData
    {
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 64)]
        public string sztPortName;
        public UInt32 dwVersion;
        public UInt32 dwProtocol;
        public UInt32 cbSize;
        public UInt32 dwReserved;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 49)]
        public string sztHostAddress;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 33)]
        public string sztSNMPCommunity;
        public UInt32 dwDoubleSpool;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 33)]
        public string sztQueue;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 16)]
        public string sztIPAddress;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 540)]
        public Byte[] Reserved;
        public UInt32 dwPortNumber;
        public UInt32 dwSNMPEnabled;
        public UInt32 dwSNMPDevIndex;
    };

    [StructLayout(LayoutKind.Sequential)]
    internal struct PrinterDefaults
    {
        public System.IntPtr pDataType;
        public System.IntPtr pDevMode;
        public PrinterAccess DesiredAccess;
    }

    internal enum PrinterAccess
    {
        ServerAdmin = 0x00000001,
        ServerEnum = 0x00000002,
        PrinterAdmin = 0x00000004,
        PrinterUse = 0x00000008,
        JobAdmin = 0x00000010,
        JobRead = 0x00000020,
        // Standard access rights defined in WinNT.h
        StandardRightsRequired = 0xF0000,
        PrinterAllAccess = PrinterAdmin | PrinterUse | StandardRightsRequired
    }
}
