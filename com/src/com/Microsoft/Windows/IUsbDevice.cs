/*
 * Read-only view of a USB device record: vendor, product and class codes, device ID, serial number
 * and name.
 */
using System;

namespace com.Microsoft.Windows
{
    public interface IUsbDevice
    {
        Int32 VendorId { get; }

        Int32 ProductId { get; }

        string DeviceId { get; }

        string SerialNumber { get; }

        bool HasSerialNumber { get; }

        Int32 ClassCode { get; }

        Int32 SubClassCode { get; }

        string Name { get; }

    }
}
