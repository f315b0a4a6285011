/*
 * Removes print queues and printer drivers by running printui.exe from the system folder in quiet
 * mode (/q). It uses /dl /n for a queue and /dd /m for a driver model. Each method turns the exit
 * code into a bool using the constants in CmdUtil.
 */
namespace DriverInstallElevatedProcess.Utility
{
    using WindowsSyranexInstaller.src.com.SyriNia.Logging;
    using System;

    class PrintuiUtil : CmdUtil
    {
        protected const string exeName = "printui.exe";

        public static bool RemoveDeviceFromPrinterServer(string printerName, ILogger logger = null)
        {
            string printuiExe = String.Format(@"""{0}\{1}\{2}""", CmdUtil.windowsDir, CmdUtil.systemFolder, exeName);
            string printuiArgs = String.Format(@"/dl /n ""{0}"" /q", printerName);
            int exitCode = CmdUtil.runCommand(printuiExe, printuiArgs, logger);

            return exitCode == CmdUtil.exitCodeSuccess;
        }

        /// <summary>
        /// Exit code 1797 (unknown driver) also counts as success, so a driver that is already gone
        /// passes. Exit code 3001 (in use) logs a line and returns false.
        /// </summary>
        public static bool RemoveDriverFromPrintServer(string driverName, ILogger logger = null)
        {
            string printuiExe = String.Format(@"""{0}\{1}\{2}""", CmdUtil.windowsDir, CmdUtil.systemFolder, exeName);
            string printuiArgs = String.Format(@"/dd /m ""{0}"" /q", driverName);
            int exitCode = CmdUtil.runCommand(printuiExe, printuiArgs, logger);

            if (exitCode == CmdUtil.exitCodePrinterDriverInUse && logger != null)
            {
                logger.Log(LogLevel.VERBOSE, @"Printer driver can not be deleted because it is in use.");
            }

            return exitCode == CmdUtil.exitCodeSuccess || exitCode == CmdUtil.exitCodeUnknownPrinterDriver;
        }
    }
}
