/*
 * Backs a WPF printer preferences window. The constructor opens the printer through the spooler to
 * read the driver's model name and version, picks a model configuration from that name, opens a
 * driver handle, reads the supported settings into a PrinterInfoModel and copies it into a
 * snapshot. Commands bound by the view reload settings, refresh the loaded supply, launch a
 * utility or the printer's web page, and send a ZPL file. Saving writes each feature-gated setting
 * back through the driver handle, compares it with the snapshot to send change analytics, commits,
 * closes the handle and shuts the application down. All reads and writes go through typed helpers
 * that fall back to a default when the driver reports an error.
 */
using System;
using System.IO;
using System.Threading.Tasks;
using System.Windows.Input;
using System.ComponentModel;
using System.Windows;
using System.Net.NetworkInformation;
using System.Text;
using System.Text.RegularExpressions;
using System.Runtime.InteropServices;
using PrinterPreferences.Properties;
using ModelConfigElements;
using OpenFileDialog = Microsoft.Win32.OpenFileDialog;
using System.Linq;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Diagnostics;
using CommandManager = System.Windows.Input.CommandManager;
using RegionInfo = System.Globalization.RegionInfo;

namespace PrinterPreferences
{
    public class PrinterInfoViewModel : INotifyPropertyChanged
    {
        #region Member Variables

        /// <summary>
        /// Live settings edited by the view; every load writes into it and every save reads from
        /// it.
        /// </summary>
        private PrinterInfoModel model;
        /// <summary>
        /// Copy of model taken once at the end of the constructor;
        /// CheckAndSendChangedSettingAnalytic compares against it to decide which settings changed.
        /// Later reloads do not update it, so changes are measured from the values present when the
        /// window opened.
        /// </summary>
        private PrinterInfoModel modelSnapshot;

        /// <summary>
        /// Stays null when no configuration exists for the model name; its FEATURE_* values above
        /// zero decide which settings are loaded and saved.
        /// </summary>
        public ModelConfig ModelConfig;
        /// <summary>
        /// Spooler handle opened in InitPrinterHandle and read only by GetDriverInfo before the
        /// constructor closes it.
        /// </summary>
        private IntPtr printerHandle;
        private WinspoolProxy.PrinterDefaults printerDefaults;
        private IntPtr driverPrinterHandle;
        /// <summary>
        /// New for each instance and sent with analytics as the preferences session identifier, so
        /// events from one window share one value.
        /// </summary>
        private Guid viewId;

        private ICommand loadPrinterInfo;
        private ICommand savePrinterInfo;
        private ICommand refreshSupply;
        private ICommand reloadPrinterSettings;
        private ICommand savePromptedFilename;
        private ICommand launchBpu;
        private ICommand launchPrinterWebpage;
        private ICommand launchFileBrowseDialog;
        private ICommand exit;

        /// <summary>
        /// Set by ValidateIpAddressesAsync after pinging; both start false, so the web page command
        /// stays unavailable until a ping succeeds.
        /// </summary>
        private bool printerIpAddressEthernetReachable;
        private bool printerIpAddressWifiReachable;

        private Logger Log;

        #endregion

        #region Public Members

        /// <summary>
        /// Replacing the model changes what load and save use, while modelSnapshot still holds the
        /// copy taken during construction.
        /// </summary>
        public PrinterInfoModel Model
        {
            set => model = value;
            get => model;
        }

        /// <summary>
        /// Forwards to model, so the model must exist before this is set; the constructor creates
        /// the model before assigning the name.
        /// </summary>
        public string PrinterName
        {
            set => model.PrinterName = value;
            get => model.PrinterName;
        }

        #endregion

        #region CTOR / PrinterInfoViewModel

        public PrinterInfoViewModel(string printerName, Logger log)
        {
            Log = log;

            model = new PrinterInfoModel();
            modelSnapshot = new PrinterInfoModel();
            PrinterName = printerName;
            viewId = Guid.NewGuid();
            // Fallback ranges: LoadPrinterInfo replaces the energy range when FEATURE_PRINT_ENERGY
            // is above zero, and RefreshSupply replaces the speed range when FEATURE_PRINT_SPEED
            // is above zero.
            model.MinEnergySetting = -100;
            model.MaxEnergySetting = 100;
            model.MinSpeedSetting = 1000;
            model.MaxSpeedSetting = 12000;
            // InitPrinterHandle must come first because GetDriverInfo queries printerHandle to
            // fill PrinterModel, which the model-config lookup below needs. The spooler handle is
            // closed right after, as nothing later reads it.
            InitPrinterHandle();
            GetDriverInfo();
            WinspoolProxy.ClosePrinter(printerHandle);

            // Get the model config based on the name.
            if(ModelFactory.GetModelType(model.PrinterModel) != null)  
            {
                ModelConfig = ModelFactory.GetModel(model.PrinterModel);
            }
            else
            {
                // On this path no driver handle is opened, no settings are loaded, no snapshot is
                // taken and ModelConfig stays null.
                App.Log?.LogMsg(LogLevels.Production, "Model Config Not Found");
                return;
            }

            // Binds the partner library to this printer before the driver handle is opened and
            // settings are read.
            LibPartnerProxy.LibBindDevice(printerName);
            driverPrinterHandle = DriverProxy.OpenSyranexPrinter(printerName);

            // LoadPrinterInfo reads ModelConfig and driverPrinterHandle, so it can only run once
            // both are set above.
            LoadPrinterInfo();

            // Save a copy to refer to after changes happen to compare.
            Ext.CopyAllTo<PrinterInfoModel>(model, modelSnapshot);
        }

        /// <summary>
        /// Splits the driver's single CutOptions value into the PerfCutterOption plus
        /// PerfCutterCutType pair the view uses; SavePerfCutterSettings folds them back. For
        /// example PerfCutAfterSet becomes CutAfterSet with PerfCut, and PerfCutEndOfJob becomes
        /// EndOfJob with PerfCut.
        /// </summary>
        private void LoadPerfCutterSettings(CutOptions cutOption)
        {
            switch (cutOption)
            {
                case CutOptions.NoCut:
                    model.PerfCutterOption = PerfCutterOptions.Never;
                    break;
                // EndOfPage has no option of its own here: it is shown as a full cut after every
                // set, with the perf-cut interval forced to 1.
                case CutOptions.EndOfPage:
                    model.PerfCutterOption = PerfCutterOptions.CutAfterSet;
                    model.PerfCutterCutType = PerfCutterCutTypes.FullCut;
                    model.PerfCutAfterSetInterval = 1;
                    break;
                case CutOptions.EndOfJob:
                    model.PerfCutterOption = PerfCutterOptions.EndOfJob;
                    model.PerfCutterCutType = PerfCutterCutTypes.FullCut;
                    break;
                case CutOptions.PerfCutEndOfJob:
                    model.PerfCutterOption = PerfCutterOptions.EndOfJob;
                    model.PerfCutterCutType = PerfCutterCutTypes.PerfCut;
                    break;
                case CutOptions.CutAfterSet:
                    model.PerfCutterOption = PerfCutterOptions.CutAfterSet;
                    model.PerfCutterCutType = PerfCutterCutTypes.FullCut;
                    break;
                case CutOptions.PerfCutAfterSet:
                    model.PerfCutterOption = PerfCutterOptions.CutAfterSet;
                    model.PerfCutterCutType = PerfCutterCutTypes.PerfCut;
                    break;
                // Only the option is set here; PerfCutterCutType keeps whatever value it already
                // had.
                case CutOptions.BothCutAfterSet:
                    model.PerfCutterOption = PerfCutterOptions.BothCutAfterSet;
                    break;
                // Any other value only logs and leaves both perf-cutter fields as they were.
                default:
                    Log?.LogMsg(LogLevels.Production, "Received unexpected CutOption for perf-cutter.");
                    break;
            }
        }

        #endregion

        #region Load Printer Info

        /// <summary>
        /// Get printer information from BPAC using the library, and userID
        /// </summary>
        public ICommand LoadPrinterInfoCommand
        {
            get
            {
                // Created on first access and reused afterwards, so the view always gets the same
                // command instance; every command property in this class follows this pattern.
                if (loadPrinterInfo == null)
                    loadPrinterInfo = new RelayCommand(param => this.LoadPrinterInfo());
                return loadPrinterInfo;
            }
        }

