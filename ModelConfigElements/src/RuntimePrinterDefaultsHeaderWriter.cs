/*
 * Emits each model property as a macro that calls the matching getter on an external globalConfig
 * wrapper, so the value comes from whichever printer config is active at run time rather than
 * being fixed at build time.
 */
using System.Collections.Generic;

namespace ModelConfigElements
{
    public class RuntimePrinterDefaultsHeaderWriter : PrinterDefaultsHeaderWriter
    {
        public RuntimePrinterDefaultsHeaderWriter()
            : base() { }

        protected override string GenerateDefineStatement(KeyValuePair<string, object> property)
        {
            // For keys that don't start with Get, "Get" plus ConvertToPascalCase(key) is the same
            // getter name that PrinterConfigWrapperHeaderWriter generates.
            return "#define " + property.Key + " (globalConfig.Get" + ConvertToPascalCase(property.Key) + "())\n";
        }

        protected override string GenerateIncludes()
        {
            return "#include \"PrinterConfigWrapper.h\"\n"
                 + "\n"
                 + "#include <string>\n"
                 + "#include <map>\n"
                 + "\n"
                 + "extern PrinterConfigWrapper globalConfig;\n"
                 + "\n";
        }
    }
}
