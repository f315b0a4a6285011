/*
 * Gives callers one static entry point for installing, uninstalling and updating drivers, reading
 * an install state and setting a log file, by forwarding each call to a native library. The 32-bit
 * or 64-bit build of that library is chosen once, when the class is first touched, from the
 * bitness of the running process. That choice lives in a single shared static instance. The nested
 * wrappers pass strings to the native code as ANSI and hand back its results unchanged. Nothing
 * here checks that InitInstallUtils runs before the other calls.
 */
using System;
using System.Runtime.InteropServices;
using Microsoft.Win32;
using System.Security.Principal;

namespace DriverInstallElevatedProcess.Utility
{
    public class DriverInstallUtil
    {
        /// <summary>
        /// Public codes callers can compare with the int from GetInstallationState; this class
        /// returns the native value as is and never maps it onto these.
        /// </summary>
        public const int DRIVER_NOT_INSTALLED = 0;
        public const int DRIVER_INSTALLED = 1;
        public const int DRIVER_NOT_SPECIFIED = 255;

        /// <summary>
        /// Assigned once by the static constructor, which runs before any static member of the
        /// class is used, so the null initializer is never seen by the forwarding methods.
        /// </summary>
        private static IDriverInstallUtils driverInstallUtilsArch = null;
        static DriverInstallUtil()
        {
            // This tests the process, not the OS: a 32-bit process on 64-bit Windows gets
            // DriverInstallLib-32.dll, since a process can only load native DLLs of its own
            // bitness.
            if (System.Environment.Is64BitProcess)
            {
                driverInstallUtilsArch = new DriverInstallUtils64();
            }
            else
            {
                driverInstallUtilsArch = new DriverInstallUtils32();
            }
        }

        /// <summary>
        /// Passes both strings straight to the native InitInstallUtils export; any validation is
        /// left to the native side.
        /// </summary>
        public static void InitInstallUtils(string driverModel, string serverLocation)
        {
            driverInstallUtilsArch.InitInstallUtils(driverModel, serverLocation);
        }

        public static bool Install(string infFilePath)
        {
           return driverInstallUtilsArch.Install(infFilePath);
        }

        /// <summary>
        /// When the caller omits defaultLangMonName, the native code receives an empty string
        /// rather than a null pointer.
        /// </summary>
        public static bool Uninstall(string driverName, string defaultLangMonName = "")
        {
            return driverInstallUtilsArch.Uninstall(driverName, defaultLangMonName);
            
        }

        /// <summary>
        /// Unlike the abstract declaration, this facade gives defaultLangMonName no default, so
        /// callers of DriverInstallUtil.Update must always pass it.
        /// </summary>
        public static bool Update(string infFilePath, string defaultLangMonName)
        {
            return driverInstallUtilsArch.Update(infFilePath, defaultLangMonName);
           
        }

        private class DriverInstallUtils32 : IDriverInstallUtils
        {
            /// <summary>
            /// MarshalAs LPStr overrides CharSet.Auto for these parameters, so strings reach the
            /// native code as ANSI; characters outside the current code page may not survive the
            /// conversion.
            /// </summary>
            [DllImport("DriverInstallLib-32.dll", EntryPoint = "InitInstallUtils", CharSet = CharSet.Auto)]
            public static extern void InitInstallUtils32([MarshalAs(UnmanagedType.LPStr)] string driverModel, [MarshalAs(UnmanagedType.LPStr)] string serverLocation);

            /// <summary>
            /// The bool return uses default interop marshalling, which reads it as a 4-byte Win32
            /// BOOL, where any nonzero value becomes true.
            /// </summary>
            [DllImport("DriverInstallLib-32.dll", EntryPoint = "Install", CharSet = CharSet.Auto)]
            public static extern bool Install32([MarshalAs(UnmanagedType.LPStr)] string infFilePath);

            [DllImport("DriverInstallLib-32.dll", EntryPoint = "Uninstall", CharSet = CharSet.Auto)]
            public static extern bool Uninstall32([MarshalAs(UnmanagedType.LPStr)] string driverName, [MarshalAs(UnmanagedType.LPStr)] string defaultLangMonName);

            [DllImport("DriverInstallLib-32.dll", EntryPoint = "Update", CharSet = CharSet.Auto)]
            public static extern bool Update32([MarshalAs(UnmanagedType.LPStr)] string infFilePath, [MarshalAs(UnmanagedType.LPStr)] string defaultLangMonName);

            /// <summary>
            /// Private, unlike the other imports, so it is reachable only through the
            /// GetInstallationState override below.
            /// </summary>
            [DllImport("DriverInstallLib-32.dll", EntryPoint = "GetInstallationState", CharSet = CharSet.Auto)]
            private static extern int GetInstallationState32();

            [DllImport("DriverInstallLib-32.dll", EntryPoint = "SetLogFile", CharSet = CharSet.Auto)]
            public static extern void SetLogFile32([MarshalAs(UnmanagedType.LPStr)] string logFilePath, int logLevel);


