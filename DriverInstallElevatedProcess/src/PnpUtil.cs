/*
 * Wraps the Windows pnputil.exe tool to remove a device, delete or add a driver package, and list
 * the driver store. Each call builds the tool's full path from windowsDir and systemFolder
 * inherited from CmdUtil, then runs it through runCommand or getCommandOutput. The boolean
 * operations return true only when the exit code equals exitCodeSuccess.
 */
using System;
namespace DriverInstallElevatedProcess
{
    using System;
    using System.Collections.Generic;
    using Utility;
    using WindowsSyranexInstaller.src.com.SyriNia.Logging;


    using com.Microsoft.Windows;

    class PnpUtil: CmdUtil
    {
        /// <summary>
        /// Holds one driver-store entry, filled from seven consecutive lines of the enumeration
        /// output.
        /// </summary>
        public struct DriverStoreInfo
        {
            public string PublishedName;
            public string OriginalName;
            public string ProviderName;
            public string ClassName;
            public string ClassGUID;
            public string DriverVersion;
            public string SignerName;
        }

        protected const string exeName = "pnputil.exe";

        /// <summary>
        /// Removes every double quote so a value cannot end the quotes that wrap it in the argument
        /// string; for example, a"b becomes ab. Null is passed through.
        /// </summary>
        private static string StripQuotes(string value)
        {
            return value == null ? null : value.Replace("\"", string.Empty);
        }

        public static bool RemovePnPDevice(string instanceId, ILogger logger=null)
        {
            // If windowsDir were C:\Windows and systemFolder System32, cmd would be
            // "C:\Windows\System32\pnputil.exe", with the quotes included.
            string cmd = String.Format("\"{0}\\{1}\\{2}\"", windowsDir, systemFolder, exeName);
            string args = String.Format("/remove-device \"{0}\"", StripQuotes(instanceId));

            return (runCommand(cmd, args, logger) == exitCodeSuccess);
        }

        public static bool RemoveDriverFromDriverStore(string oemFilename, ILogger logger = null)
        {
            string cmd = String.Format("\"{0}\\{1}\\{2}\"", windowsDir, systemFolder, exeName);
            // /uninstall and /force are passed along with the published (oem) name to delete the
            // package.
            string args = String.Format("/delete-driver \"{0}\" /uninstall /force", StripQuotes(oemFilename));

            return (runCommand(cmd, args, logger) == exitCodeSuccess);
        }

        public static bool AddDriverFromDriverStore(string infFilePath, ILogger logger=null)
        {
            string cmd = String.Format("\"{0}\\{1}\\{2}\"", windowsDir, systemFolder, exeName);
            // The INF path is resolved relative to the executable path and added with -a.
            string args = String.Format("-a \"{0}\\{1}\"", StripQuotes(WindowsProxy.GetSystemProxy().GetExecutablePath()), StripQuotes(infFilePath));

            return (runCommand(cmd, args, logger) == exitCodeSuccess);
        }

        public static List<DriverStoreInfo> EnumDriversFromDriverStore(ILogger logger = null)
        {
            List<DriverStoreInfo> driverStoreInfoList = new List<DriverStoreInfo>();

            string cmd = String.Format("\"{0}\\{1}\\{2}\"", windowsDir, systemFolder, exeName);
            string args = String.Format("/enum-drivers");

            // The output is split on '\n' only, so a trailing '\r' can remain on each line; Trim
            // removes it from the parsed values.
            string[] lines = getCommandOutput(cmd, args, logger).Split('\n');


            for(int i=0; i<lines.Length; i++)
            {
                // The six lines after "Published Name:" are read by fixed position, in the order
                // of the struct fields.
                if (lines[i].Contains("Published Name:"))
                {
                    try
                    {
                        DriverStoreInfo driverStoreInfo = new DriverStoreInfo();

                        driverStoreInfo.PublishedName = lines[i].Split(':')[1].Trim();
                        driverStoreInfo.OriginalName = lines[i + 1].Split(':')[1].Trim();
                        driverStoreInfo.ProviderName = lines[i + 2].Split(':')[1].Trim();
                        driverStoreInfo.ClassName = lines[i + 3].Split(':')[1].Trim();
                        driverStoreInfo.ClassGUID = lines[i + 4].Split(':')[1].Trim();
                        driverStoreInfo.DriverVersion = lines[i + 5].Split(':')[1].Trim();
                        driverStoreInfo.SignerName = lines[i + 6].Split(':')[1].Trim();

                        // Skips the lines already consumed; the loop's i++ then moves past the
                        // block.
                        i += 6;

                        driverStoreInfoList.Add(driverStoreInfo);
                    }
                    catch(Exception e)
                    {
                        // A block that is too short or has a line without a colon throws, and that
                        // block is dropped. The error is logged only when a logger was given, and
                        // scanning resumes at the next line.
                        if (logger != null)
                        {
                            logger.Log(LogLevel.DEBUG, e.Message);
                        }
                    }
                }
            }

            // Returns an empty list when no "Published Name:" line appears.
            return driverStoreInfoList;
        }
    }
}
