/*
 * Answers questions about the machine an installer runs on: folder locations, process and OS
 * bitness, whether registry keys exist, and which versions of related products are installed. Two
 * version lookups go through the Windows Installer database: an upgrade code is resolved to its
 * first related product code, then a named property of that product is read. The J7300 lookup
 * instead walks the 32-bit Uninstall registry entries for a bundle with a matching upgrade code,
 * logging each step. Lookups return null rather than throwing when nothing is found.
 */
using System;
using System.Collections.Generic;
using WindowsSyranexInstaller.src.com.SyriNia.Logging;
using Microsoft.Win32;

using System.Text;

namespace WindowsServices
{
	/// <summary>
	/// Only these five members are reachable through the interface; the version and install-path
	/// lookups exist only on EnvironmentManager.
	/// </summary>
	public interface IEnvironmentManager
	{
		string ProgramFilesPath { get; }
		string ProgramFilesX86Path { get; }
		bool Is64BitProcess { get; }
		bool Is64BitOperatingSystem { get; }
		bool IsBonjourInstalled { get; }
	}

	/// <summary>
	/// P/Invoke entry points into msi.dll; both return 0 on success and write their string result
	/// into a StringBuilder sized by the caller.
	/// </summary>
	public static class MSI
    {
		[System.Runtime.InteropServices.DllImport("msi.dll", SetLastError = true, CharSet = System.Runtime.InteropServices.CharSet.Auto)]
		internal static extern UInt32 MsiEnumRelatedProducts(string strUpgradeCode, Int32 reserved, Int32 iIndex, System.Text.StringBuilder sbProductCode);

        /// <summary>
        /// len goes in as the buffer capacity in characters and holds the value's length on return.
        /// </summary>
        [System.Runtime.InteropServices.DllImport("msi.dll", CharSet = System.Runtime.InteropServices.CharSet.Unicode)]
        internal static extern Int32 MsiGetProductInfo(string product, string property, [System.Runtime.InteropServices.Out] System.Text.StringBuilder valueBuf, ref Int32 len);
    }

    public class EnvironmentManager : IEnvironmentManager
	{
		private const string BonjourKey = @"SOFTWARE\Apple Inc.\Bonjour";
        /// <summary>
        /// Upgrade codes identify a product family in the Windows Installer database and are passed
        /// to GetMsiValue.
        /// </summary>
        private const string SyranexPrintUtilityUpgradeCode = "{E939FEA0-92A5-47C2-81A7-96E3A110FB71}";
        private const string SyranexCommunicationServiceUpgradeCode = "{48075ebf-66fd-464e-9f87-340e217a69b4}";
        /// <summary>
        /// Matched as an exact, case-sensitive string against a bundle's BundleUpgradeCode registry
        /// value, so braces and letter case must agree.
        /// </summary>
        private const string J7300DriverUpgradeCode = "{6545D604-C00B-41A3-85CF-6A2D37214F79}";

        /// <summary>
        /// Used only by GetInstalledJ7300DriverVersion; the constructor stores it without a null
        /// check.
        /// </summary>
        private ILogger logger;

        public EnvironmentManager(ILogger logger)
		{
           this.logger = logger;
        }

		public string ProgramFilesPath
		{
			get { return Environment.GetFolderPath(Environment.SpecialFolder.ProgramFiles); }
		}

		public string ProgramFilesX86Path
		{
			get { return Environment.GetFolderPath(Environment.SpecialFolder.ProgramFilesX86); }
		}

		public bool Is64BitProcess
		{
			// A pointer size of 8 bytes means a 64-bit process, so a 32-bit process on 64-bit
			// Windows gets false here and true from Is64BitOperatingSystem.
			get { return IntPtr.Size == 8; }
		}

		public bool Is64BitOperatingSystem
		{
			get { return Environment.Is64BitOperatingSystem; }
		}

        public bool IsBonjourInstalled
		{
			// The 64-bit registry view keeps a 32-bit process from being redirected to the
			// WOW6432Node copy of the key.
			get { return AnyLocalMachineKeyExists(RegistryView.Registry64, new string[] { BonjourKey }); }
		}

		/// <summary>
		/// Opens each named key under HKEY_LOCAL_MACHINE in the given view and returns true if at
		/// least one opens; every name is tried even after a hit, and an empty list gives false.
		/// </summary>
		private bool AnyLocalMachineKeyExists(RegistryView registryView, IEnumerable<string> keyNames)
		{
			RegistryKey registry = RegistryKey.OpenBaseKey(RegistryHive.LocalMachine, registryView);

			bool returnValue = false;

			foreach (string keyName in keyNames)
			{
				using (RegistryKey key = registry.OpenSubKey(keyName))
				{
					if (key != null)
					{
						key.Close();
                        returnValue = true;
					}
				}
			}

			return returnValue;
		}