        /// <summary>
        /// Reads each setting through the typed getters and fills only the fields whose FEATURE
        /// value on ModelConfig is above zero. It ends by calling RefreshSupply(false), which in
        /// turn calls ReloadPrinterSettings, so speed, energy, cut and peel values read here can be
        /// replaced by their stored or on-printer variants before the snapshot is taken.
        /// </summary>
        private void LoadPrinterInfo()
        {
            int error = 0;
            model.HasReadPermissions = DriverProxy.CheckPrinterSettingsReadPermissions(driverPrinterHandle, out error);
            model.HasSetPermissions = DriverProxy.CheckPrinterSettingsWritePermissions(driverPrinterHandle, out error);
            // Portrait is used when the orientation cannot be read.
            model.PageOrientation = (PageOrientations)GetEnumSetting(MetricNames.PrefOrientation, (int)PageOrientations.Portrait);

            uint defaultUnits = Convert.ToUInt32(ShouldDefaultToMetricUnits());
            // The stored boolean becomes the enum value 1 when true and 0 when false, matching the
            // Millimeters and Inches branches below; SavePrinterInfo writes true only for
            // Millimeters.
            bool meters = GetBooleanSetting(MetricNames.DisplayMetricUnits);
            model.DisplayUnit = (MeasurementUnits)(meters ? 1 : 0);

            if (model.DisplayUnit == MeasurementUnits.Millimeters)
            {
                model.DisplayUnitString = PrinterPreferences.Properties.Resources.Millimeters;
            }
            else if (model.DisplayUnit == MeasurementUnits.Inches)
            {
                model.DisplayUnitString = PrinterPreferences.Properties.Resources.Inches;
            }

            // The firmware version read here is compared in RefreshSupply to decide whether IP
            // reachability is checked.
            model.PrinterFWVersion = GetStringSetting(MetricNames.FirmwareVersion);
            model.SerialNumber = GetStringSetting(MetricNames.PrinterSerialNumber);
            // These addresses and the connection flags below decide, in ValidateIpAddressesAsync,
            // which interfaces get pinged.
            model.IpAddressEthernet = GetStringSetting(MetricNames.IpAddressEthernet);
            model.IpAddressWifi = GetStringSetting(MetricNames.IpAddressWifi);
            model.IpAddressPort = GetStringSetting(MetricNames.IpAddressPort);
            model.IsEthernetConnected = GetBooleanSetting(MetricNames.IsEthernetConnected);
            model.IsWifiConnected = GetBooleanSetting(MetricNames.IsWifiConnected);
            // Relies on PrinterModel, which GetDriverInfo filled during construction.
            model.PrinterMarketName = GetPrinterFriendlyString(model.PrinterModel);

            // PCL Info
            model.PrinterPCL = (PclId)GetEnumSetting(MetricNames.PrinterPCL, (int)PclId.Default);

            // Load cut option for printers with cutter, ignore if FEATURE not supported
            if (ModelConfig.FEATURE_CUT_OPTIONS > 0)
            {
                // NoCut is the fallback when the read fails; the interval falls back to 0.
                model.CutOption = (CutOptions)GetEnumSetting(MetricNames.CutOption, (int)CutOptions.NoCut);
                model.CutAfterSetInterval = GetIntegerSetting(MetricNames.CutAfterSetInterval);
            }

            // Load mirror print for printers that support it, ignore if FEATURE not supported
            if (ModelConfig.FEATURE_MIRROR_PRINT > 0)
                model.DoMirror = GetBooleanSetting(MetricNames.MirrorPrint);

            // Load collate for printers that support it, ignore if FEATURE not supported
            if (ModelConfig.FEATURE_COLLATE > 0)
                model.DoCollate = GetBooleanSetting(MetricNames.Collate);

            // Load reversed labels for printers that support it, ignore if FEATURE not supported
            if (ModelConfig.FEATURE_REVERSE_ORDER > 0)
                model.DoReverse = GetBooleanSetting(MetricNames.ReversePrint);

            // Load print mode for printers that expose color pipeline feature, ignore if FEATURE not supported
            if (ModelConfig.FEATURE_COLOR_PIPELINE > 0)
                model.PrintMode = (uint)GetIntegerSetting(MetricNames.PrintModeIndex);

            // Load Custom page size settings for printers that support it, ignore if FEATURE not supported
            if (ModelConfig.FEATURE_CUSTOM_PAGE_SIZE > 0)
            {
                model.CustomSupplyWidth = GetIntegerSetting(MetricNames.CustomPageWidth);
                model.CustomSupplyHeight = GetIntegerSetting(MetricNames.CustomPageHeight);
            }

            // Load Print Energy for printers that support it, ignore if FEATURE not supported
            if (ModelConfig.FEATURE_PRINT_ENERGY > 0)
            {
                model.EnergyStep = GetIntegerSetting(MetricNames.PrintEnergyStep);
                // A step of 0 from the driver, or a failed read that returns 0, is raised to 1 so
                // the divisions below never divide by zero.
                if (model.EnergyStep == 0)
                {
                    model.EnergyStep = 1;
                }

                // Energy values are kept in step units: with a step of 5, a stored 35 shows as 7
                // and a stored -37 as -7, because integer division truncates toward zero.
                // SavePrinterInfo multiplies back, so 7 is saved as 35.
                model.MinEnergySetting = GetIntegerSetting(MetricNames.MinPrintEnergy) / model.EnergyStep;
                model.MaxEnergySetting = GetIntegerSetting(MetricNames.MaxPrintEnergy) / model.EnergyStep;
                model.EnergySetting = GetIntegerSetting(MetricNames.PrintEnergy) / model.EnergyStep;
            }
            // Load Use Printer Settings for printers that support it, ignore if FEATURE not supported
            if (ModelConfig.FEATURE_SET_BY_PRINTER > 0)
            {
                model.UsePrinterSettings = GetBooleanSetting(MetricNames.UsePrinterSettings);
            }

            // Load Bitmap Offsets for printers that support it, ignore if FEATURE not supported
            if (ModelConfig.FEATURE_BITMAP_OFFSETS > 0)
            {
                // The driver stores one signed offset; the view shows its magnitude and a
                // direction. A stored -12 gives 12 and Left, while 0 or any positive value gives
                // Right. SavePrinterInfo restores the sign from the direction.
                int intHorizontalOffset = GetIntegerSetting(MetricNames.BitmapXOffset);
                model.HorizontalOffset = Math.Abs(intHorizontalOffset);
                if (intHorizontalOffset < 0)
                {
                    model.HorizontalOffsetDirection = OffSetDirection.Left;
                }
                else
                {
                    model.HorizontalOffsetDirection = OffSetDirection.Right;
                }

                // Same split vertically: negative means Top, zero or positive means Bottom.
                int intVerticalOffset = GetIntegerSetting(MetricNames.BitmapYOffset);
                model.VerticalOffset = Math.Abs(intVerticalOffset);
                if (intVerticalOffset < 0)
                {
                    model.VerticalOffsetDirection = OffSetDirection.Top;
                }
                else
                {
                    model.VerticalOffsetDirection = OffSetDirection.Bottom;
                }
            }

            // Load Store to File setting for printers that support it, ignore if FEATURE not supported
            if (ModelConfig.FEATURE_STORE_TO_FILE > 0)
            {
                // Two stored flags map to three choices: StoreToFile false gives PrintDirectly
                // whatever the persist flag holds; StoreToFile true gives AlwaysStoreToFile when
                // persisted and StoreToFileNextJob otherwise.
                bool store_to_file_persist = GetBooleanSetting(MetricNames.StoreToFilePersist);
                if (GetBooleanSetting(MetricNames.StoreToFile))
                {
                    if (store_to_file_persist)
                    {
                        model.DoStoreToFile = StoretoFileOption.AlwaysStoreToFile;
                    }
                    else
                    {
                        model.DoStoreToFile = StoretoFileOption.StoreToFileNextJob;
                    }
                }
                else
                {
                    model.DoStoreToFile = StoretoFileOption.PrintDirectly;
                }
            }

            // Load the info for the postprint accessories: Peel, CutOptions, PerfCutter
            if (ModelConfig.FEATURE_POST_PRINT_ACCESSORIES > 0)
            {
                // LabelDispenser is the accessory used when the read fails, and PeelNone the peel
                // option.
                model.CurrentPostPrintAccessory = (PostPrintAccessories)GetEnumSetting(MetricNames.PostPrintAccessory, (int)PostPrintAccessories.LabelDispenser);
                PeelOptions databaseValuePeelOption = (PeelOptions)GetEnumSetting(MetricNames.PeelOption, (int)PeelOptions.PeelNone);
                // With the peel accessory a stored PeelPresentAutoNext is turned into
                // PeelPresentManualNext before it reaches the model.
                if (model.CurrentPostPrintAccessory == PostPrintAccessories.PeelMode && databaseValuePeelOption == PeelOptions.PeelPresentAutoNext)
                {
                    databaseValuePeelOption = PeelOptions.PeelPresentManualNext;
                }

                model.PeelOption = databaseValuePeelOption;

                // The perf-cutter interval and split are read only for the perf-cutter accessory;
                // LoadPerfCutterSettings works from the CutOption already in the model.
                if (model.CurrentPostPrintAccessory == PostPrintAccessories.PerfCutter)
                {
                    model.PerfCutAfterSetInterval = GetIntegerSetting(MetricNames.PerfCutAfterSetInterval);
                    LoadPerfCutterSettings(model.CutOption);
                }
            }

            // Only Print180Degrees sets DoRotate180; any other stored value leaves it unchanged,
            // and saving then writes PrintNoAdditionalRotation.
            int additionalRotation = GetEnumSetting(MetricNames.AdditionalRotation);
            if (additionalRotation == (int)AdditionalRotations.Print180Degrees)
            {
                model.DoRotate180 = true;
            }

            // Load the info for the job name settings
            if (ModelConfig.FEATURE_JOB_NAME_OPTIONS > 0)
            {
                model.FileNameOption = (FileNameOption)GetEnumSetting(MetricNames.FileNameOption);
                model.SpecifiedFileName = GetStringSetting(MetricNames.SpecifiedFileName);

                // Unlike the other flags, the counter flag reads as true when the driver read
                // fails.
                model.AppendFileNameCounter = GetBooleanSetting(
                    MetricNames.AppendFileNameCounter,
                    defaultValue: true);

                model.PrependFileNameUserId = GetBooleanSetting(MetricNames.PrependFileNameUserId);

                // The prompted name starts from the resource default rather than from a stored
                // value; SavePromptedFilename is what writes it.
                model.PromptedFilename = PrinterPreferences.Properties.Resources.DefaultPrintJobName;
                // 128 is used when the model config gives no maximum.
                model.MaxJobNameLength = ModelConfig.DEFAULT_MAX_JOB_NAME_LENGTH ?? 128;
            }

            // Passing false skips the refresh-button analytic that the command path sends.
            RefreshSupply(false);

            // Load default length for continuous rolls
            model.DefaultLength = GetIntegerSetting(MetricNames.DefaultLengthContinuousMedia);

        }

