/*
 * Writes a model config to a file as line-broken JSON, serialized by its runtime type so that a
 * derived [DataContract] model class is written with its own members; returns false with the
 * message in error on failure.
 */
using System;
using System.IO;
using System.Runtime.Serialization.Json;

namespace ModelConfigElements
{
    public class HumanFriendlyWriter
    {
        public HumanFriendlyWriter()
        {
        }

        public static bool WriteToFile(ModelConfig modelConfig, string filePath, out string error)
        {
            error = "";

            try
            {
                MemoryStream ms = new MemoryStream();
                new DataContractJsonSerializer(modelConfig.GetType()).WriteObject(ms, modelConfig);
                // Rewind first, or ReadToEnd starts at the end of the stream and returns nothing.
                ms.Position = 0;

                string serializedObject = new StreamReader(ms).ReadToEnd();
                // Plain text replacement puts a line break after every comma and opening brace and
                // before every closing brace, wherever they appear.
                serializedObject = serializedObject.Replace(",", "," + Environment.NewLine + "\t");
                serializedObject = serializedObject.Replace("{", "{" + Environment.NewLine + "\t");
                serializedObject = serializedObject.Replace("}", Environment.NewLine + "}");

                using StreamWriter file = new StreamWriter(filePath, false);
                file.Write(serializedObject);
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
    }
}
