// Stand-in for the installer, another program that is not part of this product: it listens on
// the pipe that DriverInstallElevatedProcess reports to, answers each request with its ack and
// prints each message. It serves one client and ends when that client closes the pipe.
using System;
using System.IO.Pipes;
using InterProcessCommunication;

namespace InstallerStandIn
{
    class Program
    {
        static void Main(string[] args)
        {
            string pipeName = args.Length > 0 ? args[0] : "InstallPipe";
            using (var server = new NamedPipeServerStream(pipeName, PipeDirection.InOut, 1))
            {
                Console.WriteLine("listening on " + pipeName);
                server.WaitForConnection();

                MessageReceivedEventArgs message;
                while ((message = PipeMessage.Read(server)) != null)
                {
                    string[] fields = message.Payload.Split(PipeMessage.FieldSeparator);
                    uint ack;
                    switch (message.Opcode)
                    {
                        case Opcodes.Sync:
                            Console.WriteLine("sync");
                            ack = Opcodes.SyncAck;
                            break;
                        case Opcodes.ProgressUpdate:
                            Console.WriteLine("progress " + fields[0]);
                            ack = Opcodes.ProgressUpdateAck;
                            break;
                        case Opcodes.ClientProcessFinished:
                            Console.WriteLine("finished " + string.Join(" ", fields));
                            ack = Opcodes.ClientProcessFinishedAck;
                            break;
                        case Opcodes.AnalyticsUpdate:
                            Console.WriteLine("analytics " + fields[0] + "=" + fields[1]);
                            ack = Opcodes.AnalyticsUpdateAck;
                            break;
                        default:
                            Console.WriteLine(string.Format("unknown 0x{0:X8}", message.Opcode));
                            continue;
                    }
                    PipeMessage.Write(server, ack, string.Empty);
                }
                Console.WriteLine("client closed");
            }
        }
    }
}
