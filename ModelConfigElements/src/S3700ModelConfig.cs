/*
 * Configures the S3700 model with PCL id 2, the PJL bidi language and its own USB product id, with
 * store-to-file off and the base model hint kept.
 */
using System.Runtime.Serialization;

namespace ModelConfigElements
{
    [DataContractAttribute]
    public class S3700ModelConfig : ModelConfig
    {
        public S3700ModelConfig()
            : base() { }

        override protected void OverrideDefaults()
        {
            COMPILED_MODEL = "S3700";
            DEFAULT_PRINTER_MODEL = "S3700";
            DEFAULT_PRINTER_PCL_ID = 2;
            DEFAULT_BIDI_LANGUAGE = (int)ALVEREL_BIDILanguages.kPJL;
            DEFAULT_PRINTER_USB_PID = 0x10E;
            USB_Model = COMPILED_MODEL;
            FEATURE_STORE_TO_FILE = 0;
        }
    }
}
