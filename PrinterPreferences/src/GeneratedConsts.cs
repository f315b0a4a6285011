/// <summary>
/// Holds the file names of two native DLLs as compile-time constants.
/// </summary>
class GeneratedConsts {
    public const string DrvDllName = "Bradyi7500Drv.dll";
    public const string LibPartnerDllName = "i7500LibPartner.dll";
}
