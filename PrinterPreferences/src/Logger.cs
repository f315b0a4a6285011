using System;
using System.IO;

namespace PrinterPreferences
{
    /// <summary>
    /// Lower values are more severe; LogMsg writes a level at or below the logger's own.
    /// </summary>
    public enum LogLevels
    {
        Panic = 1,
        Production = 2,
        Debug1 = 10
    }

    /// <summary>
    /// The preferences log. It is also the process's Console.Out once App has started, so it is a
    /// StreamWriter over the log file.
    /// </summary>
    public class Logger : StreamWriter
    {
        private LogLevels currentLevel = LogLevels.Debug1;

        public Logger(string path, bool append)
            : base(CreateFolder(path), append)
        {
        }

        private static string CreateFolder(string path)
        {
            Directory.CreateDirectory(Path.GetDirectoryName(path));
            return path;
        }

        public void InitLogLevel()
        {
            currentLevel = LogLevels.Production;
        }

        /// <summary>
        /// Writes "[dd/MM/yyyy HH:mm:ss:fff][Level] message" and flushes it.
        /// </summary>
        public void LogMsg(LogLevels level, string message)
        {
            if (level <= currentLevel)
            {
                WriteLine(string.Format("[{2}][{0}] {1}", level, message, DateTime.Now.ToString("dd/MM/yyyy HH:mm:ss:fff")));
                Flush();
            }
        }
    }
}
