/*
 * Defines an abstract, DataContract-serializable set of printer model settings. Each public
 * property declared here is a nullable int or a string, and its starting value comes from a
 * protected constant named "m" + property name + "Default". The constructor fills all properties
 * from those constants through reflection and then lets a subclass adjust them in
 * OverrideDefaults. The OnDeserialized callback does the same, but only for properties that came
 * back null, because deserialization skips the constructor. GetProperties is the shared view used
 * by Initialize, Equals and the deserialization fill, so any public property a subclass adds takes
 * part in all three.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Runtime.Serialization;

namespace ModelConfigElements
{
	#region Generated DataContract
	/// <summary>
	/// Subclasses supply model-specific values only through OverrideDefaults. Defaulting,
	/// comparison and the post-deserialization fill all reflect over the runtime type, so they see
	/// the subclass's properties and constants as well as the ones declared here.
	/// </summary>
	[DataContract]
	public abstract class ModelConfig
	{
		#region Key Constants
		/// <summary>
		/// Most of these strings equal the Name of a DataMember below, which is also the property
		/// name, so callers can use them as the serialized element names. FW_FEATURE_NO_SUPPORT,
		/// FW_FEATURE_CHECK_VERSION and FW_FEATURE_FULL_SUPPORT match no property in this class.
		/// </summary>
		public const string KeyModel = "COMPILED_MODEL";
		public const string KeyModelName = "DEFAULT_PRINTER_MODEL";
		public const string KeyModelHint = "DEFAULT_MODEL_HINT";
		public const string KeyDriverVer = "DRIVER_VERSION";
		public const string KeyNativeOrientation = "NATIVE_PRINTER_ORIENTATION";
		public const string KeyPortraitOrientation = "NATIVE_PORTRAIT_ORIENTATION";
		public const string KeyLandscapeOrientation = "NATIVE_LANDSCAPE_ORIENTATION";
		public const string KeyPCL = "DEFAULT_PRINTER_PCL";
		public const string KeyDefaultPrinterPclId = "DEFAULT_PRINTER_PCL_ID";
		public const string KeyxDPI = "DEFAULT_PRINTER_RENDER_XDPI";
		public const string KeyyDPI = "DEFAULT_PRINTER_RENDER_YDPI";
		public const string KeyResizeXDPI = "DEFAULT_PRINTER_RESIZE_XDPI";
		public const string KeyResizeYDPI = "DEFAULT_PRINTER_RESIZE_YDPI";
		public const string KeyBitDepth = "DEFAULT_PRINTER_BITDEPTH";
		public const string KeyPadLeading = "DEFAULT_PAD_LEADING";
		public const string KeyPadTrailing = "DEFAULT_PAD_TRAILING";
		public const string KeyPCLPort = "DEFAULT_PRINTER_PDL_PORT";
		public const string KeyBiDiPort = "DEFAULT_PRINTER_BIDI_PORT";
		public const string KeyUSB_VID = "DEFAULT_PRINTER_USB_VID";
		public const string KeyUSB_PID = "DEFAULT_PRINTER_USB_PID";
		public const string KeyUsbBlockSize = "DEFAULT_PRINTER_USB_BLOCKSIZE";
		public const string KeyCanDuplex = "FEATURE_DUPLEX";
		public const string KeyHasColor = "FEATURE_COLOR";
		public const string KeySpeedIPM = "FEATURE_SPEED_IPM";
		public const string KeyEnableCutOptions = "FEATURE_CUT_OPTIONS";
		public const string KeyEnableMirrorPrint = "FEATURE_MIRROR_PRINT";
		public const string KeyEnableCopies = "FEATURE_COPIES";
		public const string KeyEnableCollate = "FEATURE_COLLATE";
		public const string KeyEnableReverseOrder = "FEATURE_REVERSE_ORDER";
		public const string KeyEnableSlowUSB = "FEATURE_SLOW_USB";
		public const string KeyRequiresColorPipeline = "FEATURE_COLOR_PIPELINE";
		public const string KeyUseSyranexComService = "FEATURE_SYRANEX_COM_SERVICE";
		public const string KeyUseWinusb = "FEATURE_USE_WINUSB";
		public const string KeyUseExternalUI = "FEATURE_EXTERNAL_UI";
		public const string KeyStoreToFileSupport = "FEATURE_STORE_TO_FILE";
		public const string KeyEnableCustomPageSize = "FEATURE_CUSTOM_PAGE_SIZE";
		public const string KeyEnablePrintEnergy = "FEATURE_PRINT_ENERGY";
		public const string KeyEnablePrintSpeed = "FEATURE_PRINT_SPEED";
		public const string KeyHasPostPrintAccessories = "FEATURE_POST_PRINT_ACCESSORIES";
		public const string KeySupportSetByPrinter = "FEATURE_SET_BY_PRINTER";
		public const string KeySupportOpenCore = "FEATURE_OPEN_CORE";
		public const string KeyPaginateOnPrinter = "FEATURE_PAGINATE_ON_PRINTER";
		public const string KeyEnableCutAfterSet = "FEATURE_CUT_AFTER_SET";
		public const string KeyDynamicPrintPort = "FEATURE_DYNAMIC_PRINT_PORT";
		public const string KeyEnableBitmapOffsets = "FEATURE_BITMAP_OFFSETS";
		public const string KeyPrinterHasAnalyticsFiles = "FEATURE_PRINTER_ANALYTICS_FILES";
		public const string KeyUseBidiDPI = "FEATURE_USE_BIDI_DPI";
		public const string KeyJobStreamingSupport = "FEATURE_JOB_STREAMING";
		public const string KeyEnableJobNameOptions = "FEATURE_JOB_NAME_OPTIONS";
		public const string KeyDefaultMediaWidth = "DEFAULT_MEDIA_WIDTH";
		public const string KeyDefaultMediaHeight = "DEFAULT_MEDIA_HEIGHT";
		public const string KeyDefaultMinWidth = "DEFAULT_MIN_WIDTH";
		public const string KeyDefaultMaxWidth = "DEFAULT_MAX_WIDTH";
		public const string KeyDefaultMinLen = "DEFAULT_MIN_LENGTH";
		public const string KeyDefaultMaxLen = "DEFAULT_MAX_LENGTH";
		public const string KeyDefaultCutOption = "DEFAULT_CUT_OPTION";
		public const string KeyDefaultMirrorPrint = "DEFAULT_MIRROR_PRINT";
		public const string KeyDefaultMaxCopies = "DEFAULT_MAX_COPIES";
		public const string KeyDefaultPrintEnergy = "DEFAULT_PRINT_ENERGY";
		public const string KeyDefaultPrintEnergyStep = "DEFAULT_PRINT_ENERGY_STEP";
		public const string KeyDefaultMaxPrintEnergy = "DEFAULT_MAX_PRINT_ENERGY";
		public const string KeyDefaultMinPrintEnergy = "DEFAULT_MIN_PRINT_ENERGY";
		public const string KeyDefaultPrintSpeed = "DEFAULT_PRINT_SPEED";
		public const string KeyDefaultMaxPrintSpeed = "DEFAULT_MAX_PRINT_SPEED";
		public const string KeyDefaultMinPrintSpeed = "DEFAULT_MIN_PRINT_SPEED";
		public const string KeyFeatureLevelStoreToFile = "FW_VERSION_STORETOFILE";
		public const string KeyFeatureLevelJobStreaming = "FW_VERSION_JOBSTREAMING";
		public const string KeyFwFeatureNoSupport = "FW_FEATURE_NO_SUPPORT";
		public const string KeyFwFeatureCheckVersion = "FW_FEATURE_CHECK_VERSION";
		public const string KeyFwFeatureFullSupport = "FW_FEATURE_FULL_SUPPORT";
		public const string KeyUSB_Mfg = "USB_MANUFACTURER";
		/// <summary>
		/// The mixed case must stay because the value has to equal the property and DataMember name
		/// exactly; GetProperty and the default dictionary comparers here are case-sensitive.
		/// </summary>
		public const string KeyUSB_Model = "USB_Model";
		public const string KeyPrinterPreferencesIcon = "PrinterPreferencesIcon";
		public const string KeyIcon = "SYRANEX_DRIVER_ICON";
		public const string KeySupportsBidi = "FEATURE_SUPPORTS_BIDI";
		public const string KeyDefaultSubstrateMode = "DEFAULT_SUBSTRATE_MODE";
		public const string KeyBidiLanguage = "DEFAULT_BIDI_LANGUAGE";
		public const string KeyFlaggerPrinter = "FEATURE_FLAGGER_PRINTER";
		public const string KeyWrapperPrinter = "FEATURE_WRAPPER_PRINTER";
		public const string KeyNativeContinuousOrientation = "NATIVE_CONTINUOUS_ORIENTATION";
		public const string KeyNativeDiecutOrientation = "NATIVE_DIECUT_ORIENTATION";
		public const string KeyContinuousLandscapeRotation = "CONTINUOUS_LANDSCAPE_ROTATION";
		public const string KeyDiecutLandscapeRotation = "DIECUT_LANDSCAPE_ROTATION";
		public const string KeyBufferPrintJobBytes = "FEATURE_BUFFER_PRINT_JOB_BYTES";
		public const string KeyEsmSupport = "FEATURE_ESM_SUPPORT";
		public const string KeyFeatureLevelEsmSupport = "FW_VERSION_ESM_SUPPORT";
		public const string KeyDefaultMaxJobNameLength = "DEFAULT_MAX_JOB_NAME_LENGTH";
		#endregion

		#region Default Value Constants
		/// <summary>
		/// Constants in this region are found by building a string, not by reference. Initialize
		/// and OnDeserialized look up "m" + property name + "Default", so renaming a property
		/// without its constant makes construction throw KeyNotFoundException. The constant's type
		/// must also fit the property (an int for an int? property, a string for a string one), or
		/// PropertyInfo.SetValue throws.
		/// </summary>
		protected const string mCOMPILED_MODELDefault = "Unknown";
		protected const string mDEFAULT_PRINTER_MODELDefault = "Unknown";
		protected const int mDEFAULT_MODEL_HINTDefault = 0;
		protected const string mDRIVER_VERSIONDefault = "1";
		protected const int mNATIVE_PRINTER_ORIENTATIONDefault = 0;
		protected const int mNATIVE_PORTRAIT_ORIENTATIONDefault = 0;
		protected const int mNATIVE_LANDSCAPE_ORIENTATIONDefault = 0;
		protected const string mDEFAULT_PRINTER_PCLDefault = "AEPP";
		/// <summary>
		/// This matches the DEFAULT_PRINTER_PCL string "AEPP". The id and the name should be kept
		/// in step when a model overrides either one.
		/// </summary>
		protected const int mDEFAULT_PRINTER_PCL_IDDefault = (int)ENUM_PCL_ID.AEPP;
		protected const int mDEFAULT_PRINTER_RENDER_XDPIDefault = 300;
		protected const int mDEFAULT_PRINTER_RENDER_YDPIDefault = 300;
		protected const int mDEFAULT_PRINTER_RESIZE_XDPIDefault = 300;
		protected const int mDEFAULT_PRINTER_RESIZE_YDPIDefault = 300;
		protected const int mDEFAULT_PRINTER_BITDEPTHDefault = 1;
		protected const int mDEFAULT_PAD_LEADINGDefault = 0;
		protected const int mDEFAULT_PAD_TRAILINGDefault = 0;
		/// <summary>
		/// Worked lookup: property DEFAULT_PRINTER_PDL_PORT builds the key
		/// "mDEFAULT_PRINTER_PDL_PORTDefault", finds 9100, and the boxed int is stored into the
		/// int? property.
		/// </summary>
		protected const int mDEFAULT_PRINTER_PDL_PORTDefault = 9100;
		protected const int mDEFAULT_PRINTER_BIDI_PORTDefault = 9102;
		protected const int mDEFAULT_PRINTER_USB_VIDDefault = 3630;
		protected const int mDEFAULT_PRINTER_USB_PIDDefault = 0;
		protected const int mDEFAULT_PRINTER_USB_BLOCKSIZEDefault = 512;
		protected const int mFEATURE_DUPLEXDefault = 0;
		protected const int mFEATURE_COLORDefault = 0;
		protected const int mFEATURE_SPEED_IPMDefault = 42;
		protected const int mFEATURE_CUT_OPTIONSDefault = 1;
		protected const int mFEATURE_MIRROR_PRINTDefault = 1;
		protected const int mFEATURE_COPIESDefault = 1;
		protected const int mFEATURE_COLLATEDefault = 1;
		protected const int mFEATURE_REVERSE_ORDERDefault = 1;
		protected const int mFEATURE_SLOW_USBDefault = 0;
		protected const int mFEATURE_COLOR_PIPELINEDefault = 0;
		protected const int mFEATURE_SYRANEX_COM_SERVICEDefault = 0;
		protected const int mFEATURE_USE_WINUSBDefault = 0;
		protected const int mFEATURE_EXTERNAL_UIDefault = 1;
		/// <summary>
		/// The FW_VERSION strings below are empty by default.
		/// </summary>
		protected const int mFEATURE_STORE_TO_FILEDefault = (int)ENUM_FIRMWARE_FEATURE_SUPPORT.FullSupport;
		protected const int mFEATURE_CUSTOM_PAGE_SIZEDefault = 0;
		protected const int mFEATURE_PRINT_ENERGYDefault = 0;
		protected const int mFEATURE_PRINT_SPEEDDefault = 0;
		protected const int mFEATURE_POST_PRINT_ACCESSORIESDefault = 0;
		protected const int mFEATURE_SET_BY_PRINTERDefault = 0;
		protected const int mFEATURE_OPEN_COREDefault = 0;
		protected const int mFEATURE_PAGINATE_ON_PRINTERDefault = 0;
		protected const int mFEATURE_CUT_AFTER_SETDefault = 0;
		protected const int mFEATURE_DYNAMIC_PRINT_PORTDefault = 0;
		protected const int mFEATURE_BITMAP_OFFSETSDefault = 0;
		protected const int mFEATURE_PRINTER_ANALYTICS_FILESDefault = 0;
		protected const int mFEATURE_USE_BIDI_DPIDefault = 0;
		protected const int mFEATURE_JOB_STREAMINGDefault = 0;
		protected const int mFEATURE_JOB_NAME_OPTIONSDefault = 0;
		/// <summary>
		/// These defaults sit inside the ranges below: width 1900 lies within 100 to 4000, and
		/// height 500 within 100 to 48000. This class does not check the relation, so an override
		/// of one bound or default has to keep it.
		/// </summary>
		protected const int mDEFAULT_MEDIA_WIDTHDefault = 1900;
		protected const int mDEFAULT_MEDIA_HEIGHTDefault = 500;
		protected const int mDEFAULT_MIN_WIDTHDefault = 100;
		protected const int mDEFAULT_MAX_WIDTHDefault = 4000;
		protected const int mDEFAULT_MIN_LENGTHDefault = 100;
		protected const int mDEFAULT_MAX_LENGTHDefault = 48000;
		protected const int mDEFAULT_CUT_OPTIONDefault = 1;
		protected const int mDEFAULT_MIRROR_PRINTDefault = 0;
		protected const int mDEFAULT_MAX_COPIESDefault = 999;
		/// <summary>
		/// Energy starts at 0, the middle of -100 to 100. With a step of 5, that range spans 40
		/// steps.
		/// </summary>
		protected const int mDEFAULT_PRINT_ENERGYDefault = 0;
		protected const int mDEFAULT_PRINT_ENERGY_STEPDefault = 5;
		protected const int mDEFAULT_MAX_PRINT_ENERGYDefault = 100;
		protected const int mDEFAULT_MIN_PRINT_ENERGYDefault = -100;
		/// <summary>
		/// The default speed equals the minimum, 1000, with the maximum at 12000.
		/// </summary>
		protected const int mDEFAULT_PRINT_SPEEDDefault = 1000;
		protected const int mDEFAULT_MAX_PRINT_SPEEDDefault = 12000;
		protected const int mDEFAULT_MIN_PRINT_SPEEDDefault = 1000;
		protected const string mFW_VERSION_STORETOFILEDefault = "";
		protected const string mFW_VERSION_JOBSTREAMINGDefault = "";
		protected const string mUSB_MANUFACTURERDefault = "Syranex";
		protected const string mUSB_ModelDefault = "Unknown";
		protected const string mPrinterPreferencesIconDefault = "Syranex.ico";
		protected const string mSYRANEX_DRIVER_ICONDefault = "";
		protected const int mFEATURE_SUPPORTS_BIDIDefault = 1;
		protected const int mDEFAULT_SUBSTRATE_MODEDefault = 0;
		protected const int mDEFAULT_BIDI_LANGUAGEDefault = 1;
		protected const int mFEATURE_FLAGGER_PRINTERDefault = 0;
		protected const int mFEATURE_WRAPPER_PRINTERDefault = 0;
		protected const int mNATIVE_CONTINUOUS_ORIENTATIONDefault = 0;
		protected const int mNATIVE_DIECUT_ORIENTATIONDefault = 0;
		protected const int mCONTINUOUS_LANDSCAPE_ROTATIONDefault = 0;
		protected const int mDIECUT_LANDSCAPE_ROTATIONDefault = 0;
		protected const int mFEATURE_BUFFER_PRINT_JOB_BYTESDefault = 0;
		/// <summary>
		/// Cast from the enum, NoSupport is 0. The STORE_TO_FILE default above is FullSupport,
		/// which is 2. A subclass that changes neither therefore reports store-to-file as fully
		/// supported and ESM as not supported.
		/// </summary>
		protected const int mFEATURE_ESM_SUPPORTDefault = (int)ENUM_FIRMWARE_FEATURE_SUPPORT.NoSupport;
		protected const string mFW_VERSION_ESM_SUPPORTDefault = "";
		protected const int mDEFAULT_MAX_JOB_NAME_LENGTHDefault = 128;
		#endregion

		#region Enums
		/// <summary>
		/// Members take the implicit values 0 to 3 in declaration order, Deg0 through Deg270.
		/// </summary>
		public enum ImageRotation { Deg0, Deg90, Deg180, Deg270 }
		/// <summary>
		/// Numbering starts at 1, so a stored PCL id of 0 matches no named member. The base default
		/// is AEPP, which is 2.
		/// </summary>
		public enum ENUM_PCL_ID { VGL = 1, AEPP = 2, WGL = 3, ZPL = 4, }
		/// <summary>
		/// Implicit values are NoSupport 0, CheckVersion 1 and FullSupport 2. The int defaults for
		/// FEATURE_STORE_TO_FILE and FEATURE_ESM_SUPPORT are cast from these.
		/// </summary>
		public enum ENUM_FIRMWARE_FEATURE_SUPPORT { NoSupport, CheckVersion, FullSupport }
		public enum ENUM_SUBSTRATE_MODE { Unknown, NotPresent, Smart, Manual }
		public enum ENUM_BIDI_LANGUAGE { None, PICL, PICLLite, VGL }
		#endregion

		#region Abstract Methods
		/// <summary>
		/// Called after the reflective fill, both from the constructor and from OnDeserialized, so
		/// an implementation finds every property already set and whatever it assigns wins. From
		/// the constructor it runs before the derived constructor body (only field initializers
		/// have run by then), so it should rely only on state those initializers or static data
		/// provide.
		/// </summary>
		protected abstract void OverrideDefaults();
		#endregion

		#region Public Methods
		/// <summary>
		/// Order matters here. Initialize runs first so that no property is left null.
		/// OverrideDefaults runs second so model values replace the base defaults instead of being
		/// overwritten by them.
		/// </summary>
		public ModelConfig()
		{
			Initialize();
			OverrideDefaults();
		}

		/// <summary>
		/// Because this is public, a later call resets every property to the base constants. It
		/// does not rerun OverrideDefaults, so model-specific values are lost until that is called
		/// again.
		/// </summary>
		public void Initialize()
		{
			var settings = GetProperties();
			var constants = GetConstants();
			var configType = GetType();
			foreach (var pair in settings)
			{
				// The property name comes from this same type's GetProperties, so GetProperty
				// finds it. The constant lookup throws KeyNotFoundException if no matching
				// m…Default constant exists, including for a public property a subclass adds.
				configType.GetProperty(pair.Key).SetValue(this, constants["m" + pair.Key + "Default"]);
			}
		}

		/// <summary>
		/// Compares the two configurations value by value over this instance's properties. The
		/// runtime types are not compared, and properties present only on other are never examined.
		/// If this instance has a property that other lacks, the indexer throws
		/// KeyNotFoundException rather than returning false.
		/// </summary>
		public bool Equals(ModelConfig other)
		{
			// A null argument returns false before any reflection runs.
			if (other == null)
				return false;

			var config1 = GetProperties();
			var config2 = other.GetProperties();

			foreach (var pair in config1)
			{
				// object.Equals works on the boxed values, so two nulls match, a set int? 5
				// matches 5, and strings compare by content.
				if (!(object.Equals(pair.Value, config2[pair.Key])))
					return false;
			}

			return true;
		}

		/// <summary>
		/// Builds a map from name to boxed value for every public property of the runtime type,
		/// including those declared by a subclass. An unset int? is stored as a null entry, which
		/// OnDeserialized relies on to find missing values.
		/// </summary>
		public Dictionary<string, object> GetProperties()
		{
			var dict = new Dictionary<string, object>();
			var type = GetType();
			foreach (PropertyInfo prop in type.GetProperties())
			{
				// GetValue boxes a set int? as a plain int and an unset one as null.
				dict.Add(prop.Name, prop.GetValue(this));
			}
			return dict;
		}

		/// <summary>
		/// Returns every non-public constant visible from the runtime type, keyed by field name.
		/// This includes the m…Default values and any constants a subclass adds, but not the public
		/// Key constants.
		/// </summary>
		protected Dictionary<string, object> GetConstants()
		{
			var type = GetType();
			// FlattenHierarchy lets the lookup on a subclass type reach ModelConfig's protected
			// static constants. Private static fields of base classes are not returned by this
			// search.
			var fieldInfos = type.GetFields(BindingFlags.NonPublic | BindingFlags.Static | BindingFlags.FlattenHierarchy);

			// IsLiteral selects const fields; the IsInitOnly test keeps static readonly fields
			// out.
			var constantFields = fieldInfos.Where(fi => fi.IsLiteral && !fi.IsInitOnly).ToList();
			// For static fields the instance argument to GetValue is ignored, so the value is each
			// constant's compiled value.
			var dict = constantFields.ToDictionary(field => field.Name, field => field.GetValue(this));

			return dict;
		}

		/// <summary>
		/// Gives callers the enum types that describe what several int settings hold.
		/// </summary>
		public List<Type> GetEnums()
		{
			// Searches typeof(ModelConfig) rather than GetType(), with DeclaredOnly. Enums nested
			// in a subclass are therefore never returned, and the result is the five public enums
			// declared above.
			var nestedTypes = typeof(ModelConfig).GetNestedTypes(BindingFlags.Public | BindingFlags.DeclaredOnly);
			var enums = new List<Type>();
			foreach (var type in nestedTypes)
			{
				if (type.IsEnum)
					enums.Add(type);
			}
			return enums;
		}
		#endregion

		#region DataContract
		/// <summary>
		/// DataContractSerializer creates the object without running any constructor, and subclass
		/// field initializers are skipped too. Any property whose element was missing or nil
		/// therefore arrives as null. This callback fills only those nulls with base defaults,
		/// keeps every value that was read, and then applies OverrideDefaults.
		/// </summary>
		[OnDeserialized]
		void OnDeserialized(StreamingContext context)
		{
			var settings = GetProperties();
			var constants = GetConstants();
			var configType = GetType();
			foreach (var pair in settings)
			{
				// Only null is replaced. A value read as 0 or as an empty string is kept exactly
				// as it came from the stream.
				if (pair.Value == null)
				{
					configType.GetProperty(pair.Key).SetValue(this, constants["m" + pair.Key + "Default"]);
				}
			}
			// Runs after the fill, so anything OverrideDefaults assigns replaces both filled
			// defaults and deserialized values. Example: data holding DEFAULT_PRINTER_PDL_PORT
			// 9200 but no DEFAULT_PRINTER_BIDI_PORT leaves 9200 and sets 9102, unless the override
			// assigns either one.
			OverrideDefaults();
		}

		/// <summary>
		/// Each member's Name repeats the property name, which matches the corresponding Key
		/// constant. Order fixes the element order when the contract is written.
		/// </summary>
		[DataMember(Name = "COMPILED_MODEL", Order = 1)]
		public string COMPILED_MODEL { get; set; }

		[DataMember(Name = "DEFAULT_PRINTER_MODEL", Order = 2)]
		public string DEFAULT_PRINTER_MODEL { get; set; }

		/// <summary>
		/// Value settings are int? rather than int so that an element absent from the data stays
		/// null and can be told apart from a real 0 in OnDeserialized.
		/// </summary>
		[DataMember(Name = "DEFAULT_MODEL_HINT", Order = 3)]
		public int? DEFAULT_MODEL_HINT { get; set; }

		[DataMember(Name = "DRIVER_VERSION", Order = 4)]
		public string DRIVER_VERSION { get; set; }

		[DataMember(Name = "NATIVE_PRINTER_ORIENTATION", Order = 6)]
		public int? NATIVE_PRINTER_ORIENTATION { get; set; }

		[DataMember(Name = "NATIVE_PORTRAIT_ORIENTATION", Order = 7)]
		public int? NATIVE_PORTRAIT_ORIENTATION { get; set; }

		[DataMember(Name = "NATIVE_LANDSCAPE_ORIENTATION", Order = 8)]
		public int? NATIVE_LANDSCAPE_ORIENTATION { get; set; }

		[DataMember(Name = "DEFAULT_PRINTER_PCL", Order = 9)]
		public string DEFAULT_PRINTER_PCL { get; set; }

		[DataMember(Name = "DEFAULT_PRINTER_PCL_ID", Order = 13)]
		public int? DEFAULT_PRINTER_PCL_ID { get; set; }

		[DataMember(Name = "DEFAULT_PRINTER_RENDER_XDPI", Order = 14)]
		public int? DEFAULT_PRINTER_RENDER_XDPI { get; set; }

		[DataMember(Name = "DEFAULT_PRINTER_RENDER_YDPI", Order = 15)]
		public int? DEFAULT_PRINTER_RENDER_YDPI { get; set; }

		[DataMember(Name = "DEFAULT_PRINTER_RESIZE_XDPI", Order = 16)]
		public int? DEFAULT_PRINTER_RESIZE_XDPI { get; set; }

		[DataMember(Name = "DEFAULT_PRINTER_RESIZE_YDPI", Order = 17)]
		public int? DEFAULT_PRINTER_RESIZE_YDPI { get; set; }

		[DataMember(Name = "DEFAULT_PRINTER_BITDEPTH", Order = 18)]
		public int? DEFAULT_PRINTER_BITDEPTH { get; set; }

		[DataMember(Name = "DEFAULT_PAD_LEADING", Order = 19)]
		public int? DEFAULT_PAD_LEADING { get; set; }

		[DataMember(Name = "DEFAULT_PAD_TRAILING", Order = 20)]
		public int? DEFAULT_PAD_TRAILING { get; set; }

		[DataMember(Name = "DEFAULT_PRINTER_PDL_PORT", Order = 21)]
		public int? DEFAULT_PRINTER_PDL_PORT { get; set; }

		[DataMember(Name = "DEFAULT_PRINTER_BIDI_PORT", Order = 22)]
		public int? DEFAULT_PRINTER_BIDI_PORT { get; set; }

		[DataMember(Name = "DEFAULT_PRINTER_USB_VID", Order = 24)]
		public int? DEFAULT_PRINTER_USB_VID { get; set; }

		[DataMember(Name = "DEFAULT_PRINTER_USB_PID", Order = 25)]
		public int? DEFAULT_PRINTER_USB_PID { get; set; }

		[DataMember(Name = "DEFAULT_PRINTER_USB_BLOCKSIZE", Order = 26)]
		public int? DEFAULT_PRINTER_USB_BLOCKSIZE { get; set; }

		[DataMember(Name = "FEATURE_DUPLEX", Order = 27)]
		public int? FEATURE_DUPLEX { get; set; }

		[DataMember(Name = "FEATURE_COLOR", Order = 28)]
		public int? FEATURE_COLOR { get; set; }

		[DataMember(Name = "FEATURE_SPEED_IPM", Order = 29)]
		public int? FEATURE_SPEED_IPM { get; set; }

		[DataMember(Name = "FEATURE_CUT_OPTIONS", Order = 30)]
		public int? FEATURE_CUT_OPTIONS { get; set; }

		[DataMember(Name = "FEATURE_MIRROR_PRINT", Order = 31)]
		public int? FEATURE_MIRROR_PRINT { get; set; }

		[DataMember(Name = "FEATURE_COPIES", Order = 32)]
		public int? FEATURE_COPIES { get; set; }

		[DataMember(Name = "FEATURE_COLLATE", Order = 33)]
		public int? FEATURE_COLLATE { get; set; }

		[DataMember(Name = "FEATURE_REVERSE_ORDER", Order = 34)]
		public int? FEATURE_REVERSE_ORDER { get; set; }

		[DataMember(Name = "FEATURE_SLOW_USB", Order = 35)]
		public int? FEATURE_SLOW_USB { get; set; }

		[DataMember(Name = "FEATURE_COLOR_PIPELINE", Order = 36)]
		public int? FEATURE_COLOR_PIPELINE { get; set; }

		[DataMember(Name = "FEATURE_SYRANEX_COM_SERVICE", Order = 37)]
		public int? FEATURE_SYRANEX_COM_SERVICE { get; set; }

		[DataMember(Name = "FEATURE_USE_WINUSB", Order = 38)]
		public int? FEATURE_USE_WINUSB { get; set; }

		[DataMember(Name = "FEATURE_EXTERNAL_UI", Order = 39)]
		public int? FEATURE_EXTERNAL_UI { get; set; }

		/// <summary>
		/// Holds an ENUM_FIRMWARE_FEATURE_SUPPORT value as an int, 2 (FullSupport) by default.
		/// </summary>
		[DataMember(Name = "FEATURE_STORE_TO_FILE", Order = 40)]
		public int? FEATURE_STORE_TO_FILE { get; set; }

		[DataMember(Name = "FEATURE_CUSTOM_PAGE_SIZE", Order = 41)]
		public int? FEATURE_CUSTOM_PAGE_SIZE { get; set; }

		[DataMember(Name = "FEATURE_PRINT_ENERGY", Order = 42)]
		public int? FEATURE_PRINT_ENERGY { get; set; }

		[DataMember(Name = "FEATURE_PRINT_SPEED", Order = 43)]
		public int? FEATURE_PRINT_SPEED { get; set; }

		[DataMember(Name = "FEATURE_POST_PRINT_ACCESSORIES", Order = 44)]
		public int? FEATURE_POST_PRINT_ACCESSORIES { get; set; }

		[DataMember(Name = "FEATURE_SET_BY_PRINTER", Order = 45)]
		public int? FEATURE_SET_BY_PRINTER { get; set; }

		[DataMember(Name = "FEATURE_OPEN_CORE", Order = 46)]
		public int? FEATURE_OPEN_CORE { get; set; }
		
		[DataMember(Name = "FEATURE_PAGINATE_ON_PRINTER", Order = 47)]
		public int? FEATURE_PAGINATE_ON_PRINTER { get; set; }

		[DataMember(Name = "FEATURE_CUT_AFTER_SET", Order = 48)]
		public int? FEATURE_CUT_AFTER_SET { get; set; }

		[DataMember(Name = "FEATURE_DYNAMIC_PRINT_PORT", Order = 49)]
		public int? FEATURE_DYNAMIC_PRINT_PORT { get; set; }

		[DataMember(Name = "FEATURE_BITMAP_OFFSETS", Order = 50)]
		public int? FEATURE_BITMAP_OFFSETS { get; set; }

		[DataMember(Name = "FEATURE_PRINTER_ANALYTICS_FILES", Order = 51)]
		public int? FEATURE_PRINTER_ANALYTICS_FILES { get; set; }

		[DataMember(Name = "FEATURE_USE_BIDI_DPI", Order = 52)]
		public int? FEATURE_USE_BIDI_DPI { get; set; }

		[DataMember(Name = "FEATURE_JOB_STREAMING", Order = 53)]
		public int? FEATURE_JOB_STREAMING { get; set; }

		[DataMember(Name = "FEATURE_JOB_NAME_OPTIONS", Order = 54)]
		public int? FEATURE_JOB_NAME_OPTIONS { get; set; }

		[DataMember(Name = "DEFAULT_MEDIA_WIDTH", Order = 55)]
		public int? DEFAULT_MEDIA_WIDTH { get; set; }

		[DataMember(Name = "DEFAULT_MEDIA_HEIGHT", Order = 56)]
		public int? DEFAULT_MEDIA_HEIGHT { get; set; }

		[DataMember(Name = "DEFAULT_MIN_WIDTH", Order = 57)]
		public int? DEFAULT_MIN_WIDTH { get; set; }

		[DataMember(Name = "DEFAULT_MAX_WIDTH", Order = 58)]
		public int? DEFAULT_MAX_WIDTH { get; set; }

		[DataMember(Name = "DEFAULT_MIN_LENGTH", Order = 59)]
		public int? DEFAULT_MIN_LENGTH { get; set; }

		[DataMember(Name = "DEFAULT_MAX_LENGTH", Order = 60)]
		public int? DEFAULT_MAX_LENGTH { get; set; }

		[DataMember(Name = "DEFAULT_CUT_OPTION", Order = 61)]
		public int? DEFAULT_CUT_OPTION { get; set; }

		[DataMember(Name = "DEFAULT_MIRROR_PRINT", Order = 62)]
		public int? DEFAULT_MIRROR_PRINT { get; set; }

		[DataMember(Name = "DEFAULT_MAX_COPIES", Order = 63)]
		public int? DEFAULT_MAX_COPIES { get; set; }

		[DataMember(Name = "DEFAULT_PRINT_ENERGY", Order = 64)]
		public int? DEFAULT_PRINT_ENERGY { get; set; }

		[DataMember(Name = "DEFAULT_PRINT_ENERGY_STEP", Order = 65)]
		public int? DEFAULT_PRINT_ENERGY_STEP { get; set; }

		[DataMember(Name = "DEFAULT_MAX_PRINT_ENERGY", Order = 66)]
		public int? DEFAULT_MAX_PRINT_ENERGY { get; set; }

		[DataMember(Name = "DEFAULT_MIN_PRINT_ENERGY", Order = 67)]
		public int? DEFAULT_MIN_PRINT_ENERGY { get; set; }

		[DataMember(Name = "DEFAULT_PRINT_SPEED", Order = 68)]
		public int? DEFAULT_PRINT_SPEED { get; set; }

		[DataMember(Name = "DEFAULT_MAX_PRINT_SPEED", Order = 69)]
		public int? DEFAULT_MAX_PRINT_SPEED { get; set; }

		[DataMember(Name = "DEFAULT_MIN_PRINT_SPEED", Order = 70)]
		public int? DEFAULT_MIN_PRINT_SPEED { get; set; }

		[DataMember(Name = "FW_VERSION_STORETOFILE", Order = 71)]
		public string FW_VERSION_STORETOFILE { get; set; }

		[DataMember(Name = "FW_VERSION_JOBSTREAMING", Order = 72)]
		public string FW_VERSION_JOBSTREAMING { get; set; }

		[DataMember(Name = "USB_MANUFACTURER", Order = 76)]
		public string USB_MANUFACTURER { get; set; }

		[DataMember(Name = "USB_Model", Order = 77)]
		public string USB_Model { get; set; }

		[DataMember(Name = "PrinterPreferencesIcon", Order = 78)]
		public string PrinterPreferencesIcon { get; set; }

		[DataMember(Name = "SYRANEX_DRIVER_ICON", Order = 79)]
		public string SYRANEX_DRIVER_ICON { get; set; }

		[DataMember(Name = "FEATURE_SUPPORTS_BIDI", Order = 80)]
		public int? FEATURE_SUPPORTS_BIDI { get; set; }

		[DataMember(Name = "DEFAULT_SUBSTRATE_MODE", Order = 81)]
		public int? DEFAULT_SUBSTRATE_MODE { get; set; }

		[DataMember(Name = "DEFAULT_BIDI_LANGUAGE", Order = 82)]
		public int? DEFAULT_BIDI_LANGUAGE { get; set; }

		[DataMember(Name = "FEATURE_FLAGGER_PRINTER", Order = 83)]
		public int? FEATURE_FLAGGER_PRINTER { get; set; }

		[DataMember(Name = "FEATURE_WRAPPER_PRINTER", Order = 84)]
		public int? FEATURE_WRAPPER_PRINTER { get; set; }

		[DataMember(Name = "NATIVE_CONTINUOUS_ORIENTATION", Order = 85)]
		public int? NATIVE_CONTINUOUS_ORIENTATION { get; set; }

		[DataMember(Name = "NATIVE_DIECUT_ORIENTATION", Order = 86)]
		public int? NATIVE_DIECUT_ORIENTATION { get; set; }

		[DataMember(Name = "CONTINUOUS_LANDSCAPE_ROTATION", Order = 87)]
		public int? CONTINUOUS_LANDSCAPE_ROTATION { get; set; }

		[DataMember(Name = "DIECUT_LANDSCAPE_ROTATION", Order = 88)]
		public int? DIECUT_LANDSCAPE_ROTATION { get; set; }

		[DataMember(Name = "FEATURE_BUFFER_PRINT_JOB_BYTES", Order = 89)]
		public int? FEATURE_BUFFER_PRINT_JOB_BYTES { get; set; }

		/// <summary>
		/// Holds an ENUM_FIRMWARE_FEATURE_SUPPORT value as an int, 0 (NoSupport) by default.
		/// </summary>
		[DataMember(Name = "FEATURE_ESM_SUPPORT", Order = 90)]
		public int? FEATURE_ESM_SUPPORT { get; set; }

		[DataMember(Name = "FW_VERSION_ESM_SUPPORT", Order = 91)]
		public string FW_VERSION_ESM_SUPPORT { get; set; }

		/// <summary>
		/// A new setting needs three things: a public property with a DataMember, a non-public
		/// constant named m&lt;Name&gt;Default of matching type, and usually a Key constant.
		/// Without the constant, both construction and deserialization throw.
		/// </summary>
		[DataMember(Name = "DEFAULT_MAX_JOB_NAME_LENGTH", Order = 92)]
		public int? DEFAULT_MAX_JOB_NAME_LENGTH { get; set; }
		#endregion
	}
	#endregion
}
