/*
 * Declares the M710 model as a data-contract ModelConfig subclass whose OverrideDefaults sets its
 * own identity, orientation, page language, bidi and USB values, and turns off collate, reverse
 * order, external UI and store-to-file.
 */
namespace ModelConfigElements
{
    using System.Runtime.Serialization;

    [DataContract]
    public class M710ModelConfig : ModelConfig
    {

        public M710ModelConfig() {}

        protected override void OverrideDefaults()
        {
            // Set unique defaults
            this.COMPILED_MODEL = "M710";
            this.DEFAULT_PRINTER_MODEL = "M710";
            this.DEFAULT_MODEL_HINT = 15;
            this.NATIVE_PRINTER_ORIENTATION = 3;
            this.NATIVE_PORTRAIT_ORIENTATION = 1;
            this.DEFAULT_PRINTER_PCL = "VGL";
            this.DEFAULT_PRINTER_PCL_ID = 1;
            this.DEFAULT_BIDI_LANGUAGE = 3;
            this.DRIVER_VERSION = "4";
            this.DEFAULT_PRINTER_USB_PID = 0x010C;
            this.USB_Model = "M710";
            // The bidi port is given in hex: 0x2379 is 9081 decimal.
            this.DEFAULT_PRINTER_BIDI_PORT = 0x2379;
            this.FEATURE_COLLATE = 0;
            this.FEATURE_REVERSE_ORDER = 0;
            // M710 specific
            FEATURE_EXTERNAL_UI = 0;
            FEATURE_STORE_TO_FILE = 0;
            DEFAULT_MEDIA_HEIGHT = mDEFAULT_MEDIA_WIDTHDefault;
            // Limits the default maximum copy count to ten for this model.
            DEFAULT_MAX_COPIES = 10;

        }
    }
}
