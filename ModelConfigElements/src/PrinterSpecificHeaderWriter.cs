/*
 * Writes one model's C++ config header: a class named after DEFAULT_PRINTER_MODEL that holds one
 * static constexpr member per model property, typed const char* const for strings and int32_t for
 * everything else. PrinterConfigWrapperHeaderWriter includes and visits these classes as its
 * variant alternatives, and both writers name the members with ConvertToPascalCase.
 * WriteNecessaryFiles turns exceptions into false plus a message, and it logs to the console when
 * generation reports failure.
 */
using System;

namespace ModelConfigElements
{
    public class PrinterSpecificHeaderWriter : HeaderWriter
    {
        public PrinterSpecificHeaderWriter() : base() { }

        public override bool WriteNecessaryFiles(ModelConfig modelConfig, string filePath, out string error)
        {
            error = "";

            try
            {
                // Write i4311Config.h/M511Config.h - comes from model config data structure
                if (!WritePrinterSpecificConfigDotH(modelConfig, filePath))
                {
                    // On this path error stays empty, and the failure shows only on the console.
                    Console.WriteLine("Failed to write printer specific config");
                    return false;
                }
            }
            catch (Exception ex)
            {
                error = string.Format("Error creating model configuration file: {0}", ex.Message);
                return false;
            }

            return true;
        }

        private bool WritePrinterSpecificConfigDotH(ModelConfig modelConfig, string filePath)
        {
            // Replace '-' with '_' to ensure valid C++ identifier
            string printerName = modelConfig.DEFAULT_PRINTER_MODEL.Replace('-', '_');
            // Example: model "i4311" gives class i4311Config and guard I4311_CONFIG_H_, and a
            // hyphenated "X-1" would give X_1Config; a null model name throws, and the catch below
            // reports it.
            string defGuardUniqueName = $"{printerName.ToUpper()}_CONFIG_H_";

            // The year comes from DateTime.Now when the file is generated, so regenerating in a
            // later year changes the file even if the config is identical.
            string printerConfigDotH = "// Copyright (C) Syranex Corporation " + DateTime.Now.Year.ToString() + "\n";
            printerConfigDotH += GenerateIfDefGuards(ref defGuardUniqueName);
            printerConfigDotH += "#include <string>\n";
            printerConfigDotH += "\n";

            printerConfigDotH += $"class {printerName}Config\n";
            printerConfigDotH += "{\n";
            printerConfigDotH += "public:\n";

            // Iterate through the properties using GetProperties and get values from any Config
            foreach (var property in modelConfig.GetProperties())
            {
                string memberName = ConvertToPascalCase(property.Key);

                // Check if it's a string type and use const char* const instead
                if (property.Value is string)
                {
                    printerConfigDotH += $"    static constexpr const char* const {memberName} = \"{property.Value?.ToString()}\";\n";
                }
                else
                {
                    // Non-string values are printed with ToString, so an int of 300 gives a line
                    // ending in "= 300;".
                    printerConfigDotH += $"    static constexpr int32_t {memberName} = {property.Value?.ToString()};\n";
                }
            }

            printerConfigDotH += "};\n\n";

            printerConfigDotH += GenerateFooterGuards(ref defGuardUniqueName);

            // Write the header to file
            WriteHeaderToFile(ref printerConfigDotH, ref filePath);

            return true;
        }
    }
}
