/*
 * Configures the i4311 model: duplex, WinUSB, print energy and speed control with a default speed
 * of 3000, settings taken from the printer, a dynamic print port, analytics files, job streaming,
 * job name options, store-to-file and bitmap offsets, with printer-side pagination turned off.
 * Both media types use native orientation 0 and kJobOrientationLandscape90Right for landscape
 * rotation, and ESM support is set to CheckVersion.
 */
using System.Runtime.Serialization;

namespace ModelConfigElements
{
    [DataContractAttribute]
    public class i4311ModelConfig : ModelConfig
    {
        public i4311ModelConfig()
            : base() { }

        override protected void OverrideDefaults()
        {
            COMPILED_MODEL = "i4311";
            DEFAULT_PRINTER_MODEL = "i4311";
            // This product id is written in decimal, while the other models here write theirs in
            // hexadecimal.
            DEFAULT_PRINTER_USB_PID = 25;
            FEATURE_DUPLEX = 1;
            USB_Model = COMPILED_MODEL;
            FEATURE_USE_WINUSB = 1;
            FEATURE_PRINT_ENERGY = 1;
            FEATURE_PRINT_SPEED = 1;
            DEFAULT_PRINT_SPEED = 3000;
            DEFAULT_MAX_PRINT_SPEED = mDEFAULT_MAX_PRINT_SPEEDDefault;
            FEATURE_SET_BY_PRINTER = 1;
            FEATURE_PAGINATE_ON_PRINTER = 0;
            FEATURE_BITMAP_OFFSETS = 1;
            FEATURE_DYNAMIC_PRINT_PORT = 1;
            FEATURE_PRINTER_ANALYTICS_FILES = 1;
            FEATURE_JOB_STREAMING = 1;
            FEATURE_JOB_NAME_OPTIONS = 1;
            FEATURE_STORE_TO_FILE = 1;
            NATIVE_CONTINUOUS_ORIENTATION = 0;
            NATIVE_DIECUT_ORIENTATION = 0;
            CONTINUOUS_LANDSCAPE_ROTATION = (int)ALVEREL_JobOrientation.kJobOrientationLandscape90Right;
            DIECUT_LANDSCAPE_ROTATION = (int)ALVEREL_JobOrientation.kJobOrientationLandscape90Right;
            FEATURE_ESM_SUPPORT = (int)ENUM_FIRMWARE_FEATURE_SUPPORT.CheckVersion;
        }
    }
}
