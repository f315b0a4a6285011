/*
 * Holds the fixed strings used to build telemetry: event names, parameter names and a few set
 * values such as True/False, Portrait/Landscape and the connection kinds. The class has no logic.
 * Every member is a public static readonly string, so editing a value changes every place that
 * reads that field. Because these are not const, they cannot be used as switch case labels or
 * attribute arguments, and comparisons must use equality checks.
 */
using System.IO;
using ModelConfigElements;

namespace PrinterPreferences
{
    /// <summary>
    /// Constants used for telemetry. Strings are named identically to their values.
    /// Some have shorter values for the sake of data transmission efficiency.
    /// </summary>
    public class AnalyticConsts
    {
        // event names
        public static readonly string CurrentPrintJob = "CurrentPrintJob";
        public static readonly string PrinterAdded = "PrinterAdded";
        /// <summary>
        /// The value spells the word "part" in lower case, unlike the field name, so any string
        /// match must use "InstalledpartChanged" exactly as written.
        /// </summary>
        public static readonly string InstalledPartChanged = "InstalledpartChanged";
        public static readonly string MediaYNumberChanged = "MediaYNumberChanged";
        public static readonly string DriverInstalled = "DriverInstalled";

        // DEFAULT PARAMS
        public static readonly string OSVersion = "OSVersion";
        public static readonly string ClientId = "ClientId";
        public static readonly string ComputerName = "ComputerName";
        public static readonly string MachineGuid = "MachineGuid";
        public static readonly string MachineArch = "MachineArch";
        public static readonly string ProcessorName = "ProcessorName";
        public static readonly string Country = "Country";
        public static readonly string Language = "Language";
        public static readonly string Timezone = "Timezone";
        public static readonly string Locale = "Locale";
        public static readonly string SyranexWorkstationId = "SyranexWorkstationId";
        public static readonly string PrinterModel = "PrinterModel";
        public static readonly string DriverVersion = "DriverVersion";

        // OTHER
        public static readonly string PrintJobEvent = "PrintJob";
        /// <summary>
        /// The value is the bare word "Sending", not a name built from the field name like most
        /// entries here.
        /// </summary>
        public static readonly string PrintJobStatus_Sending = "Sending";

        // BPU
        public static readonly string Collate = "Collate";
        public static readonly string JobSource = "JobSource";
        public static readonly string JobCreator = "JobCreator";
        public static readonly string LabelPart = "LabelPart";
        public static readonly string YNumber = "YNumber";
        public static readonly string NumCopies = "NumCopies";
        public static readonly string NumPages = "NumPages";
        public static readonly string PrintQuality = "PrintQuality";
        public static readonly string CuttingOption = "CuttingOption";
        public static readonly string CutAfterSetCount = "CutAfterSetCount";
        public static readonly string PeelOption = "PeelOption";

        // METRICS
        public static readonly string PageOrientation = "PageOrientation";
        public static readonly string MirrorPrint = "MirrorPrint";
        public static readonly string ReverseOrder = "ReverseOrder";
        public static readonly string PrintToFile = "PrintToFile";
        /// <summary>
        /// BitmapXOffset and BitmapYOffset hold the same strings as the fields of the same name in
        /// MetricNames, so a key taken from either class matches.
        /// </summary>
        public static readonly string BitmapXOffset = "BitmapXOffset";
        public static readonly string BitmapYOffset = "BitmapYOffset";
        public static readonly string AdditionalRotation = "AdditionalRotation";
        public static readonly string SubstrateMode = "SubstrateMode";
        public static readonly string ThermalPrintingMethod = "ThermalPrintingMethod";
        public static readonly string LabelRollType = "LabelRollType";

        public static readonly string UsePrinterSettings = "UsePrinterSettings";
        public static readonly string PrintSpeed = "PrintSpeed";
        public static readonly string PrintEnergy = "PrintEnergy";
        public static readonly string PrintJobSize = "PrintJobSize";

        public static readonly string InkheadTypeMono = "InkheadTypeMono";
        public static readonly string InkheadTypeCmy = "InkheadTypeCmy";

        public static readonly string ContinuousLength = "ContinuousLength";

        public static readonly string ConnectionType = "ConnectionType";

