using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using DaldeLix.Plugin.DeviceManager.Interfaces;
using DaldeLix.Security.Interfaces;
using Torritix.TrustedDevice.Common.Enums;
using Torritix.TrustedDevice.Common.Interfaces;

namespace Torritix.TrustedDevice.Common.Helpers
{
    /// <summary>
    /// The server addresses of a plug-in, taken from its policy: the policy's server at the index BaseUri, else the
    /// plug-in's default server of the environment BaseUri selects (the policy class's
    /// Default{Production,Dev,Test,Staging}Server constants); the registration server from DevRegServers (the
    /// first), else the production registration server. The server's certificate is pinned to the root
    /// certificate hashes at the same index of the policy's list when there are any.
    /// </summary>
    public class AzureServerCommunication : IServerCommunication
    {
        private static readonly Dictionary<ServerEnvironment, string> DefaultServerConstants = new Dictionary<ServerEnvironment, string>
        {
            { ServerEnvironment.Production, "DefaultProductionServer" },
            { ServerEnvironment.Development, "DefaultDevServer" },
            { ServerEnvironment.Test, "DefaultTestServer" },
            { ServerEnvironment.Staging, "DefaultStagingServer" }
        };

        private readonly ILogHelper _logHelper;

        public AzureServerCommunication(ILogHelper logHelper, IServerCommunicationPolicy policy)
        {
            _logHelper = logHelper ?? throw new ArgumentNullException(nameof(logHelper));
            if (policy == null)
            {
                throw new ArgumentNullException(nameof(policy));
            }

            ApplyServerPolicy(policy);
            ApplyRegistrationServer(policy as IDeviceRegistrationPolicy);
        }

        public string ServiceUrl { get; private set; }

        public string ApiUrl => ServiceUrl;

        public ISslCertVerifier ServiceSslCertVerifier { get; private set; }

        public string DevRegUrl { get; private set; }

        public List<string> DevRegCertPinList { get; private set; } = new List<string>();

        /// <summary>
        /// Takes the registration server of an updated policy, and, when the policy names the service servers too
        /// (the plug-ins' server policies do), those.
        /// </summary>
        public void ApplyDeviceRegistrationPolicy(IDeviceRegistrationPolicy policy)
        {
            if (policy is IServerCommunicationPolicy serverPolicy)
            {
                ApplyServerPolicy(serverPolicy);
            }

            ApplyRegistrationServer(policy);
        }

        private void ApplyRegistrationServer(IDeviceRegistrationPolicy policy)
        {
            DevRegUrl = policy?.DevRegServers?.FirstOrDefault(s => !string.IsNullOrWhiteSpace(s)) ?? DefaultServers.McsgProduction;
            DevRegCertPinList = policy?.DevRegServerRootCertificates?.SelectMany(c => c ?? new List<string>()).ToList() ?? new List<string>();
            _logHelper.LogInfo($"Registration server: {DevRegUrl}");
        }

        private void ApplyServerPolicy(IServerCommunicationPolicy policy)
        {
            var server = policy.Servers?.ElementAtOrDefault(policy.BaseUri);
            ServiceUrl = EnsureTrailingSlash(string.IsNullOrWhiteSpace(server) ? DefaultServer(policy) : server);
            ServiceSslCertVerifier = CreateVerifier(policy.ServerRootCertificates?.ElementAtOrDefault(policy.BaseUri));
            _logHelper.LogInfo($"Server: {ServiceUrl}");
        }

        private static string DefaultServer(IServerCommunicationPolicy policy)
        {
            var environment = (ServerEnvironment)policy.BaseUri;
            if (!DefaultServerConstants.TryGetValue(environment, out var constantName))
            {
                constantName = DefaultServerConstants[ServerEnvironment.Production];
            }

            var field = policy.GetType().GetField(constantName, BindingFlags.Public | BindingFlags.Static);
            return field?.GetValue(null) as string
                   ?? throw new InvalidOperationException($"{policy.GetType().Name} names no server for {environment}");
        }

        private static ISslCertVerifier CreateVerifier(List<string> rootCertificates)
        {
            var hashes = rootCertificates?.Where(h => !string.IsNullOrWhiteSpace(h)).ToList();
            if (hashes == null || hashes.Count == 0)
            {
                return null;
            }

            var pins = new DaldeLix.Security.SubjectPublicKeyInfoHashes();
            pins.Add(hashes);
            return new DaldeLix.Security.SslCertVerifier { TrustedRootCerts = pins, Constraints = new DaldeLix.Security.RootCertConstraints(pins) };
        }

        private static string EnsureTrailingSlash(string url) => url.EndsWith("/", StringComparison.Ordinal) ? url : url + "/";
    }
}
