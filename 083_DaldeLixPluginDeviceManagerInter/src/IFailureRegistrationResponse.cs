namespace DaldeLix.Plugin.DeviceManager.Interfaces
{
    using System.Net;

    /// <summary>
    /// Response to indicate the process to register a device had failed.
    /// </summary>
    public interface IFailureRegistrationResponse : IRegistrationResponse
    {
        /// <summary>
        /// Gets the registration error.
        /// </summary>
        DeviceManagerError RegistrationError { get; }

        /// <summary>
        /// Gets the HTTP status code for a HTTP failures.
        /// </summary>
        HttpStatusCode Status { get; }

        /// <summary>
        /// Gets the registration store subError.
        /// </summary>
        long SubError { get; }

        /// <summary>
        /// Gets the description.
        /// </summary>
        string Description { get; }

        /// <summary>
        /// Gets a value indicating whether to retry.
        /// </summary>
        bool Retry { get; }
    }
}
