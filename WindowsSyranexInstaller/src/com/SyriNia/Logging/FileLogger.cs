/*
 * Appends timestamped log lines to a file in the temporary folder, reopening it for every message
 * so each line is flushed before Log returns. Empty messages and levels above the current one are
 * skipped, and write failures are swallowed.
 */
using System;
using System.IO;

namespace WindowsSyranexInstaller.src.com.SyriNia.Logging
{
    public class FileLogger : ILogger
    {
        private string logFolder = Path.GetTempPath();
        public readonly string logFullPath;
        protected LogLevel mCurrentLevel;



        public FileLogger(string logFilename)
        {

            // A rooted logFilename makes Path.Combine ignore the temp folder.
            logFullPath = Path.Combine(logFolder, logFilename);
            if (!Directory.Exists(logFolder)) Directory.CreateDirectory(logFolder);

            mCurrentLevel = LogLevel.Debug2;
        }

        public void Log(LogLevel level, string message)
        {
            if (level <= mCurrentLevel)
                if (!String.IsNullOrEmpty(message)) 
			    {
                    try
                    {
                        using (var tw = new StreamWriter(logFullPath, true))
                        {
                            var t = DateTime.Now;
                            // Arguments are reordered by index so the day-first, millisecond
                            // timestamp comes before the level.
                            tw.WriteLine(String.Format("[{2}][{0}] {1}", level.ToString(), message, t.ToString("dd/MM/yyyy HH:mm:ss:fff")));
                            tw.Flush();
                            tw.Close();
                        }
                    }
                    catch (Exception)
                    {
                        // nothing we can do, nowhere to log.
                    }

			    }
            
        }
    }
}
