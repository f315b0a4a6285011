/*
 * Runs IpcClient against a NamedPipeServerStream that acts as the installer. The constructor opens
 * the client on a fresh pipe and answers its Sync. Each test then sends from the test thread while
 * a task reads the request and writes the ack, and Dispose closes both ends.
 */
using System;
using System.Diagnostics;
using System.IO.Pipes;
using System.Threading.Tasks;
using InterProcessCommunication;
using Xunit;

namespace Tests
{
    /// <summary>
    /// The test plays the installer on a NamedPipeServerStream; the helper's side is IpcClient.
    /// </summary>
    public class IpcClientTests : IDisposable
    {
        /// <summary>
        /// xUnit builds a new instance for each test, so each test gets its own pipe name and
        /// server.
        /// </summary>
        private readonly string pipeName = "tests-" + Guid.NewGuid().ToString("N");
        private readonly NamedPipeServerStream server;
        private readonly IpcClient client = new IpcClient(new ListLogger());

        public IpcClientTests()
        {
            server = new NamedPipeServerStream(pipeName, PipeDirection.InOut, 1);
            Task connected = server.WaitForConnectionAsync();
            // OpenIpcClient blocks until SyncAck arrives, so it runs on another task while this
            // thread answers it.
            Task opened = Task.Run(() => client.OpenIpcClient(pipeName));
            connected.Wait();
            Assert.Equal(Opcodes.Sync, PipeMessage.Read(server).Opcode);
            PipeMessage.Write(server, Opcodes.SyncAck, "");
            opened.Wait();
        }

        public void Dispose()
        {
            client.CloseIpcClient();
            server.Dispose();
        }

        /// <summary>Reads the next request and answers it with the given opcode.</summary>
        private MessageReceivedEventArgs Answer(uint ack)
        {
            MessageReceivedEventArgs message = PipeMessage.Read(server);
            PipeMessage.Write(server, ack, "");
            return message;
        }

        [Fact]
        public void AcknowledgedProgressReturnsTrue()
        {
            Task<MessageReceivedEventArgs> installer = Task.Run(() => Answer(Opcodes.ProgressUpdateAck));
            Assert.True(client.SendWaitProgressUpdate(40, 5));
            Assert.Equal(Opcodes.ProgressUpdate, installer.Result.Opcode);
            Assert.Equal("40", installer.Result.Payload);
        }

        [Fact]
        public void UnacknowledgedProgressReturnsFalseAfterTheWait()
        {
            var watch = Stopwatch.StartNew();
            Assert.False(client.SendWaitProgressUpdate(20, 1));
            // No one answers, so the call returns false after its one-second wait; the upper bound
            // allows for scheduling delay.
            Assert.InRange(watch.Elapsed.TotalSeconds, 0.9, 4);

            // The late ack of the first update is not taken for the second one's.
            Task.Run(() => { PipeMessage.Read(server); PipeMessage.Write(server, Opcodes.ProgressUpdateAck, ""); Answer(Opcodes.ProgressUpdateAck); });
            // The task reads the unanswered 20 update, writes its late ack, then reads and answers
            // the 60 update, while the client's read left over from the timed-out call is the
            // first one this wait takes.
            Assert.True(client.SendWaitProgressUpdate(60, 5));
        }

        [Fact]
        public void FinishedAndAnalyticsArriveIntact()
        {
            Task<MessageReceivedEventArgs> finished = Task.Run(() => Answer(Opcodes.ClientProcessFinishedAck));
            // The payload sent is "False\n-1\nFailed to clean registry.", so the three fields
            // split back out; a message containing a line feed would yield extra fields.
            client.SendClientProcessFinished(false, -1, "Failed to clean registry.");
            Assert.Equal(Opcodes.ClientProcessFinished, finished.Result.Opcode);
            Assert.Equal(new[] { "False", "-1", "Failed to clean registry." }, finished.Result.Payload.Split(PipeMessage.FieldSeparator));

            Task<MessageReceivedEventArgs> analytics = Task.Run(() => Answer(Opcodes.AnalyticsUpdateAck));
            client.SendAnalyticsUpdate("RegistryCleaned", "true");
            Assert.Equal(Opcodes.AnalyticsUpdate, analytics.Result.Opcode);
            Assert.Equal(new[] { "RegistryCleaned", "true" }, analytics.Result.Payload.Split(PipeMessage.FieldSeparator));
        }
    }

    public class IpcClientWithoutInstallerTests
    {
        [Fact]
        public void OpenWithNoServerThrowsWithinItsTimeout()
        {
            var watch = Stopwatch.StartNew();
            // No server listens on the fresh name, so Connect gives up after its five seconds and
            // OpenIpcClient throws; 10 s bounds that wait.
            Assert.ThrowsAny<Exception>(() => new IpcClient(new ListLogger()).OpenIpcClient("tests-absent-" + Guid.NewGuid().ToString("N")));
            Assert.InRange(watch.Elapsed.TotalSeconds, 0, 10);
        }
    }
}
