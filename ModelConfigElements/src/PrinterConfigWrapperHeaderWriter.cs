/*
 * Generates PrinterConfigWrapper.h, a C++ header that includes one header per printer config
 * class, defines a std::variant over those classes, and wraps that variant in a class whose
 * getters read the active config through std::visit. WriteNecessaryFiles turns any exception into
 * a false result and puts a message in error. WritePrinterConfigWrapperDotH assembles the text in
 * a fixed order: guard, includes, variant, class, footer. The getters come from the given
 * ModelConfig's GetProperties, but the variant types come from the fixed printerConfigs list, so
 * the keys of one model decide which members every listed class must provide.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;

namespace ModelConfigElements
{
    /// <summary>
    /// The order of printerConfigs matters: it is the include order and the order of the variant
    /// alternatives, and its first entry is the default held by the wrapper.
    /// </summary>
    public class PrinterConfigWrapperHeaderWriter : HeaderWriter
    {
        // List of all printer config types to include
        private static readonly string[] printerConfigs =
        {
            "DefaultConfig",
            "i3300Config",
            "S3100Config",
            "i5300_300Config",
            "i5300_600Config",
            "S3700Config",
            "BBP85Config",
            "M410Config",
            "M510Config",
            "M511Config",
            "M610Config",
            "M611Config",
            "M710Config",
            "A5500Config",
            "A6200Config",
            "A6500Config",
        };

        public PrinterConfigWrapperHeaderWriter()
            : base() { }

        public override bool WriteNecessaryFiles(ModelConfig modelConfig, string filePath, out string error)
        {
            error = "";

            try
            {
                // Write PrinterConfigWrapper.h
                if (!WritePrinterConfigWrapperDotH(modelConfig, filePath))
                {
                    return false;
                }
            }
            catch (Exception ex)
            {
                // Any exception from building the text or writing the file ends here, and the
                // message is prefixed with this class and method name.
                error = "Exception in PrinterConfigWrapperHeaderWriter.WriteNecessaryFiles: " + ex.Message;
                return false;
            }

            return true;
        }

        private bool WritePrinterConfigWrapperDotH(ModelConfig modelConfig, string filePath)
        {
            string defGuardUniqueName = "PRINTER_CONFIG_WRAPPER_H_";
            // The same variable is passed by ref to both the opener and GenerateFooterGuards, so
            // the footer receives the name in whatever state GenerateIfDefGuards left it.
            string printerConfigWrapperDotH = GenerateIfDefGuards(ref defGuardUniqueName);

            // Add necessary includes
            printerConfigWrapperDotH += "#include <string>\n";
            printerConfigWrapperDotH += "#include <variant>\n";
            printerConfigWrapperDotH += "\n\n";

            // Include all printer config files
            printerConfigWrapperDotH += "// Include all printer configurations\n";
            printerConfigWrapperDotH += GeneratePrinterConfigIncludes();
            printerConfigWrapperDotH += "\n\n";

            // Define the variant type
            printerConfigWrapperDotH += GenerateVariantTypeDefinition();
            printerConfigWrapperDotH += "\n";

            // Generate the wrapper class
            printerConfigWrapperDotH += GeneratePrinterConfigWrapperClass(modelConfig);

            printerConfigWrapperDotH += GenerateFooterGuards(ref defGuardUniqueName);

            // Write the header to file
            string printerConfigWrapperFilePath = Path.Combine(Path.GetDirectoryName(filePath), "PrinterConfigWrapper.h");
            // The file is written next to filePath as PrinterConfigWrapper.h; only the directory
            // part of filePath is used and its file name is ignored.
            WriteHeaderToFile(ref printerConfigWrapperDotH, ref printerConfigWrapperFilePath);

            return true;
        }

        private string GeneratePrinterConfigIncludes()
        {
            string includes = "";
            foreach (string configType in printerConfigs)
            {
                // Example: "M511Config" yields #include "M511Config.h".
                includes += $"#include \"{configType}.h\"\n";
            }
            return includes;
        }

        private string GenerateVariantTypeDefinition()
        {
            StringBuilder variantDef = new StringBuilder();
            variantDef.AppendLine("// Define our variant type that can hold any printer configuration type");
            variantDef.AppendLine("// Using DefaultConfig for the default state");

            string variantTypes = string.Join(", ", printerConfigs);
            // With the current list this gives std::variant<DefaultConfig, i3300Config, ...,
            // A6500Config>, and because DefaultConfig comes first, a default-constructed variant
            // holds it.
            variantDef.AppendLine($"using PrinterConfigVariant = std::variant<{variantTypes}>;");

            return variantDef.ToString();
        }

        private string GeneratePrinterConfigWrapperClass(ModelConfig modelConfig)
        {
            // Index 0 drives the constructor, Reset and the member initializer, and it is also the
            // variant's first alternative, so reordering the list changes the default config.
            string defaultConfigClass = printerConfigs[0];
            string wrapperClass = "class PrinterConfigWrapper\n";
            wrapperClass += "{\n";
            wrapperClass += "public:\n";

            // Constructor and setter
            wrapperClass += $"    PrinterConfigWrapper() : config({defaultConfigClass}{{}}) {{}}\n\n";
            wrapperClass += "    // Set the printer configuration variant\n";
            // SetConfig<T> replaces the held config with a freshly value-initialized T, and Reset
            // goes back to the default class the same way.
            wrapperClass += "    template <typename T> void SetConfig() { config = T{}; }\n\n";
            wrapperClass += "    // Reset to default state\n";
            wrapperClass += $"    inline void Reset() {{ SetConfig<{defaultConfigClass}>(); }}\n\n";

            // Generate getter methods for each property
            var properties = modelConfig.GetProperties();
            // If GetProperties returns null, the class is still emitted, with only the
            // constructor, SetConfig, Reset and the private member.
            if (properties != null)
            {
                wrapperClass += "    // Getter methods for all configuration properties\n";
                foreach (var property in properties)
                {
                    // The getter gets a Get prefix unless the key already starts with Get, and the
                    // member name is ConvertToPascalCase of the key, the same step
                    // PrinterSpecificHeaderWriter uses to name its constexpr fields.
                    string getterName = ConvertToGetterMethodName(property.Key);
                    // The C++ return type follows the runtime type of this model's value, so each
                    // config class needs a member that converts to that type.
                    string returnType = GetReturnType(property.Value);
                    string memberName = ConvertToMemberAccess(property.Key);

                    wrapperClass += $"    inline {returnType} {getterName}() const\n";
                    wrapperClass += "    {\n";
                    // std::visit instantiates the generic lambda for every variant alternative, so
                    // every class in printerConfigs needs a member with this name or the header
                    // will not compile.
                    wrapperClass += "        return std::visit(\n";
                    wrapperClass += $"            [](const auto& c) -> {returnType}\n";
                    wrapperClass += "            {\n";
                    wrapperClass += $"                return c.{memberName};\n";
                    wrapperClass += "            },\n";
                    wrapperClass += "            config);\n";
                    wrapperClass += "    }\n\n";
                }
            }

            wrapperClass += "private:\n";
            // Emits config{DefaultConfig()}; in C++ the constructor's mem-initializer takes
            // precedence over this default member initializer, and both choose the same class.
            wrapperClass += $"    PrinterConfigVariant config{{{defaultConfigClass}()}};\n";
            wrapperClass += "};\n\n";

            return wrapperClass;
        }

        /// <summary>
        /// Example: a key "GetFoo" is returned unchanged, and any other key becomes "Get" followed
        /// by its ConvertToPascalCase form.
        /// </summary>
        private string ConvertToGetterMethodName(string propertyKey)
        {
            // If the key already starts with 'Get', assume it's already properly formatted
            if (propertyKey.StartsWith("Get"))
                return propertyKey;

            // Otherwise, convert to GetX format
            return "Get" + ConvertToPascalCase(propertyKey);
        }

        private string GetReturnType(object value)
        {
            // A null value matches none of these type tests and falls to the final int branch, and
            // so does an enum boxed as its enum type, because is int is false for it.
            if (value is string)
                return "const char* const";
            else if (value is int || value is long)
                return "int";
            else if (value is bool)
                return "bool";
            else if (value is double || value is float)
                return "double";
            else
                return "int"; // Default to int for enums and other primitive types
        }

        private string ConvertToMemberAccess(string propertyKey)
        {
            // Member names must equal what PrinterSpecificHeaderWriter emits, which is
            // ConvertToPascalCase(property.Key); this returns that form unchanged.
            return ConvertToPascalCase(propertyKey);
        }
    }
}
