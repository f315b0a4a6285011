/*
 * Configures the A5500 model by overriding the base ModelConfig defaults: PJL bidi language,
 * WinUSB, bitmap offsets, job name options and the flagger flag, with store-to-file and cut
 * options turned off.
 */
using System.Runtime.Serialization;

namespace ModelConfigElements
{
    [DataContractAttribute]
    public class A5500ModelConfig : ModelConfig
    {
        public A5500ModelConfig()
            : base() { }

        override protected void OverrideDefaults()
        {
            COMPILED_MODEL = "A5500";
            DEFAULT_PRINTER_MODEL = "A5500";
            FEATURE_CUT_OPTIONS = 0;
            DEFAULT_PRINTER_PCL_ID = 3;
            DEFAULT_BIDI_LANGUAGE = (int)ALVEREL_BIDILanguages.kPJL;
            DEFAULT_MODEL_HINT = 2;
            DEFAULT_PRINTER_USB_PID = 0x106;
            // This copies the string assigned to COMPILED_MODEL above, so it must stay after that
            // assignment.
            USB_Model = COMPILED_MODEL;
            FEATURE_USE_WINUSB = 1;
            FEATURE_STORE_TO_FILE = 0;
            FEATURE_BITMAP_OFFSETS = 1;
            FEATURE_JOB_NAME_OPTIONS = 1;
            FEATURE_FLAGGER_PRINTER = 1;
        }
    }
}
