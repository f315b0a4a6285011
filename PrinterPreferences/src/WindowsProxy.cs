using System;
using System.Linq;
using Microsoft.Win32;

namespace PrinterPreferences
{
    /// <summary>
    /// wrapper class for interactions with windows
    /// </summary>
    public static class WindowsProxy
    {
        /// <summary>
        /// attempts to find whether a piece of softare has been installed by
        /// querying the apps list in the Window Registry in two keys
        /// </summary>
        /// <param name="softwareName">the nameof the program</param>
        /// <param name="InstallLocation">the path into the application folder</param>
        /// <returns></returns>
        public static bool IsSoftwareInstalled(string softwareName,
            out string InstallLocation)
        {
            InstallLocation = string.Empty;
            // Stays empty when no entry matches.
            string uninstallKeyPath =
                @"SOFTWARE\Microsoft\Windows\CurrentVersion\Uninstall";
            // The native Uninstall key is searched first and the Wow6432Node key, which holds
            // 32-bit entries, second. The first match in either wins.
            var key = Registry.LocalMachine.OpenSubKey(uninstallKeyPath);
            string dispName;
            if (key != null)
            {
                foreach (RegistryKey regKey in key.GetSubKeyNames().Select(keyName => key.OpenSubKey(keyName)))
                {
                    dispName = regKey.GetValue("DisplayName") as string;
                    // This is a case-sensitive substring test, so any DisplayName containing
                    // softwareName counts. Entries without a DisplayName are skipped.
                    if (dispName != null && dispName.Contains(softwareName))
                    {
                        // This can be null when the matching entry has no InstallLocation value,
                        // even though the method returns true.
                        InstallLocation = regKey.GetValue("InstallLocation") as string;
                        regKey.Close();
                        key.Close();
                        return true;
                    }
                    regKey.Close();
                }
                key.Close();
            }
            uninstallKeyPath =
                @"SOFTWARE\Wow6432Node\Microsoft\Windows\CurrentVersion\Uninstall";
            key = Registry.LocalMachine.OpenSubKey(uninstallKeyPath);
            if(key != null)
            {
                foreach (RegistryKey regKey in key.GetSubKeyNames().Select(keyName => key.OpenSubKey(keyName)))
                {
                    dispName = regKey.GetValue("DisplayName") as string;
                    if (dispName != null && dispName.Contains(softwareName))
                    {
                        InstallLocation = regKey.GetValue("InstallLocation") as string;
                        regKey.Close();
                        key.Close();
                        return true;
                    }
                    regKey.Close();
                }
                key.Close();
            }
            return false;
        }
    }
}
