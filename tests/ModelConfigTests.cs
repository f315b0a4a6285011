/*
 * Tests the printer model configuration layer. ModelFactory turns a model name into its config
 * class, ModelConfig supports equality and a JSON round trip, and ConfigManager answers feature
 * and firmware-version checks. HeaderWriterTests cover the writers that turn one model into C++
 * headers. Each of those tests gets a fresh temporary folder, writes one header and reads the text
 * back. It then checks the include guards, defines, declarations and their order.
 */
using System;
using System.IO;
using System.Runtime.Serialization.Json;
using System.Text;
using ModelConfigElements;
using Xunit;

namespace Tests
{
    public class ModelConfigTests
    {
        [Fact]
        public void FactoryMapsHyphenatedNamesToTheirClasses()
        {
            // A hyphen in the requested name maps to an underscore in the class name, so "C1-30"
            // yields C1_30ModelConfig and "i5300-300" yields i5300_300ModelConfig.
            ModelConfig c130 = ModelFactory.GetModel("C1-30");
            Assert.IsType<C1_30ModelConfig>(c130);
            Assert.Equal(1250, c130.DEFAULT_MAX_WIDTH);
            Assert.Equal(9100, c130.DEFAULT_PRINTER_PDL_PORT);
            Assert.Equal(128, c130.DEFAULT_MAX_JOB_NAME_LENGTH);

            ModelConfig i5300 = ModelFactory.GetModel("i5300-300");
            Assert.IsType<i5300_300ModelConfig>(i5300);
            // Orientation is held as the int value of the PrtOrientationSet member, not as the
            // enum itself.
            Assert.Equal((int)PrtOrientationSet.Orientation270, i5300.NATIVE_LANDSCAPE_ORIENTATION);
            Assert.Equal("i5300-300", i5300.USB_Model);

            // ThrowsAny is used rather than Throws, so an ArgumentException subclass for the
            // unknown name also passes.
            Assert.ThrowsAny<ArgumentException>(() => ModelFactory.GetModel("X9999"));
            Assert.Equal(12000, ModelFactory.GetModel("i4311").DEFAULT_MAX_PRINT_SPEED);
        }

        [Fact]
        public void EqualsComparesUnsetValuesToo()
        {
            // Nulling DRIVER_VERSION on one instance makes the two differ, and nulling it on the
            // other restores equality, so Equals compares null members rather than skipping them.
            ModelConfig first = new M611ModelConfig(), second = new M611ModelConfig();
            first.DRIVER_VERSION = null;
            Assert.False(first.Equals(second));
            second.DRIVER_VERSION = null;
            Assert.True(first.Equals(second));
        }

        [Fact]
        public void HumanFriendlyJsonReadsBackWithDefaultsAndOverrides()
        {
            string path = Path.GetTempFileName();
            string error;
            // The writer's error text becomes the assertion message, so a failed write shows its
            // cause.
            Assert.True(HumanFriendlyWriter.WriteToFile(new M611ModelConfig(), path, out error), error);
            string json = File.ReadAllText(path);
            File.Delete(path);

            // A member missing from the file, one the model does not override, and one it does.
            json = json.Replace("\"DEFAULT_PRINTER_PDL_PORT\":9100,", "")
                       .Replace("\"DEFAULT_MAX_COPIES\":999", "\"DEFAULT_MAX_COPIES\":5")
                       .Replace("\"DRIVER_VERSION\":\"2\"", "\"DRIVER_VERSION\":\"7\"");
            // The Replace calls only match compact JSON with no space after colons and a comma
            // after the port. If the writer's format changes, the text is left as written and the
            // assertions below see unedited values.
            var serializer = new DataContractJsonSerializer(typeof(M611ModelConfig));
            var read = (M611ModelConfig)serializer.ReadObject(new MemoryStream(Encoding.UTF8.GetBytes(json)));

            // The dropped port still reads as 9100, so a missing member takes the model's default.
            // The copy count takes the file's 5. DRIVER_VERSION stays "2" although the file says
            // "7", so the model's own value wins there.
            Assert.Equal(9100, read.DEFAULT_PRINTER_PDL_PORT);
            Assert.Equal(5, read.DEFAULT_MAX_COPIES);
            Assert.Equal("2", read.DRIVER_VERSION);
            Assert.Equal("m611", read.USB_Model);
        }

