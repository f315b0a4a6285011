/*
 * Holds one USB device record and derives vendor ID, product ID and serial number by parsing the
 * device ID string when DeviceId is assigned; the other fields are set directly.
 */
using System;

namespace com.Microsoft.Windows.Common
{
    public class BasicUsbDevice : IUsbDevice
    {
        public int VendorId { get; private set; }

        public int ProductId { get; private set; }

        public string SerialNumber { get; private set; }

        public bool HasSerialNumber { get { return !string.IsNullOrEmpty(SerialNumber); } }

        public string Name { get; set; }

        public int ClassCode { get; set; }

        public int SubClassCode { get; set; }

        private string mDeviceId;
        
        /// <summary>
        /// Setting this parses, for example, USB\VID_1234&amp;PID_5678\ABC123 into VendorId 4660,
        /// ProductId 22136 and SerialNumber "ABC123"; four hex digits are read after each tag.
        /// </summary>
        public string DeviceId 
        { 
            get 
            { 
                return mDeviceId; 
            } 
            set 
            { 
                mDeviceId = value;

                if (!string.IsNullOrEmpty(mDeviceId))
                {
                    // get the vendor
                    Int32 index = mDeviceId.IndexOf("VID_");
                    // A tag must appear after position 0; a missing tag leaves the earlier value
                    // in place, while short or non-hex text after the tag sets 0.
                    if (index > 0)
                    {
                        try
                        {
                            VendorId = System.Convert.ToInt32(mDeviceId.Substring(index + 4, 4), 16);
                        }
                        catch (Exception)
                        {
                            VendorId = 0;
                        }
                    }

                    index = mDeviceId.IndexOf("PID_");
                    if (index > 0)
                    {
                        try
                        {
                            ProductId = System.Convert.ToInt32(mDeviceId.Substring(index + 4, 4), 16);
                        }
                        catch (Exception)
                        {
                            ProductId = 0;
                        }

                        // The serial is whatever follows the first backslash after the product
                        // tag, and it is only looked for when that tag was found.
                        index = mDeviceId.IndexOf('\\', index);
                        if (index > 0)
                        {
                            try
                            {
                                SerialNumber = mDeviceId.Substring(index + 1);
                            }
                            catch (Exception)
                            {
                                SerialNumber = "";
                            }
                        }    
                    }
                }
            } 
        }

        /// <summary>
        /// Starts with an empty serial so HasSerialNumber is false until a device ID supplies one.
        /// </summary>
        public BasicUsbDevice()
        {
            SerialNumber = "";
        }
    }
}
