/*
 * Declares the winspool.drv calls and structures used to read a printer's driver information. A
 * handle from OpenPrinter goes to GetPrinterDriver, whose level 8 buffer is read as DRIVER_INFO_8,
 * and the handle is then released with ClosePrinter.
 */
using System;
using System.Runtime.InteropServices;
using FILETIME = System.Runtime.InteropServices.ComTypes.FILETIME;

namespace PrinterPreferences
{
    /// <summary>
    /// The spooler calls that read a printer's driver information.
    /// </summary>
    public static class WinspoolProxy
    {
        public enum PrinterAccess : uint
        {
            /// <summary>
            /// Spooler access bits: 0x4 requests administration, 0x8 printing use.
            /// </summary>
            PrinterAdmin = 0x00000004,
            PrinterUse = 0x00000008
        }

        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
        public struct PrinterDefaults
        {
            /// <summary>
            /// Both may be IntPtr.Zero to use the printer's defaults.
            /// </summary>
            public IntPtr pDatatype;
            public IntPtr pDevMode;
            public PrinterAccess DesiredAccess;
        }

        /// <summary>
        /// Fields are read by position, so their order and sizes must match the native structure;
        /// the multi-string fields stay IntPtr because string marshalling would stop at their first
        /// terminator.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
        public struct DRIVER_INFO_8
        {
            public uint cVersion;
            public string pName;
            public string pEnvironment;
            public string pDriverPath;
            public string pDataFile;
            public string pConfigFile;
            public string pHelpFile;
            public IntPtr pDependentFiles;
            public string pMonitorName;
            public string pDefaultDataType;
            public IntPtr pszzPreviousNames;
            public FILETIME ftDriverDate;
            public ulong dwlDriverVersion;
            public string pszMfgName;
            public string pszOEMUrl;
            public string pszHardwareID;
            public string pszProvider;
            public string pszPrintProcessor;
            public string pszVendorSetup;
            public IntPtr pszzColorProfiles;
            public string pszInfPath;
            public uint dwPrinterDriverAttributes;
            public IntPtr pszzCoreDriverDependencies;
            public FILETIME ftMinInboxDriverVerDate;
            public ulong dwlMinInboxDriverVerVersion;
        }

        [DllImport("winspool.drv", CharSet = CharSet.Unicode, SetLastError = true)]
        public static extern bool OpenPrinter(string pPrinterName, out IntPtr phPrinter, ref PrinterDefaults pDefault);

        /// <summary>
        /// The usual sequence is a first call with IntPtr.Zero and cbBuf 0 to learn pcbNeeded, then
        /// a second call with a buffer of that size; the structure's string pointers lead into that
        /// buffer.
        /// </summary>
        [DllImport("winspool.drv", CharSet = CharSet.Unicode, SetLastError = true)]
        public static extern bool GetPrinterDriver(IntPtr hPrinter, string pEnvironment, uint Level, IntPtr pDriverInfo, int cbBuf, out uint pcbNeeded);

        [DllImport("winspool.drv", SetLastError = true)]
        public static extern bool ClosePrinter(IntPtr hPrinter);
    }
}
