using System;
using System.IO;
using System.Text;

namespace InterProcessCommunication
{
    /// <summary>
    /// One analytics update: a name and its value.
    /// </summary>
    public class Analytics
    {
        public string Name { get; set; }

        public string Value { get; set; }

        public Analytics(string name, string value)
        {
            Name = name;
            Value = value;
        }
    }

    public class AnalyticsUpdateEventArgs : EventArgs
    {
        public Analytics Analytics { get; private set; }

        public AnalyticsUpdateEventArgs(Analytics analytics)
        {
            Analytics = analytics;
        }
    }

    public class ProgressUpdateEventEventArgs : EventArgs
    {
        public int Progress { get; private set; }

        public ProgressUpdateEventEventArgs(int progress)
        {
            Progress = progress;
        }
    }

    public class ClientProcessFinishedEventArgs : EventArgs
    {
        public bool Success { get; private set; }

        public int ResultCode { get; private set; }

        public string Message { get; private set; }

        public ClientProcessFinishedEventArgs(bool success, int resultCode, string message)
        {
            Success = success;
            ResultCode = resultCode;
            Message = message;
        }
    }

    /// <summary>
    /// One message read from the pipe: its opcode and its payload text.
    /// </summary>
    internal class MessageReceivedEventArgs : EventArgs
    {
        public uint Opcode { get; private set; }

        public string Payload { get; private set; }

        public MessageReceivedEventArgs(uint opcode, string payload)
        {
            Opcode = opcode;
            Payload = payload;
        }
    }

    /// <summary>
    /// The wire format of one message: the opcode as a 4-byte unsigned integer, the payload
    /// length as a 4-byte integer, then the payload as UTF-8. Fields of a payload are separated
    /// by a line feed.
    /// </summary>
    internal static class PipeMessage
    {
        public const char FieldSeparator = '\n';

        public static void Write(Stream stream, uint opcode, string payload)
        {
            byte[] body = Encoding.UTF8.GetBytes(payload ?? string.Empty);
            byte[] message = new byte[8 + body.Length];
            BitConverter.GetBytes(opcode).CopyTo(message, 0);
            BitConverter.GetBytes(body.Length).CopyTo(message, 4);
            body.CopyTo(message, 8);
            stream.Write(message, 0, message.Length);
            stream.Flush();
        }

        /// <summary>
        /// Returns null when the other side has closed the pipe.
        /// </summary>
        public static MessageReceivedEventArgs Read(Stream stream)
        {
            byte[] header = ReadExactly(stream, 8);
            if (header == null)
            {
                return null;
            }

            byte[] body = ReadExactly(stream, BitConverter.ToInt32(header, 4));
            if (body == null)
            {
                return null;
            }

            return new MessageReceivedEventArgs(BitConverter.ToUInt32(header, 0), Encoding.UTF8.GetString(body));
        }

        private static byte[] ReadExactly(Stream stream, int count)
        {
            byte[] buffer = new byte[count];
            int offset = 0;
            while (offset < count)
            {
                int read = stream.Read(buffer, offset, count - offset);
                if (read <= 0)
                {
                    return null;
                }
                offset += read;
            }
            return buffer;
        }
    }
}
