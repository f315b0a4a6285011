/*
 * Both the console and file loggers implement this single Log method.
 */
using System;


namespace WindowsSyranexInstaller.src.com.SyriNia.Logging
{
    public interface ILogger
    {
        void Log(LogLevel level, String message);
    }
}
