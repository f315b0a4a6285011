/*
 * Emits each model property as a C preprocessor define holding its literal value, so the values
 * are fixed when the C++ code is built.
 */
using System.Collections.Generic;

namespace ModelConfigElements
{
    public class BuildtimePrinterDefaultsHeaderWriter : PrinterDefaultsHeaderWriter
    {
        public BuildtimePrinterDefaultsHeaderWriter()
            : base() { }

        protected override string GenerateDefineStatement(KeyValuePair<string, object> property)
        {
            // Check if the value is a string and wrap in quotes if so
            if (property.Value is string)
            {
                // Example: key DEFAULT_PRINTER_MODEL with value "A5500" gives #define
                // DEFAULT_PRINTER_MODEL "A5500".
                return "#define " + property.Key + " \"" + property.Value?.ToString() + "\"\n";
            }
            else
            {
                // A null value also lands here, because ?. yields null and concatenation treats
                // null as empty, which gives "#define KEY " with nothing after it.
                return "#define " + property.Key + " " + property.Value?.ToString() + "\n";
            }
        }
    }
}
