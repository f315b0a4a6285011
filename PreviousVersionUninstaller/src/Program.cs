/*
 * Uninstalls a previous package and then installs a new one, each as an elevated, hidden child
 * process, logging each step to a file. Main reads both paths from the command line and picks the
 * uninstall command from the previous path's extension. It waits for the uninstaller to finish,
 * then starts the new installer whatever exit code the uninstaller returned.
 */
using System;
using System.Diagnostics;
using System.IO;
using WindowsSyranexInstaller.src.com.SyriNia.Logging;

namespace PreviousVersionUninstaller
{
    class Program
    {
        static void Main(string[] args)
        {
            ILogger logger = new FileLogger("PreviousVersionUninstaller.log");
            // With fewer than two arguments nothing is launched; arguments beyond the second are
            // ignored.
            if (args.Length < 2)
            {
                logger.Log(LogLevel.DEBUG, "Not enough arguments");
                return;
            }

            string PREVIOUS_VERSION_PATH = args[0];
            string NEW_VERSION_PATH = args[1];
            logger.Log(LogLevel.DEBUG, "Previous Version Path: " + PREVIOUS_VERSION_PATH);
            logger.Log(LogLevel.DEBUG, "New Version Path: " + NEW_VERSION_PATH);

            logger.Log(LogLevel.DEBUG, "Launching Previous Uninstaller...");
            string fileExtension = Path.GetExtension(PREVIOUS_VERSION_PATH);
            Process previous = new Process();
            // Contains is used rather than equality, so ".exe" matches; an extension matching
            // neither branch, including an empty one, ends the run before any process starts.
            if (fileExtension.ToLower().Contains("exe"))
            {
                logger.Log(LogLevel.DEBUG, "Uninstalling exe: " + PREVIOUS_VERSION_PATH);
                previous.StartInfo.FileName = PREVIOUS_VERSION_PATH;
                previous.StartInfo.Arguments = "/uninstall /quiet";
            }
            else if (fileExtension.ToLower().Contains("msi")) {
                logger.Log(LogLevel.DEBUG, "Uninstalling msi: " + PREVIOUS_VERSION_PATH);
                // An MSI package is removed through msiexec, with the path quoted so spaces in it
                // survive.
                previous.StartInfo.FileName = "msiexec";
                previous.StartInfo.Arguments = string.Format("/x \"{0}\" /quiet", PREVIOUS_VERSION_PATH);
            }
            else
            {
                logger.Log(LogLevel.DEBUG, "Invalid mode: " + fileExtension);
                return;
            }

            previous.StartInfo.UseShellExecute = true;
            // The "runas" verb asks for elevation and takes effect only because UseShellExecute is
            // true.
            previous.StartInfo.Verb = "runas";
            previous.StartInfo.WindowStyle = ProcessWindowStyle.Hidden;
            previous.Start();
            previous.WaitForExit();

            // WaitForExit has returned, so the exit code can be read before Close releases the
            // process resources.
            if (previous.HasExited)
            {
                int returnCode = previous.ExitCode;
                previous.Close();
                logger.Log(LogLevel.DEBUG, "Previous Uninstaller Finished. Result: " + returnCode.ToString());
            }


            logger.Log(LogLevel.DEBUG, "Launching New Installer...");
            Process install = new Process();
            install.StartInfo.UseShellExecute = true;
            install.StartInfo.FileName = NEW_VERSION_PATH;
            install.StartInfo.Arguments = "/install";
            install.StartInfo.Verb = "runas";
            install.StartInfo.WindowStyle = ProcessWindowStyle.Hidden;
            install.Start();
            install.WaitForExit();

            if (install.HasExited)
            {
                int returnCode = install.ExitCode;
                install.Close();
                logger.Log(LogLevel.DEBUG, "New Installer Finished. Result: " + returnCode.ToString());
            }

        }
    }
}
