/*
 * Configures the M511 model: TSPL bidi language on port 9101, a model hint taken from
 * ALVEREL_ModelHints, cut options, WinUSB, bitmap offsets, reverse order, external UI,
 * printer-side pagination and print job byte buffering. It also sets a 300 by 1000 default media
 * size and 90-degree native orientation and landscape rotation for both continuous and die-cut
 * media.
 */
using System.Runtime.Serialization;

namespace ModelConfigElements
{
    [DataContractAttribute]
    public class M511ModelConfig : ModelConfig
    {
        public M511ModelConfig()
            : base() { }

        override protected void OverrideDefaults()
        {
            COMPILED_MODEL = "M511";
            DEFAULT_PRINTER_MODEL = "M511";
            FEATURE_CUT_OPTIONS = 1;
            DEFAULT_PRINTER_PCL_ID = 3;
            DEFAULT_BIDI_LANGUAGE = (int)ALVEREL_BIDILanguages.kTSPL;
            DEFAULT_PRINTER_BIDI_PORT = 9101;
            DEFAULT_MODEL_HINT = (int)ALVEREL_ModelHints.kM511;
            DEFAULT_PRINTER_USB_PID = 0x10D;
            USB_Model = COMPILED_MODEL;
            FEATURE_USE_WINUSB = 1;
            FEATURE_STORE_TO_FILE = 0;
            FEATURE_BITMAP_OFFSETS = 1;
            FEATURE_WRAPPER_PRINTER = 0;
            FEATURE_REVERSE_ORDER = 1;
            FEATURE_EXTERNAL_UI = 1;
            FEATURE_PAGINATE_ON_PRINTER = 1;
            DEFAULT_MEDIA_WIDTH = 300;
            DEFAULT_MEDIA_HEIGHT = 1000;
            NATIVE_CONTINUOUS_ORIENTATION = (int)ALVEREL_Orientation.kDeg90;
            NATIVE_DIECUT_ORIENTATION = (int)ALVEREL_Orientation.kDeg90;
            CONTINUOUS_LANDSCAPE_ROTATION = (int)ALVEREL_Rotation.kDeg90;
            DIECUT_LANDSCAPE_ROTATION = (int)ALVEREL_Rotation.kDeg90;
            FEATURE_BUFFER_PRINT_JOB_BYTES = 1;
        }
    }
}
