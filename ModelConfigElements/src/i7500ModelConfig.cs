/*
 * Sets i7500 values over the ModelConfig defaults, keeping the base printer language and
 * orientation while turning on WinUSB, bidi DPI, custom page size, energy, speed, accessory and
 * pagination features.
 */
using System.Runtime.Serialization;

namespace ModelConfigElements
{
    [DataContract]
    public class i7500ModelConfig : ModelConfig
    {
        public i7500ModelConfig()
            : base()
        {
        }

        protected override void OverrideDefaults()
        {
            COMPILED_MODEL = "i7500";
            DEFAULT_PRINTER_MODEL = "i7500";

            FEATURE_USE_BIDI_DPI = 1;
            DEFAULT_PRINTER_USB_PID = 0x17;
            USB_Model = "i7500";

            FEATURE_USE_WINUSB = 1;
            FEATURE_CUSTOM_PAGE_SIZE = 1;
            FEATURE_PRINT_ENERGY = 1;
            FEATURE_PRINT_SPEED = 1;
            FEATURE_POST_PRINT_ACCESSORIES = 1;
            FEATURE_SET_BY_PRINTER = 1; // standard external core
            FEATURE_OPEN_CORE = 1;
            FEATURE_PAGINATE_ON_PRINTER = 1;
            FEATURE_BITMAP_OFFSETS = 1;
            FEATURE_DYNAMIC_PRINT_PORT = 1;
            FEATURE_PRINTER_ANALYTICS_FILES = 1;
            FEATURE_CUT_AFTER_SET = 1;
            // ConfigManager.DoesSupport treats 2 exactly as 1, since it checks only for an int
            // above zero.
            FEATURE_JOB_STREAMING = 2;  // Added for streaming
        }
    }
}
