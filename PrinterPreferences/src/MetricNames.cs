/*
 * Holds string keys that name printer, media, print-setting, colour-file and print-to-file
 * properties. The class contains data only: each member is a public static readonly string, so
 * editing one changes every reader of that field. Because these are not const, they cannot serve
 * as switch case labels or attribute arguments. Several fields share a name with fields in
 * AnalyticConsts, yet only some of them hold the same string, so keys from the two classes are not
 * always interchangeable.
 */
using System.Windows.Controls;
using ModelConfigElements;

namespace PrinterPreferences {
    /// <summary>
    /// The class is not static, so it can be instantiated even though all of its members are
    /// static.
    /// </summary>
    public class MetricNames {
        public static readonly string Unknown = "";
        public static readonly string PrinterModel = "PrinterModel";

        // general property names
        public static readonly string PrinterSerialNumber = "PrinterSerialNumber";
        public static readonly string FirmwareVersion = "FirmwareVersion";
        public static readonly string IpAddressEthernet = "IpAddressEthernet";
        public static readonly string IpAddressWifi = "IpAddressWifi";
        /// <summary>
        /// IpAddressPort is its own key, separate from both the Ethernet and the Wi-Fi address
        /// keys.
        /// </summary>
        public static readonly string IpAddressPort = "IpAddressPort";
        public static readonly string IsEthernetConnected = "IsEthernetConnected";
        public static readonly string IsWifiConnected = "IsWifiConnected";
        public static readonly string XDpi = "XDpi";
        public static readonly string YDpi = "YDpi";

        // media assembly properties
        public static readonly string MediaPartNo = "MediaPartNo";
        public static readonly string MediaColor = "MediaColor";
        public static readonly string MediaYNumber = "MediaYNumber";
        public static readonly string MediaBNumber = "MediaBNumber";
        public static readonly string RibbonPartNo = "RibbonPartNo";
        public static readonly string RibbonYNumber = "RibbonYNumber";
        public static readonly string SubstrateRemaining = "SubstrateRemaining";
        /// <summary>
        /// Each "...Percent" key is a different string from the key without the suffix, so both can
        /// be stored side by side.
        /// </summary>
        public static readonly string SubstrateRemainingPercent = "SubstrateRemainingPercent";
        public static readonly string RibbonRemaining = "RibbonRemaining";
        public static readonly string RibbonRemainingPercent = "RibbonRemainingPercent";
        public static readonly string MediaWidth = "MediaWidth";
        public static readonly string MediaHeight = "MediaHeight";
        public static readonly string PrintableWidth = "PrintableWidth";
        public static readonly string PrintableHeight = "PrintableHeight";
        public static readonly string MediaXOffset = "MediaXOffset";
        public static readonly string MediaYOffset = "MediaYOffset";
        /// <summary>
        /// These two values are identical to AnalyticConsts.BitmapXOffset and BitmapYOffset.
        /// </summary>
        public static readonly string BitmapXOffset = "BitmapXOffset";
        public static readonly string BitmapYOffset = "BitmapYOffset";
        public static readonly string HorizontalGap = "HorizontalGap";
        public static readonly string PartsAcross = "PartsAcross";
        public static readonly string IsContinuous = "IsContinuous";
        public static readonly string IsSubstrateValid = "IsSubstrateValid";
        public static readonly string IsCustom = "IsCustom";

        public static readonly string UsePrinterSettings = "UsePrinterSettings";
        public static readonly string PrintEnergy = "PrintEnergy";
        /// <summary>
        /// Each "...OnPrinter" key is a distinct string from its plain counterpart (PrintEnergy,
        /// PrintSpeed, CutOption, PeelOption and the cut interval keys), so reading one never
        /// returns the other.
        /// </summary>
        public static readonly string PrintEnergyOnPrinter = "PrintEnergyOnPrinter";
        public static readonly string PrintSpeed = "PrintSpeed";
        public static readonly string PrintSpeedOnPrinter = "PrintSpeedOnPrinter";
        /// <summary>
        /// MaxSupportedPrintSpeed and MaxRecommendedPrintSpeed are two separate keys, and both are
        /// also separate from MaxPrintSpeed further down.
        /// </summary>
        public static readonly string MaxSupportedPrintSpeed = "MaxSupportedPrintSpeed";
        public static readonly string MaxRecommendedPrintSpeed = "MaxRecommendedPrintSpeed";

        public static readonly string PrintheadMonoInkType = "PrintheadMonoInkType";
        public static readonly string PrintheadCmyInkType = "PrintheadCmyInkType";
        /// <summary>
        /// These serial id strings differ from AnalyticConsts.InkheadSerialNumberMono,
        /// InkheadSerialNumberCmy and SubstrateRomId.
        /// </summary>
        public static readonly string PrintheadMonoSerialId = "PrintheadMonoSerialId";
        public static readonly string PrintheadCmySerialId = "PrintheadCmySerialId";
        public static readonly string SubstrateSerialId = "SubstrateSerialId";

        public static readonly string PortType = "PortType";
        public static readonly string DynamicPrintPort = "DynamicPrintPort";

