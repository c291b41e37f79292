namespace DaldeLix.Common.Services
{
    using System;
    using System.ServiceModel;

    /// <summary>
    /// Wcf Service provider with callbacks.
    /// </summary>
    [ServiceContract(
        Namespace = "DaldeLix.Common.Services",
        CallbackContract = typeof(IWcfLogServiceCallback),
        SessionMode = SessionMode.Required)]
    public interface IWcfLogService
    {
        /// <summary>
        /// Pings this instance.
        /// </summary>
        /// <returns>true.</returns>
        [OperationContract(IsOneWay = false)]
        bool Ping();

        /// <summary>
        /// Registers the client to receive log messages.  
        /// </summary>
        /// <param name="severity">The maximum <see cref="Log.LogMsgType"/> to receive.</param>
        /// <param name="subSystemFilters">The sub systems to exclude (null to receive all). </param>
        [OperationContract(IsOneWay = false)]
        void RegisterClient(int severity = 10, string[] subSystemFilters = null);

        /// <summary>
        /// Sets the subsystem filter.
        /// </summary>
        /// <param name="subSystemFilters">The sub system filters.</param>
        [OperationContract(IsOneWay = false)]
        void SetSubsystemFilter(string[] subSystemFilters);

        /// <summary>
        /// Sets the verbosity.
        /// </summary>
        /// <param name="severity">The maximum <see cref="Log.LogMsgType"/> to receive.</param>
        [OperationContract(IsOneWay = false)]
        void SetVerbosity(int severity);

        /// <summary>
        /// Unregisters the client.
        /// </summary>
        [OperationContract(IsOneWay = false)]
        void UnregisterClient();
    }

    /// <summary>
    /// Call backs.
    /// </summary>
    public interface IWcfLogServiceCallback
    {
        /// <summary>
        /// Called when a log message is received.
        /// </summary>
        /// <param name="msgType">The message type.</param>
        /// <param name="subSystem">The sub system.</param>
        /// <param name="msg">The message.</param>
        /// <param name="dt">The time and date of the event.</param>
        [OperationContract(IsOneWay = true)]
        void OnLogMessage(Log.LogMsgType msgType, string subSystem, string msg, DateTime dt);
    }
}