        /// <summary>
        /// Builds a resource key from the model name, so "AB-12" looks up
        /// "AB_12PrinterFriendlyName" in the current UI culture. A missing or empty resource falls
        /// back to the raw model name.
        /// </summary>
        private string GetPrinterFriendlyString(string modelName)
        {
            // Replace hyphens with underscores to match resource key format
            string resourceKey = modelName.Replace("-", "_");

            // Append "PrinterFriendlyName" to the printer name to create resource key
            resourceKey = resourceKey + "PrinterFriendlyName";

            // Load the printer friendly string from resource
            string printerFriendlyString = Properties.Resources.ResourceManager.GetString(resourceKey);

            // If resource loading fails, use the printer name as a fallback
            if (string.IsNullOrEmpty(printerFriendlyString))
            {
                printerFriendlyString = modelName;
            }

            return printerFriendlyString;
        }

        #endregion

        #region Save Printer Info
        /// <summary>
        /// Reads the same property from model and modelSnapshot by reflection and sends a
        /// SettingChanged analytic only when both are non-null and Equals says they differ; boxed
        /// enums and integers compare by value, so 7 against 7 sends nothing. Property names come
        /// from GetProperty with string literals, so a literal that no longer matches a
        /// PrinterInfoModel property gives null and the GetValue call fails.
        /// </summary>
        private void CheckAndSendChangedSettingAnalytic(System.Reflection.PropertyInfo property)
        {
            object newValue = property.GetValue(model, null);
            object oldValue = property.GetValue(modelSnapshot, null);
            if (newValue != null && oldValue != null && !newValue.Equals(oldValue))
            {
                AnalyticsIdentifiers identifiers = model.GetAnalyticsIdentifiers();
                // The string array holds name/value pairs: new value, old value and session id.
                // The count passed after it is half the array length, as in every analytics call
                // in this class.
                DriverAnalyticsProxy.DrvSendAnalytics(
                    AnalyticConsts.SettingChanged,
                    property.Name,
                    ref identifiers,
                    new string[6]
                    {
                        AnalyticConsts.NewValue,
                        newValue.ToString(),
                        AnalyticConsts.OldValue,
                        oldValue.ToString(),
                        AnalyticConsts.PrinterPreferencesSessionGuid,
                        viewId.ToString()
                    },
                    3,
                    0);
            }
        }

        /// <summary>
        /// Save printer information back to BPAC using the library, and userID
        /// </summary>
        public ICommand SavePrinterInfoCommand
        {
            get
            {
                if (savePrinterInfo == null)
                    savePrinterInfo = new RelayCommand(param => this.SavePrinterInfo());
                return savePrinterInfo;
            }
        }

        /// <summary>
        /// Folds PerfCutterOption and PerfCutterCutType back into one CutOptions value plus the
        /// matching interval or intervals. SavePrinterInfo calls it after the CUT_OPTIONS block has
        /// already written CutOption, so both write that key and this write comes later. A cut type
        /// other than FullCut or PerfCut writes nothing for EndOfJob or CutAfterSet.
        /// </summary>
        private void SavePerfCutterSettings()
        {
            PerfCutterOptions perfCutterOption = model.PerfCutterOption;
            PerfCutterCutTypes perfCutterCutType = model.PerfCutterCutType;

            switch (perfCutterOption)
            {
                case PerfCutterOptions.EndOfJob:
                    switch (perfCutterCutType)
                    {
                        case PerfCutterCutTypes.FullCut:
                            SaveEnumSetting(MetricNames.CutOption, (int)CutOptions.EndOfJob);
                            break;
                        case PerfCutterCutTypes.PerfCut:
                            SaveEnumSetting(MetricNames.CutOption, (int)CutOptions.PerfCutEndOfJob);
                            break;
                    }
                    break;
                // Full cuts keep their interval in CutAfterSetInterval and perf cuts in
                // PerfCutAfterSetInterval; CutAfterSet with PerfCut and an interval of 3 saves
                // PerfCutAfterSet and 3.
                case PerfCutterOptions.CutAfterSet:
                    switch (perfCutterCutType)
                    {
                        case PerfCutterCutTypes.FullCut:
                            SaveEnumSetting(MetricNames.CutOption, (int)CutOptions.CutAfterSet);
                            SaveEnumSetting(MetricNames.CutAfterSetInterval, model.CutAfterSetInterval);
                            break;
                        case PerfCutterCutTypes.PerfCut:
                            SaveEnumSetting(MetricNames.CutOption, (int)CutOptions.PerfCutAfterSet);
                            SaveEnumSetting(MetricNames.PerfCutAfterSetInterval, model.PerfCutAfterSetInterval);
                            break;
                    }
                    break;
                // Both cut kinds save both intervals.
                case PerfCutterOptions.BothCutAfterSet:
                    SaveEnumSetting(MetricNames.CutOption, (int)CutOptions.BothCutAfterSet);
                    SaveEnumSetting(MetricNames.CutAfterSetInterval, model.CutAfterSetInterval);
                    SaveEnumSetting(MetricNames.PerfCutAfterSetInterval, model.PerfCutAfterSetInterval);
                    break;
                case PerfCutterOptions.Never:
                    SaveEnumSetting(MetricNames.CutOption, (int)CutOptions.NoCut);
                    break;
            }
        }

