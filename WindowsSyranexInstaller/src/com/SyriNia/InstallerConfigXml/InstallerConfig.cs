/*
 * Loads an XML installer configuration and keeps two positions in it: the Config element under the
 * root Wizard element, and whichever driver element under Config/Drivers is currently selected.
 * ReadConfigFile must run first. GetDriverOptions lists the driver element names,
 * SelectDriverConfig picks one of them, and the two string getters return child element text from
 * either the Config level or the selected driver. When exactly one driver is listed, loading
 * selects it automatically. The two other classes hold only string constants.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml.Linq;
using WindowsSyranexInstaller.src.com.SyriNia.Logging;

namespace WindowsSyranexInstaller.src.com.SyriNia.InstallerConfigXml
{
    /// <summary>
    /// The constants come in sets of a package cache folder, an installer file name and a version
    /// string. The Bpu1_2 cache folder path ends with the same text as Bpu1_2Version, so the two
    /// must be changed together.
    /// </summary>
    public class InstallerSpecialIssueStrings
    {
        public const string BpuRc6CacheFolder = "C:\\ProgramData\\Package Cache\\{6c57ff0c-c7d8-4a9b-bff5-d8a67a505a17}";
        public const string BpuRc6InstallerName = "J7300 Driver Installer.exe";
        public const string BpuRc6Version = "1.0.0.514";

        public const string J7300_1_2CachFolder = "C:\\ProgramData\\Package Cache\\{267bff8c-14ae-4d24-81f3-0022956df431}";
        public const string J7300_1_2InstallerName = "J7300 Driver Installer.exe";
        public const string J7300_1_2Version = "5.3.2.103";

        public const string Bpu1_2CacheFolder = "C:\\ProgramData\\Package Cache\\{2FB9C6D6-AAA0-45B2-B2F0-56ABFCEA5180}v2.2.0.503";
        public const string Bpu1_2InstallerName = "SyranexPrintUtility.msi";
        public const string Bpu1_2Version = "2.2.0.503";

        /// <summary>
        /// These are single path segments, except the subdirectory, which is a relative path of two
        /// segments joined by a backslash.
        /// </summary>
        public const string Bpu1_2StartMenuShortcutProgramsFolder = "Programs";
        public const string Bpu1_2StartMenuShortcutSyriNiaFolder = "Syranex Corp";
        public const string Bpu1_2StartMenuShortcutSyranexPrintUtilityFolder = "Syranex Print Utility";
        public const string Bpu1_2StartMenuShortcutName = "Syranex Print Utility.lnk";
        public const string Bpu1_2ProgramsFilesSubDirectory = "Syranex Corp\\Syranex Print Utility";
        public const string Bpu1_2ProgramName = "Syranex Print Utility.exe";
    }

    /// <summary>
    /// Element lookups by XName match names exactly, including case, so these values must be
    /// spelled exactly as the element names in the config file.
    /// </summary>
    public class InstallerXmlStrings
    {
        public const string InfFileName = "InfFile";
        public const string DriverDir = "DriverDir";
        public const string ModelName = "ModelName";
        public const string RequiresWinUSB = "RequiresWinUSB";
        public const string SyranexWinUsbInfFile = "SyranexWinUSBInfFile";
        public const string VID = "VID";
        public const string PID = "PID";
        public const string IsCompositeDevice = "IsCompositeDevice";
        public const string NumInterfaces = "NumInterfaces";
        public const string PrinterHasUSB = "PrinterHasUSB";
        public const string PrinterHasWiFi = "PrinterHasWiFi";
        public const string InputType = "InputType";
        public const string BonjourName = "BonjourName";
        public const string LangMonitorDllName = "LangMonitorDllName";
        public const string LegacyLangMonitorDllName = "LegacyLangMonitorDllName";
        public const string LegacyDriverName = "LegacyDriverName";
        public const string InstallerTitle = "InstallerTitle";
    }

    /// <summary>
    /// This class is the container for installer configuration values that
    /// are parsed from the InstallerConfig.xml file.
    /// </summary>
    public class InstallerConfig
    {
        /// <summary>
        /// This stays null until a read finds Wizard/Config; every getter then returns null or an
        /// empty list.
        /// </summary>
        private XElement mConfigNode = null;
        /// <summary>
        /// This stays null until SelectDriverConfig finds a matching driver element, and the driver
        /// getter returns null until then.
        /// </summary>
        private XElement mDriverNode = null;

        /// <summary>
        /// This method will read the InstallerConfig.xml file into
        /// an XElement for use in supplying configuration properties
        /// for the particular driver being installed.
        /// </summary>
        /// <param name="configPath">Full path of config file to be read.</param>
        /// <returns>True on success, false on failure</returns>
        public bool ReadConfigFile(string configPath, ILogger logger)
        {
            bool configFileLoaded = false;

            // A missing file is logged and false is returned without changing either field.
            if (File.Exists (configPath)) {
                try {
                    // A malformed file throws here and is handled by the catch below, which
                    // returns false.
                    XDocument xmlDoc = XDocument.Load(configPath);

                    //Find 'Wizard' node
                    XElement wizardNode = xmlDoc.Element("Wizard");
                    // If the root is not named Wizard, mConfigNode keeps whatever value it had
                    // before this call.
                    if (wizardNode != null)
                    {
                        //Find 'Config' node
                        mConfigNode = wizardNode.Element("Config");
                    }

                    // Special logic.  If only 1 driver is specified, go ahead and select it.
                    IEnumerable<string> driverList = GetDriverOptions();
                    // For example, Drivers containing only <ModelA/> selects ModelA. With two or
                    // more children, the caller has to call SelectDriverConfig itself.
                    if (driverList.Count() == 1) {
                        SelectDriverConfig(driverList.First());
                    }

                    // True is returned even when Wizard or Config is absent; in that case
                    // GetDriverOptions simply yields an empty list.
                    configFileLoaded = true;
                }
                catch (Exception e)
                {
                    logger.Log(LogLevel.ERROR, "Exception caught while loading Config!: " + e.Message);
                }
            } else {
                logger.Log(LogLevel.ERROR, String.Format("Config not found at {0}!", configPath));
            }

            return configFileLoaded;
        }

        /// <summary>
        /// This method will return all the possible Driver configurations
        /// supported by the installer based on InstallerConfig.xml.
        /// </summary>
        /// <returns>The driver options.</returns>
        public IEnumerable<string> GetDriverOptions()
        {
            // A new list is built on every call and is empty when Config or Drivers is missing.
            List<string> driverList = new List<string>();

            if (mConfigNode != null)
            {
                XElement driversNode = mConfigNode.Element("Drivers");

                if (driversNode != null)
                {
                    //Find 'Printer' nodes
                    foreach (XElement printerNode in driversNode.Elements())
                    {
                        // The element name itself is used as the driver identifier. Duplicate
                        // names are listed twice, but selecting that name always finds the first
                        // element.
                        driverList.Add(printerNode.Name.LocalName);
                    }
                }
            }

            return driverList;
        }

        /// <summary>
        /// This method will return the configuration parameter specified
        /// by keyName.
        /// </summary>
        /// <param name="keyName">Key name of desired configuration value</param>
        /// <returns>A string value of the requested configuration value.  Null if config value is not found.</returns>
        public string GetDriverConfigStringValue(string keyName)
        {
            string configValue = null;

            if (keyName != null)
            {
                if (mDriverNode != null)
                {
                    // Only direct children of the selected driver element are searched, not deeper
                    // descendants.
                    XElement configElement = mDriverNode.Element(keyName);
                    if (configElement != null)
                    {
                        // Value joins all descendant text, so an empty element gives "" rather
                        // than null. This lets a caller tell a missing key apart from an empty
                        // one.
                        return configElement.Value;
                    }
                }
            }

            return configValue;
        }

        /// <summary>
        /// Works the same way as the driver lookup, but reads keys placed directly under Config, so
        /// it works before any driver is selected.
        /// </summary>
        public string GetInstallerConfigStringValue(string keyName)
        {
            string configValue = null;

            if (keyName != null)
            {
                if (mConfigNode != null)
                {
                    XElement configElement = mConfigNode.Element(keyName);
                    if (configElement != null)
                    {
                        return configElement.Value;
                    }
                }
            }

            return configValue;
        }

        public void SelectDriverConfig(string driverName)
        {
            if (mConfigNode != null)
            {
                XElement driversNode = mConfigNode.Element("Drivers");

                // An unknown name, or a missing Drivers element, leaves the previous selection
                // unchanged. Nothing is returned, so callers can confirm the result through
                // GetSelectedDriver.
                if ((driversNode != null) && (driversNode.Element(driverName) != null))
                {
                    mDriverNode = driversNode.Element(driverName);
                }
            }
        }

        public string GetSelectedDriver()
        {
            if (mDriverNode != null)
            {
                // This returns the same string that was passed to SelectDriverConfig, or the
                // single name chosen during loading.
                return mDriverNode.Name.LocalName;
            }

            return null;
        }
    }
}
