using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System.IO;
using System.Reflection;

public class ConfigManager
{
	JObject rootJson;

	/// <summary>
	/// Constructor.
	/// </summary>
	public ConfigManager()
	{
		Assembly a = Assembly.GetExecutingAssembly();
		string resourceName = "PrinterPreferences.ModelConfig.json";
		// The name must match the embedded file's manifest name exactly; if absent, the stream is
		// null and the reader constructor throws.
		using (Stream stream = a.GetManifestResourceStream(resourceName))
		using (StreamReader sr = new StreamReader(stream))
		using (JsonTextReader reader = new JsonTextReader(sr))
		{
			// The root must be a JSON object, otherwise this cast throws.
			rootJson = (JObject)JToken.ReadFrom(reader);
		}
	}

	/// <summary>
	/// For the feature specified in <paramref name="featureKeyName"/>, return <code>true</code> if
	/// device configuration supports the feature. Return <code>false</code> if the feature is missing
	/// or its value is not a positive integer.
	/// </summary>
	/// <param name="featureKeyName">A key name in the device configuration json</param>
	/// <returns><code>true</code> if the feature exists with a positive integer value, otherwise <code>false</code></returns>
	public bool DoesSupport(string featureKeyName)
	{
		var featureToken = rootJson.GetValue(featureKeyName);

		// Only a JSON integer counts: "1", true or 1.0 all give false, as do zero and negatives.
		if (featureToken != null && featureToken.Type == JTokenType.Integer && (int)featureToken > 0)
		{
			return true;
		}
		return false;
	}

	/// <summary>
	/// Key names for features configurable per device configuration json.
	/// </summary>
	static public readonly string FeatureCutOptions = "EnableCutOptions";
	/// <summary>
	/// Values must match the JSON keys exactly, since lookup is case-sensitive.
	/// </summary>
	static public readonly string FeatureCopyOptions = "EnableCopies";
	static public readonly string FeatureCollateOptions = "EnableCollate";
	static public readonly string FeatureMirrorPrintOptions = "EnableMirrorPrint";
	static public readonly string FeatureReverseOrderOptions = "EnableReverseOrder";
	static public readonly string FeaturePrintModeOptions = "EnablePrintQuality";
	static public readonly string FeatureStoreToFileOptions = "StoreToFileSupport";
}
