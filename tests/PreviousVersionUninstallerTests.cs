/*
 * Runs the uninstaller program's non-public static Main by reflection, with sh scripts placed
 * first on PATH. The scripts stand in for the programs it launches, so each launch is recorded
 * instead of performed. Every script appends its own name and arguments to one record file, and
 * the tests compare the recorded lines in order. The setup relies on sh and chmod, so it needs a
 * Unix-like host.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Reflection;
using Xunit;

namespace Tests
{
    /// <summary>
    /// Runs PreviousVersionUninstaller's Main with scripts in a temporary folder standing in for
    /// the installers and msiexec; each script appends its name and arguments to one record.
    /// </summary>
    public class PreviousVersionUninstallerTests : IDisposable
    {
        private readonly string folder = Path.Combine(Path.GetTempPath(), "pvu-" + Guid.NewGuid());
        private readonly string record;
        private readonly string oldPath;

        public PreviousVersionUninstallerTests()
        {
            Directory.CreateDirectory(folder);
            record = Path.Combine(folder, "record.txt");
            foreach (string name in new[] { "old.exe", "new.exe", "msiexec" })
            {
                string script = Path.Combine(folder, name);
                // Each call appends "name args". Because basename drops the folder, the expected
                // lines start with the bare file name.
                File.WriteAllText(script, "#!/bin/sh\necho \"$(basename \"$0\") $*\" >> \"" + record + "\"\n");
                Process.Start("chmod", "+x \"" + script + "\"").WaitForExit();
            }
            oldPath = Environment.GetEnvironmentVariable("PATH");
            // The folder goes ahead of the old PATH so that msiexec resolves to the script.
            // Dispose restores the saved value.
            Environment.SetEnvironmentVariable("PATH", folder + Path.PathSeparator + oldPath);
        }

        public void Dispose()
        {
            Environment.SetEnvironmentVariable("PATH", oldPath);
            Directory.Delete(folder, true);
        }

        private string[] Run(string previous)
        {
            MethodInfo main = Assembly.Load("PreviousVersionUninstaller").GetType("PreviousVersionUninstaller.Program")
                .GetMethod("Main", BindingFlags.Static | BindingFlags.NonPublic);
            main.Invoke(null, new object[] { new[] { previous, Path.Combine(folder, "new.exe") } });
            // A run that launches nothing never creates the record, which gives an empty array.
            return File.Exists(record) ? File.ReadAllLines(record) : new string[0];
        }

        [Fact]
        public void ExeIsUninstalledBeforeTheNewInstallerRuns()
        {
            // The order is checked too: the old installer's uninstall must be recorded before the
            // new installer's install.
            Assert.Equal(new[] { "old.exe /uninstall /quiet", "new.exe /install" }, Run(Path.Combine(folder, "old.exe")));
        }

        [Fact]
        public void MsiGoesThroughMsiexec()
        {
            string msi = Path.Combine(folder, "old.msi");
            Assert.Equal(new[] { "msiexec /x " + msi + " /quiet", "new.exe /install" }, Run(msi));
        }

        [Fact]
        public void OtherExtensionRunsNothing()
        {
            // A .zip previous installer leads to no command at all, not even the new installer's
            // install.
            Assert.Empty(Run(Path.Combine(folder, "old.zip")));
        }
    }
}
