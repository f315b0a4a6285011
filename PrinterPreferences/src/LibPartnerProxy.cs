/*
 * Binds the native partner library to a printer by name and passes raw byte requests to it through
 * LibSendBidiRequest. A request is either a PICL "Set" message built as JSON or a file's bytes
 * sent unchanged.
 */
using Newtonsoft.Json.Linq;
using System.Runtime.InteropServices;
using System.Text;

namespace PrinterPreferences
{
    public static class LibPartnerProxy
    {
        [DllImport(GeneratedConsts.LibPartnerDllName, CallingConvention = CallingConvention.Cdecl)]
        public static extern bool LibBindDevice([MarshalAs(UnmanagedType.LPWStr)] string printerName);

        [DllImport(GeneratedConsts.LibPartnerDllName, CallingConvention = CallingConvention.Cdecl)]
        public static extern bool LibSendBidiRequest(byte[] pData, uint byteSize);

        /// <summary>
        /// The value is converted with ToString, so a null value throws NullReferenceException
        /// before anything is sent. The indented JSON text is encoded as UTF-8 with no byte-order
        /// mark.
        /// </summary>
        public static bool SendPICLSetRequest(string componentGuid, string groupGuid, string nameGuid, object value)
        {
            JObject requestJObject = new JObject
            {
                ["BidiConnectorType"] = "PICL",
                ["BidiIdentifier"] = new JObject
                {
                    ["Component"] = componentGuid,
                    ["Group"] = groupGuid,
                    ["Name"] = nameGuid
                },
                ["BidiAction"] = "Set",
                ["BidiValue"] = value.ToString()
            };

            string requestString = requestJObject.ToString();
            byte[] requestBytes = Encoding.UTF8.GetBytes(requestString);
            return LibSendBidiRequest(requestBytes, (uint)requestBytes.Length);
        }

        /// <summary>
        /// fileSize is passed through unchecked, so callers must keep it no larger than
        /// fileBytes.Length.
        /// </summary>
        public static bool SendFileToPrinter(byte[] fileBytes, uint fileSize)
        {
            return LibSendBidiRequest(fileBytes, fileSize);
        }
    }
}
