using System;
using System.Collections.Generic;
using System.IO;

namespace ModelConfigElements
{
    public class HeaderWriter
    {
        public HeaderWriter()
        {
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

                StreamWriter file = new StreamWriter(filePath, false);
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
