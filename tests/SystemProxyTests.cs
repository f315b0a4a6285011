/*
 * Tests the environment checks that read the local machine registry, and the parsing of a USB
 * device id. Each registry test first clears the keys it uses. It then writes only the entries it
 * needs, checks the manager's answer and deletes the keys again.
 */
using System;
using com.Microsoft.Windows.Common;
using Microsoft.Win32;
using WindowsServices;
using Xunit;

namespace Tests
{
    /// <summary>
    /// Reads the registry, which under Mono is the folder MONO_REGISTRY_PATH names.
    /// </summary>
    public class EnvironmentManagerTests
    {
        private const string UninstallKey = @"SOFTWARE\WOW6432Node\Microsoft\Windows\CurrentVersion\Uninstall\";
        private const string J7300UpgradeCode = "{6545D604-C00B-41A3-85CF-6A2D37214F79}";

        [Fact]
        public void J7300VersionComesFromTheEntryWithItsUpgradeCode()
        {
            var manager = new EnvironmentManager(new ListLogger());
            // The false argument keeps DeleteSubKeyTree from throwing when the key is absent, so
            // the test works from any starting state.
            Registry.LocalMachine.DeleteSubKeyTree(UninstallKey, false);
            using (RegistryKey other = Registry.LocalMachine.CreateSubKey(UninstallKey + "Other"))
            {
                // This entry has a different upgrade code, so it is ignored despite having a
                // version, and the result stays null.
                other.SetValue("BundleUpgradeCode", new[] { "{00000000-0000-0000-0000-000000000000}" }, RegistryValueKind.MultiString);
                other.SetValue("BundleVersion", "9.9.9.9");
            }
            Assert.Null(manager.GetInstalledJ7300DriverVersion());

            using (RegistryKey j7300 = Registry.LocalMachine.CreateSubKey(UninstallKey + "J7300"))
            {
                j7300.SetValue("BundleUpgradeCode", new[] { J7300UpgradeCode }, RegistryValueKind.MultiString);
                // The entry is matched by its BundleUpgradeCode multi-string value, and its
                // BundleVersion string is parsed into a four-part Version.
                j7300.SetValue("BundleVersion", "5.3.2.103");
            }
            Assert.Equal(new Version(5, 3, 2, 103), manager.GetInstalledJ7300DriverVersion());
            Registry.LocalMachine.DeleteSubKeyTree(UninstallKey, false);
        }

        [Fact]
        public void BonjourFollowsItsRegistryKey()
        {
            var manager = new EnvironmentManager(new ListLogger());
            Registry.LocalMachine.DeleteSubKeyTree(@"SOFTWARE\Apple Inc.\Bonjour", false);
            // The same manager answers false and then true once the key exists, so the property is
            // read on each access rather than fixed at construction.
            Assert.False(manager.IsBonjourInstalled);
            Registry.LocalMachine.CreateSubKey(@"SOFTWARE\Apple Inc.\Bonjour").Close();
            Assert.True(manager.IsBonjourInstalled);
            Registry.LocalMachine.DeleteSubKeyTree(@"SOFTWARE\Apple Inc.\Bonjour", false);
        }

        [Fact]
        public void UsbDeviceIdGivesVendorProductAndSerial()
        {
            // The VID_ and PID_ parts are read as hex, so 0A5F gives 0x0A5F. The text after the
            // last backslash becomes the serial number.
            var device = new BasicUsbDevice { DeviceId = @"USB\VID_0A5F&PID_0123\SN42" };
            Assert.Equal(0x0A5F, device.VendorId);
            Assert.Equal(0x0123, device.ProductId);
            Assert.Equal("SN42", device.SerialNumber);
            Assert.True(device.HasSerialNumber);
        }
    }
}
