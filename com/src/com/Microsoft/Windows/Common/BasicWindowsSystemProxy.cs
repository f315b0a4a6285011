/*
 * Provides the shared Windows system proxy: it finds the assembly directory, checks for
 * administrator rights, and queries WMI for USB hubs, printers and standard TCP/IP printer ports,
 * each query limited to ten seconds. Driver and printer-creation operations are virtual
 * placeholders that return -1 or throw NotSupportedException until a subclass overrides them.
 * Status text collects in mLastError, which GetLastError hands back; the two enums mirror SetupAPI
 * values that subclasses pass to SetupCopyOEMInf.
 */
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using System.Security.Principal;


namespace com.Microsoft.Windows.Common
{
    /// <summary>
    /// Source media kinds passed to SetupCopyOEMInf; only SpostNone is used by the calls here.
    /// </summary>
    public enum OemSourceMediaType
    {
        SpostNone = 0,
        SpostPath,
        SpostUrl,
        SpostMax
    }

    /// <summary>
    /// Copy-style flags combinable with |; SpCopyNewerOrSame is an alias holding the same value as
    /// SpCopyNewer.
    /// </summary>
    [Flags]
        public enum OemCopyStyle
        {
            SpCopyNone = 0x00000000,
            SpCopyDeletesource = 0x00000001,
            SpCopyReplaceonly = 0x00000002,
            SpCopyNewer = 0x00000004,
            SpCopyNewerOrSame = SpCopyNewer,
            SpCopyNooverwrite = 0x00000008,
            SpCopyNodecomp = 0x00000010,
            SpCopyLanguageaware = 0x00000020,
            SpCopySourceAbsolute = 0x00000040,
            SpCopySourcepathAbsolute = 0x00000080,
            SpCopyInUseNeedsReboot = 0x00000100,
            SpCopyForceInUse = 0x00000200,
            SpCopyNoskip = 0x00000400,
            SpFlagCabinetcontinuation = 0x00000800,
            SpCopyForceNooverwrite = 0x00001000,
            SpCopyForceNewer = 0x00002000,
            SpCopyWarnifskip = 0x00004000,
            SpCopyNobrowse = 0x00008000,
            SpCopyNewerOnly = 0x00010000,
            SpCopySourceSisMaster = 0x00020000,
            SpCopyOeminfCatalogOnly = 0x00040000,
            SpCopyReplaceBootFile = 0x00080000,
            SpCopyNoprune = 0x00100000
        }


    public class BasicWindowsSystemProxy : ISystemProxy
    {
        /// <summary>
        /// Status text shared with subclasses: ScanForDevices and CheckIfDriverExists reset it to
        /// "None" and driver overrides overwrite it, so it reflects only the most recent call that
        /// touched it.
        /// </summary>
        protected string mLastError;


        /// <summary>
        /// CodeBase is a file URI whose path is percent-escaped, so it is unescaped (a %20 becomes
        /// a space) before the directory of the assembly holding this code is taken.
        /// </summary>
        public string GetExecutablePath()
        {
            UriBuilder uri = new UriBuilder(System.Reflection.Assembly.GetExecutingAssembly().CodeBase);
            string path = Uri.UnescapeDataString(uri.Path);
            return System.IO.Path.GetDirectoryName(path);
        }

        /// <summary>
        /// Checks the current token's membership in the built-in Administrators role; under UAC a
        /// non-elevated process gets false.
        /// </summary>
        public bool IsAdministrator()
        {
            WindowsPrincipal principal = new WindowsPrincipal(WindowsIdentity.GetCurrent());

            if (principal.IsInRole(WindowsBuiltInRole.Administrator))
            {
                return true;
            }
            else
            {
                return false;
            }
        }

        public string GetLastError()
        {
            return mLastError;
        }

        /// <summary>
        /// Returns -1 until a subclass supplies a real implementation; the same holds for
        /// InstallDriver and CopyInstallDriver.
        /// </summary>
        public virtual Int32 UninstallDriver(string infPath)
        {
            return -1;
        }

        public virtual Int32 InstallDriver(string infPath)
        {
            return -1;
        }

        public virtual Int32 CopyInstallDriver(string infPath)
        {
            return -1;
        }

        /// <summary>
        /// Base version does nothing and reports success.
        /// </summary>
        public virtual bool EnableConsoleOutput()
        {
            return true;
        }

