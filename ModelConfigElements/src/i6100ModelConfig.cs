/*
 * Sets i6100 values over the ModelConfig defaults: ZPL for printing and bidi, native orientation
 * 0, its own USB manufacturer string, and ranges and defaults for print speed and energy.
 */
using System.Runtime.Serialization;

namespace ModelConfigElements
{
    [DataContract]
    public class i6100ModelConfig : ModelConfig
    {
        public i6100ModelConfig()
            : base()
        {
        }

        protected override void OverrideDefaults()
        {
            COMPILED_MODEL = "i6100";
            DEFAULT_PRINTER_MODEL = "i6100";

            NATIVE_PRINTER_ORIENTATION = (int)PrtOrientationSet.Orientation0;
            DEFAULT_PRINTER_PCL = "ZPL";
            DEFAULT_PRINTER_PCL_ID = (int)PrtLanguageMode.ZPL;

            DEFAULT_BIDI_LANGUAGE = (int)BidiLanguageMode.ZPL;
            DEFAULT_PRINTER_USB_PID = 0x1A;

            USB_MANUFACTURER = "Syranex ";  // NOTE: There is an extra trailing space here intentionally
            USB_Model = "i6100";

            DEFAULT_PRINTER_BIDI_PORT = mDEFAULT_PRINTER_PDL_PORTDefault;

            FEATURE_STORE_TO_FILE = 0;
            FEATURE_CUSTOM_PAGE_SIZE = 1;
            FEATURE_PRINT_ENERGY = 1;
            FEATURE_PRINT_SPEED = 1;
            FEATURE_POST_PRINT_ACCESSORIES = 1;
            FEATURE_SET_BY_PRINTER = 1;
            FEATURE_OPEN_CORE = 1;
            FEATURE_CUT_AFTER_SET = 1;
            FEATURE_BITMAP_OFFSETS = 1;
            // Zero reads as unsupported, since ConfigManager.DoesSupport counts only int values
            // above zero.
            FEATURE_SUPPORTS_BIDI = 0;

            // Uses the i6100-specific substrate enum, cast to int like the other enum-valued
            // settings.
            DEFAULT_SUBSTRATE_MODE = (int)i6100MediaSubstrateMode.PaperWithContinuousRibbon;
            // Speed runs from 2000 to 10000, with the default 6000 at the midpoint.
            DEFAULT_MAX_PRINT_SPEED = 10000;
            DEFAULT_MIN_PRINT_SPEED = 2000;
            // With step 1 from 0 to 30, energy has 31 levels, and the default 15 is the middle
            // one.
            DEFAULT_PRINT_ENERGY_STEP = 1;
            DEFAULT_MAX_PRINT_ENERGY = 30;
            DEFAULT_MIN_PRINT_ENERGY = 0;
            DEFAULT_PRINT_ENERGY = 15;
            DEFAULT_PRINT_SPEED = 6000;
        }
    }
}
