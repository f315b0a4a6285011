/*
 * Configures the A6200 model by overriding the base ModelConfig defaults: PJL bidi language,
 * WinUSB, bitmap offsets, job name options and the wrapper flag, with store-to-file and cut
 * options turned off.
 */
using System.Runtime.Serialization;

namespace ModelConfigElements
{
    [DataContractAttribute]
    public class A6200ModelConfig : ModelConfig
    {
        public A6200ModelConfig()
            : base() { }

        override protected void OverrideDefaults()
        {
            COMPILED_MODEL = "A6200";
            DEFAULT_PRINTER_MODEL = "A6200";
            FEATURE_CUT_OPTIONS = 0;
            DEFAULT_PRINTER_PCL_ID = 3;
            DEFAULT_BIDI_LANGUAGE = (int)ALVEREL_BIDILanguages.kPJL;
            DEFAULT_MODEL_HINT = 2;
            DEFAULT_PRINTER_USB_PID = 0x105;
            // Unlike the other models in these files, USB_Model here differs from COMPILED_MODEL.
            USB_Model = "Wraptor A6200";
            FEATURE_USE_WINUSB = 1;
            FEATURE_STORE_TO_FILE = 0;
            FEATURE_BITMAP_OFFSETS = 1;
            FEATURE_JOB_NAME_OPTIONS = 1;
            FEATURE_WRAPPER_PRINTER = 1;
        }
    }
}
