namespace InterProcessCommunication
{
    /// <summary>
    /// This interface describes a progess notifier that is shared between the host and driver process
    /// </summary>
    public interface IAnalyticsUpdate
    {
        /// <summary>
        /// Recieved event is fired when the application recieves a UpdateAnalytics message.
        /// Subscribe using this event.
        /// </summary>
        event AnalyticsUpdateEventHandler AnalyticsUpdateEvent;

        /// <summary>
        /// Sends a UpdateAnalytics request to the server.
        /// </summary>
        void UpdateAnalytics(Analytics analytics);

        /// <summary>
        /// Sends a AnalyticsUpdateAck response to the client.
        /// </summary>
        void AnalyticsUpdateAck();
    }

    /// <summary>
    /// This interface describes a progess notifier that is shared between the host and driver process
    /// </summary>
    public interface IProgressUpdate
    {
        /// <summary>
        /// Recieved event is fired when the application recieves a ProgressUpdate message.
        /// Subscribe using this event.
        /// </summary>
        event ProgressUpdateEventHandler DriverProgressUpdateEvent;

        /// <summary>
        /// Sends a ProgressUpdate request to the server.
        /// </summary>
        void DriverProgressUpdate(int progress);

        /// <summary>
        /// Sends a ProgressUpdateAck response to the client.
        /// </summary>
        void DriverProgressUpdateAck();
    }

    /// <summary>
    /// This interface describes a progess notifier that is shared between the host and driver process
    /// </summary>
    public interface IClientProcessFinished
    {
        /// <summary>
        /// Recieved event is fired when the application recieves a ClientProcessFinished message.
        /// Subscribe using this event.
        /// </summary>
        event ClientProcessFinishedEventHandler DriverProgressFinishedEvent;

        /// <summary>
        /// Sends a ClientProcessFinished request to the server.
        /// </summary>
        void ClientProcessFinished();

        /// <summary>
        /// Sends a ClientProcessFinishedAck response to the client.
        /// </summary>
        void ClientProcessFinishedAck();
    }
}
