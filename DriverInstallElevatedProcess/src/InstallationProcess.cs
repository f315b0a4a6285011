/*
 * Runs one selected driver configuration's install in the elevated process. It checks for
 * administrator rights, installs WinUSB from the driver store when the configuration asks for it
 * and its service key is missing, then installs the driver INF found under the executable's
 * folder. Progress goes to the parent over the shared IPC client at 20, 40, 60, 70 and 100.
 * Failures send SendClientProcessFinished(false, ...) before returning a nonzero code. Program
 * selects the driver configuration on the shared InstallerConfig before constructing this class
 * and calling OnRun.
 */
using WindowsSyranexInstaller.src.com.SyriNia.InstallerConfigXml;
using InterProcessCommunication;
using WindowsSyranexInstaller.src.com.SyriNia.Logging;
using System.IO;
using System.Threading;
using System;
using System.Management;
using Microsoft.Win32;

using com.Microsoft.Windows;

namespace DriverInstallElevatedProcess
{
    class InstallationProcess
    {
        /// <summary>
        /// These three collaborators are supplied by Program and shared with the uninstall step, so
        /// log output, config selection and the IPC pipe are common to both.
        /// </summary>
        private ILogger logger;
        private InstallerConfig config;
        private IpcClient ipcClient;

        //Constructor
        public InstallationProcess( ILogger logger, InstallerConfig config, IpcClient ipcClient  )
        {
            this.logger = logger;
            this.config = config;
            this.ipcClient = ipcClient;
        }
        
        private int Install()
        {
            ISystemProxy proxy = WindowsProxy.GetSystemProxy();

            logger.Log(LogLevel.DEBUG, "PseudoUpdate to 20...");
            // When the update call returns false, the method only pauses for 20 ms and continues;
            // it does not retry.
            if (!ipcClient.SendWaitProgressUpdate(20, 1))
            {
                Thread.Sleep(20);
            }


            // A non-administrator ends the run here with code 1 in the message and Program.Failure
            // (-1) as the result.
            if (!proxy.IsAdministrator())
            {
                logger.Log(LogLevel.WARN, "Can not be installed unless administrator.");
                logger.Log(LogLevel.DEBUG, "Error! Must be installed as an administrator.");
                ipcClient.SendClientProcessFinished(false, 1, "Must be installed as an administrator.");
                return Program.Failure;
            }

            logger.Log(LogLevel.WARN, "Woot");
            // The executable path becomes the base folder of the INF path built below.
            string executablePath = WindowsProxy.GetSystemProxy().GetExecutablePath();
            logger.Log(LogLevel.WARN, executablePath);


            logger.Log(LogLevel.DEBUG, "PseudoUpdate to 40...");
            if (!ipcClient.SendWaitProgressUpdate(40, 2))
            {
                Thread.Sleep(40);
            }
            /* Configure and install the WinUSB Driver if required */
            if (Boolean.Parse(config.GetDriverConfigStringValue("RequiresWinUSB")))
            {
                // Presence of the WinUSB service key under HKLM is the only test, so an existing
                // key skips the install entirely.
                if (!IsWinUSBDriverInstalled())
                {
                    // A failed WinUSB install is reported to the parent and returns -1 before the
                    // main driver is attempted.
                    if (!InstallSyranexWinUSB())
                    {
                        ipcClient.SendClientProcessFinished(false, 1, "Failed to install WinUSB.");
                        return Program.Failure;
                    }
                }
            }

            /* Configure and install the Printer Driver if required */
            if (config != null)
            {
                logger.Log(LogLevel.DEBUG, "PseudoUpdate to 60...");
                if (!ipcClient.SendWaitProgressUpdate(60, 3))
                {
                    Thread.Sleep(60);
                }
                // With executablePath "C:\App", DriverDir "drivers" and InfFile "x.inf", the
                // result is "C:\App\drivers\x.inf".
                string infPath = string.Format("{0}\\{1}\\{2}", executablePath, config.GetDriverConfigStringValue("DriverDir"), config.GetDriverConfigStringValue("InfFile"));

                logger.Log(LogLevel.WARN, "Inf Path: " + infPath);

                logger.Log(LogLevel.DEBUG, "PseudoUpdate to 70...");
                if (!ipcClient.SendWaitProgressUpdate(70, 1))
                {
                    Thread.Sleep(10);
                }

                // InstallDriver signals success with 0; any other value takes the retry branch.
                int success = WindowsProxy.GetSystemProxy().InstallDriver(infPath);
                if (success == 0)
                {
                    logger.Log(LogLevel.WARN, "Installer returned true!");
                    logger.Log(LogLevel.WARN, WindowsProxy.GetSystemProxy().GetLastError());
              
                    logger.Log(LogLevel.DEBUG, "PseudoUpdate to 100...");
                    if (!ipcClient.SendWaitProgressUpdate(100, 2))
                    {
                        Thread.Sleep(60);
                    }
                }
                else
                {
                    logger.Log(LogLevel.WARN, "InstallDriver failed. Probably due to the INF already existing. Error code: " + success);
                    logger.Log(LogLevel.WARN, "Last Error from Proxy: " + WindowsProxy.GetSystemProxy().GetLastError());

                    logger.Log(LogLevel.WARN, "Attempting install a second time with copy existing arguments...");

                    // The retry's code overwrites success, so the caller sees the second attempt's
                    // result.
                    success = WindowsProxy.GetSystemProxy().CopyInstallDriver(infPath);
                    if (success == 0)
                    {
                        logger.Log(LogLevel.WARN, "Copy Installer returned true!");
                        logger.Log(LogLevel.WARN, WindowsProxy.GetSystemProxy().GetLastError());
                        
                        logger.Log(LogLevel.DEBUG, "PseudoUpdate to 100...");
                        if (!ipcClient.SendWaitProgressUpdate(100, 2))
                        {
                            Thread.Sleep(60);
                        }
                    }
                    else
                    {
                        logger.Log(LogLevel.WARN, "Copy Install failed! " + success);
                        logger.Log(LogLevel.WARN, "Last Error from Proxy: " + WindowsProxy.GetSystemProxy().GetLastError());

                        // On this path the proxy's last error becomes the message sent to the
                        // parent. On the success paths nothing is sent here, because Program
                        // reports completion after all drivers.
                        ipcClient.SendClientProcessFinished(false, success, WindowsProxy.GetSystemProxy().GetLastError());
                    }
                }

                // Returns 0 if either attempt succeeded, otherwise the nonzero code from
                // CopyInstallDriver.
                return success;
            }

            // Reached only when config is null.
            return Program.Failure;
        }

        private bool IsWinUSBDriverInstalled()
        {

            // OpenSubKey with a single argument opens the key read-only and returns null when it
            // does not exist.
            RegistryKey key = Registry.LocalMachine.OpenSubKey("SYSTEM\\CurrentControlSet\\services\\WinUSB");
            if (key != null)
            {
                key.Close();
                return true;
            }
            else
                return false;
        }

        private bool InstallSyranexWinUSB()
        {

            // Only the INF file name from the config is passed; AddDriverFromDriverStore prefixes
            // it with the executable path.
            return PnpUtil.AddDriverFromDriverStore(config.GetDriverConfigStringValue("SyranexWinUSBInfFile"), logger);
        }


        /// <summary>
        /// Any result other than 0 is logged, and the code is returned unchanged for Program to act
        /// on.
        /// </summary>
        public int OnRun()
        {
            int resultValue = Install();

            if (resultValue != Program.Success)
            {
                logger.Log(LogLevel.DEBUG, "DriverFailed");
            }

            return resultValue;
        }
    }
}
