/*
 * Configures the M410 model with PCL id 1, the ZPL bidi language and its own USB product id, with
 * store-to-file off and the base model hint kept.
 */
using System.Runtime.Serialization;

namespace ModelConfigElements
{
    [DataContractAttribute]
    public class M410ModelConfig : ModelConfig
    {
        public M410ModelConfig()
            : base() { }

        override protected void OverrideDefaults()
        {
            COMPILED_MODEL = "M410";
            DEFAULT_PRINTER_MODEL = "M410";
            DEFAULT_PRINTER_PCL_ID = 1;
            DEFAULT_BIDI_LANGUAGE = (int)ALVEREL_BIDILanguages.kZPL;
            DEFAULT_PRINTER_USB_PID = 0x11;
            USB_Model = COMPILED_MODEL;
            FEATURE_STORE_TO_FILE = 0;
        }
    }
}