        /// <summary>
        /// The value is "PrintingApplication", while MetricNames.CurrentPrintingApplication holds
        /// "CurrentPrintingApplication". The two fields share a name but are not interchangeable.
        /// </summary>
        public static readonly string CurrentPrintingApplication = "PrintingApplication";
        /// <summary>
        /// The value differs from MetricNames.CurrentOpenApps ("CurrentOpenApps"), so keys from the
        /// two classes never match each other.
        /// </summary>
        public static readonly string CurrentOpenApplications = "CurrentOpenApplications";

        public static readonly string PrinterSerialNumber = "PrinterSerialNumber";
        public static readonly string FirmwareVersion = "FirmwareVersion";
        /// <summary>
        /// These ink head serial keys are different strings from MetricNames.PrintheadMonoSerialId
        /// and PrintheadCmySerialId.
        /// </summary>
        public static readonly string InkheadSerialNumberMono = "InkheadSerialNumberMono";
        public static readonly string InkheadSerialNumberCmy = "InkheadSerialNumberCmy";
        public static readonly string SubstrateRomId = "SubstrateRomId";
        public static readonly string PostPrintAccessoryType = "PostPrintAccessoryType";

        public static readonly string AEPP = "AEPP";
        public static readonly string VGL = "VGL";
        public static readonly string WGL = "WGL";

        public static readonly string PrinterPreferencesSessionGuid = "PrinterPreferencesSessionGuid";

        // METRICS
        public static readonly string SettingChanged = "SettingChanged";
        /// <summary>
        /// DisplayUnit is a different string from MetricNames.DisplayMetricUnits. In the same way,
        /// the custom supply width and height keys differ from MetricNames.CustomPageWidth and
        /// CustomPageHeight.
        /// </summary>
        public static readonly string DisplayUnit = "DisplayUnit";
        public static readonly string CustomSupplyHeight = "CustomSupplyHeight";
        public static readonly string CustomSupplyWidth = "CustomSupplyWidth";
        public static readonly string LabelRefreshButton = "LabelRefreshButton";

        // Checkbox values
        public static readonly string True = "True";
        /// <summary>
        /// These match the text that bool.ToString() produces: true.ToString() equals True ("True")
        /// and false.ToString() equals False ("False"). A checkbox state can therefore be compared
        /// or stored as either form.
        /// </summary>
        public static readonly string False = "False";

        // Orientation values
        public static readonly string Portrait = "Portrait";
        /// <summary>
        /// Both are plain words that equal their field names, so Portrait.ToString() is simply
        /// "Portrait".
        /// </summary>
        public static readonly string Landscape = "Landscape";

        // Connection values
        public static readonly string TCP = "TCP";
        public static readonly string USB = "USB";
        public static readonly string File = "File";
        public static readonly string Other = "Other";

        // Metric config param values
        public static readonly string OldValue = "OldValue";
        /// <summary>
        /// OldValue and NewValue are two separate keys, so a value recorded under one is not found
        /// under the other.
        /// </summary>
        public static readonly string NewValue = "NewValue";

        public static readonly string NotFound = "NotFound";
        public static readonly string Unknown = "Unknown";
        public static readonly string Clicked = "Clicked";

        public static readonly string Timestamp = "Timestamp";
        /// <summary>
        /// Timestamp and TimestampUTC are distinct keys, and both can be present in the same
        /// record.
        /// </summary>
        public static readonly string TimestampUTC = "TimestampUTC";

        public static readonly string EventName = "EventName";
        public static readonly string EventValue = "EventValue";
        public static readonly string Details = "Details";

        public static readonly string BPULaunchedFromPreferences = "BPULaunchedFromPreferences";
        /// <summary>
        /// This is the only value here that contains a space ("BPU Launched"), so it differs from
        /// the field name in more than casing.
        /// </summary>
        public static readonly string BPULaunched = "BPU Launched";

        public static readonly string WebpageLaunchedFromPreferences = "WebpageLaunchedFromPreferences";
        /// <summary>
        /// The value is "PrinterWebpageLaunched", which adds the word Printer to the field name.
        /// </summary>
        public static readonly string WebpageLaunched = "PrinterWebpageLaunched";

        /// <summary>
        /// Each "...FromPreferences" key is a separate string from its plain counterpart on the
        /// next line.
        /// </summary>
        public static readonly string ZplFileSentFromPreferences = "ZplFileSentFromPreferences";
        public static readonly string ZplFileSent = "ZplFileSent";
    }
}
