/*
 * Removes an installed printer driver package and what it left on the machine, using model name,
 * VID, PID and file names read from the installer config. Uninstall runs the steps in order: stop
 * the DataAutomation service, delete print queues and PnP device entries, remove the driver from
 * the print server, uninstall each matching published INF from the driver store, then delete the
 * language monitor DLLs while the spooler is stopped. The private helpers wrap PrintuiUtil,
 * PnpUtil and ServicesUtil calls. The services field holds the last service snapshot read by
 * either Uninstall or StopSpoolerService. A failing step sends a finished message over the IPC
 * client and ends the run with Program.Failure.
 */
namespace DriverInstallElevatedProcess
{
    using WindowsSyranexInstaller.src.com.SyriNia.InstallerConfigXml;
    using WindowsSyranexInstaller.src.com.SyriNia.Logging;
    using Microsoft.Win32;
    using System;
    using System.Collections.Generic;
    using System.Globalization;
    using System.IO;
    using System.Linq;
    using System.Management;
    using System.Threading;
    using DriverInstallElevatedProcess.Utility;
    using InterProcessCommunication;

    /// <summary>
    /// Holds the logger, config and IPC client given at construction. Every step reads its config
    /// values at the moment it runs, so the config must already be loaded when Uninstall is called.
    /// </summary>
    internal class UninstallProcess
    {
        private ILogger logger = null;
        private InstallerConfig config = null;
        private IpcClient ipcClient = null;
        /// <summary>
        /// Last snapshot from ServicesUtil.EnumServices. Uninstall and StopSpoolerService both
        /// overwrite it, so no state is kept in it between steps.
        /// </summary>
        private List<ServicesUtil.ServiceInfo> services;

        public UninstallProcess(ILogger logger, InstallerConfig config, IpcClient ipcClient)
        {
            this.logger = logger;
            this.config = config;
            this.ipcClient = ipcClient;
        }

