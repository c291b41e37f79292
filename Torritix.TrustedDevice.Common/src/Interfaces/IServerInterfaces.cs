using System;
using System.Collections.Generic;
using System.Net;
using System.Threading;
using DaldeLix.Plugin.Communication.Interfaces;
using DaldeLix.Security.Interfaces;
using RestSharp;
using Torritix.TrustedDevice.Common.DataObjects;

namespace Torritix.TrustedDevice.Common.Interfaces
{
    /// <summary>
    /// Retry settings of a plug-in that talks to a server.
    /// </summary>
    public interface INetworkRetryPolicy
    {
        int WaitMillisecondsAfterReconnect { get; set; }

        int SoftFailureRetryCount { get; set; }

        int HardFailureRetryCount { get; set; }
    }

    /// <summary>
    /// Where a plug-in's server is: the server list (BaseUri is the index of the one used), or the default server
    /// of the environment BaseUri selects; the root certificates the server's certificate is pinned to (aligned
    /// with the servers).
    /// </summary>
    public interface IServerCommunicationPolicy
    {
        List<string> Servers { get; set; }

        int BaseUri { get; set; }

        List<List<string>> ServerRootCertificates { get; set; }
    }

    /// <summary>
    /// Where the device registration server is, and its pinned root certificates.
    /// </summary>
    public interface IDeviceRegistrationPolicy
    {
        List<string> DevRegServers { get; set; }

        List<List<string>> DevRegServerRootCertificates { get; set; }
    }

    /// <summary>
    /// The addresses a plug-in's REST provider and device registration use.
    /// </summary>
    public interface IServerCommunication
    {
        string ServiceUrl { get; }

        string ApiUrl { get; }

        ISslCertVerifier ServiceSslCertVerifier { get; }

        string DevRegUrl { get; }

        List<string> DevRegCertPinList { get; }

        void ApplyDeviceRegistrationPolicy(IDeviceRegistrationPolicy policy);
    }

    /// <summary>
    /// Runs an action again once the network is back after a failure.
    /// </summary>
    public interface INetworkRetry : IDisposable
    {
        event EventHandler NetworkReady;

        void ReportSuccess();

        void ReportFailure(CancellationToken cancellationToken, INetworkRetryPolicy policy, WebException webException);
    }

    /// <summary>
    /// A REST provider whose requests need the device's registration (bearer token).
    /// </summary>
    public interface IDeviceRegistrationRestProvider
    {
        WebException NetworkConnectivityException { get; }

        ServerResponseError ResponseError { get; }

        IServerResponse DeviceRegistrationAction(string bearerToken, DeviceRegistrationData deviceRegistrationData, params object[] parameters);
    }

    /// <summary>
    /// A RestSharp client with the agent's settings: base address, certificate check, bearer token, JSON bodies.
    /// </summary>
    public interface IRestServiceProviderWrapper
    {
        Uri BaseUri { get; set; }

        ISslCertVerifier RemoteCertificateVerifier { get; set; }

        RestClient RestClient { get; }

        IServerResponse ResponseError { get; }

        TResponseData ExecutePost<TResponseData, TRequestData>(IRestRequest request, TRequestData bodyObject, string authorizationToken = null,
            bool serializeToJson = true, bool zipPayload = false, bool addAcceptHeader = true) where TResponseData : class, new();

        TResponseData ExecuteGet<TResponseData>(IRestRequest request, string authorizationToken = null, bool addAcceptHeader = true)
            where TResponseData : class, new();
    }

    /// <summary>
    /// What the agent's installation registry says about it.
    /// </summary>
    public interface IRegistryInformation
    {
        string ApplicationInstallerVersion();

        string OperatingSystemVersion();
    }
}
