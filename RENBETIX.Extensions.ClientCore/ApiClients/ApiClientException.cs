using System;

namespace RENBETIX.Extensions.ClientCore.ApiClients
{
    /// <summary>
    /// Base of the ApiException of each generated namespace: the HTTP status code and the response body.
    /// </summary>
    public abstract class ApiClientException : Exception
    {
        protected ApiClientException(string message, int statusCode, string response, Exception innerException)
            : base(message + "\n\nStatus: " + statusCode + "\nResponse: \n" + (response == null ? "(null)" : response.Substring(0, Math.Min(response.Length, 512))), innerException)
        {
            StatusCode = statusCode;
            Response = response;
        }

        public int StatusCode { get; }

        public string Response { get; }
    }
}
