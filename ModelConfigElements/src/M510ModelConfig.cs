/*
 * Configures the M510 model with model hint 16, PCL id 1, the ZPL bidi language and its own USB
 * product id, with store-to-file turned off.
 */
using System.Runtime.Serialization;

namespace ModelConfigElements
{
    [DataContractAttribute]
    public class M510ModelConfig : ModelConfig
    {
        public M510ModelConfig()
            : base() { }

        override protected void OverrideDefaults()
        {
            COMPILED_MODEL = "M510";
            DEFAULT_PRINTER_MODEL = "M510";
            DEFAULT_MODEL_HINT = 16;
            DEFAULT_PRINTER_PCL_ID = 1;
            DEFAULT_BIDI_LANGUAGE = (int)ALVEREL_BIDILanguages.kZPL;
            DEFAULT_PRINTER_USB_PID = 0x10;
            USB_Model = COMPILED_MODEL;
            FEATURE_STORE_TO_FILE = 0;
        }
    }
}
