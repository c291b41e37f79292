using System;
using System.Net;

namespace RENBETIX.Extensions.DataHub.Abstracts
{
    /// <summary>
    /// An error answer of the DataHub web app, with its HTTP status code (404: the called version is missing).
    /// </summary>
    public class DataHubApiException : Exception
    {
        public DataHubApiException(string message, HttpStatusCode statusCode, Exception innerException)
            : base(message, innerException)
        {
            StatusCode = statusCode;
        }

        public HttpStatusCode StatusCode { get; }
    }
}
