/*
 * Configures the M610 model: the ZPL bidi language on port 9101, model hint 16, and reverse order,
 * bitmap offsets, job name options and store-to-file turned on, with cut-after-set turned off.
 */
using System.Runtime.Serialization;

namespace ModelConfigElements
{
    [DataContractAttribute]
    public class M610ModelConfig : ModelConfig
    {
        public M610ModelConfig()
            : base() { }

        override protected void OverrideDefaults()
        {
            COMPILED_MODEL = "M610";
            DEFAULT_PRINTER_MODEL = "M610";
            DEFAULT_MODEL_HINT = 16;
            DEFAULT_PRINTER_PCL_ID = 1;
            DEFAULT_BIDI_LANGUAGE = (int)ALVEREL_BIDILanguages.kZPL;
            DEFAULT_PRINTER_USB_PID = 0x10B;
            USB_Model = COMPILED_MODEL;
            DEFAULT_PRINTER_BIDI_PORT = 9101;
            FEATURE_REVERSE_ORDER = 1;
            FEATURE_BITMAP_OFFSETS = 1;
            FEATURE_CUT_AFTER_SET = 0;
            FEATURE_STORE_TO_FILE = 1;
            FEATURE_JOB_NAME_OPTIONS = 1;
            DEFAULT_MEDIA_HEIGHT = mDEFAULT_MEDIA_WIDTHDefault;
        }
    }
}
