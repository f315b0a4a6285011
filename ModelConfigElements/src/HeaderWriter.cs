using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace ModelConfigElements
{
    public abstract class HeaderWriter
    {
        public HeaderWriter()
        {
        }

        /// <summary>
        /// Writes this writer's header(s) for the model; false with the reason in error on failure.
        /// </summary>
        public abstract bool WriteNecessaryFiles(ModelConfig modelConfig, string filePath, out string error);

        protected string GenerateIfDefGuards(ref string uniqueName)
        {
            return "#ifndef " + uniqueName + "\n#define " + uniqueName + "\n\n";
        }

        protected string GenerateFooterGuards(ref string uniqueName)
        {
            return "#endif // " + uniqueName + "\n";
        }

        /// <summary>
        /// Replaces the file at filePath with text.
        /// </summary>
        protected void WriteHeaderToFile(ref string text, ref string filePath)
        {
            File.WriteAllText(filePath, text);
        }

        /// <summary>
        /// "DEFAULT_PRINTER_MODEL" becomes "DefaultPrinterModel": each part between underscores
        /// starts upper case, and an all upper-case part goes lower case after its first letter.
        /// </summary>
        protected string ConvertToPascalCase(string name)
        {
            string result = "";
            foreach (string part in name.Split(new[] { '_' }, StringSplitOptions.RemoveEmptyEntries))
            {
                string rest = part.Substring(1);
                result += char.ToUpperInvariant(part[0]) + (part == part.ToUpperInvariant() ? rest.ToLowerInvariant() : rest);
            }
            return result;
        }

        /// <summary>
        /// ModelConfig's enums as C++ enum classes, each followed by a map from its values to
        /// their names (the string and map includes come before this text).
        /// </summary>
        protected string GenerateEnumStringInstantiations(ref ModelConfig modelConfig)
        {
            string enumStrings = "";
            foreach (Type enumType in modelConfig.GetEnums())
            {
                enumStrings += GetEnumString(enumType);
                enumStrings += "static const std::map<" + enumType.Name + ", std::string> " + enumType.Name + "Strings = {\n";
                enumStrings += string.Join(",\n", Enum.GetNames(enumType).Select(name => "\t{ " + enumType.Name + "::" + name + ", \"" + name + "\" }"));
                enumStrings += "\n};\n\n";
            }
            return enumStrings;
        }

        public static bool WriteToFile(ModelConfig modelConfig, string filePath, out string error)
        {
            error = "";

            try
            {
                String output_str = "#ifndef MODELDEFAULTS\n";
                output_str += "#define MODELDEFAULTS\n";
                output_str += "//******************************************************************************\n";
                output_str += "//** This file is auto generated. DO NOT EDIT!\n";
                output_str += "//** Generated on: " + DateTime.Now.ToString("yyyy-MM-dd") + "\n";
                output_str += "//******************************************************************************\n";
                output_str += "\n";

                List<Type> enumList = modelConfig.GetEnums();
                output_str += GetEnumStrings(enumList);

                Dictionary<string, object> props = modelConfig.GetProperties();
                foreach (KeyValuePair<string, object> pair in props)
                {
                    if (pair.Value is string)
                    {
                        output_str += "#define " + pair.Key + " \"" + pair.Value + "\"\n";
                    }
                    else
                    {
                        output_str += "#define " + pair.Key + " " + pair.Value + "\n";
                    }
                }
                output_str += "\n";
                output_str += "\n";
                output_str += "\n";
                output_str += "//******************************************************************************\n";
                output_str += "#endif // MODELDEFAULTS\n";

                using StreamWriter file = new StreamWriter(filePath, false);
                file.Write(output_str);
                file.Flush();
                file.Close();
                return true;
            }
            catch (Exception ex)
            {
                error = "Error creating model configuration file: " + ex.Message;
                return false;
            }
        }

        private static string GetEnumString(Type enumType)
        {
            string enumString = "enum class " + enumType.Name + " {\n";
            foreach (Object enumVal in Enum.GetValues(enumType))
            {
                enumString += "\t" + enumVal.ToString() + " = " + (int)enumVal;
                if ((int)enumVal == (int)Enum.GetValues(enumType).GetValue(Enum.GetValues(enumType).Length - 1))
                {
                    enumString += "\n";
                }
                else
                {
                    enumString += ",\n";
                }
            }

            enumString += "};\n";

            return enumString;
        }

        private static string GetEnumStrings(List<Type> enumTypes)
        {
            string enumString = "";
            foreach (Type enumType in enumTypes)
            {
                enumString += GetEnumString(enumType);
                enumString += "\n";
            }
            return enumString;
        }
    }
}
