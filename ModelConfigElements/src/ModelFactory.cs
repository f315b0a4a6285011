using System;
using System.Globalization;

namespace ModelConfigElements
{
    public static class ModelFactory
    {
        /// <summary>
        /// Gets the model type given a model name string. For use with GetModel and possibly for unit tests
        /// </summary>
        /// <param name="modelName">Name of the model</param>
        /// <returns>Type of the model</returns>
        public static Type GetModelType(string modelName)
        {
            // Modelname may not contain any invalid characters that .net type would not handle
            // hypens are likely
            string modelInstanceName = modelName.Replace('-', '_');
            // create and instance of the being dynamically created
            return Type.GetType(string.Format(CultureInfo.InvariantCulture, "ModelConfigElements.{0}ModelConfig", modelInstanceName));
        }

        /// <summary>
        /// Generates a instance of a ModelConfig from a string
        /// </summary>
        /// <param name="modelName">Name of the model</param>
        /// <returns>Instatiated model</returns>
        public static ModelConfig GetModel(string modelName)
        {
            // A name with no matching class makes CreateInstance throw rather than return null;
            // the type needs a public parameterless constructor.
            return (ModelConfig)Activator.CreateInstance(GetModelType(modelName));
        }
    }
}