        /// <summary>
        /// Lists USB hubs from WMI as BasicUsbDevice objects; vid &gt; 0 keeps only devices whose
        /// parsed VendorId equals it, so a device without a VID_ tag (VendorId 0) is dropped, while
        /// vid &lt;= 0 keeps all. For example vid 4660 keeps a hub whose ID contains VID_1234.
        /// </summary>
        public IList<IUsbDevice> ScanForDevices(Int32 vid=0)
        {
            List<IUsbDevice> deviceDetails = null;
            System.Management.ManagementObjectCollection manageObjectCollection = null;

            mLastError = "None";

            // try to get hub device informaton
            using (var searcher = new System.Management.ManagementObjectSearcher("Select * From Win32_USBHub"))
            {
                searcher.Options.Timeout = TimeSpan.FromSeconds(10d);
                manageObjectCollection = searcher.Get();
            }
            if (manageObjectCollection != null)
            {
                deviceDetails = new List<IUsbDevice>();
                foreach (System.Management.ManagementBaseObject manageobject in manageObjectCollection)
                {
                    // class BasicUsbDevice : IUsbDevice
                    BasicUsbDevice details = new BasicUsbDevice();
                    details.Name = (string)manageobject.GetPropertyValue("Name");
                    details.DeviceId = (string)manageobject.GetPropertyValue("DeviceId");

                    try
                    {
                        Object obj = manageobject.GetPropertyValue("ClassCode");
                        if (obj != null)
                        {
                            // WMI reports the code as an 8-bit unsigned integer, so it is converted,
                            // not unboxed; a failure is recorded and leaves ClassCode at 0.
                            details.ClassCode = Convert.ToInt32(obj);
                        }
                    }
                    catch (Exception ex)
                    {
                        // Only ClassCode failures reach mLastError, the last one overwriting
                        // earlier ones; a SubclassCode failure below is ignored and leaves
                        // SubClassCode at 0.
                        mLastError = "In ScanForDevices: " + ex.Message;
                    }

                    try
                    {
                        Object obj = manageobject.GetPropertyValue("SubclassCode");
                        if (obj != null)
                        {
                            details.SubClassCode = Convert.ToInt32(obj);
                        }
                    }
                    catch (Exception)
                    {

                    }
                    if (vid > 0)
                    {
                        if (details.VendorId == vid)
                        {
                            deviceDetails.Add(details);
                        }
                    }
                    else
                    {
                        deviceDetails.Add(details);
                    }
                }
                // The list is null only when WMI returned no collection; otherwise it may be
                // empty.
                manageObjectCollection.Dispose();
            }
            return deviceDetails;
        }

        /// <summary>
        /// Returns true when any Win32_Printer's Name equals driverName exactly, via case-sensitive
        /// object.Equals; a printer whose Name is null throws inside the inner try and is skipped,
        /// and an enumeration failure ends the search with the result so far.
        /// </summary>
        public bool CheckIfDriverExists(string driverName)
        {
            System.Management.ManagementObjectCollection manageObjectCollection = null;
            bool foundDriver = false;

            mLastError = "None";

            using (var searcher = new System.Management.ManagementObjectSearcher("Select * From Win32_Printer"))
            {
                searcher.Options.Timeout = TimeSpan.FromSeconds(10d);
                manageObjectCollection = searcher.Get();
            }
            if (manageObjectCollection != null)
            {
                try
                {
                    foreach (System.Management.ManagementBaseObject manageobject in manageObjectCollection)
                    {
                        try 
                        {
                            if (manageobject.GetPropertyValue("Name").Equals(driverName))
                            {
                                foundDriver = true;
                                break;
                            }
                        }
                        catch (Exception)
                        {
                        }
                    }
                }
                catch (Exception)
                {
                    
                }
                manageObjectCollection.Dispose();
            }
            return foundDriver;
        }

        /// <summary>
        /// Collects only ports whose Description is exactly "Standard TCP/IP Port"; unlike the
        /// other two queries this one leaves mLastError unchanged.
        /// </summary>
        public IList<IPortInfo> GetInstalledTCPPorts()
        {
            List<IPortInfo> ports = null;
            System.Management.ManagementObjectCollection manageObjectCollection = null;

            using (var searcher = new System.Management.ManagementObjectSearcher("Select * From Win32_TCPIPPrinterPort"))
            {
                searcher.Options.Timeout = TimeSpan.FromSeconds(10d);
                manageObjectCollection = searcher.Get();
            }
            if (manageObjectCollection != null)
            {
                ports = new List<IPortInfo>();
                foreach (System.Management.ManagementBaseObject manageobject in manageObjectCollection)
                {
                    BasicTCPPortInfo details = new BasicTCPPortInfo();

                    string type = (string)manageobject.GetPropertyValue("Description");

                    if ("Standard TCP/IP Port".Equals(type))
                    {
                        details.PortName = (string)manageobject.GetPropertyValue("Name");
                        details.HostName = (string)manageobject.GetPropertyValue("HostAddress");
                        try
                        {
                            Object obj = manageobject.GetPropertyValue("PortNumber");
                            // Unboxing needs the stored value to be exactly a UInt32; a null or
                            // differently typed PortNumber throws and the port is recorded with
                            // 9100 instead.
                            details.PortNumber = (UInt32)obj;
                        }
                        catch (Exception)
                        {
                            details.PortNumber = 9100;
                        }
                        ports.Add(details);
                    }
                }
                manageObjectCollection.Dispose();
            }
            return ports;
        }


        /// <summary>
        /// Base versions of the printer operations throw NotSupportedException; Win7SystemProxy
        /// overrides all three.
        /// </summary>
        public virtual bool AddTCPIPPrinterPort(string portName, string ipAddress)
        {
            throw new NotSupportedException();
        }

        public virtual bool CreatePrinter(string printerName, string modelName, string portName)
        {
            throw new NotSupportedException();
        }

        public virtual bool FindExistingPrinter(string driverName, string ipAddress)
        {
            throw new NotSupportedException();
        }
    }
}
