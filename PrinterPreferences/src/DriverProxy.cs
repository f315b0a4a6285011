/*
 * Declares the printer driver library's settings calls for managed code. A handle from
 * OpenSyranexPrinter is passed to the permission checks, the typed getters and setters, refresh,
 * save and the media size calls, then released with CloseSyranexPrinter. Getters and checks report
 * their status through error and setters through their return value, and both are tested with
 * IsSuccess.
 */
using System;
using System.Runtime.InteropServices;

namespace PrinterPreferences
{
    /// <summary>
    /// The printer driver library's settings interface. Calls with an out error report 0 on
    /// success; keys are the MetricNames strings.
    /// </summary>
    public static class DriverProxy
    {
        /// <summary>
        /// The printer name is marshalled as a UTF-16 string, while every setting key below goes
        /// out as an ANSI string.
        /// </summary>
        [DllImport(GeneratedConsts.DrvDllName, CallingConvention = CallingConvention.Cdecl)]
        public static extern IntPtr OpenSyranexPrinter([MarshalAs(UnmanagedType.LPWStr)] string printerName);

        [DllImport(GeneratedConsts.DrvDllName, CallingConvention = CallingConvention.Cdecl)]
        public static extern void CloseSyranexPrinter(IntPtr handle);

        /// <summary>
        /// The bool result uses the default four-byte BOOL marshalling, and the call's status comes
        /// separately through error.
        /// </summary>
        [DllImport(GeneratedConsts.DrvDllName, CallingConvention = CallingConvention.Cdecl)]
        public static extern bool CheckPrinterSettingsReadPermissions(IntPtr handle, out int error);

        [DllImport(GeneratedConsts.DrvDllName, CallingConvention = CallingConvention.Cdecl)]
        public static extern bool CheckPrinterSettingsWritePermissions(IntPtr handle, out int error);

        [DllImport(GeneratedConsts.DrvDllName, CallingConvention = CallingConvention.Cdecl)]
        public static extern bool GetBoolPrinterSetting(IntPtr handle, [MarshalAs(UnmanagedType.LPStr)] string key, out int error);

        [DllImport(GeneratedConsts.DrvDllName, CallingConvention = CallingConvention.Cdecl)]
        public static extern int GetIntPrinterSetting(IntPtr handle, [MarshalAs(UnmanagedType.LPStr)] string key, out int error);

        [DllImport(GeneratedConsts.DrvDllName, CallingConvention = CallingConvention.Cdecl)]
        public static extern int GetEnumPrinterSetting(IntPtr handle, [MarshalAs(UnmanagedType.LPStr)] string key, out int error);

        /// <summary>
        /// Returns an ANSI string that the caller releases with FreeString.
        /// </summary>
        [DllImport(GeneratedConsts.DrvDllName, CallingConvention = CallingConvention.Cdecl)]
        public static extern IntPtr GetStringPrinterSetting(IntPtr handle, [MarshalAs(UnmanagedType.LPStr)] string key, out int error);

        /// <summary>
        /// Takes only pointers returned by GetStringPrinterSetting; copy the text first, for
        /// example with Marshal.PtrToStringAnsi, then free it once, since the marshaller never
        /// frees an IntPtr return.
        /// </summary>
        [DllImport(GeneratedConsts.DrvDllName, CallingConvention = CallingConvention.Cdecl)]
        public static extern void FreeString(IntPtr str);

        /// <summary>
        /// Setters return the status itself, so IsSuccess is applied to the return value; the bool
        /// argument goes out as a four-byte BOOL.
        /// </summary>
        [DllImport(GeneratedConsts.DrvDllName, CallingConvention = CallingConvention.Cdecl)]
        public static extern int SetBoolPrinterSetting(IntPtr handle, [MarshalAs(UnmanagedType.LPStr)] string key, bool value);

        [DllImport(GeneratedConsts.DrvDllName, CallingConvention = CallingConvention.Cdecl)]
        public static extern int SetIntPrinterSetting(IntPtr handle, [MarshalAs(UnmanagedType.LPStr)] string key, int value);

        [DllImport(GeneratedConsts.DrvDllName, CallingConvention = CallingConvention.Cdecl)]
        public static extern int SetStringPrinterSetting(IntPtr handle, [MarshalAs(UnmanagedType.LPStr)] string key, [MarshalAs(UnmanagedType.LPStr)] string value);

        [DllImport(GeneratedConsts.DrvDllName, CallingConvention = CallingConvention.Cdecl)]
        public static extern int SetEnumPrinterSetting(IntPtr handle, [MarshalAs(UnmanagedType.LPStr)] string key, int value);

        /// <summary>
        /// Rereads the settings from the printer; returns an error code, 0 on success.
        /// </summary>
        [DllImport(GeneratedConsts.DrvDllName, CallingConvention = CallingConvention.Cdecl)]
        public static extern int RefreshPrinterSettings(IntPtr handle);

        [DllImport(GeneratedConsts.DrvDllName, CallingConvention = CallingConvention.Cdecl)]
        public static extern int SavePrinterSettings(IntPtr handle);

        /// <summary>
        /// The size is the result, and the status comes through error.
        /// </summary>
        [DllImport(GeneratedConsts.DrvDllName, CallingConvention = CallingConvention.Cdecl)]
        public static extern int CalculatePrinterMediaWidth(IntPtr handle, out int error);

        [DllImport(GeneratedConsts.DrvDllName, CallingConvention = CallingConvention.Cdecl)]
        public static extern int CalculatePrinterMediaHeight(IntPtr handle, out int error);

        /// <summary>
        /// 0 is success; any other value, negative included, counts as failure, for out and
        /// returned codes alike.
        /// </summary>
        public static bool IsSuccess(int error)
        {
            return error == 0;
        }
    }

    /// <summary>
    /// The driver library's analytics entry: parameters holds pairCount name/value pairs.
    /// </summary>
    public static class DriverAnalyticsProxy
    {
        /// <summary>
        /// The strings go out as ANSI and parameters as an array of ANSI string pointers; pairCount
        /// counts pairs rather than array entries, and identifiers reaches the native side as a
        /// pointer to the struct.
        /// </summary>
        [DllImport(GeneratedConsts.DrvDllName, CallingConvention = CallingConvention.Cdecl)]
        public static extern void DrvSendAnalytics(
            [MarshalAs(UnmanagedType.LPStr)] string eventName,
            [MarshalAs(UnmanagedType.LPStr)] string eventValue,
            ref AnalyticsIdentifiers identifiers,
            [MarshalAs(UnmanagedType.LPArray, ArraySubType = UnmanagedType.LPStr)] string[] parameters,
            int pairCount,
            int flags);
    }
}
