using System.Collections.Generic;
using System.IO.Pipes;
using System.Reflection;
using System.Threading.Tasks;
using InterProcessCommunication;
using Xunit;

namespace Tests
{
    /// <summary>
    /// The test plays the installer on "InstallPipe" while the helper's Main installs the shipped
    /// config's driver. Under Mono it reports progress up to the driver store step (setupapi.dll),
    /// which is Windows-only, as is the file ACL step of its finally block, then its failure.
    /// </summary>
    public class DriverInstallElevatedProcessTests
    {
        [Fact]
        public void InstallReportsItsProgressToTheInstaller()
        {
            var received = new List<string>();
            using (var server = new NamedPipeServerStream("InstallPipe", PipeDirection.InOut, 1))
            {
                MethodInfo main = Assembly.Load("DriverInstallElevatedProcess").GetType("DriverInstallElevatedProcess.Program")
                    .GetMethod("Main", BindingFlags.Static | BindingFlags.NonPublic);
                Task helper = Task.Run(() =>
                {
                    try { main.Invoke(null, new object[] { new[] { "-install", "-driver=all" } }); }
                    catch (TargetInvocationException) { }
                });

                server.WaitForConnection();
                Task installer = Task.Run(() =>
                {
                    MessageReceivedEventArgs message;
                    while ((message = PipeMessage.Read(server)) != null)
                    {
                        lock (received) received.Add(message.Opcode.ToString("X8") + " " + message.Payload);
                        // Each request's ack is its opcode plus one.
                        PipeMessage.Write(server, message.Opcode + 1, "");
                    }
                });
                Assert.True(helper.Wait(60000));
            }

            lock (received)
            {
                // The driver store step throws here, and the helper reports that failure.
                Assert.Equal(6, received.Count);
                Assert.Equal(new[] { "00010000 ", "00020000 20", "00020000 40", "00020000 60", "00020000 70" }, received.GetRange(0, 5));
                Assert.StartsWith("00030000 False\n-1\n", received[5]);
            }
        }
    }
}
