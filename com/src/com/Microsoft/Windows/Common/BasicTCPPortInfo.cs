/*
 * Mutable IPortInfo holder that GetInstalledTCPPorts fills from WMI port records.
 */
namespace com.Microsoft.Windows.Common
{
    public class BasicTCPPortInfo : IPortInfo
    {
        public string PortName { get; set; }

        public uint PortNumber { get; set; }

        public string HostName { get; set; }
    }
}
