/*
 * Writes each message at or below the current level as a "[Level] message" line to the given text
 * writer, or to standard output when none is given.
 */
using System;

namespace WindowsSyranexInstaller.src.com.SyriNia.Logging
{
    public class ConsoleLogger : ILogger
    {
        protected LogLevel mCurrentLevel;
        protected System.IO.TextWriter mOutput;

        public ConsoleLogger(System.IO.TextWriter output = null)
        {
            this.mOutput = output ?? System.Console.Out;
            this.mCurrentLevel = LogLevel.Debug2;
        }

        public void Log(LogLevel level, string message)
        {
            // Lower values are more severe, so Debug2 (20) lets every defined level through.
            if (level <= mCurrentLevel)
                if (! String.IsNullOrEmpty(message)){
                    mOutput.WriteLine(String.Format("[{0}] {1}", level.ToString(), message)); 
			    }
            
        }
    }
}