        /// <summary>
        /// Save printer information back to BPAC using the library, and userID
        /// </summary>
        private void SavePrinterInfo()
        {
            // Writes settings block by block and, after each write, reports the change against the
            // snapshot. Nothing is committed until SavePrinterSettings at the end, which is
            // followed by closing the driver handle and shutting down the application, so saving
            // is the last action of the window.
            Type printerInfoModelType = model.GetType();

            // Save Measurement Units setting.
            SaveBooleanSetting(
                MetricNames.DisplayMetricUnits,
                (model.DisplayUnit == MeasurementUnits.Millimeters));

            CheckAndSendChangedSettingAnalytic(printerInfoModelType.GetProperty(
                "DisplayUnit"));

            // The default length and its has-been-set flag are written only while a continuous
            // supply is loaded; otherwise the stored length is left as it was.
            if (model.IsSupplyContinuous)
            {
                SaveIntegerSetting(
                    MetricNames.DefaultLengthContinuousMedia,
                    model.DefaultLength);

                CheckAndSendChangedSettingAnalytic(printerInfoModelType.GetProperty(
                    "DefaultLength"));

                SaveBooleanSetting(MetricNames.DefLenContMediaHasBeenSet, true);
            }

            // Save page orientation to preferences. 
            SaveEnumSetting(MetricNames.PrefOrientation, (int)model.PageOrientation);

            CheckAndSendChangedSettingAnalytic(printerInfoModelType.GetProperty(
                "PageOrientation"));

            // Save cut option to preferences for printers with cutter, ignore if FEATURE not supported
            if (ModelConfig.FEATURE_CUT_OPTIONS > 0)
            {
                // With the perf-cutter accessory selected, SavePerfCutterSettings writes CutOption
                // again further down in this method.
                SaveEnumSetting(MetricNames.CutOption, (int)model.CutOption);

                CheckAndSendChangedSettingAnalytic(printerInfoModelType.GetProperty(
                    "CutOption"));

                SaveIntegerSetting(
                    MetricNames.CutAfterSetInterval,
                    model.CutAfterSetInterval);

                CheckAndSendChangedSettingAnalytic(printerInfoModelType.GetProperty(
                    "CutAfterSetInterval"));

                SaveIntegerSetting(
                    MetricNames.PerfCutAfterSetInterval,
                    model.PerfCutAfterSetInterval);

                CheckAndSendChangedSettingAnalytic(printerInfoModelType.GetProperty(
                    "PerfCutAfterSetInterval"));
            }

            // Save mirror print to preferences for printers that support it, ignore if FEATURE not supported
            if (ModelConfig.FEATURE_MIRROR_PRINT > 0)
            {
                SaveBooleanSetting(MetricNames.MirrorPrint, model.DoMirror);

                CheckAndSendChangedSettingAnalytic(printerInfoModelType.GetProperty(
                    "DoMirror"));
            }

            // Save collate to preferences for printers that support it, ignore if FEATURE not supported
            if (ModelConfig.FEATURE_COLLATE > 0)
            {
                SaveBooleanSetting(MetricNames.Collate, model.DoCollate);

                CheckAndSendChangedSettingAnalytic(printerInfoModelType.GetProperty(
                    "DoCollate"));
            }

            // Save reverse labels to preferences for printers that support it, ignore if FEATURE not supported
            if (ModelConfig.FEATURE_REVERSE_ORDER > 0)
            {
                SaveBooleanSetting(MetricNames.ReversePrint, model.DoReverse);

                CheckAndSendChangedSettingAnalytic(printerInfoModelType.GetProperty(
                    "DoReverse"));
            }

            // Save print mode to preferences for printers that support color pipeline, ignore if FEATURE not supported
            if (ModelConfig.FEATURE_COLOR_PIPELINE > 0)
            {
                SaveIntegerSetting(MetricNames.PrintModeIndex, (int)model.PrintMode);

                CheckAndSendChangedSettingAnalytic(printerInfoModelType.GetProperty(
                    "PrintMode"));
            }

            // Save Custom page size settings for printers that support it, ignore if FEATURE not supported
            if (ModelConfig.FEATURE_CUSTOM_PAGE_SIZE > 0)
            {
                SaveIntegerSetting(MetricNames.CustomPageWidth, model.CustomSupplyWidth);

                CheckAndSendChangedSettingAnalytic(printerInfoModelType.GetProperty(
                    "CustomSupplyWidth"));

                SaveIntegerSetting(MetricNames.CustomPageHeight, model.CustomSupplyHeight);

                CheckAndSendChangedSettingAnalytic(printerInfoModelType.GetProperty(
                    "CustomSupplyHeight"));
            }

            // Save Print Energy to preferences for printers that support, ignore if FEATURE not supported
            if (ModelConfig.FEATURE_PRINT_ENERGY > 0)
            {
                // Converts back from step units: EnergySetting 7 with a step of 5 saves 35. The
                // analytic compares the step-unit values.
                SaveIntegerSetting(MetricNames.PrintEnergy, model.EnergySetting * model.EnergyStep);

                CheckAndSendChangedSettingAnalytic(printerInfoModelType.GetProperty(
                    "EnergySetting"));
            }

            if (ModelConfig.FEATURE_PRINT_SPEED > 0)
            {
                // Speed is saved unscaled; ReloadPrinterSettings reads it back from either the
                // stored key or the on-printer key.
                SaveIntegerSetting(MetricNames.PrintSpeed, model.SpeedSetting);

                CheckAndSendChangedSettingAnalytic(printerInfoModelType.GetProperty(
                    "SpeedSetting"));
            }

            // Save Use Printer Settings for printers that support it, ignore if FEATURE not supported
            if (ModelConfig.FEATURE_SET_BY_PRINTER > 0)
            {
                SaveBooleanSetting(MetricNames.UsePrinterSettings, model.UsePrinterSettings);

                CheckAndSendChangedSettingAnalytic(printerInfoModelType.GetProperty(
                    "UsePrinterSettings"));
            }

            // Save Peel and PerfCutter Settings for printers that support it, ignore if FEATURE not supported
            // Note: Cut Options are in the "CUT_OPTIONS" block
            if (ModelConfig.FEATURE_POST_PRINT_ACCESSORIES > 0)
            {
                SaveEnumSetting(MetricNames.PeelOption, (int)model.PeelOption);
                CheckAndSendChangedSettingAnalytic(printerInfoModelType.GetProperty("PeelOption"));

                SaveEnumSetting(MetricNames.PostPrintAccessory, (int)model.CurrentPostPrintAccessory);
                CheckAndSendChangedSettingAnalytic(
                    printerInfoModelType.GetProperty("CurrentPostPrintAccessory"));

                // Runs after CutOption was written in the cut-options block, so for this accessory
                // the perf-cutter split sets the final CutOption.
                if (model.CurrentPostPrintAccessory == PostPrintAccessories.PerfCutter)
                {
                    SavePerfCutterSettings();
                }
            }

            // Save Thermal Printing Method and Substrate Mode settings for printers that
            // support it, ignore if FEATURE not supported
            if (ModelConfig.FEATURE_OPEN_CORE > 0)
            {
                // Only DtibPCL configurations with a live bidirectional link push the thermal
                // method and label type straight to the printer; in every case both are also
                // stored as settings below.
                if (ModelConfig.DEFAULT_PRINTER_PCL_ID == (uint)PclId.DtibPCL)
                {
                    // If this is a BiDi Device send the command to the printer.
                    if (GetBooleanSetting(MetricNames.IsBidiConnected) == true)
                    {
                        LibPartnerProxy.SendPICLSetRequest(
                            PICLPropertyIds.FirmwareComponent,
                            PICLPropertyIds.SubstratePrinterPropertiesGroup,
                            PICLPropertyIds.OpenCoreThermalPrintingMethod,
                            (uint)model.ThermalPrintMethod);

                        LibPartnerProxy.SendPICLSetRequest(
                            PICLPropertyIds.FirmwareComponent,
                            PICLPropertyIds.SubstratePrinterPropertiesGroup,
                            PICLPropertyIds.OpenCoreLabelType,
                            (uint)model.ManualMediaSetting);
                    }
                }

                SaveEnumSetting(MetricNames.ThermalPrintingMethod, (int)model.ThermalPrintMethod);
                SaveEnumSetting(MetricNames.LabelRollType, (int)model.ManualMediaSetting);

                CheckAndSendChangedSettingAnalytic(printerInfoModelType.GetProperty(
                    "ThermalPrintMethod"));

                CheckAndSendChangedSettingAnalytic(printerInfoModelType.GetProperty(
                    "ManualMediaSetting"));
            }

            // Save Bitmap Offsets to preferences for printers that support it, ignore if FEATURE not supported
            if (ModelConfig.FEATURE_BITMAP_OFFSETS > 0)
            {
                // Restores the sign from the direction: 12 with Left saves -12, and 12 with Right
                // saves 12.
                int intHorizontalOffset = model.HorizontalOffset;
                if (model.HorizontalOffsetDirection == OffSetDirection.Left)
                {
                    intHorizontalOffset *= -1;
                }

                SaveIntegerSetting(MetricNames.BitmapXOffset, intHorizontalOffset);

                CheckAndSendChangedSettingAnalytic(printerInfoModelType.GetProperty(
                    "HorizontalOffset"));

                CheckAndSendChangedSettingAnalytic(printerInfoModelType.GetProperty(
                    "HorizontalOffsetDirection"));


                // Top makes the stored vertical offset negative; Bottom keeps it positive.
                int intVerticalOffset = model.VerticalOffset;
                if (model.VerticalOffsetDirection == OffSetDirection.Top)
                {
                    intVerticalOffset *= -1;
                }

                SaveIntegerSetting(MetricNames.BitmapYOffset, intVerticalOffset);

                CheckAndSendChangedSettingAnalytic(printerInfoModelType.GetProperty(
                    "VerticalOffset"));

                CheckAndSendChangedSettingAnalytic(printerInfoModelType.GetProperty(
                    "VerticalOffsetDirection"));
            }

            // Save Store to File setting for printers that support it, ignore if FEATURE not supported
            if (ModelConfig.FEATURE_STORE_TO_FILE > 0)
            {
                // Inverse of the load mapping: PrintDirectly clears both flags, StoreToFileNextJob
                // sets only StoreToFile, and AlwaysStoreToFile sets both. Any other value writes
                // neither flag.
                switch (model.DoStoreToFile)
                {
                    case StoretoFileOption.PrintDirectly:
                        SaveBooleanSetting(MetricNames.StoreToFilePersist, false);
                        SaveBooleanSetting(MetricNames.StoreToFile, false);
                        break;

                    case StoretoFileOption.StoreToFileNextJob:
                       SaveBooleanSetting(MetricNames.StoreToFilePersist, false);
                       SaveBooleanSetting(MetricNames.StoreToFile, true);
                       break;

                    case StoretoFileOption.AlwaysStoreToFile:
                       SaveBooleanSetting(MetricNames.StoreToFilePersist, true);
                       SaveBooleanSetting(MetricNames.StoreToFile, true);
                       break;
                }

                CheckAndSendChangedSettingAnalytic(printerInfoModelType.GetProperty(
                    "DoStoreToFile"));
            }

            // Save Do Rotate 180 to preferences
            if (model.DoRotate180)
            {
                // Rotation is saved as either 180 degrees or none, so any other stored rotation is
                // replaced by none.
                SaveEnumSetting(
                    MetricNames.AdditionalRotation,
                    (int)AdditionalRotations.Print180Degrees);
            }
            else
            {
                SaveEnumSetting(
                    MetricNames.AdditionalRotation,
                    (int)AdditionalRotations.PrintNoAdditionalRotation);
            }

            CheckAndSendChangedSettingAnalytic(printerInfoModelType.GetProperty(
                "DoRotate180"));

            // Save the info for the job name settings
            if (ModelConfig.FEATURE_JOB_NAME_OPTIONS > 0)
            {
                SaveEnumSetting(MetricNames.FileNameOption, (int) model.FileNameOption);

                CheckAndSendChangedSettingAnalytic(printerInfoModelType.GetProperty(
                    "FileNameOption"));

                SaveStringSetting(MetricNames.SpecifiedFileName, model.SpecifiedFileName);

                CheckAndSendChangedSettingAnalytic(printerInfoModelType.GetProperty(
                    "SpecifiedFileName"));

                SaveBooleanSetting(
                    MetricNames.AppendFileNameCounter,
                    model.AppendFileNameCounter);

                CheckAndSendChangedSettingAnalytic(printerInfoModelType.GetProperty(
                    "AppendFileNameCounter"));

                SaveBooleanSetting(
                    MetricNames.PrependFileNameUserId,
                    model.PrependFileNameUserId);

                CheckAndSendChangedSettingAnalytic(printerInfoModelType.GetProperty(
                    "PrependFileNameUserId"));
            }

            // Commits every write made above in one call, then releases the driver handle before
            // ending the application.
            DriverProxy.SavePrinterSettings(driverPrinterHandle);
            DriverProxy.CloseSyranexPrinter(driverPrinterHandle);
            Application.Current.Shutdown();
        }

