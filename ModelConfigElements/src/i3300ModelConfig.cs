/*
 * Sets i3300 values over the ModelConfig defaults, switching the printer and bidi language to VGL,
 * native orientation to 180 and the USB product id to 0x14.
 */
using System.Runtime.Serialization;

namespace ModelConfigElements
{
    [DataContract]
    public class i3300ModelConfig : ModelConfig
    {
        public i3300ModelConfig()
            : base()
        {
        }

        protected override void OverrideDefaults()
        {
            COMPILED_MODEL = "i3300";
            DEFAULT_PRINTER_MODEL = "i3300";

            NATIVE_PRINTER_ORIENTATION = (int)PrtOrientationSet.Orientation180;

            DEFAULT_PRINTER_PCL = "VGL";
            DEFAULT_PRINTER_PCL_ID = (int)PrtLanguageMode.VGL;

            DEFAULT_BIDI_LANGUAGE = (int)BidiLanguageMode.VGL;
            DEFAULT_PRINTER_USB_PID = 0x14;
            USB_Model = "i3300";

            // Bidi goes through the port that the base class defines as the default PDL port.
            DEFAULT_PRINTER_BIDI_PORT = mDEFAULT_PRINTER_PDL_PORTDefault;
            FEATURE_STORE_TO_FILE = 0;
        }
    }
}
