/*
 * Loads a JSON object embedded in the assembly once, when the instance is built, and answers
 * feature queries against its top-level keys. The static strings are those key names, meant for
 * DoesSupport. A feature counts as on only when its key holds a positive integer.
 */
using System;
using System.IO;
using System.Reflection;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
namespace PrinterPreferences
{
    public class ConfigManager
    {
        private JObject rootJson;

        /// <summary>
        /// A key that is absent from the embedded JSON reads as unsupported.
        /// </summary>
        public static readonly string FeatureCutOptions = "EnableCutOptions";
        public static readonly string FeatureCopyOptions = "EnableCopies";
        public static readonly string FeatureCollateOptions = "EnableCollate";
        public static readonly string FeatureMirrorPrintOptions = "EnableMirrorPrint";
        public static readonly string FeatureReverseOrderOptions = "EnableReverseOrder";

        public static readonly string FeatureInkjet = "RequiresColorPipeline";
        public static readonly string FeatureCustomPageSize = "EnableCustomPageSize";
        public static readonly string FeaturePrintEnergy = "EnablePrintEnergy";
        public static readonly string FeaturePrintSpeed = "EnablePrintSpeed";
        public static readonly string FeatureStoreToFileOptions = "StoreToFileSupport";
        public static readonly string FeaturePostPrintAccessories = "HasPostPrintAccessories";
        public static readonly string FeatureSetByPrinter = "SupportSetByPrinter";
        public static readonly string FeatureOpenCore = "SupportOpenCore";
        public static readonly string FeatureCutAfterSet = "EnableCutAfterSet";
        public static readonly string FeatureOffsets = "EnableBitmapOffsets";

        public ConfigManager()
        {
            System.Reflection.Assembly asm=System.Reflection.Assembly.GetExecutingAssembly();
            // The JSON must be embedded under exactly this manifest name for the stream to open.
            string resource = "PrinterPreferences.ModelConfig.json";
            using (Stream stream = asm.GetManifestResourceStream(resource))
            using (StreamReader streamReader = new StreamReader(stream))
            using (JsonReader reader = new JsonTextReader(streamReader))
            {
                    // The cast requires the document root to be a JSON object, so an array or
                    // scalar root throws here.
                    rootJson = (JObject)JToken.ReadFrom(reader);
            }
        }

        public bool DoesSupport(string featureKeyName)
        {
            JToken tk = rootJson.GetValue(featureKeyName);
            // Missing keys and non-integer values such as true or "1" give false; a value of 2
            // gives true, while 0 or -1 give false.
            if (tk != null && tk.Type == JTokenType.Integer && (int)tk > 0) return true;
            else return false;
        }
       
    }
}
