namespace DaldeLix.Plugin.DeviceManager.Interfaces
{
    using System;

    /// <summary>
    /// Response to indicate the process to register a device resulted in unhandled exceptions.
    /// </summary>
    public interface IExceptionRegistrationResponse : IRegistrationResponse
    {
        /// <summary>
        /// Gets the exceptions.
        /// </summary>
        /// <value>
        /// The exceptions.
        /// </value>
        AggregateException Exceptions { get; }

        /// <summary>
        /// Gets a value indicating whether to retry.
        /// </summary>
        /// <value>
        ///   <c>true</c> if to retry; otherwise, <c>false</c>.
        /// </value>
        bool Retry { get; }
    }
}