        #endregion

        #region Refresh Supply

        /// <summary>
        /// Update the current supply with whats currently loaded
        /// </summary>
        public ICommand RefeshSupplyCommand
        {
            get
            {
                if(refreshSupply == null)
                    refreshSupply = new RelayCommand(param => this.RefreshSupply());
                return refreshSupply;
            }
        }

        /// <summary>
        /// Asks the driver to refresh, then rereads supply data: part number, with Unknown as
        /// fallback; continuity; size from the driver's calculators; and colour, with white as
        /// fallback. Feature-gated print modes, OpenCore values and speed limits follow, then an IP
        /// reachability check is started without waiting, and ReloadPrinterSettings runs last,
        /// refreshing the driver settings a second time.
        /// </summary>
        private void RefreshSupply(bool sendAnalytic = true)
        {
            int error = 0;

            // The command path uses the default true and reports a refresh-button click;
            // LoadPrinterInfo passes false.
            if (sendAnalytic)
            {
                AnalyticsIdentifiers identifiers = model.GetAnalyticsIdentifiers();
                DriverAnalyticsProxy.DrvSendAnalytics(
                    AnalyticConsts.LabelRefreshButton,
                    AnalyticConsts.Clicked,
                    ref identifiers,
                    new string[2]
                    {
                        AnalyticConsts.PrinterPreferencesSessionGuid,
                        viewId.ToString()
                    },
                    1,
                    0);
            }

            error = DriverProxy.RefreshPrinterSettings(driverPrinterHandle);
            // Only positive codes are logged; the method goes on reading values either way.
            if (error > 0)
            {
                Log?.LogMsg(LogLevels.Production, "Refresh Printer Settings Failed!");
            }

            model.SupplyName = GetStringSetting(MetricNames.MediaPartNo, "Unknown");

            model.IsSupplyContinuous = GetBooleanSetting(MetricNames.IsContinuous);

            error = 0;
            model.SupplyWidth = DriverProxy.CalculatePrinterMediaWidth(driverPrinterHandle, out error);
            model.SupplyHeight = DriverProxy.CalculatePrinterMediaHeight(driverPrinterHandle, out error);

            model.MediaColor = GetStringSetting(MetricNames.MediaColor, "#FFFFFF");

            bool isBiDi = GetBooleanSetting(MetricNames.IsBidiConnected);
            bool isValid = GetBooleanSetting(MetricNames.IsSubstrateValid);
            // The supply counts as known only when a bidirectional link exists and the substrate
            // is valid; if either is missing it is marked unknown.
            if (isBiDi && isValid)
            {
                model.IsUnknownSupply = false;
            }
            else
            {
                model.IsUnknownSupply = true;
            }

            // Refresh print mode if supported (OpenCore, etc)
            if (ModelConfig.FEATURE_COLOR_PIPELINE > 0)
            {
                // Refresh the available print modes and the current print mode.
                string NewPrintModes = GetStringSetting(
                    MetricNames.CurrentPrintModes);
                // The driver's comma-separated mode list is turned into display strings before the
                // current mode index is read.
                model.PrintQualities = UpdateTranslatedQualityStrings(NewPrintModes);
                model.PrintMode = (uint)GetIntegerSetting(MetricNames.PrintModeIndex);
            }

            if (ModelConfig.FEATURE_OPEN_CORE > 0)
            {
                model.SubstrateMode = (SubstrateMode)GetEnumSetting(MetricNames.SubstrateMode);
                model.ThermalPrintMethod = (ThermalPrintingMethods)GetEnumSetting(MetricNames.ThermalPrintingMethod);
                model.ManualMediaSetting = (ManualMediaSettings)GetEnumSetting(MetricNames.LabelRollType);
            }

            // Refresh print min speed if supported (OpenCore, etc)
            if (ModelConfig.FEATURE_PRINT_SPEED > 0)
            {
                // These replace the 1000 to 12000 defaults set in the constructor; a failed read
                // gives 0.
                model.MinSpeedSetting = GetIntegerSetting(MetricNames.MinPrintSpeed);
                model.MaxSpeedSetting = GetIntegerSetting(MetricNames.MaxPrintSpeed);
            }

            // Check if the current FW supports the ESM reachability check
            if (ModelConfigElements.ConfigManager.DoesFirmwareSupportFeature((ModelConfig.ENUM_FIRMWARE_FEATURE_SUPPORT)ModelConfig.FEATURE_ESM_SUPPORT, model.PrinterFWVersion, ModelConfig.FW_VERSION_ESM_SUPPORT))
            {
                // Runs only when the firmware passes the support check for this feature. The task
                // is discarded rather than awaited, so RefreshSupply returns while pings are still
                // running, and the reachability fields and command state change later.
                _ = ValidateIpAddressesAsync();
            }

            ReloadPrinterSettings();
        }

