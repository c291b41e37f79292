namespace DaldeLix.Plugin.DeviceManager.Interfaces
{
    using System;
    using System.Diagnostics.CodeAnalysis;

    /// <summary>
    /// Response to indicate the process to register a device resulted in unhandled exceptions.
    /// </summary>
    [Serializable]
    public class ExceptionRegistrationResponse : IExceptionRegistrationResponse
    {
        [ExcludeFromCodeCoverage]
        private ExceptionRegistrationResponse()
        {
        }

        /// <summary>
        /// the exceptions during registration and a flag indicating whether to retry.
        /// </summary>
        /// <param name="server">the server's URL..</param>
        /// <param name="exceptions">the exceptions during registration.</param>
        /// <param name="retry">the flag indicating whether to retry or not.</param>
        public ExceptionRegistrationResponse(string server, AggregateException exceptions, bool retry)
        {
            // The server must be non-blank, and the aggregate of exceptions must be non-null.
            if (string.IsNullOrWhiteSpace(server))
            {
                throw new ArgumentNullException(nameof(server));
            }

            Server = server;
            Exceptions = exceptions ?? throw new ArgumentNullException(nameof(exceptions));
            // Retry is stored exactly as the caller gives it. Nothing here derives it from the
            // exceptions.
            Retry = retry;
        }

        /// <inheritdoc />
        public string Server { get; set; }

        /// <inheritdoc />
        public AggregateException Exceptions { get; set; }

        /// <inheritdoc />
        public bool Retry { get; set; }
    }
}
