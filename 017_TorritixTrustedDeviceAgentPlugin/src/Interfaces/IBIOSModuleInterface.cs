/*
 * Declares two contracts for exchanging BIOS data with a server. IBiosRestProvider pairs each
 * request method, which takes a server connection and a bearer token, with a parameterless getter
 * and with status flags that describe the most recent call. IBiosServerLogic exposes matching
 * requests without a token argument.
 */
using DaldeLix.Plugin.Communication.Interfaces;
using Torritix.TrustedDevice.Common.DataObjects;
using Torritix.TrustedDevice.Common.Interfaces;

namespace Torritix.TrustedDevice.Agent.Plugin.BIOSServer.Interfaces
{
    public interface IBiosRestProvider : IDeviceRegistrationRestProvider
    {
        bool PlatformNotSupported { get; }

        bool VersionNotSupported { get; }

        bool ServerError { get; }
        
        /// <summary>
        /// Each getter returns the result stored by the last call of its matching request method
        /// below, so that request has to run first.
        /// </summary>
        IBiosLatestVersion GetBiosLatestVersion();

        CveVerificationResponse GetBiosCveInformation();

        IBiosResultsResponse GetBiosResults();

        IBiosInformationResponseList GetBiosInfoList();

        IBiosInformationResponseList GetBiosInformationList(IServerCommunication serverCommunication, BiosInformation biosInfo, string bearerToken);
        
        IBiosResultsResponse PostBiosResults(IServerCommunication serverCommunication, BiosResults results, string bearerToken);
        
        IBiosLatestVersion BiosLatestVersion(IServerCommunication serverCommunication, string imageId, string bearerToken);
        CveVerificationResponse BiosCveInformation(IServerCommunication serverCommunication, BiosImageInfo biosImageInfo, string bearerToken);
    }

    public interface IBiosServerLogic
    {
        /// <summary>
        /// Unlike the provider's matching request methods, these take no bearer token argument.
        /// </summary>
        IBiosInformationResponseList GetBiosInformationListRequest(IServerCommunication serverCommunication, BiosInformation biosInfo);
        IBiosResultsResponse PostBiosResults(IServerCommunication serverCommunication, BiosResults biosResults);

        IBiosLatestVersion BiosLatestVersion(IServerCommunication serverCommunication, string imageId);

        CveVerificationResponse GetBiosCveInformation(IServerCommunication serverCommunication,
            ISystemInformation systemInformation);
    }
}