        #endregion

        #region Reload

        /// <summary>
        /// Reload printer settings from BPAC's preferences.
        /// </summary>
        public ICommand ReloadPrinterSettingsCommand
        {
            get
            {
                if(reloadPrinterSettings == null)
                    reloadPrinterSettings = new RelayCommand(param => this.ReloadPrinterSettings());
                return reloadPrinterSettings;
            }
        }


        /// <summary>
        /// Refreshes driver settings and rereads speed, energy, cut and peel values. When the model
        /// supports bidirectional communication and UsePrinterSettings is on, each value comes from
        /// its OnPrinter key, otherwise from the stored preference. Because LoadPrinterInfo reaches
        /// this through RefreshSupply, these values override the ones read earlier in that load.
        /// </summary>
        private void ReloadPrinterSettings()
        {
            int result = DriverProxy.RefreshPrinterSettings(driverPrinterHandle);
            if (result > 0)
            {
                Log?.LogMsg(LogLevels.Production, "Refresh Printer Settings Failed!");
            }

            // Load Print Speed for printers that support, ignore if FEATURE not supported
            if (ModelConfig.FEATURE_PRINT_SPEED > 0)
            {
                // If the printer supports bidirectional communication and the
                // setttings should be overridden by the printer config, pull the setting from the printer.
                if (ModelConfig.FEATURE_SUPPORTS_BIDI > 0 && model.UsePrinterSettings)
                {
                    model.SpeedSetting = GetIntegerSetting(MetricNames.PrintSpeedOnPrinter);
                }
                else
                {
                    model.SpeedSetting = GetIntegerSetting(MetricNames.PrintSpeed);
                }
            }

            // Load Print Energy for printers that support, ignore if FEATURE not supported
            if (ModelConfig.FEATURE_PRINT_ENERGY > 0)
            {
                // Prevent division by zero
                if (model.EnergyStep == 0)
                {
                    // Same guard as in LoadPrinterInfo; a step of 1 leaves the raw values
                    // unchanged by the division.
                    model.EnergyStep = 1;
                }

                // If the printer supports bidirectional communication and the
                // setttings should be overridden by the printer config, pull the setting from the printer.
                if (ModelConfig.FEATURE_SUPPORTS_BIDI > 0 && model.UsePrinterSettings)
                {
                    model.EnergySetting = GetIntegerSetting(MetricNames.PrintEnergyOnPrinter) / model.EnergyStep;
                }
                else
                {
                    model.EnergySetting = GetIntegerSetting(MetricNames.PrintEnergy) / model.EnergyStep;
                }
            }

            // Load Postprint Accessory settings for printers that support it, ignore if FEATURE not supported
            if (ModelConfig.FEATURE_POST_PRINT_ACCESSORIES > 0 || ModelConfig.FEATURE_CUT_OPTIONS > 0)
            {
                // If the printer supports bidirectional communication and the
                // setttings should be overridden by the printer config, pull the setting from the printer.
                bool useSettingsOnPrinter = ModelConfig.FEATURE_SUPPORTS_BIDI > 0 && model.UsePrinterSettings;
                // One flag picks the source for cut option, peel option and both intervals alike.
                if (useSettingsOnPrinter)
                {
                    model.CutOption = (CutOptions)GetEnumSetting(MetricNames.CutOptionOnPrinter, (int)CutOptions.NoCut);
                    model.PeelOption = (PeelOptions)GetEnumSetting(MetricNames.PeelOptionOnPrinter, (int)PeelOptions.PeelNone);
                    model.CutAfterSetInterval = GetIntegerSetting(MetricNames.CutAfterSetIntervalOnPrinter);
                }
                else
                {
                    model.CutOption = (CutOptions)GetEnumSetting(MetricNames.CutOption, (int)CutOptions.NoCut);
                    model.PeelOption = (PeelOptions)GetEnumSetting(MetricNames.PeelOption, (int)PeelOptions.PeelNone);
                    model.CutAfterSetInterval = GetIntegerSetting(MetricNames.CutAfterSetInterval);
                }

                // The perf-cutter split is rebuilt from the CutOption just read, replacing what
                // the view showed.
                if (model.CurrentPostPrintAccessory == PostPrintAccessories.PerfCutter)
                {
                    if (useSettingsOnPrinter)
                    {
                        model.PerfCutAfterSetInterval =
                            GetIntegerSetting(MetricNames.PerfCutAfterSetIntervalOnPrinter);
                    }
                    else
                    {
                        model.PerfCutAfterSetInterval = GetIntegerSetting(MetricNames.PerfCutAfterSetInterval);
                    }

                    LoadPerfCutterSettings(model.CutOption);
                }
            }
        }

        #endregion

        #region Job Name Sheet Commands

        /// <summary>
        /// Save the prompted filename. To be done last of the save sequence.
        /// </summary>
        public ICommand SavePromptedFilenameCommand
        {
            get
            {
                if (savePromptedFilename == null)
                    savePromptedFilename = new RelayCommand(param => this.SavePromptedFilename());

                return savePromptedFilename;

            }
        }


        /// <summary>
        /// Writes only the prompted name, then commits, closes the driver handle and ends the
        /// application; other values edited in the model are not written here.
        /// </summary>
        private void SavePromptedFilename()
        {
            SaveStringSetting(MetricNames.PromptedFilename, model.PromptedFilename);

            DriverProxy.SavePrinterSettings(driverPrinterHandle);
            DriverProxy.CloseSyranexPrinter(driverPrinterHandle);
            Application.Current.Shutdown();
        }

        #endregion

        #region IP Addresses

        /// <summary>
        /// Pings each connected interface whose address passes ValidateIpAddress. An interface that
        /// is disconnected or has a malformed address keeps a completed task holding false, so the
        /// awaits below need no special case. Both pings run at the same time.
        /// </summary>
        private async Task ValidateIpAddressesAsync()
        {
            Task<bool> ethernetPingTask = Task.FromResult(false);
            Task<bool> wifiPingTask = Task.FromResult(false);

            if (model.IsEthernetConnected && ValidateIpAddress(model.IpAddressEthernet))
            {
                ethernetPingTask = PingIpAddressAsync(model.IpAddressEthernet);
            }

            if (model.IsWifiConnected && ValidateIpAddress(model.IpAddressWifi))
            {
                wifiPingTask = PingIpAddressAsync(model.IpAddressWifi);
            }

            // After WhenAll both tasks are complete, so the awaits below just take their results.
            // Once InvalidateRequerySuggested is raised on the UI thread, bound controls re-query
            // CanExecute, and the web page command's check reads these two flags.
            await Task.WhenAll(ethernetPingTask, wifiPingTask);

            // Get the result of the ping task.
            printerIpAddressEthernetReachable = await ethernetPingTask;
            printerIpAddressWifiReachable = await wifiPingTask;

            // Refresh the IsEnabled property of the command.
            Application.Current.Dispatcher.Invoke(CommandManager.InvalidateRequerySuggested);
        }

        private bool ValidateIpAddress(string ipAddress)
        {
            if (string.IsNullOrEmpty(ipAddress))
            {
                return false;
            }

            Regex ipRegex = new Regex(@"^(?!0\.0\.0\.0$)((25[0-5]|2[0-4][0-9]|[01]?[0-9][0-9]?)\.){3}(25[0-5]|2[0-4][0-9]|[01]?[0-9][0-9]?)$");
            return ipRegex.IsMatch(ipAddress);
        }

        /// <summary>
        /// Sends one ping with a 5000 ms timeout, and only a Success reply counts as reachable. A
        /// timeout comes back as a non-success status rather than an exception; a PingException is
        /// logged and reported as unreachable.
        /// </summary>
        private async Task<bool> PingIpAddressAsync(string ipAddress)
        {
            using (var pingSender = new Ping())
            {
                try
                {
                    var reply = await pingSender.SendPingAsync(ipAddress, 5000);
                    return reply.Status == IPStatus.Success;
                }
                catch (PingException e)
                {
                    Log?.LogMsg(LogLevels.Production, $"Ping failed for IP Address: {ipAddress}. "
                                                      + $"Exception caught: {e.Message}");
                    return false;
                }
            }
        }

