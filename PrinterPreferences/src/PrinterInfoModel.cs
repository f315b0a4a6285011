/*
 * Holds one printer's identity, connection, media, cutting, layout, energy, speed and file-output
 * settings as a flat model that listeners can observe through INotifyPropertyChanged. Every
 * settable property stores its value in a private field and then raises PropertyChanged with its
 * own name. The model does not compare values, validate ranges or keep related properties
 * consistent. It also exposes a fixed list of perforation-cutter choices built from resources, and
 * GetAnalyticsIdentifiers combines the serial number with the first non-empty address from the
 * port, Ethernet and Wi-Fi properties.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.CompilerServices;
using ModelConfigElements;

namespace PrinterPreferences
{
    /// <summary>
    /// No setter checks for equality, so assigning the same value twice raises PropertyChanged
    /// twice. Any handler that writes back to a property on change can therefore re-enter itself.
    /// </summary>
    public class PrinterInfoModel : INotifyPropertyChanged
    {
        /// <summary>
        /// The field is assigned before OnPropertyChanged runs, so a handler that reads the getter
        /// during the event already sees the new value. The same order is used by every property
        /// below.
        /// </summary>
        public string PrinterName
        {
            get => printerName;
            set { printerName = value; OnPropertyChanged(nameof(PrinterName)); }
        }
        public string PrinterMarketName
        {
            get => printerMarketName;
            set { printerMarketName = value; OnPropertyChanged(nameof(PrinterMarketName)); }
        }
        public string PrinterModel
        {
            get => printerModel;
            set { printerModel = value; OnPropertyChanged(nameof(PrinterModel)); }
        }
        /// <summary>
        /// Stored as a PclId value, unlike the other identity fields, which are plain strings.
        /// Null, empty or malformed strings in those fields are kept exactly as given.
        /// </summary>
        public PclId PrinterPCL
        {
            get => printerPCL;
            set { printerPCL = value; OnPropertyChanged(nameof(PrinterPCL)); }
        }
        public string PrinterFWVersion
        {
            get => printerFWVersion;
            set { printerFWVersion = value; OnPropertyChanged(nameof(PrinterFWVersion)); }
        }
        public string SerialNumber
        {
            get => serialNumber;
            set { serialNumber = value; OnPropertyChanged(nameof(SerialNumber)); }
        }
        /// <summary>
        /// IpAddressPort, IpAddressEthernet and IpAddressWifi are held independently, and
        /// GetAnalyticsIdentifiers checks them in the order port, Ethernet, then Wi-Fi.
        /// </summary>
        public string IpAddressEthernet
        {
            get => ipAddressEthernet;
            set { ipAddressEthernet = value; OnPropertyChanged(nameof(IpAddressEthernet)); }
        }
        public string IpAddressWifi
        {
            get => ipAddressWifi;
            set { ipAddressWifi = value; OnPropertyChanged(nameof(IpAddressWifi)); }
        }
        public string IpAddressPort
        {
            get => ipAddressPort;
            set { ipAddressPort = value; OnPropertyChanged(nameof(IpAddressPort)); }
        }
        /// <summary>
        /// The two connection flags are not tied to the address strings. A flag can be true while
        /// its address is empty, and GetAnalyticsIdentifiers ignores both flags when choosing an
        /// address.
        /// </summary>
        public bool IsEthernetConnected
        {
            get => isEthernetConnected;
            set { isEthernetConnected = value; OnPropertyChanged(nameof(IsEthernetConnected)); }
        }
        public bool IsWifiConnected
        {
            get => isWifiConnected;
            set { isWifiConnected = value; OnPropertyChanged(nameof(IsWifiConnected)); }
        }
        /// <summary>
        /// Horizontal and vertical resolution are separate integers. Nothing here requires them to
        /// be equal or positive.
        /// </summary>
        public int PrinterXDPI
        {
            get => printerXDPI;
            set { printerXDPI = value; OnPropertyChanged(nameof(PrinterXDPI)); }
        }
        public int PrinterYDPI
        {
            get => printerYDPI;
            set { printerYDPI = value; OnPropertyChanged(nameof(PrinterYDPI)); }
        }
        public string DriverVersion
        {
            get => driverVersion;
            set { driverVersion = value; OnPropertyChanged(nameof(DriverVersion)); }
        }
        public bool HasSetPermissions
        {
            get => hasSetPermissions;
            set { hasSetPermissions = value; OnPropertyChanged(nameof(HasSetPermissions)); }
        }
        public bool HasReadPermissions
        {
            get => hasReadPermissions;
            set { hasReadPermissions = value; OnPropertyChanged(nameof(HasReadPermissions)); }
        }
        public string SupplyName
        {
            get => supplyName;
            set { supplyName = value; OnPropertyChanged(nameof(SupplyName)); }
        }
        public bool IsUnknownSupply
        {
            get => isUnknownSupply;
            set { isUnknownSupply = value; OnPropertyChanged(nameof(IsUnknownSupply)); }
        }
        public bool IsSupplyContinuous
        {
            get => isSupplyContinuous;
            set { isSupplyContinuous = value; OnPropertyChanged(nameof(IsSupplyContinuous)); }
        }
        /// <summary>
        /// SupplyWidth/SupplyHeight and CustomSupplyWidth/CustomSupplyHeight are two independent
        /// size pairs. This class never copies one pair into the other or decides which pair is in
        /// use.
        /// </summary>
        public int SupplyWidth
        {
            get => supplyWidth;
            set { supplyWidth = value; OnPropertyChanged(nameof(SupplyWidth)); }
        }
        public int SupplyHeight
        {
            get => supplyHeight;
            set { supplyHeight = value; OnPropertyChanged(nameof(SupplyHeight)); }
        }
        public string MediaColor
        {
            get => mediaColor;
            set { mediaColor = value; OnPropertyChanged(nameof(MediaColor)); }
        }
        public SubstrateMode SubstrateMode
        {
            get => substrateMode;
            set { substrateMode = value; OnPropertyChanged(nameof(SubstrateMode)); }
        }
        public int CustomSupplyWidth
        {
            get => customSupplyWidth;
            set { customSupplyWidth = value; OnPropertyChanged(nameof(CustomSupplyWidth)); }
        }
        public int CustomSupplyHeight
        {
            get => customSupplyHeight;
            set { customSupplyHeight = value; OnPropertyChanged(nameof(CustomSupplyHeight)); }
        }
        public ManualMediaSettings ManualMediaSetting
        {
            get => manualMediaSetting;
            set { manualMediaSetting = value; OnPropertyChanged(nameof(ManualMediaSetting)); }
        }
        /// <summary>
        /// Each offset is split into a magnitude here and a direction in
        /// HorizontalOffsetDirection/VerticalOffsetDirection. The model accepts any combination,
        /// including a negative magnitude.
        /// </summary>
        public int HorizontalOffset
        {
            get => horizontalOffset;
            set { horizontalOffset = value; OnPropertyChanged(nameof(HorizontalOffset)); }
        }
        public int VerticalOffset
        {
            get => verticalOffset;
            set { verticalOffset = value; OnPropertyChanged(nameof(VerticalOffset)); }
        }
        public OffSetDirection HorizontalOffsetDirection
        {
            get => horizontalOffsetDirection;
            set { horizontalOffsetDirection = value; OnPropertyChanged(nameof(HorizontalOffsetDirection)); }
        }
        public OffSetDirection VerticalOffsetDirection
        {
            get => verticalOffsetDirection;
            set { verticalOffsetDirection = value; OnPropertyChanged(nameof(VerticalOffsetDirection)); }
        }
        public CutOptions CutOption
        {
            get => cutOption;
            set { cutOption = value; OnPropertyChanged(nameof(CutOption)); }
        }
        /// <summary>
        /// Holds the selected value. The entries in PerfCutterOptionsList carry matching
        /// PerfCutterOptions values, but this setter does not check that the value appears in that
        /// list.
        /// </summary>
        public PerfCutterOptions PerfCutterOption
        {
            get => perfCutterOption;
            set { perfCutterOption = value; OnPropertyChanged(nameof(PerfCutterOption)); }
        }
        public PerfCutterCutTypes PerfCutterCutType
        {
            get => perfCutterCutType;
            set { perfCutterCutType = value; OnPropertyChanged(nameof(PerfCutterCutType)); }
        }
        public PeelOptions PeelOption
        {
            get => peelOption;
            set { peelOption = value; OnPropertyChanged(nameof(PeelOption)); }
        }
        /// <summary>
        /// Both intervals accept any integer, including zero or negative values, with no check
        /// against CutOption or PerfCutterOption.
        /// </summary>
        public int CutAfterSetInterval
        {
            get => cutAfterSetInterval;
            set { cutAfterSetInterval = value; OnPropertyChanged(nameof(CutAfterSetInterval)); }
        }
        public int PerfCutAfterSetInterval
        {
            get => perfCutAfterSetInterval;
            set { perfCutAfterSetInterval = value; OnPropertyChanged(nameof(PerfCutAfterSetInterval)); }
        }
        public bool DoCollate
        {
            get => doCollate;
            set { doCollate = value; OnPropertyChanged(nameof(DoCollate)); }
        }
        public bool DoReverse
        {
            get => doReverse;
            set { doReverse = value; OnPropertyChanged(nameof(DoReverse)); }
        }

        public bool DoMirror
        {
            get => doMirror;
            set { doMirror = value; OnPropertyChanged(nameof(DoMirror)); }
        }

        public bool DoRotate180
        {
            get => doRotate180;
            set { doRotate180 = value; OnPropertyChanged(nameof(DoRotate180)); }
        }

        public PageOrientations PageOrientation
        {
            get => pageOrientation;
            set { pageOrientation = value; OnPropertyChanged(nameof(PageOrientation)); }
        }

        public int DefaultLength
        {
            get => defaultLength;
            set { defaultLength = value; OnPropertyChanged(nameof(DefaultLength)); }
        }

        /// <summary>
        /// An unsigned integer, so a negative value cannot be stored. Its meaning is not defined in
        /// this class.
        /// </summary>
        public uint PrintMode
        {
            get => printMode;
            set { printMode = value; OnPropertyChanged(nameof(PrintMode)); }
        }

        /// <summary>
        /// Notification fires only when the list reference is replaced. Adding to or removing from
        /// the current list raises no PropertyChanged. The backing field stays null until the
        /// property is first set.
        /// </summary>
        public IList<string> PrintQualities
        {
            get => printQualities;
            set { printQualities = value; OnPropertyChanged(nameof(PrintQualities)); }
        }

        public MeasurementUnits DisplayUnit
        {
            get => displayUnit;
            set { displayUnit = value; OnPropertyChanged(nameof(DisplayUnit)); }
        }

        /// <summary>
        /// Kept separately from DisplayUnit. Changing one does not update the other, so callers
        /// must set both to keep the text matching the enum.
        /// </summary>
        public string DisplayUnitString
        {
            get => displayUnitString;
            set { displayUnitString = value; OnPropertyChanged(nameof(DisplayUnitString)); }
        }

        public ThermalPrintingMethods ThermalPrintMethod
        {
            get => thermalPrintMethod;
            set { thermalPrintMethod = value; OnPropertyChanged(nameof(ThermalPrintMethod)); }
        }

        public bool UsePrinterSettings
        {
            get => usePrinterSettings;
            set { usePrinterSettings = value; OnPropertyChanged(nameof(UsePrinterSettings)); }
        }

        /// <summary>
        /// EnergySetting is not clamped to MinEnergySetting..MaxEnergySetting or rounded to
        /// EnergyStep. For example, min 0, max 30, step 5 still lets 42 be stored unchanged.
        /// </summary>
        public int EnergySetting
        {
            get => energySetting;
            set { energySetting = value; OnPropertyChanged(nameof(EnergySetting)); }
        }

        public int EnergyStep
        {
            get => energyStep;
            set { energyStep = value; OnPropertyChanged(nameof(EnergyStep)); }
        }

        public int MinEnergySetting
        {
            get => minEnergySetting;
            set { minEnergySetting = value; OnPropertyChanged(nameof(MinEnergySetting)); }
        }

        public int MaxEnergySetting
        {
            get => maxEnergySetting;
            set { maxEnergySetting = value; OnPropertyChanged(nameof(MaxEnergySetting)); }
        }

        /// <summary>
        /// As with energy, SpeedSetting is stored without comparing it to MinSpeedSetting or
        /// MaxSpeedSetting, and no min-not-above-max rule is enforced.
        /// </summary>
        public int SpeedSetting
        {
            get => speedSetting;
            set { speedSetting = value; OnPropertyChanged(nameof(SpeedSetting)); }
        }

        public int MinSpeedSetting
        {
            get => minSpeedSetting;
            set { minSpeedSetting = value; OnPropertyChanged(nameof(MinSpeedSetting)); }
        }

        public int MaxSpeedSetting
        {
            get => maxSpeedSetting;
            set { maxSpeedSetting = value; OnPropertyChanged(nameof(MaxSpeedSetting)); }
        }

        public PostPrintAccessories CurrentPostPrintAccessory
        {
            get => currentPostPrintAccessory;
            set { currentPostPrintAccessory = value; OnPropertyChanged(nameof(CurrentPostPrintAccessory)); }
        }

        /// <summary>
        /// FileNameOption, SpecifiedFileName, AppendFileNameCounter and PrependFileNameUserId are
        /// independent values. Composing a final file name from them happens outside this class.
        /// </summary>
        public FileNameOption FileNameOption
        {
            get => fileNameOption;
            set { fileNameOption = value; OnPropertyChanged(nameof(FileNameOption)); }
        }

        public string SpecifiedFileName
        {
            get => specifiedFileName;
            set { specifiedFileName = value; OnPropertyChanged(nameof(SpecifiedFileName)); }
        }

        public bool AppendFileNameCounter
        {
            get => appendFileNameCounter;
            set { appendFileNameCounter = value; OnPropertyChanged(nameof(AppendFileNameCounter)); }
        }

        public bool PrependFileNameUserId
        {
            get => prependFileNameUserId;
            set { prependFileNameUserId = value; OnPropertyChanged(nameof(PrependFileNameUserId)); }
        }

        /// <summary>
        /// A get-only list built once per instance, in the order EndOfJob, CutAfterSet,
        /// BothCutAfterSet, Never. Its titles and subtitles are read from resources when the model
        /// is constructed. The property never raises PropertyChanged, and because a mutable List is
        /// returned, callers can change its entries without notice.
        /// </summary>
        public List<PerfCutterOptionItem> PerfCutterOptionsList { get; } = new List<PerfCutterOptionItem>()
        {
            new PerfCutterOptionItem()
            {
                Title = Properties.Resources.EndOfJob,
                Subtitle = Properties.Resources.EndOfJobSubtitle,
                PerfCutterOption = PerfCutterOptions.EndOfJob
            },
            new PerfCutterOptionItem()
            {
                Title = Properties.Resources.CutAfterSetTitle,
                Subtitle = Properties.Resources.CutAfterSetSubtitle,
                PerfCutterOption = PerfCutterOptions.CutAfterSet
            },
            new PerfCutterOptionItem()
            {
                Title = Properties.Resources.BothCutAfterSetTitle,
                Subtitle = Properties.Resources.BothCutAfterSetSubtitle,
                PerfCutterOption = PerfCutterOptions.BothCutAfterSet
            },
            new PerfCutterOptionItem()
            {
                Title = Properties.Resources.Never,
                Subtitle = Properties.Resources.NeverSubtitle,
                PerfCutterOption = PerfCutterOptions.Never
            }
        };
        public string PromptedFilename
        {
            get => promptedFilename;
            set { promptedFilename = value; OnPropertyChanged(nameof(PromptedFilename)); }
        }

        /// <summary>
        /// Despite the Do prefix, this holds a StoretoFileOption value rather than a bool.
        /// </summary>
        public StoretoFileOption DoStoreToFile
        {
            get => doStoreToFile;
            set { doStoreToFile = value; OnPropertyChanged(nameof(DoStoreToFile)); }
        }
        /// <summary>
        /// Stored only. No name property in this class is shortened or checked against this length.
        /// </summary>
        public int MaxJobNameLength
        {
            get => maxJobNameLength;
            set { maxJobNameLength = value; OnPropertyChanged(nameof(MaxJobNameLength)); }
        }
        /// <summary>
        /// Raised synchronously on whichever thread calls a setter.
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged;
        /// <summary>
        /// The null-conditional call reads the delegate once, so having no subscribers is a no-op
        /// rather than a failure. A new PropertyChangedEventArgs is allocated on every call.
        /// </summary>
        private void OnPropertyChanged(string propertyName) => PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));

        /// <summary>
        /// Picks the first usable address in the order port, Ethernet, Wi-Fi and pairs it with
        /// SerialNumber. For example, if IpAddressPort is empty and both IpAddressEthernet and
        /// IpAddressWifi are set, the Ethernet value is returned and the Wi-Fi value is ignored.
        /// </summary>
        public AnalyticsIdentifiers GetAnalyticsIdentifiers()
        {
            var printerAddress = IpAddressPort;
            // IsNullOrEmpty treats null and "" alike but accepts a whitespace-only string. A port
            // value of a single space therefore wins over a valid Ethernet or Wi-Fi address.
            if (string.IsNullOrEmpty(printerAddress))
            {
                printerAddress = IpAddressEthernet;
                if (string.IsNullOrEmpty(printerAddress))
                {
                    printerAddress = IpAddressWifi;
                    if (string.IsNullOrEmpty(printerAddress))
                    {
                        // Reached only when all three addresses are null or empty. It replaces a
                        // possible null from IpAddressWifi, so the address passed on from this
                        // method is never null.
                        printerAddress = "";
                    }
                }
            }
            // SerialNumber is passed through without a check and may be null or empty when it has
            // not been set.
            return new AnalyticsIdentifiers(SerialNumber, printerAddress);
        }

        /// <summary>
        /// Backing fields start at their language defaults until a setter runs: strings and
        /// printQualities are null, numbers are zero, flags are false, and each enum field holds
        /// its zero value.
        /// </summary>
        private string printerName;
        private string printerMarketName;
        private string printerModel;
        private PclId printerPCL;
        private string printerFWVersion;
        private string serialNumber;
        private string ipAddressEthernet;
        private string ipAddressWifi;
        private string ipAddressPort;
        private bool isEthernetConnected;
        private bool isWifiConnected;
        private int printerXDPI;
        private int printerYDPI;
        private string driverVersion;
        private bool hasSetPermissions;
        private bool hasReadPermissions;
        private string supplyName;
        private bool isUnknownSupply;
        private bool isSupplyContinuous;
        private int supplyWidth;
        private int supplyHeight;
        private string mediaColor;
        private SubstrateMode substrateMode;
        private int customSupplyWidth;
        private int customSupplyHeight;
        private ManualMediaSettings manualMediaSetting;
        private int horizontalOffset;
        private int verticalOffset;
        private OffSetDirection horizontalOffsetDirection;
        private OffSetDirection verticalOffsetDirection;
        private CutOptions cutOption;
        private PerfCutterOptions perfCutterOption;
        private PerfCutterCutTypes perfCutterCutType;
        private PeelOptions peelOption;
        private int cutAfterSetInterval;
        private int perfCutAfterSetInterval;
        private bool doCollate;
        private bool doReverse;
        private bool doMirror;
        private bool doRotate180;
        private PageOrientations pageOrientation;
        private int defaultLength;
        /// <summary>
        /// Backs PrintMode. Being unsigned, it starts at 0 like the signed integer fields.
        /// </summary>
        private uint printMode;
        private IList<string> printQualities;
        private MeasurementUnits displayUnit;
        private string displayUnitString;
        private ThermalPrintingMethods thermalPrintMethod;
        private bool usePrinterSettings;
        private int energySetting;
        private int energyStep;
        private int minEnergySetting;
        private int maxEnergySetting;
        private int speedSetting;
        private int minSpeedSetting;
        private int maxSpeedSetting;
        private PostPrintAccessories currentPostPrintAccessory;
        private FileNameOption fileNameOption;
        private string specifiedFileName;
        private bool appendFileNameCounter;
        private bool prependFileNameUserId;
        private string promptedFilename;
        /// <summary>
        /// Backs DoStoreToFile, and starts at the StoretoFileOption value for zero until set.
        /// </summary>
        private StoretoFileOption doStoreToFile;
        /// <summary>
        /// Backs MaxJobNameLength. Its default of 0 remains until a caller supplies a real limit.
        /// </summary>
        private int maxJobNameLength;
    }
}
