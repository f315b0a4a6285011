/*
 * Read-only view of a TCP/IP printer port: name, port number and host address.
 */
using System;

namespace com.Microsoft.Windows
{
    public interface IPortInfo
    {
        string PortName { get; }

        UInt32 PortNumber { get; }

        string HostName { get; }
    }
}
