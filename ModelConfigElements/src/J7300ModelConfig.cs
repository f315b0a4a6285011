/*
 * Sets J7300 values over the ModelConfig defaults: a colour model rendering at 600 DPI with 24-bit
 * depth, resized to 1200 by 600.
 */
using System.Runtime.Serialization;

namespace ModelConfigElements
{
    [DataContract]
    public class J7300ModelConfig : ModelConfig
    {
        public J7300ModelConfig()
            : base()
        {
        }

        protected override void OverrideDefaults()
        {
            COMPILED_MODEL = "J7300";
            DEFAULT_PRINTER_MODEL = "J7300";

            DEFAULT_PRINTER_RENDER_XDPI = 600;
            DEFAULT_PRINTER_RENDER_YDPI = 600;
            DEFAULT_PRINTER_RESIZE_XDPI = 1200;
            DEFAULT_PRINTER_RESIZE_YDPI = 600;
            DEFAULT_PRINTER_BITDEPTH = 24;

            DEFAULT_MAX_WIDTH = 4250;

            DEFAULT_PRINTER_USB_PID = 0x0016;
            USB_Model = "J7300";

            FEATURE_COLOR = 1;
            FEATURE_COLOR_PIPELINE = 1;
            FEATURE_SYRANEX_COM_SERVICE = 1;

            FEATURE_USE_WINUSB = 1;
            FEATURE_CUT_AFTER_SET = 1;

            // If passed as the required version, ConfigManager.DoesFirmwareSupportFeature parses
            // this as System.Version major 1, minor 0, build 1121744, and printer firmware at or
            // above it qualifies.
            FW_VERSION_JOBSTREAMING = "1.0.1121744";
            FEATURE_JOB_STREAMING = 1;
            FEATURE_PRINTER_ANALYTICS_FILES = 1;
        }
    }
}
