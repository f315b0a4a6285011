/*
 * Carries a printer's serial number and port IP address in a struct whose string fields marshal as
 * ANSI C strings when passed to unmanaged code.
 */
using System.Runtime.InteropServices;

namespace PrinterPreferences
{
    public struct AnalyticsIdentifiers
    {
        [MarshalAs(UnmanagedType.LPStr)]
        public string SerialNumber;
        [MarshalAs(UnmanagedType.LPStr)]
        public string PortIPAddress;

        public AnalyticsIdentifiers(string serialNumber, string portIPAddress)
        {
            SerialNumber = serialNumber;
            PortIPAddress = portIPAddress;
        }
    }
}