        #endregion

        #region BPU

        public ICommand LaunchBpuCommand
        {
            get
            {
                if(launchBpu == null)
                    launchBpu = new RelayCommand(param => this.LaunchBpu());
                return launchBpu;
            }
        }

        /// <summary>
        /// Looks up the utility's install folder by its installed name. If found, it sends an
        /// analytic and starts the executable with the install folder as working directory; the
        /// using block disposes the Process object at once while the started program keeps running.
        /// If not found, only a log line is written.
        /// </summary>
        private void LaunchBpu()
        {
            string installPath;

            //Check if the print utility is installed and get its install location.
            var isSoftwareInstalled = WindowsProxy.IsSoftwareInstalled("Syranex Print Utility", out installPath);
            
            //BPU is installed.
            if (isSoftwareInstalled)
            {
                //Send a instance of BPU was launched from printer properties.
                AnalyticsIdentifiers identifiers = model.GetAnalyticsIdentifiers();
                DriverAnalyticsProxy.DrvSendAnalytics(
                    AnalyticConsts.BPULaunchedFromPreferences,
                    AnalyticConsts.BPULaunched,
                    ref identifiers,
                    new string[2]
                    {
                        AnalyticConsts.PrinterPreferencesSessionGuid,
                        viewId.ToString()
                    },
                    1,
                    0);

                App.Log?.LogMsg(LogLevels.Production, $"We found BPU at: {installPath}");
                string exePath = Path.Combine(installPath, "Syranex Print Utility.exe");

                //Start Process
                var processInfo = new ProcessStartInfo();
                processInfo.WorkingDirectory = installPath;
                processInfo.FileName = exePath;
                using (Process.Start(processInfo))
                {
                }
            }
            //BPU wasn't found.
            else
            {
                App.Log?.LogMsg(LogLevels.Production, $"BPU not found at: {installPath}");
            }
        }

        #endregion

        #region Launch IP Page
        
        public ICommand LaunchPrinterWebpageCommand
        {
            get
            {
                if (launchPrinterWebpage == null)
                    launchPrinterWebpage = new RelayCommand(
                        param => this.LaunchPrinterWebpage(),
                        canExecuteParam => this.CanLaunchPrinterWebpage());
                return launchPrinterWebpage;
            }
        }

        /// <summary>
        /// Enabled when either interface answered the last ping.
        /// </summary>
        private bool CanLaunchPrinterWebpage()
        {
            return printerIpAddressEthernetReachable || printerIpAddressWifiReachable;
        }



        /// <summary>
        /// Ethernet wins when both interfaces are reachable; the page is opened as plain http on
        /// that address.
        /// </summary>
        private void LaunchPrinterWebpage()
        {
            if (printerIpAddressEthernetReachable || printerIpAddressWifiReachable)
            {
                AnalyticsIdentifiers identifiers = model.GetAnalyticsIdentifiers();
                DriverAnalyticsProxy.DrvSendAnalytics(
                    AnalyticConsts.WebpageLaunchedFromPreferences,
                    AnalyticConsts.WebpageLaunched,
                    ref identifiers,
                    new string[2]
                    {
                        AnalyticConsts.PrinterPreferencesSessionGuid,
                        viewId.ToString()
                    },
                    1,
                    0);
            }

            if (printerIpAddressEthernetReachable)
            {
                Process.Start($"http://{model.IpAddressEthernet}");
            }
            else if (printerIpAddressWifiReachable)
            {
                Process.Start($"http://{model.IpAddressWifi}");
            }
        }

        #endregion

        #region Launch File Browse Dialog

        public ICommand LaunchFileBrowseDialogCommand
        {
            get
            {
                if (launchFileBrowseDialog == null)
                    launchFileBrowseDialog = new RelayCommand(param => this.LaunchFileBrowseDialog());
                return launchFileBrowseDialog;
            }
        }

        /// <summary>
        /// Pre-fills the dialog with the prompted job name and a .zpl filter. Only a confirmed
        /// choice sends the analytic and passes the file on; an empty name is still counted in the
        /// analytic but is not sent.
        /// </summary>
        private void LaunchFileBrowseDialog()
        {
            OpenFileDialog dialog = new OpenFileDialog();
            dialog.FileName = model.PromptedFilename;
            dialog.DefaultExt = ".zpl";
            dialog.Filter = "ZPL Files (*.zpl)|*.zpl|All Files (*.*)|*.*";

            bool? result = dialog.ShowDialog();

            if (result == true)
            {
                // Open the selected file and send the contents to the printer.
                string filename = dialog.FileName;
                App.Log?.LogMsg(LogLevels.Production, $"Recieved file to send to printer: {filename}");

                AnalyticsIdentifiers identifiers = model.GetAnalyticsIdentifiers();
                DriverAnalyticsProxy.DrvSendAnalytics(
                    AnalyticConsts.ZplFileSentFromPreferences,
                    AnalyticConsts.ZplFileSent,
                    ref identifiers,
                    new string[2]
                    {
                        AnalyticConsts.PrinterPreferencesSessionGuid,
                        viewId.ToString()
                    },
                    1,
                    0);

                if (!String.IsNullOrEmpty(filename))
                {
                    SendZplFileToPrinter(filename);
                }
            }
        }

        /// <summary>
        /// Reads the whole file into memory; if the read fails, null comes back and nothing is
        /// sent. The array is pinned for the length of the send and unpinned in the finally block,
        /// which also runs on the early return after a failed send.
        /// </summary>
        public void SendZplFileToPrinter(string filename)
        {
            byte[] fileBytes = ReadZplFileBytes(filename);
            if (fileBytes != null)
            {
                GCHandle pinnedDataArray = GCHandle.Alloc(fileBytes, GCHandleType.Pinned);
                IntPtr pPayload = pinnedDataArray.AddrOfPinnedObject();

                try
                {
                    bool result = LibPartnerProxy.SendFileToPrinter(fileBytes, (uint)fileBytes.Length);

                    if (!result)
                    {
                        App.Log?.LogMsg(LogLevels.Production, $"Failed to send ZPL file to printer.");
                        return;
                    }

                    App.Log?.LogMsg(LogLevels.Debug1, $"Successfully sent ZPL file to printer.");
                }
                finally
                {
                    pinnedDataArray.Free();
                }
            }
        }

        /// <summary>
        /// Any exception from File.ReadAllBytes, such as a missing file or denied access, is logged
        /// at Debug1 and turned into null, so callers must check for null.
        /// </summary>
        public byte[] ReadZplFileBytes(string filename)
        {
            byte[] fileBytes = null;

            try
            {
                fileBytes = File.ReadAllBytes(filename);
            }
            catch (Exception ex)
            {
                App.Log?.LogMsg(
                    LogLevels.Debug1,
                    $"Failed to read ZPL file: {filename}. Exception: {ex.Message}");
            }

            return fileBytes;
        }

        #endregion

        #region Exit

        /// <summary>
        /// Exits BPU without saving.
        /// </summary>
        public ICommand ExitCommand
        {
            get
            {
                if(exit == null)
                    exit = new RelayCommand(param => this.Exit());
                return exit;
            }
        }

        /// <summary>
        /// Closes the driver handle without SavePrinterSettings, so edits made in the window are
        /// dropped before the application ends.
        /// </summary>
        private void Exit()
        {
            DriverProxy.CloseSyranexPrinter(driverPrinterHandle);
            Application.Current.Shutdown();
        }

        #endregion

        #region Helper Functions

        /// <summary>
        /// Opens the printer through the spooler with PrinterUse access. If OpenPrinter fails,
        /// printerHandle keeps IntPtr.Zero and printerDefaults keeps its default.
        /// </summary>
        private void InitPrinterHandle()
        {
            WinspoolProxy.PrinterDefaults defaults = new WinspoolProxy.PrinterDefaults();
            defaults.DesiredAccess = WinspoolProxy.PrinterAccess.PrinterAdmin;

            IntPtr result = IntPtr.Zero;
            defaults.DesiredAccess = WinspoolProxy.PrinterAccess.PrinterUse; 
            if(WinspoolProxy.OpenPrinter(model.PrinterName, out result, ref defaults))
            {
                printerHandle = result;
                printerDefaults = defaults;               
            }               
        }

