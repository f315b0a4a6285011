/*
 * Launches console tools with no window and redirected standard output, and returns either the
 * exit code or the captured output. PrintuiUtil and ServicesUtil derive from this class. They
 * build quoted tool paths from windowsDir and systemFolder, then judge results against the exit
 * code constants here. Both methods swallow launch exceptions and log only when a logger is given.
 */
namespace DriverInstallElevatedProcess.Utility
{
    using WindowsSyranexInstaller.src.com.SyriNia.Logging;
    using System;
    using System.Diagnostics;

    class CmdUtil
    {
        /// <summary>
        /// Public and not readonly, so any code can change the folder used for every tool path. It
        /// starts as System32.
        /// </summary>
        public static string systemFolder = system32;
        protected static string windowsDir = Environment.GetEnvironmentVariable("windir");
        public const string system32 = "System32";
        public const string sysnative = "Sysnative";

        /// <summary>
        /// Exit codes compared by the subclasses: 1056 makes StartService succeed, 1797 makes
        /// RemoveDriverFromPrintServer succeed, and 3001 is only logged.
        /// </summary>
        public const int exitCodeSuccess = 0;
        public const int exitCodeServiceAlreadyRunning = 1056;
        public const int exitCodeUnknownPrinterDriver = 1797;
        public const int exitCodePrinterDriverInUse = 3001;

        /// <summary>
        /// Returns the process exit code, or -1 when starting or reading the process throws. A tool
        /// that itself exits with -1 gives the same result.
        /// </summary>
        protected static int runCommand(string executablePath, string args, ILogger logger = null)
        {
            try
            {
                Process p = new Process();
                p.StartInfo.FileName = executablePath;
                p.StartInfo.Arguments = args;
                p.StartInfo.UseShellExecute = false;
                p.StartInfo.RedirectStandardOutput = true;
                p.StartInfo.CreateNoWindow = true;
                p.Start();

                // Output is read to the end before WaitForExit so the child cannot block on a full
                // output pipe. Without a logger the output is still read, then discarded, for the
                // same reason.
                if (logger != null)
                {
                    logger.Log(LogLevel.VERBOSE, string.Format(@"Running Exe: {0} {1}", executablePath, args));
                    logger.Log(LogLevel.VERBOSE, p.StandardOutput.ReadToEnd());
                }
                else
                {
                    p.StandardOutput.ReadToEnd();
                }

                p.WaitForExit();

                if (p.HasExited)
                {
                    if (logger != null)
                    {
                        logger.Log(LogLevel.VERBOSE, string.Format(@"Exit Code: {0}", p.ExitCode));
                    }

                    int exitCode = p.ExitCode;
                    p.Close();

                    return exitCode;
                }
            }
            catch (Exception e)
            {
                if (logger != null)
                {
                    logger.Log(LogLevel.VERBOSE, e.Message);
                }
            }

            return -1;
        }


        /// <summary>
        /// Returns all standard output as one string after the process exits, or null when the
        /// launch throws. The exit code is logged but not returned.
        /// </summary>
        protected static string getCommandOutput(string executablePath, string args, ILogger logger = null)
        {
            string consoleOutput = null;

            try
            {
                Process p = new Process();
                p.StartInfo.FileName = executablePath;
                p.StartInfo.Arguments = args;
                p.StartInfo.UseShellExecute = false;
                p.StartInfo.RedirectStandardOutput = true;
                p.StartInfo.CreateNoWindow = true;
                p.Start();

                consoleOutput = p.StandardOutput.ReadToEnd();

                p.WaitForExit();

                if (p.HasExited)
                {
                    if (logger != null)
                    {
                        logger.Log(LogLevel.VERBOSE, string.Format(@"Running Exe: {0} {1}", executablePath, args));
                        logger.Log(LogLevel.VERBOSE, string.Format(@"Exit Code: {0}", p.ExitCode));
                    }

                    p.Close();
                }
            }
            catch (Exception e)
            {
                if (logger != null)
                {
                    logger.Log(LogLevel.VERBOSE, e.Message);
                }
            }

            return consoleOutput;
        }
    }
}
