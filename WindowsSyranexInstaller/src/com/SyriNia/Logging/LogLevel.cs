namespace WindowsSyranexInstaller.src.com.SyriNia.Logging
{
    public enum LogLevel
    {
        /// <summary>
        /// Passing None never writes anything's severity; it is only a threshold.
        /// </summary>
        None = 0,

        Panic = 1,

        Production = 2,

        Troubleshoot = 5,

        Debug1 = 10, //ApplicationDebug

        Debug2 = 20,  // SystemDebug

        // Further names of the levels above, used by the installer's callers.
        ERROR = Production,

        WARN = Troubleshoot,

        DEBUG = Debug1,

        Debug = Debug1,

        VERBOSE = Debug2
    }
}