            /// <summary>
            /// Each override forwards to the matching static import, which lets the facade call
            /// either bitness through the IDriverInstallUtils base type.
            /// </summary>
            public override void InitInstallUtils(string driverModel, string serverLocation)
            {
                DriverInstallUtils32.InitInstallUtils32(driverModel, serverLocation);
            }

            public override bool Install(string infFilePath)
            {
               return DriverInstallUtils32.Install32(infFilePath);              
                
            }

            public override bool Uninstall(string driverName, string defaultLangMonName)
            {
                return DriverInstallUtils32.Uninstall32(driverName, defaultLangMonName);
            }

            public override bool Update(string infFilePath, string defaultLangMonName)
            {
              return DriverInstallUtils32.Update32(infFilePath, defaultLangMonName);
                
            }

            public override int GetInstallationState()
            {
                return DriverInstallUtils32.GetInstallationState32();
              
            }

            public override void SetLogFile(string logFilePath, int logLevel)
            {
                DriverInstallUtils32.SetLogFile32(logFilePath, logLevel);
            }
        }

        /// <summary>
        /// Mirrors DriverInstallUtils32 member for member. The EntryPoint names are the same, and
        /// only the DLL file name differs.
        /// </summary>
        private class DriverInstallUtils64 : IDriverInstallUtils
        {
            [DllImport("DriverInstallLib-64.dll", EntryPoint = "InitInstallUtils", CharSet = CharSet.Auto)]
            public static extern void InitInstallUtils64([MarshalAs(UnmanagedType.LPStr)] string driverModel, [MarshalAs(UnmanagedType.LPStr)] string serverLocation);

            [DllImport("DriverInstallLib-64.dll", EntryPoint = "Install", CharSet = CharSet.Auto)]
            public static extern bool Install64([MarshalAs(UnmanagedType.LPStr)] string infFilePath);

            [DllImport("DriverInstallLib-64.dll", EntryPoint = "Uninstall", CharSet = CharSet.Auto)]
            public static extern bool Uninstall64([MarshalAs(UnmanagedType.LPStr)] string driverName, [MarshalAs(UnmanagedType.LPStr)] string driverLangMonName);

            [DllImport("DriverInstallLib-64.dll", EntryPoint = "Update", CharSet = CharSet.Auto)]
            public static extern bool Update64([MarshalAs(UnmanagedType.LPStr)] string infFilePath, [MarshalAs(UnmanagedType.LPStr)] string defaultLangMonName);

            [DllImport("DriverInstallLib-64.dll", EntryPoint = "GetInstallationState", CharSet = CharSet.Auto)]
            public static extern int GetInstallationState64();

            [DllImport("DriverInstallLib-64.dll", EntryPoint = "SetLogFile", CharSet = CharSet.Auto)]
            public static extern void SetLogFile64([MarshalAs(UnmanagedType.LPStr)] string logFilePath, int logLevel);

            public override void InitInstallUtils(string driverModel, string serverLocation)
            {
                DriverInstallUtils64.InitInstallUtils64(driverModel, serverLocation);
            }

            public override bool Install(string infFilePath)
            {
                return DriverInstallUtils64.Install64(infFilePath);
            }

            /// <summary>
            /// The parameter name differs from the base declaration, but it is passed by position,
            /// so the value reaches the second native argument the same way.
            /// </summary>
            public override bool Uninstall(string driverName, string driverLangMonName)
            {
                return DriverInstallUtils64.Uninstall64(driverName, driverLangMonName);
            }

            public override bool Update(string infFilePath, string defaultLangMonName)
            {
                return DriverInstallUtils64.Update64(infFilePath, defaultLangMonName);
            }

            public override int GetInstallationState()
            {
                return DriverInstallUtils64.GetInstallationState64();
            }

            public override void SetLogFile(string logFilePath, int logLevel)
            {
                DriverInstallUtils64.SetLogFile64(logFilePath, logLevel);
            }
        }

        /// <summary>
        /// Returns the raw native int; the values shown above are the only ones this file names.
        /// </summary>
        public static int GetInstallationState()
        {
            return driverInstallUtilsArch.GetInstallationState();
        }

        /// <summary>
        /// logLevel is forwarded without range checks, so its meaning is defined entirely by the
        /// native SetLogFile.
        /// </summary>
        public static void SetLogFile(string logFilePath, int logLevel)
        {
            driverInstallUtilsArch.SetLogFile(logFilePath, logLevel);
        }
    }
    public abstract class IDriverInstallUtils
    {
        public abstract void InitInstallUtils(string driverModel, string serverLocation);

        public abstract bool Install(string infFilePath);

        public abstract bool Uninstall(string driverName, string defaultLangMonName = "");

        public abstract bool Update(string infFilePath, string defaultLangMonName = "");

        public abstract int GetInstallationState();
        public abstract void SetLogFile(string logFilePath, int logLevel);
    }
}
