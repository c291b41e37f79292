using System.Net;


namespace Torritix.TrustedDevice.Agent.Plugin.SIEMIntegration.Data
{
    /// <summary>
    /// Convenience data container to quarantine the SIEM integration upload result values.
    /// </summary>
    public class SiemIntegrationUploadResult
    {
        /// <inheritdoc cref="HttpStatusCode"/>
        public HttpStatusCode StatusCode { get; set; }

        /// <summary>
        /// Whether the upload failed because the host name could not be resolved.
        /// </summary>
        public bool FailedToResolveHost { get; set; } = false;

        /// <summary>
        /// Whether the upload failed because no connection to the host could be made.
        /// </summary>
        public bool FailedToConnectToHost { get; set; } = false;
    }
}
