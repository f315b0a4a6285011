/*
 * Sets i5300-300 values over the ModelConfig defaults; unlike the i5300-600 it sets no DPI, so
 * render and resize resolution stay at the base values.
 */
using System.Runtime.Serialization;

namespace ModelConfigElements
{
    [DataContract]
    public class i5300_300ModelConfig : ModelConfig
    {
        public i5300_300ModelConfig()
            : base()
        {
        }

        protected override void OverrideDefaults()
        {
            COMPILED_MODEL = "i5300-300";
            DEFAULT_PRINTER_MODEL = "i5300-300";

            NATIVE_LANDSCAPE_ORIENTATION = (int)PrtOrientationSet.Orientation270;

            // Differs by one from the i5300-600 id, 0x109.
            DEFAULT_PRINTER_USB_PID = 0x108;
            USB_Model = "i5300-300";

            FEATURE_USE_WINUSB = 1;
            FEATURE_BITMAP_OFFSETS = 1;
            FEATURE_CUT_AFTER_SET = 1;
            FEATURE_JOB_NAME_OPTIONS = 1;
        }
    }
}
