// Example of the ModelConfigElements library: writes one model's headers and JSON.
// Usage: WriteModelHeaders.exe <model, e.g. M611 or C1-30> <output folder> [--runtime]
using System;
using System.IO;
using ModelConfigElements;

namespace WriteModelHeaders
{
    class Program
    {
        /// <summary>
        /// Returns 0 when all five files were written, and 1 for missing arguments, an unknown
        /// model or a failed writer.
        /// </summary>
        static int Main(string[] args)
        {
            if (args.Length < 2)
            {
                Console.WriteLine("Usage: WriteModelHeaders.exe <model> <output folder> [--runtime]");
                return 1;
            }

            // Looks the name up first, so an unknown model ends with a message and exit code 1
            // before GetModel is called.
            if (ModelFactory.GetModelType(args[0]) == null)
            {
                Console.WriteLine("Model config not found: " + args[0]);
                return 1;
            }

            ModelConfig model = ModelFactory.GetModel(args[0]);
            string folder = args[1];
            Directory.CreateDirectory(folder);
            // For a model named "C1-30" this gives C1_30Config.h and C1_30.json.
            string name = model.DEFAULT_PRINTER_MODEL.Replace('-', '_');
            // Only an exact third argument "--runtime" picks the runtime writer; any other third
            // argument leaves the build-time one.
            PrinterDefaultsHeaderWriter defaults = args.Length > 2 && args[2] == "--runtime"
                ? (PrinterDefaultsHeaderWriter)new RuntimePrinterDefaultsHeaderWriter()
                : new BuildtimePrinterDefaultsHeaderWriter();

            string error;
            // The && chain stops at the first writer that fails, leaving the later files unwritten
            // and error holding that writer's message, which is printed below.
            bool ok = HeaderWriter.WriteToFile(model, Path.Combine(folder, "ModelDefaults.h"), out error)
                && defaults.WriteNecessaryFiles(model, Path.Combine(folder, "PrinterDefaults.h"), out error)
                && new PrinterSpecificHeaderWriter().WriteNecessaryFiles(model, Path.Combine(folder, name + "Config.h"), out error)
                && new PrinterConfigWrapperHeaderWriter().WriteNecessaryFiles(model, Path.Combine(folder, "PrinterConfigWrapper.h"), out error)
                && HumanFriendlyWriter.WriteToFile(model, Path.Combine(folder, name + ".json"), out error);

            Console.WriteLine(ok ? "Wrote " + model.DEFAULT_PRINTER_MODEL + "'s headers and JSON to " + folder : error);
            return ok ? 0 : 1;
        }
    }
}
