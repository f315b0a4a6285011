/*
 * Entry point of the elevated helper. It opens the IPC pipe, reads installerConfig.xml from the
 * printerInformation folder under the executable path, and builds the list of driver
 * configurations from the -driver= argument. For each driver it runs the uninstall step, the
 * install step, or both, according to the -uninstall and -install flags. Success is sent to the
 * parent once, after every driver has finished. The finally block runs on every exit: it adjusts
 * permissions on a file in program data and closes the pipe.
 */
using System;
using System.Net.Sockets;
using System.Diagnostics;
using System.Collections.Generic;
using InterProcessCommunication;
using WindowsSyranexInstaller.src.com.SyriNia.Logging;
using WindowsSyranexInstaller.src.com.SyriNia.InstallerConfigXml;
using System.Linq;
using WindowsServices;
using System.IO;

using com.Microsoft.Windows;

namespace DriverInstallElevatedProcess
{
    class Program
    {
     

        private const string logFilename = @"SyranexCustomElevatedProcessLog.txt";
      
        /// <summary>
        /// These exit codes are also compared against by InstallationProcess.OnRun.
        /// </summary>
        public  const int Success = 0;
        public const int Failure = -1;

        /// <summary>
        /// Returns 0 only if every selected driver's uninstall and/or install step succeeds;
        /// otherwise it returns the first nonzero result, or -1 when a step throws.
        /// </summary>
        static int Main(string[] args)
        {
            FileLogger logger = new FileLogger(logFilename);
            logger.Log(LogLevel.DEBUG, "Beginning Elevated Process Log...");

            
            // The client stays null until it is constructed, so the catch and finally blocks test
            // for null before using it.
            IpcClient ipcClient = null;
            int retVal = Success;

            try
            {
               
                ipcClient = new IpcClient(logger);
                // The pipe name must match the one the parent process serves.
                ipcClient.OpenIpcClient("InstallPipe");

               

                ISystemProxy proxy = WindowsProxy.GetSystemProxy();

                string configPath = string.Format(@"{0}\printerInformation\installerConfig.xml", proxy.GetExecutablePath());
                InstallerConfig config = new InstallerConfig();


                // A failed read is only logged, and processing continues with whatever the config
                // object holds.
                if (config.ReadConfigFile(configPath, logger))
                {
                    logger.Log(LogLevel.DEBUG, string.Format("Success reading [{0}]!", configPath));
                }
                else
                {
                    logger.Log(LogLevel.DEBUG, string.Format("Error reading [{0}]!", configPath));
                }


                List<string> driverConfigNameListToProcess = new List<string>();

                if (args.Length > 0)
                {
                    // If -driver argument is omitted, don't attempt to uninstall driver. Used for when custom dll is needed, but no driver needs to be uninstalled.
                    if (args.Any(arg => arg.StartsWith("-driver", StringComparison.OrdinalIgnoreCase)))
                    {
                        // Only the first -driver argument is used, and its value is the text after
                        // the last '='. For example, "-driver=A,B" yields A and B, while a bare
                        // "-driver" yields the name "-driver" itself.
                        string driverOptions = args.Where(arg => arg.StartsWith("-driver", StringComparison.OrdinalIgnoreCase)).First().Split('=').Last();

                        //Build Driver Config List to Process based on args. If "all" is specified, get all driver options, else take comma separated list.
                        if (driverOptions.Equals("all", StringComparison.OrdinalIgnoreCase))
                            driverConfigNameListToProcess.AddRange(config.GetDriverOptions());
                        else
                            driverConfigNameListToProcess.AddRange(driverOptions.Split(','));
                    }
                }

                // Process each driver configuration
                foreach (string driver in driverConfigNameListToProcess)
                {
                    // Selecting the configuration changes state on the shared config object, which
                    // the uninstall and install steps then read.
                    config.SelectDriverConfig(driver);
                    if (args.Length > 0)
                    {
                        // For the same driver, uninstall runs before install, so passing both
                        // flags reinstalls it.
                        if (args.Any(arg => arg.Equals("-uninstall", StringComparison.OrdinalIgnoreCase)))
                        {
                            UninstallProcess uninstallProcess = new UninstallProcess(logger, config, ipcClient);
                            retVal = uninstallProcess.Uninstall();

                            if (retVal != Success)
                            {
                                logger.Log(LogLevel.DEBUG, "Nonzero result from running the uninstallStep in elevated Installer Project: " + retVal);
                                // An early return still runs the finally block but skips the
                                // success message sent to the parent.
                                return retVal;
                            }
                        }
                    }

                    if (args.Length > 0)
                    {
                        if (args.Any(arg => arg.Equals("-install", StringComparison.OrdinalIgnoreCase)))
                        {
                            InstallationProcess installationProcess = new InstallationProcess(logger, config, ipcClient);
                            retVal = installationProcess.OnRun();

                            if (retVal != Success)
                            {
                                logger.Log(LogLevel.DEBUG, "Nonzero result from running the installStep in elevated Installer Project: " + retVal);
                                return retVal;
                            }
                        }
                    }
                }

                // With no -driver argument the list is empty, and success is still reported.
                ipcClient.SendClientProcessFinished(true, Success, "None");

            } 
            catch(Exception exc)
            {
                logger.Log(LogLevel.DEBUG, "Error: Exception Caught trying to run installation process. Message: " + exc.Message);
                // The ?. handles an exception thrown before or while the IPC client was being
                // created.
                ipcClient?.SendClientProcessFinished(false, Failure, exc.Message);
                return Failure;
            }
            finally
            {
                AnalyticsProxy.AddUserToFilePermissions(Path.Combine(AnalyticsProxy.GetNextGenProgramDataPath(), AnalyticsProxy.GuidFileName));

                if(ipcClient != null)
                    ipcClient.CloseIpcClient();
            }
          

            logger.Log(LogLevel.DEBUG, "Un/Installation success from the un/installationStep in elevated Installer Project");
            // Reaching this point means retVal is still 0, because every nonzero result returned
            // earlier.
            return retVal;
        }
    }
}