        public static readonly string MediaOrientation = "MediaOrientation";
        public static readonly string AdditionalRotation = "AdditionalRotation";
        public static readonly string PostPrintAccessory = "PostPrintAccessory";
        public static readonly string PrinterAccessoryMode = "PrinterAccessoryMode";
        public static readonly string CutOptionOnPrinter = "CutOptionOnPrinter";
        public static readonly string CutAfterSetIntervalOnPrinter = "CutAfterSetIntervalOnPrinter";
        public static readonly string PerfCutAfterSetIntervalOnPrinter = "PerfCutAfterSetIntervalOnPrinter";
        public static readonly string PeelOptionOnPrinter = "PeelOptionOnPrinter";
        /// <summary>
        /// SubstrateMode, ThermalPrintingMethod and LabelRollType hold the same strings as the
        /// AnalyticConsts fields of the same names.
        /// </summary>
        public static readonly string SubstrateMode = "SubstrateMode";
        public static readonly string ThermalPrintingMethod = "ThermalPrintingMethod";
        public static readonly string LabelRollType = "LabelRollType";

        public static readonly string PrinterBitDepth = "PrinterBitDepth";
        public static readonly string PrinterPCL = "PrinterPCL";

        public static readonly string CutOption = "CutOption";
        public static readonly string MirrorPrint = "MirrorPrint";
        public static readonly string StoreToFile = "StoreToFile";
        /// <summary>
        /// StoreToFile and StoreToFilePersist are independent keys; setting one does not set the
        /// other.
        /// </summary>
        public static readonly string StoreToFilePersist = "StoreToFilePersist";

        public static readonly string IsSyranexWorkstationSettings = "IsSyranexWorkstationSettings";
        public static readonly string IncludeCustomForms = "IncludeCustomForms";

        public static readonly string DefaultLengthContinuousMedia = "DefaultLengthContinuousMedia";
        /// <summary>
        /// The value keeps the short spelling of the field name, so lookups must use
        /// "DefLenContMediaHasBeenSet" exactly, not the longer spelling on the line above.
        /// </summary>
        public static readonly string DefLenContMediaHasBeenSet = "DefLenContMediaHasBeenSet";

        public static readonly string PrefOrientation = "PrefOrientation";
        public static readonly string Collate = "Collate";
        public static readonly string ReversePrint = "ReversePrint";

        /// <summary>
        /// PrintModeIndex and PrintModeName are separate keys, and CurrentPrintModes is a third
        /// one.
        /// </summary>
        public static readonly string PrintModeIndex = "PrintModeIndex";
        public static readonly string PrintModeName = "PrintModeName";
        public static readonly string CurrentPrintModes = "CurrentPrintModes";

        /// <summary>
        /// This key differs from AnalyticConsts.DisplayUnit.
        /// </summary>
        public static readonly string DisplayMetricUnits = "DisplayMetricUnits";

        /// <summary>
        /// The four file keys (halftone threshold, ICC profile, linearization and total ink
        /// limiting) are separate strings, one per file.
        /// </summary>
        public static readonly string HalftoneThresholdFile = "HalftoneThresholdFile";
        public static readonly string ICCProfileFile = "ICCProfileFile";
        public static readonly string LinearizationFile = "LinearizationFile";
        public static readonly string TotalInkLimitingFile = "TotalInkLimitingFile";

        public static readonly string IsBidiConnected = "IsBidiConnected";

        public static readonly string CustomPageWidth = "CustomPageWidth";
        /// <summary>
        /// CustomPageWidth and CustomPageHeight differ from AnalyticConsts.CustomSupplyWidth and
        /// CustomSupplyHeight.
        /// </summary>
        public static readonly string CustomPageHeight = "CustomPageHeight";

        /// <summary>
        /// The step, maximum and minimum energy keys are separate strings, as are the maximum and
        /// minimum speed keys below.
        /// </summary>
        public static readonly string PrintEnergyStep = "PrintEnergyStep";
        public static readonly string MaxPrintEnergy = "MaxPrintEnergy";
        public static readonly string MinPrintEnergy = "MinPrintEnergy";
        public static readonly string PeelOption = "PeelOption";
        public static readonly string CutAfterSetInterval = "CutAfterSetInterval";
        public static readonly string PerfCutAfterSetInterval = "PerfCutAfterSetInterval";
        public static readonly string MaxPrintSpeed = "MaxPrintSpeed";
        public static readonly string MinPrintSpeed = "MinPrintSpeed";

        /// <summary>
        /// This value equals its field name, unlike AnalyticConsts.CurrentPrintingApplication,
        /// which holds "PrintingApplication".
        /// </summary>
        public static readonly string CurrentPrintingApplication = "CurrentPrintingApplication";
        public static readonly string CurrentOpenApps = "CurrentOpenApps";

        /// <summary>
        /// These six keys cover print-to-file naming: the option, a specified name, counter and
        /// user-id flags, the counter itself and a prompted name.
        /// </summary>
        public static readonly string FileNameOption = "FileNameOption";
        public static readonly string SpecifiedFileName = "SpecifiedFileName";
        public static readonly string AppendFileNameCounter = "AppendFileNameCounter";
        public static readonly string PrependFileNameUserId = "PrependFileNameUserId";
        public static readonly string FileNameCounter = "FileNameCounter";
        public static readonly string PromptedFilename = "PromptedFilename";
    }
}
