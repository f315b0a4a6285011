/*
 * Contract for the operating-system services the installer uses: privilege and path queries,
 * driver INF install and removal, USB and printer enumeration, and TCP/IP port and printer
 * creation; WindowsProxy hands out the shared implementation.
 */
using System;
using System.Collections.Generic;

namespace com.Microsoft.Windows
{
    public interface ISystemProxy
    {
        bool IsAdministrator();

        string GetExecutablePath();

        bool EnableConsoleOutput();

        Int32 UninstallDriver(string infPath);

        Int32 InstallDriver(string infPath);

        Int32 CopyInstallDriver(string infPath);

        string GetLastError();
        
        IList<IUsbDevice> ScanForDevices(Int32 vid = 0);

        bool CheckIfDriverExists(string driverName);

        IList<IPortInfo> GetInstalledTCPPorts();

        bool AddTCPIPPrinterPort(string portName, string ipAddress);

        bool CreatePrinter(string printerName, string modelName, string portName);

        bool FindExistingPrinter(string driverName, string ipAddress);
    }
}
