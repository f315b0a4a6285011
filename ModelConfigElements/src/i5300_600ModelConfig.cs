/*
 * Sets i5300-600 values over the ModelConfig defaults, with landscape at 270, USB product id 0x109
 * and the same feature flags as the i5300-300.
 */
using System.Runtime.Serialization;

namespace ModelConfigElements
{
    [DataContract]
    public class i5300_600ModelConfig : ModelConfig
    {
        public i5300_600ModelConfig()
            : base()
        {
        }

        protected override void OverrideDefaults()
        {
            COMPILED_MODEL = "i5300-600";
            DEFAULT_PRINTER_MODEL = "i5300-600";

            NATIVE_LANDSCAPE_ORIENTATION = (int)PrtOrientationSet.Orientation270;

            // All four render and resize DPIs equal 600, whereas J7300 resizes X to 1200 from a
            // 600 render.
            DEFAULT_PRINTER_RENDER_XDPI = 600;
            DEFAULT_PRINTER_RENDER_YDPI = 600;
            DEFAULT_PRINTER_RESIZE_XDPI = 600;
            DEFAULT_PRINTER_RESIZE_YDPI = 600;

            DEFAULT_PRINTER_USB_PID = 0x109;
            USB_Model = "i5300-600";

            FEATURE_USE_WINUSB = 1;
            FEATURE_BITMAP_OFFSETS = 1;
            FEATURE_CUT_AFTER_SET = 1;
            FEATURE_JOB_NAME_OPTIONS = 1;
        }
    }
}