        [Fact]
        public void DoesSupportCountsOnlyPositiveInts()
        {
            // For i4311, CanDuplex holds a positive int and counts as supported, while HasColor
            // does not. ModelName is not an int, and an unknown key is not present; both answer
            // false.
            var manager = new ConfigManager(new i4311ModelConfig());
            Assert.True(manager.DoesSupport(ModelConfig.KeyCanDuplex));
            Assert.False(manager.DoesSupport(ModelConfig.KeyHasColor));
            Assert.False(manager.DoesSupport(ModelConfig.KeyModelName));
            Assert.False(manager.DoesSupport("FEATURE_UNKNOWN"));
        }

        /// <summary>
        /// Versions compare part by part as numbers, so 1.10.0 beats 1.9.5 although it sorts lower
        /// as text, and equal versions pass. Under CheckVersion, an unparsable printer version or
        /// an empty required version gives false. FullSupport passes with an empty printer version,
        /// and NoSupport fails even though 9.0 exceeds 1.0.
        /// </summary>
        [Theory]
        [InlineData(ModelConfig.ENUM_FIRMWARE_FEATURE_SUPPORT.NoSupport, "9.0", "1.0", false)]
        [InlineData(ModelConfig.ENUM_FIRMWARE_FEATURE_SUPPORT.FullSupport, "", "1.0", true)]
        [InlineData(ModelConfig.ENUM_FIRMWARE_FEATURE_SUPPORT.CheckVersion, "1.1.830599", "1.1.830600", false)]
        [InlineData(ModelConfig.ENUM_FIRMWARE_FEATURE_SUPPORT.CheckVersion, "1.1.830600", "1.1.830600", true)]
        [InlineData(ModelConfig.ENUM_FIRMWARE_FEATURE_SUPPORT.CheckVersion, "1.10.0", "1.9.5", true)]
        [InlineData(ModelConfig.ENUM_FIRMWARE_FEATURE_SUPPORT.CheckVersion, "unknown", "1.0", false)]
        [InlineData(ModelConfig.ENUM_FIRMWARE_FEATURE_SUPPORT.CheckVersion, "2.0", "", false)]
        public void FirmwareSupportFollowsTheSupportValueAndVersions(ModelConfig.ENUM_FIRMWARE_FEATURE_SUPPORT support, string printer, string required, bool expected)
        {
            Assert.Equal(expected, ConfigManager.DoesFirmwareSupportFeature(support, printer, required));
        }
    }

    public class HeaderWriterTests : IDisposable
    {
        /// <summary>
        /// Each test gets its own folder, which the constructor creates and Dispose deletes
        /// recursively.
        /// </summary>
        private readonly string folder = Path.Combine(Path.GetTempPath(), "headers-" + Guid.NewGuid());
        /// <summary>
        /// One i5300_300 model feeds every writer, so all headers here share its values, such as
        /// the model string i5300-300.
        /// </summary>
        private readonly ModelConfig model = new i5300_300ModelConfig();

        public HeaderWriterTests()
        {
            Directory.CreateDirectory(folder);
        }

        public void Dispose()
        {
            Directory.Delete(folder, true);
        }

        private string Write(HeaderWriter writer, string name)
        {
            string error;
            // The writer is given the full target path and the test reads back only that file. The
            // writer's error becomes the assertion message.
            Assert.True(writer.WriteNecessaryFiles(model, Path.Combine(folder, name), out error), error);
            return File.ReadAllText(Path.Combine(folder, name));
        }

        [Fact]
        public void ModelDefaultsHeaderDefinesEachProperty()
        {
            string error;
            string path = Path.Combine(folder, "ModelDefaults.h");
            // Lines end with \n alone, so the expected strings use \n rather than
            // Environment.NewLine.
            Assert.True(HeaderWriter.WriteToFile(model, path, out error), error);
            string text = File.ReadAllText(path);
            Assert.StartsWith("#ifndef MODELDEFAULTS\n#define MODELDEFAULTS\n", text);
            Assert.Contains("enum class ENUM_PCL_ID {\n\tVGL = 1,", text);
            Assert.Contains("#define DEFAULT_PRINTER_MODEL \"i5300-300\"\n", text);
            Assert.Contains("#define NATIVE_LANDSCAPE_ORIENTATION 3\n", text);
            Assert.EndsWith("#endif // MODELDEFAULTS\n", text);
        }

