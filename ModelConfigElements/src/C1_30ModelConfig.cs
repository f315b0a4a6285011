using System.Runtime.Serialization;

namespace ModelConfigElements
{
    [DataContract]
    public class C1_30ModelConfig : ModelConfig
    {
        public C1_30ModelConfig() : base()
        {

        }

        protected override void OverrideDefaults()
        {
            COMPILED_MODEL = "C1-30";
            DEFAULT_PRINTER_MODEL = "C1-30";

            // Zero disables the cut options feature for this model.
            FEATURE_CUT_OPTIONS = 0;            // Cut options are "No Cut, End of Job, Cut after Every Set" and Chain After Print)

            // Page size limits for this model, replacing the base defaults.
            DEFAULT_MAX_WIDTH = 1250;
            DEFAULT_MAX_LENGTH = 11500;

            DEFAULT_PRINTER_USB_PID = 0x18;
            USB_Model = "C1-30";

            FEATURE_USE_WINUSB = 1;
            FEATURE_STORE_TO_FILE = 0;

            PrinterPreferencesIcon = "PdcIconSmall.ico";

            FEATURE_PRINTER_ANALYTICS_FILES = 1;
            // Any int above zero counts as supported in ConfigManager, so 2 still turns the
            // feature on.
            FEATURE_JOB_STREAMING = 2;                          // Job Streaming feature is supported

        }
    }
}
