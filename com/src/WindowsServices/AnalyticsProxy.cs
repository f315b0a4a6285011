/*
 * Locates this program's folder under the common application-data directory and grants the current
 * Windows account Modify rights on a file.
 */
using System.IO;
using System.Security.AccessControl;
using System.Security.Principal;

namespace WindowsServices
{
     public class AnalyticsProxy
    {
        public static string GuidFileName = "UserGuid.txt";

        public static string GetNextGenProgramDataPath()
        {
            return Path.Combine(System.Environment.GetFolderPath(System.Environment.SpecialFolder.CommonApplicationData), @"SyriNia\NextGen Driver");
        }

        public static void AddUserToFilePermissions(string filePath)
        {
            FileSecurity fileSecurity = File.GetAccessControl(filePath);
            // The rule is appended to the ACL read from the file, so existing entries are kept
            // when the whole object is written back.
            fileSecurity.AddAccessRule(new FileSystemAccessRule(WindowsIdentity.GetCurrent().Name, FileSystemRights.Modify, AccessControlType.Allow));
            File.SetAccessControl(filePath, fileSecurity);
        }
    }
}