        /// <summary>
        /// Returns Program.Success unless a step fails. A failing step sends
        /// SendClientProcessFinished with false and a message, then jumps to Return. Jumps taken
        /// before the language monitor try block skip its finally, so on those paths
        /// DataAutomation, which is stopped here, is not started again.
        /// </summary>
        public int Uninstall()
        {
            int exitCode = Program.Success;

            // StopSpoolerService reads the list again, since the spooler may be restarted in
            // between. If that list has no "Spooler" entry, Single throws InvalidOperationException.
            services = ServicesUtil.EnumServices(this.logger);

            try
            {
                // Any handles the case where the service is absent. Single still throws
                // InvalidOperationException if the name is listed twice, and the catch below only
                // logs that. The service is stopped only when it is running or start pending.
                if (services.Where(s => s.ServiceName.Equals("Syranex.DataAutomation")).Any())
                {
                    ServicesUtil.ServiceInfo svc = services.Single(s => s.ServiceName.Equals("Syranex.DataAutomation"));
                    if (svc.State == ServicesUtil.ServiceState.Running ||
                        svc.State == ServicesUtil.ServiceState.StartPending)
                    {
                        logger.Log(LogLevel.VERBOSE, "Stopping DataAutomation...");
                        ServicesUtil.StopService("Syranex.DataAutomation", logger);
                    }
                }
            }
            catch (InvalidOperationException e)
            {
                logger.Log(LogLevel.VERBOSE, e.Message);
            }

            // The published oemNN.inf names are captured here, before printers and the print
            // driver are removed, and are consumed by the loop further down.
            var oemInfFilenames = GetOemInfNames();

            // Its -1 result on a WMI error is ignored, and the run continues.
            RemovePrintersByDriver();

            // IsRegistryClean only looks for the USB VID/PID key. When that key is present,
            // CleanRegistry also removes the USBPRINT and composite interface devices.
            if (!IsRegistryClean())
            {

                if (!CleanRegistry())
                {
                    ipcClient.SendClientProcessFinished(false, Program.Failure, "Failed to clean registry.");
                    exitCode = Program.Failure;
                    goto Return;
                }
            }

            // Deletes every Print\Printers subkey whose name contains the model name. Its return
            // value carries no status.
            CleanPrinterRegistry(this.config.GetDriverConfigStringValue("ModelName"));

            // An unknown driver counts as success, so a driver that was already removed passes. On
            // failure the spooler is stopped, given one second, started again, and the removal is
            // tried once more before giving up.
            if (!RemovePrinterDriver())
            {
                StopSpoolerService();
                Thread.Sleep(1000);
                StartSpoolerService();
                if (!RemovePrinterDriver())
                {
                    ipcClient.SendClientProcessFinished(false, Program.Failure, "Failed to Remove Printer Driver.");
                    exitCode = Program.Failure;
                    goto Return;
                }
            }

            // Each published INF is uninstalled through the system proxy in list order. The first
            // nonzero result stops the loop; that result and the proxy's last error go into the
            // IPC message, while Uninstall itself returns Program.Failure.
            foreach (string oemInfFilename in oemInfFilenames)
            {
                logger.Log(LogLevel.DEBUG, "Uninstalling OEM: " + oemInfFilename);
                int uninstallRet = com.Microsoft.Windows.WindowsProxy.GetSystemProxy().UninstallDriver(oemInfFilename);
                if (uninstallRet != 0)
                {
                    logger.Log(LogLevel.DEBUG, "Driver Uninstall failed! " + uninstallRet);
                    logger.Log(LogLevel.DEBUG, "Last Error from Proxy: " + com.Microsoft.Windows.WindowsProxy.GetSystemProxy().GetLastError());
                    ipcClient.SendClientProcessFinished(false, uninstallRet, com.Microsoft.Windows.WindowsProxy.GetSystemProxy().GetLastError());
                    exitCode = Program.Failure;
                    goto Return;
                }
            }

            try
            {
                // The spooler stays stopped while the monitor DLLs are deleted. The finally block
                // starts it again even when this block exits through goto Return or an exception.
                StopSpoolerService();

                string langMonFilename = null;
                string legacyLangMonFilename = null;

                // CmdUtil.systemFolder starts as System32, so this is %windir%\System32 unless
                // that static field has been changed.
                string systemFolderPath = Path.Combine(Environment.GetEnvironmentVariable("windir"), CmdUtil.systemFolder);

                // The legacy monitor is optional. Its leftover copies (name_*) are cleared and the
                // file is removed, but neither result affects the exit code.
                if (config.GetDriverConfigStringValue("LegacyLangMonitorDllName") != null)
                {
                    legacyLangMonFilename = config.GetDriverConfigStringValue("LegacyLangMonitorDllName");
                    CleanupLeftoverLanguageMonitors(systemFolderPath, legacyLangMonFilename, logger);
                    string legacyLangMonPath = Path.Combine(systemFolderPath, legacyLangMonFilename);
                    TryToDeleteOrMoveLanguageMonitor(legacyLangMonPath, logger);
                }

                // When no DLL name is configured, the name is built from the model. For example, a
                // model named X gives "SyranexXMon.dll".
                if (config.GetDriverConfigStringValue("LangMonitorDllName") != null)
                    langMonFilename = config.GetDriverConfigStringValue("LangMonitorDllName");
                else
                    langMonFilename = string.Format("Syranex{0}Mon.dll", config.GetDriverConfigStringValue("ModelName"));

                // Runs in which the monitor could not be deleted renamed it to name_0, name_1 and
                // so on. Those copies are removed first, then the current file.
                CleanupLeftoverLanguageMonitors(systemFolderPath, langMonFilename, logger);
                string langMonPath = Path.Combine(systemFolderPath, langMonFilename);
                bool success = TryToDeleteOrMoveLanguageMonitor(langMonPath, logger);

                // Because this goto leaves a try block, the finally below still runs and restarts
                // the services before Return.
                if (success == false)
                {
                    ipcClient.SendClientProcessFinished(false, Program.Failure, string.Format("Failed to Delete or Rename Language Monitor. Path: {0}.", langMonPath));
                    exitCode = Program.Failure;
                    goto Return;
                }
            }
            catch (InvalidOperationException e)
            {
                logger.Log(LogLevel.VERBOSE, e.Message);
            }
            finally
            {
                // Enumerated again because service states have changed since the first snapshot.
                services = ServicesUtil.EnumServices(logger);

                try
                {
                    if (services.Where(s => s.ServiceName.Equals("Syranex.DataAutomation")).Any())
                    {
                        ServicesUtil.ServiceInfo svc = services.Single(s => s.ServiceName.Equals("Syranex.DataAutomation"));
                        // Starts DataAutomation only when it is stopped or stopping. A service
                        // that is not installed is left alone.
                        if (svc.State == ServicesUtil.ServiceState.Stopped ||
                            svc.State == ServicesUtil.ServiceState.StopPending)
                        {
                            logger.Log(LogLevel.VERBOSE, "Starting DataAutomation...");
                            ServicesUtil.StartService("Syranex.DataAutomation", logger);
                        }
                    }
                }
                catch (InvalidOperationException e)
                {
                    logger.Log(LogLevel.VERBOSE, e.Message);
                }

                try
                {
                    // An already running spooler (sc exit code 1056) counts as success. Any other
                    // failure sends a message and sets exitCode to Program.Failure, even if every
                    // earlier step succeeded.
                    if (!StartSpoolerService())
                    {
                        ipcClient.SendClientProcessFinished(false, Program.Failure, "Failed to start Spooler service.");
                        exitCode = Program.Failure;
                    }
                }
                catch (InvalidOperationException e)
                {
                    logger.Log(LogLevel.VERBOSE, e.Message);
                }
            }

        Return:
            return exitCode;
        }



