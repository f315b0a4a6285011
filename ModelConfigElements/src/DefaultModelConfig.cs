/*
 * Baseline configuration that sets only the three model name fields to "Default" and leaves every
 * other setting at the base ModelConfig values.
 */
using System.Runtime.Serialization;

namespace ModelConfigElements
{
    [DataContractAttribute]
    public class DefaultModelConfig : ModelConfig
    {   // Default model configuration
        public DefaultModelConfig()
            : base() { }

        override protected void OverrideDefaults()
        {
            COMPILED_MODEL = "Default";
            // PrinterSpecificHeaderWriter turns this into class DefaultConfig, which is the first
            // entry and default type in PrinterConfigWrapperHeaderWriter.
            DEFAULT_PRINTER_MODEL = "Default";
            USB_Model = "Default";
        }
    }
}
