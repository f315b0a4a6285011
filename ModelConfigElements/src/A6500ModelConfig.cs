using System.Runtime.Serialization;

namespace ModelConfigElements
{
    [DataContract]
    public class A6500ModelConfig : ModelConfig
    {
        public A6500ModelConfig() : base()
        {
        }

        protected override void OverrideDefaults()
        {
            COMPILED_MODEL = "A6500";
            DEFAULT_PRINTER_MODEL = "A6500";

            // Printer and portrait orientation are both set to 180, while landscape differs at 90.
            NATIVE_PRINTER_ORIENTATION = (int)PrtOrientationSet.Orientation180;
            NATIVE_PORTRAIT_ORIENTATION = (int)PrtOrientationSet.Orientation180;
            NATIVE_LANDSCAPE_ORIENTATION = (int)PrtOrientationSet.Orientation90;

            // Cut options are "No Cut, End of Job, After Every Set (not supported), and Chain After Print)
            FEATURE_CUT_OPTIONS = 0;                                                // Cut options are "No Cut, End of Job, After Every Set (not supported), and Chain After Print)

            // The name string and the numeric language id are set as a pair and must name the same
            // language.
            DEFAULT_PRINTER_PCL = "WGL";
            DEFAULT_PRINTER_PCL_ID = (int)PrtLanguageMode.WGL;

            DEFAULT_BIDI_LANGUAGE = (int)BidiLanguageMode.WGL;
            // Driver hint chosen for this model; other models here keep the base default.
            DEFAULT_MODEL_HINT = (int)DriverModelHint.PLPrinter;

            // USB product id used with USB_Model to match this printer.
            DEFAULT_PRINTER_USB_PID = 0x0102;
            USB_Model = "Wraptor A6500";

            FEATURE_USE_WINUSB = 1;
            FEATURE_STORE_TO_FILE = 0;
            FEATURE_BITMAP_OFFSETS = 1;
            FEATURE_JOB_NAME_OPTIONS = 1;
        }
    }
}