        /// <summary>
        /// Uses the spooler's two-call pattern: the first call, with no buffer and size 0, reports
        /// the needed size in dataNeeded, and the second fills an unmanaged buffer of that size
        /// with a DRIVER_INFO_8 structure. The buffer is freed whether or not the second call
        /// succeeds. On failure PrinterModel and DriverVersion stay empty strings.
        /// </summary>
        private void GetDriverInfo()
        {
            IntPtr ptrDriverInfo = IntPtr.Zero;
            model.PrinterModel = string.Empty;
            model.DriverVersion = string.Empty;
            uint dataNeeded = 0;
            bool isSuccess;
            const uint driverInfoVersion = 8;

            isSuccess = WinspoolProxy.GetPrinterDriver( printerHandle, null, driverInfoVersion, ptrDriverInfo, 0, out dataNeeded );

            ptrDriverInfo = System.Runtime.InteropServices.Marshal.AllocHGlobal( ( int )dataNeeded );
            if ( ptrDriverInfo != IntPtr.Zero )
            {
                isSuccess = WinspoolProxy.GetPrinterDriver( printerHandle, null, driverInfoVersion, ptrDriverInfo, ( int )dataNeeded, out dataNeeded );

                if (isSuccess)
                {
                    var driverInfo8 = ( WinspoolProxy.DRIVER_INFO_8 )Marshal.PtrToStructure( ptrDriverInfo, typeof( WinspoolProxy.DRIVER_INFO_8 ) );

                    model.DriverVersion = string.Format("{4}\t{0}.{1}.{2}.{3}",
                        ( uint )( driverInfo8.dwlDriverVersion >> 48 ) & 0xFFFF, ( uint )( driverInfo8.dwlDriverVersion >> 32 ) & 0xFFFF,
                        ( uint )( driverInfo8.dwlDriverVersion >> 16 ) & 0xFFFF, ( uint )driverInfo8.dwlDriverVersion & 0xFFFF,
                        PrinterPreferences.Properties.Resources.Version);


                    // This is here to handle the model names coming back from BPAC.
                    byte[] modelBytes = Encoding.Unicode.GetBytes(driverInfo8.pName);
                    string modelName = Encoding.UTF8.GetString(modelBytes);

                    // The string coming back from BPAC is sometimes longer then the actual string
                    // delinated by a null character. This trick will ignore anything after the null character.
                    int nullCharIndex = modelName.IndexOf('\0');
                    // The check needs an index above 0, so a null in the first position leaves the
                    // string as it is.
                    if (nullCharIndex > 0)
                    {
                        modelName = modelName.Substring(0, nullCharIndex);
                    }

                    model.PrinterModel = modelName;
                }
                System.Runtime.InteropServices.Marshal.FreeHGlobal( ptrDriverInfo );
            }
        }

        /// <summary>
        /// For each comma-separated mode, finds the resource key whose invariant text equals the
        /// mode, then shows that key's text in the current language; a mode with no key or no text
        /// is kept as the driver gave it. Null input yields only the Normal resource. An empty
        /// string splits into one empty token, which is kept, so Normal is not added in that case.
        /// </summary>
        private List<string> UpdateTranslatedQualityStrings(string commaDelimitedPrintModes)
        {
            List<string> translatedQualityStrings = new List<string>();

            if (commaDelimitedPrintModes != null)
            {
                // Tokenize
                string[] printModes = commaDelimitedPrintModes.Split(',');
                foreach (string mode in printModes)
                {
                    bool isTranslated = false;

                    // Do lookup of the translated key in the resource file.
                    var key = GetResxKeyByValue(mode);
                    if (key != null)
                    {
                        // It may not be translated, in case it is not, then we will just append string in the embedded resource file.
                        string translatedString = PrinterPreferences.Properties.Resources.ResourceManager.GetString(key);
                        if (!string.IsNullOrEmpty(translatedString))
                        {
                            translatedQualityStrings.Add(translatedString);
                            isTranslated = true;
                        }
                    }

                    // If not translated, we'll add the given string from the driver.
                    if (!isTranslated)
                    {
                        translatedQualityStrings.Add(mode);
                    }
                }
            }

            // If no elements, add a default.
            if (translatedQualityStrings.Count == 0)
            {
                translatedQualityStrings.Add(PrinterPreferences.Properties.Resources.Normal);
            }

            return translatedQualityStrings;
        }

        private bool ShouldDefaultToMetricUnits()
        {
            // Is the user's location metric or not.
            if (RegionInfo.CurrentRegion.IsMetric)
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// Scans the invariant-culture resource set, loading it if needed, for the first entry
        /// whose value text equals the given string. When nothing matches, FirstOrDefault yields a
        /// default DictionaryEntry with a null Key, so the method returns null. If two entries
        /// share a text, the one enumerated first wins.
        /// </summary>
        private string GetResxKeyByValue(string value)
        {
            // Get the ResourceSet object
            var resourceSet = PrinterPreferences.Properties.Resources.ResourceManager.GetResourceSet(CultureInfo.InvariantCulture, true, true);

            // Iterate over the resources
            var entry = resourceSet
                .OfType<DictionaryEntry>()
                .FirstOrDefault(e => e.Value.ToString() == value);

            return entry.Key?.ToString();
        }

        /// <summary>
        /// All four getters follow one rule: the driver's value is used only when IsSuccess accepts
        /// the error code; otherwise the caller's default is returned, so a missing or failed
        /// setting reads as false, 0 or the given string.
        /// </summary>
        private bool GetBooleanSetting(string key, bool defaultValue = false)
        {
            int error = 0;
            bool retVal = DriverProxy.GetBoolPrinterSetting(driverPrinterHandle, key, out error);
            if (DriverProxy.IsSuccess(error))
            {
                return retVal;
            }

            return defaultValue;
        }

        private int GetIntegerSetting(string key, int defaultValue = 0)
        {
            int error = 0;
            int retVal = DriverProxy.GetIntPrinterSetting(driverPrinterHandle, key, out error);
            if (DriverProxy.IsSuccess(error))
            {
                return retVal;
            }

            return defaultValue;
        }

        /// <summary>
        /// Copies the native ANSI string into managed memory before freeing it through the driver,
        /// so the returned string does not depend on the native buffer; a null pointer on success
        /// also yields the default.
        /// </summary>
        private string GetStringSetting(string key, string defaultValue = "")
        {
            int error = 0;
            IntPtr strPtr = DriverProxy.GetStringPrinterSetting(driverPrinterHandle, key, out error);
            if (DriverProxy.IsSuccess(error))
            {
                var retVal = Marshal.PtrToStringAnsi(strPtr);
                DriverProxy.FreeString(strPtr);

                if (retVal == null)
                {
                    retVal = defaultValue;
                }

                return retVal;
            }

            return defaultValue;
        }

        private int GetEnumSetting(string key, int defaultValue = 0)
        {
            int error = 0;
            int retVal = DriverProxy.GetEnumPrinterSetting(driverPrinterHandle, key, out error);
            if (DriverProxy.IsSuccess(error))
            {
                return retVal;
            }

            return defaultValue;
        }

        private void SaveBooleanSetting(string key, bool value)
        {
            DriverProxy.SetBoolPrinterSetting(driverPrinterHandle, key, value);
        }

        private void SaveIntegerSetting(string key, int value)
        {
            DriverProxy.SetIntPrinterSetting(driverPrinterHandle, key, value);
        }

        /// <summary>
        /// Null becomes an empty string before the call, so the driver never receives null.
        /// </summary>
        private void SaveStringSetting(string key, string value)
        {
            if (value == null)
            {
                value = string.Empty;
            }
            DriverProxy.SetStringPrinterSetting(driverPrinterHandle, key, value);
        }

        private void SaveEnumSetting(string key, int value)
        {
            DriverProxy.SetEnumPrinterSetting(driverPrinterHandle, key, value);
        }

        #endregion

        #region Notify Command Updates from View

        public event PropertyChangedEventHandler PropertyChanged;
        /// <summary>
        /// Raises PropertyChanged with the given name only when a handler is attached.
        /// </summary>
        private void OnPropertyChanged(string propertyName)
        {
            if (PropertyChanged != null)
            {
                PropertyChanged( this, new PropertyChangedEventArgs( propertyName ) );
            }
        }

        #endregion
    }
}