        [Fact]
        public void BuildtimeDefaultsHoldValuesAndEnumTables()
        {
            string text = Write(new BuildtimePrinterDefaultsHeaderWriter(), "PrinterDefaults.h");
            Assert.StartsWith("#ifndef PRINTER_DEFAULTS_H_\n#define PRINTER_DEFAULTS_H_\n", text);
            // The map include must appear before the first enum table, and the last Strings table
            // must end before the COMPILED_MODEL define. Comparing IndexOf positions checks that
            // order.
            Assert.True(text.IndexOf("#include <map>") < text.IndexOf("enum class ENUM_SUBSTRATE_MODE {"));
            Assert.Contains("{ ENUM_SUBSTRATE_MODE::Smart, \"Smart\" }", text);
            Assert.True(text.LastIndexOf("Strings = {") < text.IndexOf("#define COMPILED_MODEL"));
            Assert.Contains("#define USB_Model \"i5300-300\"\n", text);
            Assert.Contains("#define FEATURE_CUT_AFTER_SET 1\n", text);
            Assert.EndsWith("#endif // PRINTER_DEFAULTS_H_\n", text);
        }

        [Fact]
        public void RuntimeDefaultsReadTheWrappersGetters()
        {
            string text = Write(new RuntimePrinterDefaultsHeaderWriter(), "PrinterDefaults.h");
            Assert.Contains("#include \"PrinterConfigWrapper.h\"\n", text);
            // In the runtime header, each define calls a getter on globalConfig from
            // PrinterConfigWrapper.h instead of holding a literal.
            Assert.Contains("#define DEFAULT_PRINTER_MODEL (globalConfig.GetDefaultPrinterModel())\n", text);
            Assert.Contains("#define USB_Model (globalConfig.GetUsbModel())\n", text);
        }

        [Fact]
        public void ModelHeaderDeclaresItsMembers()
        {
            string text = Write(new PrinterSpecificHeaderWriter(), "i5300_300Config.h");
            // The guard is the class name in upper case followed by _CONFIG_H_. Members become
            // PascalCase constants, so DEFAULT_PRINTER_MODEL becomes DefaultPrinterModel and
            // FEATURE_CUT_AFTER_SET becomes FeatureCutAfterSet.
            Assert.Contains("#ifndef I5300_300_CONFIG_H_\n#define I5300_300_CONFIG_H_\n", text);
            Assert.Contains("class i5300_300Config\n{\npublic:\n", text);
            Assert.Contains("    static constexpr const char* const DefaultPrinterModel = \"i5300-300\";\n", text);
            Assert.Contains("    static constexpr int32_t FeatureCutAfterSet = 1;\n", text);
            Assert.EndsWith("#endif // I5300_300_CONFIG_H_\n", text);
        }

        [Fact]
        public void WrapperListsTheModelsAndForwardsGetters()
        {
            string text = Write(new PrinterConfigWrapperHeaderWriter(), "PrinterConfigWrapper.h");
            Assert.Contains("#include \"i5300_300Config.h\"\n", text);
            // DefaultConfig is the variant's first alternative and is what the default constructor
            // stores. Getters such as GetUsbModel return the same-named member through c.
            Assert.Contains("using PrinterConfigVariant = std::variant<DefaultConfig, i3300Config,", text);
            Assert.Contains("PrinterConfigWrapper() : config(DefaultConfig{}) {}", text);
            Assert.Contains("    inline const char* const GetUsbModel() const\n", text);
            Assert.Contains("                return c.UsbModel;\n", text);
            Assert.Contains("    inline int GetFeatureCutAfterSet() const\n", text);
            Assert.EndsWith("#endif // PRINTER_CONFIG_WRAPPER_H_\n", text);
        }
    }
}
