/*
 * Queries, starts and stops Windows services by running sc.exe and reading its output or exit
 * code. EnumServices parses the queryex text into ServiceInfo values, which UninstallProcess then
 * filters by service name. StartService and StopService each run one sc command and report success
 * from the exit code alone, without waiting for the new state.
 */
namespace DriverInstallElevatedProcess.Utility
{
    using WindowsSyranexInstaller.src.com.SyriNia.Logging;
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Text.RegularExpressions;
    using System.Globalization;

    class ServicesUtil : CmdUtil
    {
        protected const string exeName = "sc.exe";

        /// <summary>
        /// The numbers match the numeric state that sc prints before the state name, such as 4 for
        /// RUNNING.
        /// </summary>
        public enum ServiceState
        {
            Stopped = 0x00000001,
            StartPending = 0x00000002,
            StopPending = 0x00000003,
            Running = 0x00000004,
            ResumePending = 0x00000005,
            PausePending = 0x00000006,
            Paused = 0x00000007,
        };

        public struct ServiceInfo
        {
            public string ServiceName;
            public string DisplayName;
            public ServiceState State;
            public int Win32ExitCode;
            public int ServiceExitCode;
            public int ProcessId;
        }

        /// <summary>
        /// Each block starts at a SERVICE_NAME line, and the other fields are read at fixed offsets
        /// below it: +1 display name, +3 state, +4 Win32 exit code, +5 service exit code, +8
        /// process ID. If sc.exe cannot be started, the output is null and Split throws to the
        /// caller.
        /// </summary>
        public static List<ServiceInfo> EnumServices(ILogger logger = null)
        {
            List<ServiceInfo> serviceList = new List<ServiceInfo>();

            string scExe = String.Format(@"""{0}\{1}\{2}""", CmdUtil.windowsDir, CmdUtil.systemFolder, exeName);
            string scArgs = String.Format(@"queryex type=service state=all");
            string consoleOutput = CmdUtil.getCommandOutput(scExe, scArgs, logger);
            string[] lines = consoleOutput.Split('\n');

            for (int i = 0; i < lines.Length; i++)
            {
                if (lines[i].Contains("SERVICE_NAME:"))
                {
                    string parsedStr = "";
                    try
                    {
                        ServiceInfo newServiceInfo;
                        newServiceInfo.ServiceName = lines[i].Split(':')[1].Trim();
                        // Splitting into at most two parts keeps any colons inside the name, so
                        // DISPLAY_NAME: A: B yields A: B.
                        newServiceInfo.DisplayName = lines[i + 1].Split(new[] { ':' }, 2)[1].Trim();

                        // The first run of digits is taken, so "4  RUNNING" gives 4, which maps to
                        // Running.
                        parsedStr = Regex.Match(lines[i + 3].Split(':')[1].Trim(), @"\d+").Value;
                        newServiceInfo.State = (ServiceState)int.Parse(parsedStr, CultureInfo.InvariantCulture);

                        // A line without a colon after STATE is treated as a continuation. i moves
                        // forward one so the later offsets still land on the exit code lines.
                        if (!lines[i + 4].Contains(':'))
                        {
                            i++;
                        }
                        parsedStr = Regex.Match(lines[i + 4].Split(':')[1].Trim(), @"\d+").Value;
                        newServiceInfo.Win32ExitCode = int.Parse(parsedStr, CultureInfo.InvariantCulture);

                        parsedStr = Regex.Match(lines[i + 5].Split(':')[1].Trim(), @"\d+").Value;
                        newServiceInfo.ServiceExitCode = int.Parse(parsedStr, CultureInfo.InvariantCulture);

                        parsedStr = Regex.Match(lines[i + 8].Split(':')[1].Trim(), @"\d+").Value;
                        newServiceInfo.ProcessId = int.Parse(parsedStr, CultureInfo.InvariantCulture);

                        // Skips past the block. With the loop increment, scanning resumes ten
                        // lines after the block start, counting the shifted start when a
                        // continuation line was skipped.
                        i = i + 9;

                        serviceList.Add(newServiceInfo);
                    }
                    catch (Exception e)
                    {
                        // A block that runs past the end of the output, or has no digits where a
                        // number is expected, is logged and left out. Scanning continues from the
                        // next line.
                        if (logger != null)
                        {
                            logger.Log(LogLevel.VERBOSE, e.Message);
                        }
                    }
                }
            }

            return serviceList;
        }

        /// <summary>
        /// Exit code 1056 (already running) also counts as success.
        /// </summary>
        public static bool StartService(string serviceName, ILogger logger = null)
        {
            string scExe = String.Format(@"""{0}\{1}\{2}""", CmdUtil.windowsDir, CmdUtil.systemFolder, exeName);
            string scArgs = String.Format(@"start ""{0}""", serviceName);
            int exitCode = CmdUtil.runCommand(scExe, scArgs, logger);

            return exitCode == CmdUtil.exitCodeSuccess || exitCode == CmdUtil.exitCodeServiceAlreadyRunning;
        }

        /// <summary>
        /// Only exit code 0 counts as success. The service may still be stopping when this returns,
        /// so StopSpoolerService polls the state afterwards.
        /// </summary>
        public static bool StopService(string serviceName, ILogger logger = null)
        {
            string scExe = String.Format(@"""{0}\{1}\{2}""", CmdUtil.windowsDir, CmdUtil.systemFolder, exeName);
            string scArgs = String.Format(@"stop ""{0}""", serviceName);
            int exitCode = CmdUtil.runCommand(scExe, scArgs, logger);

            return exitCode == CmdUtil.exitCodeSuccess;
        }
    }
}
