/*
 * Tests the two logging sinks and the XML installer config reader. The file and console loggers
 * are checked for the exact line they write. The config tests write a small Wizard/Config/Drivers
 * document to a temporary file and load it through ReadConfigFile with a logger that keeps every
 * line in memory. They then check which driver entry is selected and what values the config
 * exposes.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using WindowsSyranexInstaller.src.com.SyriNia.InstallerConfigXml;
using WindowsSyranexInstaller.src.com.SyriNia.Logging;
using Xunit;

namespace Tests
{
    /// <summary>Keeps what was logged, for the tests that read a part's log lines.</summary>
    public class ListLogger : ILogger
    {
        /// <summary>
        /// Each entry is the level's name, one space, then the message, so a test can check the
        /// level with a prefix match.
        /// </summary>
        public readonly List<string> Lines = new List<string>();

        public void Log(LogLevel level, string message)
        {
            Lines.Add(level + " " + message);
        }
    }

    public class LoggingTests
    {
        [Fact]
        public void FileLoggerWritesTimestampedLinesAndDropsEmptyMessages()
        {
            var logger = new FileLogger("tests-" + Guid.NewGuid() + ".log");
            logger.Log(LogLevel.Panic, "first");
            logger.Log(LogLevel.Panic, "");
            logger.Log(LogLevel.Panic, null);

            // The file is found through the path the logger reports. It is deleted before any
            // assertion runs, so a failing assertion still leaves no file behind.
            string[] lines = File.ReadAllLines(logger.logFullPath);
            File.Delete(logger.logFullPath);
            // The empty and null messages add no line, so only "first" remains. The pattern
            // expects a bracketed date and a time with three-digit milliseconds, then the
            // bracketed level.
            Assert.Single(lines);
            Assert.Matches(@"^\[\d\d/\d\d/\d{4} \d\d:\d\d:\d\d:\d{3}\]\[Panic\] first$", lines[0]);
        }

        [Fact]
        public void ConsoleLoggerWritesToItsWriter()
        {
            var writer = new StringWriter();
            new ConsoleLogger(writer).Log(LogLevel.Panic, "hello");
            Assert.Equal("[Panic] hello" + Environment.NewLine, writer.ToString());
        }
    }

    public class InstallerConfigTests : IDisposable
    {
        /// <summary>
        /// xUnit builds a new instance for each test, so every test gets its own file name, and
        /// Dispose removes that file.
        /// </summary>
        private readonly string path = Path.Combine(Path.GetTempPath(), "config-" + Guid.NewGuid() + ".xml");
        private readonly ListLogger logger = new ListLogger();

        public void Dispose()
        {
            File.Delete(path);
        }

        private InstallerConfig Load(string drivers)
        {
            // Each child element of Drivers is one driver entry named by its tag, so
            // <M611>…</M611> gives a driver named M611.
            File.WriteAllText(path, "<Wizard><Config><InstallerTitle>T</InstallerTitle><Drivers>" + drivers + "</Drivers></Config></Wizard>");
            var config = new InstallerConfig();
            Assert.True(config.ReadConfigFile(path, logger));
            return config;
        }

        [Fact]
        public void OneDriverIsSelectedOnLoad()
        {
            InstallerConfig config = Load("<M611><ModelName>M611</ModelName></M611>");
            Assert.Equal("M611", config.GetSelectedDriver());
            Assert.Equal("M611", config.GetDriverConfigStringValue("ModelName"));
            Assert.Equal("T", config.GetInstallerConfigStringValue("InstallerTitle"));
        }

        [Fact]
        public void SeveralDriversAreListedAndOneIsSelectedByName()
        {
            InstallerConfig config = Load("<A><VID>1</VID></A><B><VID>2</VID></B>");
            Assert.Equal(new[] { "A", "B" }, config.GetDriverOptions().ToArray());
            // With two entries, nothing is selected until SelectDriverConfig is called.
            Assert.Null(config.GetSelectedDriver());

            config.SelectDriverConfig("B");
            // Selecting an unknown name leaves the earlier choice B in place.
            config.SelectDriverConfig("Unknown");
            Assert.Equal("B", config.GetSelectedDriver());
            Assert.Equal("2", config.GetDriverConfigStringValue("VID"));
        }

        [Fact]
        public void MissingOrMalformedFileFailsAndLogsAnError()
        {
            // The first read finds no file, and the second finds XML cut off before its closing
            // tags. Each returns false and logs one ERROR line, which makes two lines in total.
            Assert.False(new InstallerConfig().ReadConfigFile(path, logger));
            File.WriteAllText(path, "<Wizard><Config>");
            Assert.False(new InstallerConfig().ReadConfigFile(path, logger));

            Assert.Equal(2, logger.Lines.Count);
            Assert.All(logger.Lines, line => Assert.StartsWith(LogLevel.ERROR + " ", line));
        }
    }
}