        /// <summary>
        /// Finds the first product registered under upgradeCode and returns its varName property,
        /// or null when no related product is found; for example varName "VersionString" yields the
        /// product's version text.
        /// </summary>
        private string GetMsiValue(string varName, string upgradeCode)
        {
            //try to reference the first associated product in the MSI database
            StringBuilder productGUID = new StringBuilder(39);
            // Index 0 asks for the first related product only; 39 characters hold a braced
            // product-code GUID plus its terminator.
            bool productCopied = (MSI.MsiEnumRelatedProducts(upgradeCode, 0, 0, productGUID) == 0u);

            if (productCopied)
            {
                // use it to get the association information
                Int32 length = 512;
                StringBuilder installLocation = new StringBuilder(length);
                MSI.MsiGetProductInfo(productGUID.ToString(), varName, installLocation,ref length);

                return installLocation.ToString();
            }
            return null;
        }

        public Version GetInstalledSyranexPrintUtilityVersion()
        {
            String versionStr = GetMsiValue("VersionString", SyranexPrintUtilityUpgradeCode);

            Version ver;

            if (!Version.TryParse(versionStr, out ver))
            {
                return null;
            }

            return ver;
        }

        public Version GetInstalledSyranexCommunicationServiceVersion()
        {
            String versionStr = GetMsiValue("VersionString", SyranexCommunicationServiceUpgradeCode);

            Version ver;

            if (!Version.TryParse(versionStr, out ver))
            {
                return null;
            }

            return ver;
        }

        /// <summary>
        /// Returns the BundleVersion of the first Uninstall entry whose first BundleUpgradeCode
        /// item equals J7300DriverUpgradeCode, or null when none matches, the version doesn't
        /// parse, or any registry access throws.
        /// </summary>
        public Version GetInstalledJ7300DriverVersion()
        {
            logger.Log(LogLevel.Debug, "Attempting to open Uninstall Subkey...");
            try
            {
                using (RegistryKey uninstallKey = Microsoft.Win32.Registry.LocalMachine.OpenSubKey(@"SOFTWARE\WOW6432Node\Microsoft\Windows\CurrentVersion\Uninstall"))
                {
                    String[] subKeyNames = uninstallKey.GetSubKeyNames();
                    foreach (String subKeyName in subKeyNames)
                    {
                        logger.Log(LogLevel.Debug, "Subkey: " + subKeyName);

                        using (RegistryKey bundleInstallKey = uninstallKey.OpenSubKey(subKeyName))
                        {
                            object upgradeCodePrelim = bundleInstallKey.GetValue("BundleUpgradeCode", "notFound");
                            // The "notFound" default is a plain string, so a missing value fails
                            // this cast just like any value that isn't a multi-string; both are
                            // skipped.
                            String[] upgradeCode = upgradeCodePrelim as String[];
                            
                            if (upgradeCode == null)
                            {
                                continue;
                            }

                            if (upgradeCode.Length == 0)
                            {
                                continue;
                            }

                            logger.Log(LogLevel.Debug, "In GetInstalledJ7300DriverVersion: upgradeCode: " + upgradeCode[0]);

                            // Only the first item of the multi-string is compared, with ordinal,
                            // case-sensitive equality.
                            if (upgradeCode[0] == J7300DriverUpgradeCode)
                            {
                                logger.Log(LogLevel.Debug, "Detected J7300 install");
                                
                                // A missing value comes back as "notFound" and a non-string value
                                // casts to null; both skip to the next entry.
                                String bundleVersion = bundleInstallKey.GetValue("BundleVersion", "notFound") as String;

                                if (bundleVersion == null)
                                {
                                    continue;
                                }

                                const string NOT_FOUND = "notFound";

                                if (bundleVersion == NOT_FOUND)
                                {
                                    continue;
                                }

                                logger.Log(LogLevel.Debug, "BundleVersion Found! bundleVersion: " + bundleVersion);

                                Version J7300Ver; 
                                // Unparseable text leaves J7300Ver null, and that null is returned
                                // at once, so later entries are not examined.
                                Version.TryParse(bundleVersion, out J7300Ver);
                                return J7300Ver;
                            }
                        }
                    }
                }
            }
            catch (Exception exc)
            {
                // Every exception inside the scan is logged at Debug level only, and the method
                // falls through to return null.
                logger.Log(LogLevel.Debug, "Exception Caught: " + exc.Message);
            }
            return null;
        }

		/// <summary>
		/// Returns the product's InstallLocation property text, or null when nothing is registered
		/// under the upgrade code.
		/// </summary>
		public string SyranexPrintUtilityInstallPath()
		{
			return GetMsiValue("InstallLocation", SyranexPrintUtilityUpgradeCode);
        }


	}
}
