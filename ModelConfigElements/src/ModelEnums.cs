namespace ModelConfigElements
{
    // The enums the model classes set their values from. They stand outside ModelConfig, so
    // GetEnums and the enum output of the headers list only ModelConfig's own.

    public enum ALVEREL_BIDILanguages { kPJL, kZPL, kTSPL }

    public enum ALVEREL_ModelHints { kM511 }

    /// <summary>Quarter turns, as ModelConfig.ImageRotation counts them.</summary>
    public enum ALVEREL_Orientation { kDeg90 = 1 }

    /// <summary>Quarter turns, as ModelConfig.ImageRotation counts them.</summary>
    public enum ALVEREL_Rotation { kDeg90 = 1 }

    public enum ALVEREL_JobOrientation { kJobOrientationLandscape90Right }

    /// <summary>Quarter turns, as ModelConfig.ImageRotation counts them.</summary>
    public enum PrtOrientationSet { Orientation0, Orientation90, Orientation180, Orientation270 }

    /// <summary>The numbers of ModelConfig.ENUM_PCL_ID, set beside DEFAULT_PRINTER_PCL.</summary>
    public enum PrtLanguageMode { VGL = ModelConfig.ENUM_PCL_ID.VGL, WGL = ModelConfig.ENUM_PCL_ID.WGL, ZPL = ModelConfig.ENUM_PCL_ID.ZPL }

    /// <summary>VGL is ModelConfig.ENUM_BIDI_LANGUAGE's; the others follow it.</summary>
    public enum BidiLanguageMode { VGL = ModelConfig.ENUM_BIDI_LANGUAGE.VGL, WGL, ZPL }

    public enum DriverModelHint { PLPrinter }

    public enum i6100MediaSubstrateMode { PaperWithContinuousRibbon }
}