        /// <summary>
        /// Returns true only when HKLM\SYSTEM\CurrentControlSet\ENUM\USB has no key for the
        /// configured VID and PID. The key is opened read-only and closed again when found. A
        /// missing or non-numeric VID or PID makes int.Parse throw, and Uninstall does not catch
        /// that exception.
        /// </summary>
        private bool IsRegistryClean()
        {
            logger.Log(LogLevel.VERBOSE, "Checking Registry ...");

            int vid = int.Parse(this.config.GetDriverConfigStringValue("VID"), CultureInfo.InvariantCulture);
            int pid = int.Parse(this.config.GetDriverConfigStringValue("PID"), CultureInfo.InvariantCulture);
            // The decimal config values are written as four upper-case hex digits. For example,
            // VID 1234 and PID 255 give VID_04D2&PID_00FF.
            string deviceDesc = string.Format(@"VID_{0:X4}&PID_{1:X4}", vid, pid);

            RegistryKey key = Registry.LocalMachine.OpenSubKey(string.Format(@"SYSTEM\CurrentControlSet\ENUM\USB\{0}", deviceDesc));
            if (key == null)
            {
                logger.Log(LogLevel.VERBOSE, "Nothing Found!");
                return true;
            }

            key.Close();
            return false;
        }


        /// <summary>
        /// Removes PnP device instances found under up to three registry parents, then reports
        /// RegistryCleaned to the client. Each subkey name completes an instance ID such as
        /// USBPRINT\Syranex&lt;model&gt;\&lt;child&gt; or USB\VID_xxxx&amp;PID_yyyy\&lt;child&gt;,
        /// which is handed to PnpUtil. The result of each single removal is not checked.
        /// </summary>
        private bool CleanRegistry()
        {
            logger.Log(LogLevel.VERBOSE, "Cleaning Registry ...");

            string modelName = this.config.GetDriverConfigStringValue("ModelName");
            int vid = int.Parse(this.config.GetDriverConfigStringValue("VID"), CultureInfo.InvariantCulture);
            int pid = int.Parse(this.config.GetDriverConfigStringValue("PID"), CultureInfo.InvariantCulture);
            string registryKeyRemove = "";
            var possibleMfg = new List<string>();

            // Remove Devices by hardware ID
            RegistryKey portRegKeys = Registry.LocalMachine.OpenSubKey(@"SYSTEM\CurrentControlSet\ENUM\USBPRINT\Syranex" + modelName);
            if (portRegKeys != null)
            {
                foreach (string regKeyName in portRegKeys.GetSubKeyNames())
                {
                    var regKey = portRegKeys.OpenSubKey(regKeyName);
                    if (regKey != null)
                    {
                        if (regKey.GetValue("Mfg") != null && regKey.GetValue("Mfg").ToString().Contains("Syranex"))
                        {
                            possibleMfg.Add(regKey.GetValue("Mfg").ToString().Split(',').First().Replace("@", ""));
                        }
                        regKey.Close();
                    }

                    registryKeyRemove = string.Format(@"USBPRINT\Syranex{0}\{1}", modelName, regKeyName);
                    RemovePnPDevice(registryKeyRemove);
                }
                portRegKeys.Close();
            }

            // Remove Devices by driver properties (vid/pid)
            string deviceDesc = string.Format(@"VID_{0:X4}&PID_{1:X4}", vid, pid);
            portRegKeys = Registry.LocalMachine.OpenSubKey(@"SYSTEM\CurrentControlSet\ENUM\USB\" + deviceDesc);
            if (portRegKeys != null)
            {
                foreach (string regKeyName in portRegKeys.GetSubKeyNames())
                {
                    registryKeyRemove = string.Format(@"USB\{0}\{1}", deviceDesc, regKeyName);
                    RemovePnPDevice(registryKeyRemove);
                }
                portRegKeys.Close();
            }

            // bool.Parse accepts only True or False, in any letter case. Interfaces 0 to
            // NumInterfaces-1 each get their own key, so NumInterfaces 3 gives ...&MI_00, &MI_01
            // and &MI_02. A count of zero or less skips the loop.
            if (bool.Parse(this.config.GetDriverConfigStringValue("IsCompositeDevice")))
            {
                int numInterface = int.Parse(this.config.GetDriverConfigStringValue("NumInterfaces"), CultureInfo.InvariantCulture);
                for (int i = 0; i < numInterface; i++)
                {
                    string pidInterfaceDesc = string.Format(@"{0}&MI_{1:D2}", deviceDesc, i);
                    portRegKeys = Registry.LocalMachine.OpenSubKey(@"SYSTEM\CurrentControlSet\ENUM\USB\" + pidInterfaceDesc);
                    if (portRegKeys != null)
                    {
                        foreach (string regKeyName in portRegKeys.GetSubKeyNames())
                        {
                            registryKeyRemove = string.Format(@"USB\{0}\{1}", pidInterfaceDesc, regKeyName);
                            RemovePnPDevice(registryKeyRemove);
                        }
                        portRegKeys.Close();
                    }
                }
            }

            logger.Log(LogLevel.VERBOSE, "RegistryCleaned: true");
            ipcClient.SendAnalyticsUpdate("RegistryCleaned", "true");
            return true;
        }

        /// <summary>
        /// Finds print queues whose DriverName equals the model name through WMI and deletes each
        /// one with printui. Backslashes and double quotes are escaped for the WQL string literal,
        /// so a name A\B becomes A\\B inside the quotes.
        /// </summary>
        private int RemovePrintersByDriver()
        {
            string driverName = (this.config.GetDriverConfigStringValue("ModelName") ?? string.Empty).Replace(@"\", @"\\").Replace("\"", "\\\"");
            using ManagementObjectSearcher searcher = new ManagementObjectSearcher(
                new SelectQuery(string.Format(@"SELECT Caption FROM Win32_Printer WHERE DriverName = ""{0}""", driverName)));

            // The query gives up after 30 seconds. A timeout, or any other exception during
            // enumeration or removal, is logged, stops the remaining removals and returns -1.
            searcher.Options.Timeout = new TimeSpan(0, 0, 30);
            try
            {
                using ManagementObjectCollection printers = searcher.Get();
                foreach (ManagementObject mgtObject in printers)
                {
                    // Only Caption is selected, so the values passed on are printer captions. The
                    // result of each printui removal is not checked.
                    foreach (var data in mgtObject.Properties)
                    {
                        RemovePrinterDevice(data.Value.ToString());
                    }
                    Console.WriteLine();
                }
            }
            catch (Exception e)
            {
                logger.Log(LogLevel.VERBOSE, e.Message);
                return -1;
            }

            return 0;
        }

        /// <summary>
        /// Deletes, with all their children, the subkeys of the spooler's Printers key whose names
        /// contain printerName as a case-sensitive substring. A null name or a missing key does
        /// nothing, and the return value is always 1.
        /// </summary>
        private int CleanPrinterRegistry(string printerName)
        {
            if (printerName != null)
            {
                RegistryKey printersRegKey = Registry.LocalMachine.OpenSubKey(@"SYSTEM\CurrentControlSet\Control\Print\Printers", true);
                if (printersRegKey != null)
                {
                    // GetSubKeyNames returns an array, so deleting subkeys inside the loop does
                    // not disturb the iteration.
                    foreach (string subKeyName in printersRegKey.GetSubKeyNames())
                    {
                        if (subKeyName.Contains(printerName))
                        {
                            printersRegKey.DeleteSubKeyTree(subKeyName);
                        }
                    }
                    printersRegKey.Close();
                }
            }

            return 1;
        }

        private bool RemovePrinterDevice(string printerName)
        {
            return PrintuiUtil.RemoveDeviceFromPrinterServer(printerName, logger);
        }

        /// <summary>
        /// Passes the model name as the driver name. The result follows PrintuiUtil's rule that
        /// exit codes 0 and 1797 count as success.
        /// </summary>
        private bool RemovePrinterDriver()
        {
            return PrintuiUtil.RemoveDriverFromPrintServer(this.config.GetDriverConfigStringValue("ModelName").ToString(), logger);
        }

        private bool RemovePnPDevice(string instanceId)
        {
            return PnpUtil.RemovePnPDevice(instanceId, logger);
        }

        /// <summary>
        /// Returns true when the spooler was not running, or when it left StopPending within five
        /// polls. The sc stop result is not checked, so true means only that the last state read
        /// was not StopPending.
        /// </summary>
        private bool StopSpoolerService()
        {
            services = ServicesUtil.EnumServices(logger);
            // Single throws InvalidOperationException when Spooler is missing from the snapshot or
            // listed more than once.
            var svc = services.Single(s => s.ServiceName.Equals("Spooler"));
            if (svc.State == ServicesUtil.ServiceState.Running ||
                svc.State == ServicesUtil.ServiceState.StartPending)
            {
                logger.Log(LogLevel.VERBOSE, "Stopping Spooler...");
                ServicesUtil.StopService("Spooler", logger);

                int retryCount = 0;

                // Trace: the passes with retryCount 0 to 4 read the state five times, each
                // followed by a 100 ms sleep. A sixth pass sees retryCount 5 and returns false,
                // after about 500 ms of sleeping plus five sc runs.
                do
                {
                    if (retryCount >= 5)
                    {
                        logger.Log(LogLevel.VERBOSE, "Spooler stuck in Stop Pending state");
                        return false;
                    }

                    services = ServicesUtil.EnumServices();
                    svc = services.Single(s => s.ServiceName.Equals("Spooler"));
                    Thread.Sleep(100);

                    retryCount++;
                }
                while (svc.State == ServicesUtil.ServiceState.StopPending);
            }

            return true;
        }

        private bool StartSpoolerService()
        {
            logger.Log(LogLevel.VERBOSE, "Starting Spooler...");
            // sc exit codes 0 and 1056 (already running) both lead to true.
            if (!ServicesUtil.StartService("Spooler", logger))
            {
                logger.Log(LogLevel.VERBOSE, "Failed to start Spooler service.");
                return false;
            }

            return true;
        }


        /// <summary>
        /// Keeps driver store entries whose provider is exactly "Syranex", compared
        /// case-sensitively.
        /// </summary>
        private List<PnpUtil.DriverStoreInfo> GetInstalledSyranexDrivers()
        {
            return PnpUtil.EnumDriversFromDriverStore(logger)
                .Where(entry => entry.ProviderName.Equals("Syranex"))
                .ToList();
        }

        /// <summary>
        /// Returns the published oemNN.inf names for Syranex packages whose original INF name
        /// equals the configured InfFile. The configured name is lower-cased before comparison, so
        /// OriginalName must be lower case for a match.
        /// </summary>
        private List<string> GetOemInfNames()
        {
            string origInfFilename = this.config.GetDriverConfigStringValue("InfFile").ToLower();
            return GetInstalledSyranexDrivers()
                .Where(entry => entry.OriginalName.Equals(origInfFilename))
                .Select(entry => entry.PublishedName)
                .ToList();
        }

        private bool RemoveDriverFromStore(string oemInfFile, ILogger logger = null)
        {
            return PnpUtil.RemoveDriverFromDriverStore(oemInfFile, logger);
        }

        /// <summary>
        /// Deletes the files in the folder named languageMonitorFile followed by an underscore and
        /// anything else, such as SyranexXMon.dll_0 left by the rename in
        /// TryToDeleteOrMoveLanguageMonitor. The first error ends the loop with false and leaves
        /// later matches in place. A missing folder also lands in the catch.
        /// </summary>
        private bool CleanupLeftoverLanguageMonitors(string languageMonitorFolder, string languageMonitorFile, ILogger logger)
        {
            try
            {
                foreach (string filePath in Directory.EnumerateFiles(languageMonitorFolder, languageMonitorFile + "_*"))
                {
                    File.Delete(filePath);
                }
            }
            catch (Exception e)
            {
                logger.Log(LogLevel.VERBOSE, "Error deleting language monitors: " + e.Message);
                return false;
            }

            return true;
        }

        /// <summary>
        /// Deletes the file and retries every 500 ms. After the fifth failed delete it renames the
        /// file to the first unused name_N instead. Returns true when the file was absent, deleted
        /// or renamed, and returns false only when the rename throws.
        /// </summary>
        private bool TryToDeleteOrMoveLanguageMonitor(string langMonPath, ILogger logger)
        {
            int attempts = 0;
            while (File.Exists(langMonPath))
            {
                try
                {
                    // attempt to delete the monitor
                    File.Delete(langMonPath);
                    break;
                }
                catch (Exception ex)
                {
                    logger.Log(LogLevel.VERBOSE,
                        string.Format("Exception caught trying to delete file: {0}. Exception: {1}. {2}th attempt. Retrying...",
                            langMonPath, ex.Message, attempts));
                    // Trace: failures 1 to 4 each log and sleep 500 ms. The fifth failure reaches
                    // this branch, so about two seconds pass before the rename.
                    if (++attempts >= 5)
                    {
                        logger.Log(LogLevel.ERROR, "Max number of retries exceeded. Failure to delete file: " + langMonPath);
                        // we failed to delete. try to rename the file, to prevent issues with the new install
                        try
                        {
                            int movedFileCount = 0;
                            // Picks the lowest free suffix. For example, with name_0 and name_1
                            // present, the file becomes name_2.
                            while (File.Exists(langMonPath + "_" + movedFileCount)) { movedFileCount++; }
                            logger.Log(LogLevel.DEBUG, "Renaming language monitor...");
                            File.Move(langMonPath, langMonPath + "_" + movedFileCount);
                        }
                        catch (Exception ex2)
                        {
                            logger.Log(LogLevel.ERROR, ex2.Message);
                            return false;
                        }
                        break;
                    }
                }
                Thread.Sleep(500);
            }

            return true;
        }
    }
}
