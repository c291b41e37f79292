using System.Net;

namespace DaldeLix.Plugin.Communication.Interfaces
{
    /// <summary>A call's result: the status and either the response data or the server's error data.</summary>
    public class ExecuteResult<TResponseData, TServerError>
    {
        public HttpStatusCode StatusCode { get; set; }

        public TResponseData Response { get; set; }

        public TServerError Error { get; set; }

        /// <summary>A result is valid once a status came back with data or error data.</summary>
        public bool IsValid() => StatusCode != 0 && (Response != null || Error != null);
    }
}
