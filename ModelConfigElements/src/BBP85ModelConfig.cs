/*
 * Configures the BBP85 model with model hint 58, PCL id 1, the ZPL bidi language and its own USB
 * product id, with store-to-file turned off.
 */
using System.Runtime.Serialization;

namespace ModelConfigElements
{
    [DataContractAttribute]
    public class BBP85ModelConfig : ModelConfig
    {
        public BBP85ModelConfig()
            : base() { }

        override protected void OverrideDefaults()
        {
            COMPILED_MODEL = "BBP85";
            DEFAULT_PRINTER_MODEL = "BBP85";
            DEFAULT_MODEL_HINT = 58;
            DEFAULT_PRINTER_PCL_ID = 1;
            DEFAULT_BIDI_LANGUAGE = (int)ALVEREL_BIDILanguages.kZPL;
            DEFAULT_PRINTER_USB_PID = 0x12;
            USB_Model = COMPILED_MODEL;
            // The bidi port reuses the value held in mDEFAULT_PRINTER_PDL_PORTDefault.
            DEFAULT_PRINTER_BIDI_PORT = mDEFAULT_PRINTER_PDL_PORTDefault;
            FEATURE_STORE_TO_FILE = 0;
        }
    }
}
