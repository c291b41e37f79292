namespace Torritix.GalveVex.Common;

using System;
using Torritix.GalveVex.Sdk.Common.Identifiers;
using Newtonsoft.Json;

/// <summary>
/// Information about the client app that creates the Transmission Request.
/// </summary>
[Serializable]
public class ClientInformation
{
    /// <summary>
    /// The Client App Id.
    /// </summary>
    public ClientAppId ClientAppId { get; }

    /// <summary>
    /// The human readable name of the client app.
    /// </summary>
    public string ApplicationName { get; }

    /// <summary>
    /// The version of the client app.
    /// </summary>
    public string ApplicationVersion { get; }

    /// <summary>
    /// Constructor.
    /// </summary>
    /// <param name="clientAppId">The client App Id.</param>
    /// <param name="applicationName">The name of the client app.</param>
    /// <param name="applicationVersion">The versionof the client app.</param>
    [JsonConstructor]
    public ClientInformation(
        ClientAppId clientAppId,
        string applicationName,
        string applicationVersion)
    {
        // Properties are get-only, so these values are fixed at construction; the JsonConstructor
        // attribute makes Json.NET bind the JSON fields to these parameters by name.
        this.ClientAppId = clientAppId;
        this.ApplicationName = applicationName;
        this.ApplicationVersion = applicationVersion;
    }
}
