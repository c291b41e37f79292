/*
 * Carries a failed call's status, description, server error number and raw body; each longer
 * constructor builds on the shorter one, and the raw body is set only through its property.
 */
using System.IO;
using System.Net;

namespace DaldeLix.Plugin.Communication.Interfaces
{
    /// <summary>The outcome of the last call: HTTP status, text, the server's own error number and raw body.</summary>
    public interface IServerResponse
    {
        HttpStatusCode StatusCode { get; set; }

        string Description { get; set; }

        long InternalError { get; set; }

        Stream RawErrorData { get; set; }
    }

    public class ServerResponseError : IServerResponse
    {
        /// <summary>
        /// Leaves StatusCode and InternalError at 0 for callers that fill the properties later.
        /// </summary>
        public ServerResponseError()
        {
        }

        public ServerResponseError(HttpStatusCode statusCode, string description)
        {
            StatusCode = statusCode;
            Description = description;
        }

        /// <summary>
        /// Sets status and description first, then the error number.
        /// </summary>
        public ServerResponseError(HttpStatusCode statusCode, long internalError, string description)
            : this(statusCode, description)
        {
            InternalError = internalError;
        }

        public HttpStatusCode StatusCode { get; set; }

        public string Description { get; set; }

        public long InternalError { get; set; }

        public Stream RawErrorData { get; set; }
    }
}
