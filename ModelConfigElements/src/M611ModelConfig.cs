/*
 * Declares the M611 model as a data-contract ModelConfig subclass whose OverrideDefaults replaces
 * base defaults with M611 values, turning store-to-file, WinUSB and bitmap offsets on and reverse
 * order and external UI off.
 */
namespace ModelConfigElements
{
    using System.Runtime.Serialization;

    [DataContract]
    public class M611ModelConfig : ModelConfig
    {
        public M611ModelConfig() { }

        protected override void OverrideDefaults()
        {
            // Set unique defaults
            this.COMPILED_MODEL = "M611";
            this.DEFAULT_PRINTER_MODEL = "M611";
            this.DRIVER_VERSION = "2";
            this.DEFAULT_PRINTER_USB_PID = 0x13;
            // The USB model name is lowercase here, unlike the uppercase model strings above.
            this.USB_Model = "m611";
            this.SYRANEX_DRIVER_ICON = "M611.ico";
            this.FEATURE_STORE_TO_FILE = 1;
            this.FW_VERSION_STORETOFILE = "1.1.830600";
            this.FEATURE_USE_WINUSB= 1;
            this.FEATURE_BITMAP_OFFSETS = 1;
            this.FEATURE_REVERSE_ORDER = 0;
            this.FEATURE_EXTERNAL_UI = 0;
        }

    }
}
