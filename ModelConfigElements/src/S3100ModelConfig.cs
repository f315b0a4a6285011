/*
 * Configures the S3100 model with model hint 56, PCL id 1, the ZPL bidi language and its own USB
 * product id, with store-to-file turned off.
 */
using System.Runtime.Serialization;

namespace ModelConfigElements
{
    [DataContractAttribute]
    public class S3100ModelConfig : ModelConfig
    {
        public S3100ModelConfig()
            : base() { }

        override protected void OverrideDefaults()
        {
            COMPILED_MODEL = "S3100";
            DEFAULT_PRINTER_MODEL = "S3100";
            DEFAULT_MODEL_HINT = 56;
            DEFAULT_PRINTER_PCL_ID = 1;
            DEFAULT_BIDI_LANGUAGE = (int)ALVEREL_BIDILanguages.kZPL;
            DEFAULT_PRINTER_USB_PID = 0x8;
            USB_Model = COMPILED_MODEL;
            FEATURE_STORE_TO_FILE = 0;
        }
    }
}
