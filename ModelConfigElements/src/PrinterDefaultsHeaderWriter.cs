/*
 * Shared base for the two PrinterDefaults.h writers. It builds the guard, the include block and
 * the enum string instantiations, asks the subclass for one define per model property, closes the
 * guard and writes the text straight to filePath. Subclasses choose only the define text and, if
 * needed, the include block. Exceptions become a false result with a message in error.
 */
using System;
using System.Collections.Generic;

namespace ModelConfigElements
{
    public abstract class PrinterDefaultsHeaderWriter : HeaderWriter
    {
        /// <summary>
        /// Called once for each GetProperties entry in enumeration order, and the returned text is
        /// appended unchanged, so it has to end with its own newline.
        /// </summary>
        protected abstract string GenerateDefineStatement(KeyValuePair<string, object> property);

        public PrinterDefaultsHeaderWriter() { }

        public override bool WriteNecessaryFiles(ModelConfig modelConfig, string filePath, out string error)
        {
            error = "";

            try
            {
                // Write PrinterDefaults.h - comes from model config data structure
                if (!WritePrinterDefaultsDotH(modelConfig, filePath))
                {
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

        private bool WritePrinterDefaultsDotH(ModelConfig modelConfig, string filePath)
        {
            string defGuardUniqueName = "PRINTER_DEFAULTS_H_";
            string printerDefaultsDotH = GenerateIfDefGuards(ref defGuardUniqueName);

            printerDefaultsDotH += GenerateIncludes();
            // modelConfig is passed by ref, so this call could replace the instance that the
            // define loop below then reads.
            printerDefaultsDotH += GenerateEnumStringInstantiations(ref modelConfig);

            // Iterate through the properties using GetProperties and generate defines
            foreach (var property in modelConfig.GetProperties())
            {
                printerDefaultsDotH += GenerateDefineStatement(property);
            }

            printerDefaultsDotH += GenerateFooterGuards(ref defGuardUniqueName);

            // Write the header to file
            WriteHeaderToFile(ref printerDefaultsDotH, ref filePath);

            return true;
        }

        /// <summary>
        /// This is the build-time include block; RuntimePrinterDefaultsHeaderWriter overrides it to
        /// include PrinterConfigWrapper.h and declare globalConfig.
        /// </summary>
        protected virtual string GenerateIncludes()
        {
            return "#include <string>\n#include <map>\n\n";
        }
    }
}
