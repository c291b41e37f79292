namespace DaldeLix.Plugin.DeviceManager.Interfaces
{
    using System;
    using System.Net;

    /// <summary>
    /// Response to indicate the process to register a device had failed.
    /// </summary>
    [Serializable]
    public class FailureRegistrationResponse : IFailureRegistrationResponse
    {
        private FailureRegistrationResponse()
        {
        }

        /// <summary>
        /// the failure/error during registration and a flag indicating whether to retry.
        /// </summary>
        /// <param name="server">the server's URL..</param>
        /// <param name="error">the error/failure during registration.</param>
        /// <param name="description">the description of the failure/error during registration.</param>
        /// <param name="retry">the flag indicating whether to retry or not.</param>
        public FailureRegistrationResponse(string server, DeviceManagerError error, string description, bool retry)
        {
            // Both server and description must be non-blank, and either one failing throws
            // ArgumentNullException.
            if (string.IsNullOrWhiteSpace(server))
            {
                throw new ArgumentNullException(nameof(server));
            }

            if (string.IsNullOrWhiteSpace(description))
            {
                throw new ArgumentNullException(nameof(description));
            }

            Server = server;
            // Any DeviceManagerError is accepted here, including NotSet.
            RegistrationError = error;
            Description = description;
            Retry = retry;
        }

        /// <summary>
        /// the failure/error during registration and a flag indicating whether to retry.
        /// </summary>
        /// <param name="server">the server's URL.</param>
        /// <param name="error">the error/failure during registration.</param>
        /// <param name="description">the description of the failure/error during registration.</param>
        /// <param name="subError">the sub error.</param>
        /// <param name="retry">the flag indicating whether to retry or not.</param>
        public FailureRegistrationResponse(string server, DeviceManagerError error, string description, long subError, bool retry)
            : this(server, error, description, retry)
        {
            // Validation runs once, in the chained four-argument constructor. SubError is then
            // assigned afterwards. Without this constructor, SubError stays 0.
            SubError = subError;
        }

        /// <summary>
        /// the failure/error during registration and a flag indicating whether to retry.
        /// </summary>
        /// <param name="server">the server's URL..</param>
        /// <param name="error">the error/failure during registration.</param>
        /// <param name="description">the description of the failure/error during registration.</param>
        /// <param name="subError">the sub error.</param>
        /// <param name="status">the HTTP status code.</param>
        /// <param name="retry">the flag indicating whether to retry or not.</param>
        public FailureRegistrationResponse(string server, DeviceManagerError error, string description, long subError, HttpStatusCode status, bool retry)
          : this(server, error, description, subError, retry)
        {
            // The chain runs four-argument, then five-argument, then this body. The other
            // constructors leave Status as 0, which is not a named HttpStatusCode member.
            Status = status;
        }

        /// <inheritdoc />
        public string Server { get; set; }

        /// <inheritdoc />
        public DeviceManagerError RegistrationError { get; set; }

        /// <inheritdoc />
        public HttpStatusCode Status { get; set; }

        /// <inheritdoc />
        public long SubError { get; set; }

        /// <inheritdoc />
        public string Description { get; set; }

        /// <inheritdoc />
        public bool Retry { get; set; }

        /// <inheritdoc />
        public override string ToString()
        {
            // When Status was never set, it prints as a number. Example: "... SubError - 0, Status
            // - 0, Retry - True".
            return $"{nameof(Server)} - {Server}, {nameof(RegistrationError)} - {RegistrationError}, {nameof(Description)} - {Description}, {nameof(SubError)} - {SubError}, {nameof(Status)} - {Status}, {nameof(Retry)} - {Retry}";
        }
    }
}
