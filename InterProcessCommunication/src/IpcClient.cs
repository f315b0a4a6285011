using System;
using System.Globalization;
using System.IO.Pipes;
using System.Threading.Tasks;
using WindowsSyranexInstaller.src.com.SyriNia.Logging;

namespace InterProcessCommunication
{
    /// <summary>
    /// The helper's end of the installer pipe: each request is sent and answered by the
    /// installer with its *Ack opcode.
    /// </summary>
    public class IpcClient
    {
        /// <summary>
        /// How long the helper waits for the installer to accept the connection and to answer
        /// Sync, and for the finished and analytics acks.
        /// </summary>
        private const int ConnectTimeoutMilliseconds = 5000;
        private const int AckTimeoutSeconds = 5;

        private ILogger logger;
        private NamedPipeClientStream pipe;

        /// <summary>
        /// A read that outlived its wait; the next wait takes its message first.
        /// </summary>
        private Task<MessageReceivedEventArgs> pendingRead;

        public IpcClient(ILogger logger)
        {
            this.logger = logger;
        }

        /// <summary>
        /// Connects to the installer's pipe and synchronises with it; throws when the installer
        /// is not listening or does not answer.
        /// </summary>
        public void OpenIpcClient(string pipeName)
        {
            logger.Log(LogLevel.DEBUG, "Opening IPC client on pipe " + pipeName);
            pipe = new NamedPipeClientStream(".", pipeName, PipeDirection.InOut);
            pipe.Connect(ConnectTimeoutMilliseconds);

            if (!SendWait(Opcodes.Sync, string.Empty, Opcodes.SyncAck, AckTimeoutSeconds))
            {
                throw new TimeoutException("The installer did not acknowledge Sync on pipe " + pipeName);
            }
        }

        /// <summary>
        /// Returns true only when the installer acknowledged the update within waitSeconds.
        /// </summary>
        public bool SendWaitProgressUpdate(int progress, int waitSeconds)
        {
            return SendWait(Opcodes.ProgressUpdate, progress.ToString(CultureInfo.InvariantCulture), Opcodes.ProgressUpdateAck, waitSeconds);
        }

        public void SendClientProcessFinished(bool success, int resultCode, string message)
        {
            SendWait(Opcodes.ClientProcessFinished,
                string.Join(PipeMessage.FieldSeparator.ToString(), success.ToString(), resultCode.ToString(CultureInfo.InvariantCulture), message),
                Opcodes.ClientProcessFinishedAck, AckTimeoutSeconds);
        }

        public void SendAnalyticsUpdate(string name, string value)
        {
            Analytics analytics = new Analytics(name, value);
            SendWait(Opcodes.AnalyticsUpdate, analytics.Name + PipeMessage.FieldSeparator + analytics.Value, Opcodes.AnalyticsUpdateAck, AckTimeoutSeconds);
        }

        public void CloseIpcClient()
        {
            if (pipe != null)
            {
                logger.Log(LogLevel.DEBUG, "Closing IPC client");
                pipe.Dispose();
                pipe = null;
            }
        }

        /// <summary>
        /// Sends one request and waits for its ack; messages with another opcode are skipped.
        /// Returns false on a timeout, a closed pipe or a failed write, which are logged.
        /// </summary>
        private bool SendWait(uint opcode, string payload, uint ackOpcode, int waitSeconds)
        {
            try
            {
                logger.Log(LogLevel.DEBUG, string.Format("IPC send 0x{0:X8}: {1}", opcode, payload));
                PipeMessage.Write(pipe, opcode, payload);

                DateTime deadline = DateTime.UtcNow.AddSeconds(waitSeconds);
                while (true)
                {
                    if (pendingRead == null)
                    {
                        NamedPipeClientStream stream = pipe;
                        pendingRead = Task.Run(() => PipeMessage.Read(stream));
                    }

                    TimeSpan remaining = deadline - DateTime.UtcNow;
                    if (remaining < TimeSpan.Zero || !pendingRead.Wait(remaining))
                    {
                        logger.Log(LogLevel.WARN, string.Format("IPC: no ack 0x{0:X8} within {1} s", ackOpcode, waitSeconds));
                        return false;
                    }

                    MessageReceivedEventArgs received = pendingRead.Result;
                    pendingRead = null;
                    if (received == null)
                    {
                        logger.Log(LogLevel.ERROR, "IPC: the installer closed the pipe");
                        return false;
                    }

                    if (received.Opcode == ackOpcode)
                    {
                        return true;
                    }
                }
            }
            catch (Exception e)
            {
                pendingRead = null;
                logger.Log(LogLevel.ERROR, "IPC failure: " + e.Message);
                return false;
            }
        }
    }
}
