using System.Runtime;

namespace InterProcessCommunication
{
    /// <summary>
    /// Represents the message type to the driver-host process
    /// </summary>
    internal static class Opcodes
    {
        /// <summary>
        /// Sync request to driver-host
        /// </summary>
        public const uint Sync = 0x00010000;

        /// <summary>
        /// Sync ack to the driver-host
        /// </summary>
        public const uint SyncAck = 0x00010001;

        /// <summary>
        /// Driver Install Progress update to driver-host
        /// </summary>
        public const uint ProgressUpdate = 0x00020000;

        /// <summary>
        /// Driver Install Progress update ack
        /// </summary>
        public const uint ProgressUpdateAck = 0x00020001;

        /// <summary>
        /// Driver Install Progress complete
        /// </summary>
        public const uint ProgressUpdateComplete = 0x00020002;

        /// <summary>
        /// Driver Install Progress complete ack
        /// </summary>
        public const uint ProgressUpdateCompleteAck = 0x00020003;

        /// <summary>
        /// Client process finished notification
        /// </summary>
        public const uint ClientProcessFinished = 0x0030000;

        /// <summary>
        /// Client process finished ack
        /// </summary>
        public const uint ClientProcessFinishedAck = 0x00030001;

        /// <summary>
        /// Analytics update to client process
        /// </summary>
        public const uint AnalyticsUpdate = 0x00040000;

        /// <summary>
        /// Analytics update ack to client process
        /// </summary>
        public const uint AnalyticsUpdateAck = 0x00040001;
    }

    /// <summary>
    /// Command-line switches shared by the host and its helper process. Both sides must agree on
    /// these exact strings. These are public consts, so their values are compiled into every
    /// assembly that uses them, and a change takes effect only once all of those assemblies are
    /// rebuilt.
    /// </summary>
    public static class Arguments
    {
        /// <summary>
        /// Matching is on the literal text, including the leading dash, so keep the spelling and
        /// case in step on both sides.
        /// </summary>
        public const string Install = "-install";
        public const string Uninstall = "-uninstall";
        /// <summary>
        /// Selects which driver an install or uninstall applies to.
        /// </summary>
        public const string Driver = "-driver";
        /// <summary>
        /// Has no leading dash, unlike the other entries, so it reads as a value for a switch
        /// rather than a switch of its own. It must not clash with the name of any real driver.
        /// </summary>
        public const string AllDrivers = "all";
    }

    #region Event Handlers

    /// <summary>
    /// Handles the AnalyticsUpdate recieved event
    /// </summary>
    /// <param name="sender">The object which sends the message</param>
    /// <param name="e">The message</param>
    public delegate void AnalyticsUpdateEventHandler(object sender, AnalyticsUpdateEventArgs e);

    /// <summary>
    /// Handles the DriverProgressUpdate recieved event
    /// </summary>
    /// <param name="sender">The object which sends the message</param>
    /// <param name="e">The message</param>
    public delegate void ProgressUpdateEventHandler(object sender, ProgressUpdateEventEventArgs e);

    /// <summary>
    /// Handles the ClientProcessFinished recieved event
    /// </summary>
    /// <param name="sender">The object which sends the message</param>
    /// <param name="e">The message</param>
    public delegate void ClientProcessFinishedEventHandler(object sender, ClientProcessFinishedEventArgs e);

    /// <summary>
    /// Handles the MessageReceived recieved event
    /// </summary>
    /// <param name="sender">The object which sends the message</param>
    /// <param name="e">The message</param>
    internal delegate void MessageReceivedEventHandler(object sender, MessageReceivedEventArgs e);

    #endregion
}
