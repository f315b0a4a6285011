namespace PrinterPreferences
{
    // The driver's setting values, as the preferences load and save them.

    public enum PclId { Default, DtibPCL }

    public enum OffSetDirection { Left, Right, Top, Bottom }

    public enum CutOptions { NoCut, EndOfPage, EndOfJob, PerfCutEndOfJob, CutAfterSet, PerfCutAfterSet, BothCutAfterSet }

    public enum PerfCutterOptions { EndOfJob, CutAfterSet, BothCutAfterSet, Never }

    public enum PerfCutterCutTypes { FullCut, PerfCut }

    public enum PeelOptions { PeelNone, PeelPresentAutoNext, PeelPresentManualNext }

    public enum PageOrientations { Portrait, Landscape }

    /// <summary>
    /// The driver stores a metric flag: true is Millimeters, false Inches.
    /// </summary>
    public enum MeasurementUnits { Inches = 0, Millimeters = 1 }

    public enum PostPrintAccessories { LabelDispenser, PeelMode, PerfCutter }

    public enum StoretoFileOption { PrintDirectly, StoreToFileNextJob, AlwaysStoreToFile }

    public enum AdditionalRotations { PrintNoAdditionalRotation = 0, Print180Degrees }

    public enum SubstrateMode { Unknown, NotPresent, Smart, Manual }

    public enum ThermalPrintingMethods { DirectThermal, ThermalTransfer }

    public enum ManualMediaSettings { Gapped, Notched, BlackMark, Continuous }

    public enum FileNameOption { UseApplicationFileName, UseSameFileName, PromptFilenameAtPrint }

    /// <summary>
    /// LengthUnitConverter's parameter: SpeedSetting clamps and snaps the value.
    /// </summary>
    public enum LengthUnitConvertParams { SpeedSetting }

    /// <summary>
    /// One perf-cutter choice as the dialog lists it.
    /// </summary>
    public class PerfCutterOptionItem
    {
        public string Title { get; set; }

        public string Subtitle { get; set; }

        public PerfCutterOptions PerfCutterOption { get; set; }
    }
}
