using System;
using System.Collections.Generic;

namespace ModelConfigElements
{
    /// <summary>
    /// Abstract away calculations for clients that use the model config
    /// </summary>
    public class ConfigManager
    {
        /// <summary>
        /// Kept alongside the snapshot below, though only the snapshot is read here.
        /// </summary>
        private ModelConfig modelConfig;
        Dictionary<string, object> modelConfigProperties;

        public ConfigManager(ModelConfig modelConfig)
        {
            this.modelConfig = modelConfig;
            // Properties are captured once, so later changes to the config are not seen by
            // DoesSupport.
            modelConfigProperties = modelConfig.GetProperties();
        }

        /// <summary>
        /// Returns true iff the feature [featureKeyName] is implemented in the model config.
        /// [featureKeyName] *must* be a "FEATURE_" string, for example, "FEATURE_PRINT_ON_BLACKMARK",
        /// as defined in ModelConfig.cs. Only int values greater than zero count as supported.
        /// </summary>
        /// <param name="featureKeyName">a "FEATURE_" string, for example, "FEATURE_PRINT_ON_BLACKMARK"</param>
        /// <returns></returns>
        public bool DoesSupport(string featureKeyName)
        {
            if (modelConfigProperties.ContainsKey(featureKeyName))
            {
                // string values are never treated as supported features
                if (modelConfigProperties[featureKeyName] is string)
                {
                    return false;
                }
                else if (modelConfigProperties[featureKeyName] is int)
                {
                    // An int of 2, as some models use for job streaming, still counts as
                    // supported; zero or negative does not.
                    return (int)modelConfigProperties[featureKeyName] > 0;
                }
            }
            // Unknown keys and values of any type other than string or int report unsupported.
            return false;
        }

        /// <summary>
        /// Returns true when the printer's firmware supports a feature: never for NoSupport,
        /// always for FullSupport, and for CheckVersion when printerFirmwareVersion is at least
        /// requiredFirmwareVersion. A version that does not parse counts as unsupported.
        /// </summary>
        public static bool DoesFirmwareSupportFeature(ModelConfig.ENUM_FIRMWARE_FEATURE_SUPPORT support, string printerFirmwareVersion, string requiredFirmwareVersion)
        {
            switch (support)
            {
                case ModelConfig.ENUM_FIRMWARE_FEATURE_SUPPORT.FullSupport:
                    return true;
                case ModelConfig.ENUM_FIRMWARE_FEATURE_SUPPORT.CheckVersion:
                    Version printerVersion, requiredVersion;
                    return Version.TryParse(printerFirmwareVersion, out printerVersion)
                        && Version.TryParse(requiredFirmwareVersion, out requiredVersion)
                        && printerVersion >= requiredVersion;
                default:
                    return false;
            }
        }
    }
}
