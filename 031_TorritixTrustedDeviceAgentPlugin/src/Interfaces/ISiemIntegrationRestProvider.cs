/*
 * Posts one SIEM data payload to a base URL with a bearer token, checking the server's SSL
 * certificate through the supplied verifier, and returns the upload result.
 */
using DaldeLix.Security.Interfaces;
using Torritix.TrustedDevice.Agent.Plugin.SIEMIntegration.Data;
using System;

namespace Torritix.TrustedDevice.Agent.Plugin.SIEMIntegration.Interfaces
{
    public interface ISiemIntegrationRestProvider
    {
        SiemIntegrationUploadResult PostSiemPayload(ISiemIntegrationDataPayload payload, string bearerToken,
            Uri baseUrl, ISslCertVerifier certVerifier);
    }
}
