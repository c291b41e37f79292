using System;
using System.Linq;
using DaldeLix.Plugin.Communication;
using DaldeLix.Plugin.Communication.Interfaces;
using DaldeLix.Plugin.DeviceManager.Interfaces;
using DaldeLix.Security;
using DaldeLix.Security.Interfaces;
using Torritix.TrustedDevice.Agent.Plugin.DeviceMangementController.InternalInterfaces;
using Torritix.TrustedDevice.Common.Interfaces;

namespace Torritix.TrustedDevice.Agent.Plugin.DeviceMangementController.Implementations
{
    // Implementation of context created by the device management controller
    public class DeviceManagementContext : IDeviceManagementContext, IDisposable
    {
        /// <summary>
        /// All contexts share the controller, which supplies the legacy device manager and the log.
        /// </summary>
        private readonly IDeviceManagementControllerInternal _controller;

        /// <summary>
        /// This is assigned only after StartContext returns a context. It stays null if Create
        /// throws earlier, and Dispose relies on that.
        /// </summary>
        private IDeviceManagerContext _context;

        // "TORRITIX" is the default tenant
        private const string DefaultTenantId = "TORRITIX";

        // To detect redundant calls
        private bool disposedValue;

        /// <summary>
        /// Initializes a new instance of the <see cref="DeviceManagementContext"/> class.
        /// </summary>
        /// <param name="dmcp">The dmcp.</param>
        /// <exception cref="ArgumentNullException">dmcp</exception>
        public DeviceManagementContext(IDeviceManagementControllerInternal dmcp)
        {
            _controller = dmcp ?? throw new ArgumentNullException(nameof(dmcp));
        }

        /// <summary>
        /// Create the <see cref="IDeviceManagementContext"/> API
        /// </summary>
        /// <param name="baseUri">Base Uri of instance that manages the device</param>
        /// <param name="verifier">Certificate verifier for validating server that manages the device</param>
        /// <param name="tenantName">Name of the tenant for bootstrapping.  If empty, the default tenant is used and the other tenant parameters are ignored.</param>
        /// <param name="tenantApiKey">The tenant API key; required when a tenant name is given</param>
        /// <param name="tenantId">The tenant ID; required when a tenant name is given</param>
        /// <exception cref="ArgumentNullException">baseUri</exception>
        public void Create(Uri baseUri, ISslCertVerifier verifier = null,
                            string tenantName = null,
                            string tenantApiKey = null,
                            string tenantId = null)
        {
            var baseAddress = baseUri?.GetLeftPart(UriPartial.Path);
            if (baseAddress is null)
            {
                throw new ArgumentNullException(nameof(baseUri));
            }
            var uriString = baseAddress;

            if (uriString.Substring(uriString.Length - 1).Equals("/", StringComparison.InvariantCulture))
            {
                _controller.LogHelper.LogDebug("api path " + uriString + " ends in '/', fixing");
                uriString = uriString.Substring(0, uriString.Length - 1);
            }

            var serverInfo = new ServerInfo
            {
                ServerUrl = uriString
            };
            // A null verifier gets a default SslCertVerifier for the communication provider.
            var sslVerifier = verifier ?? new SslCertVerifier();
            // Tenant arguments are checked before the legacy manager is contacted. Invalid tenant
            // input therefore throws without starting a context.
            var tenantInfo = BuildTenantInfo(tenantName, tenantApiKey, tenantId);

            _controller.LogHelper.LogDebug($"DMContext.Create: tenantInfo={tenantInfo}");

            // Null results when the legacy manager is missing and when StartContext returns
            // nothing. Both cases give the same exception.
            var context = (_controller.LegacyDeviceManager?.StartContext(new DeviceManagerCommunicationProvider(
                serverInfo, sslVerifier) { UseTLS12 = true }, tenantInfo));

            if (context is null)
            {
                throw new InvalidOperationException("Could not find Device Manager Plugin");
            }

            _context = context;

            IDeviceRegistration dcpBootstrap = null;

            _controller.LogHelper.LogInfo("Retrieving legacy device registration object");
            {
                // Get bootstrap and install event handler before doing any registration
                dcpBootstrap = _controller.LegacyDeviceManager.GetDeviceRegistration(_context);

                if (!(dcpBootstrap.ServerCommunicationProvider is null))
                {
                    // The caller's verifier is assigned as passed. The registration is then handed
                    // back to the legacy manager for this context.
                    dcpBootstrap.ServerCommunicationProvider.RemoteCertificateVerifier = verifier;
                    _controller.LegacyDeviceManager.SetDeviceRegistration(_context, dcpBootstrap);
                }

                // The handler is attached before RegisterEndpoint so that responses raised during
                // this registration are logged. Dispose detaches it.
                dcpBootstrap.RegistrationResponse += DeviceManagementContext_RegistrationResponse;

                _controller.LogHelper.LogInfo("Performing device registration");
                dcpBootstrap.RegisterEndpoint(tenantInfo);
            }
        }

        /// <inheritdoc />
        public string GetAuthorizationString()
        {
            // This throws InvalidOperationException before _context is passed on if the legacy
            // manager is missing.
            DeviceManagerCheck();
            _controller.LogHelper.LogTrace("Retrieving authorization");
            return _controller.LegacyDeviceManager.GetDeviceClaimJwt(_context);
        }

        /// <summary>
        /// Reregisters with DM server.
        /// </summary>
        /// <param name="tenantName">Name of the tenant for bootstrapping.  If empty, the default tenant is used and the other tenant parameters are ignored.</param>
        /// <param name="tenantApiKey">The tenant API key; required when a tenant name is given</param>
        /// <param name="tenantId">The tenant ID; required when a tenant name is given</param>
        /// <exception cref="InvalidOperationException">Could not find Device Manager Plugin</exception>
        public void Reregister(string tenantName = null,
                                string tenantApiKey = null,
                                string tenantId = null)
        {
            // The same tenant rules as Create apply here. A blank name selects the default tenant,
            // and invalid input throws before anything is sent.
            var tenantInfo = BuildTenantInfo(tenantName, tenantApiKey, tenantId);

            _controller.LogHelper.LogTrace("Reregister the endpoint");

            GetLegacyDeviceRegistration().RegisterEndpoint(tenantInfo, true);
        }

        /// <summary>
        /// Sets the token signature details.
        /// </summary>
        /// <param name="signingAlgorithm">The algorithm that will be used to sign the agent's device token.</param>
        /// <param name="authenticationSource">The Domain that will be authenticated for validating the device claim.</param>
        /// <exception cref="ArgumentNullException"></exception>
        public void SetTokenSignatureDetails(string signingAlgorithm, string authenticationSource)
        {
            // Arguments are checked before the legacy manager, so null arguments are reported
            // first. Empty strings are accepted.
            if (signingAlgorithm == null)
                throw new ArgumentNullException(nameof(signingAlgorithm));

            if (authenticationSource == null)
                throw new ArgumentNullException(nameof(authenticationSource));

            DeviceManagerCheck();
            _controller.LegacyDeviceManager.SetJwtParameters(_context, signingAlgorithm, authenticationSource);
        }

        /// <inheritdoc />
        public string AgentId
        {
            get
            {
                var registration = GetLegacyDeviceRegistration();
                // This is null when the legacy manager returns no registration.
                return registration?.AgentID.ToString();
            }
        }

        /// <inheritdoc />
        public string TenantId
        {
            get
            {
                var registration = GetLegacyDeviceRegistration();
                // This is null when there is no registration or it carries no tenant ID.
                return registration?.TenantID?.ToString();
            }
        }

        /// <inheritdoc />
        public string TenantCertificate
        {
            get
            {
                // Only the first certificate is returned. The result is null when there is no list
                // or the list is empty.
                var certs = GetLegacyDeviceRegistration().GetTenantCertificate();
                return certs?.AsEnumerable().FirstOrDefault();
            }
        }

        // Logging for context
        private void DeviceManagementContext_RegistrationResponse(object sender, ResponseEventArgs e)
        {
            var registration = GetLegacyDeviceRegistration(); // Convenient reference for transport info
            // Response types other than the three handled here are not logged.
            if (e.Response is ISuccessRegistrationResponse)
            {
                _controller.LogHelper?.LogTrace("Successful registration with " + registration.BaseUri.GetLeftPart(UriPartial.Authority));
            }
            else if (e.Response is IFailureRegistrationResponse failureResponse)
            {
                _controller.LogHelper?.LogError($"Failed to register with {registration.BaseUri.GetLeftPart(UriPartial.Authority)}: [{failureResponse.Status}] {failureResponse.Description}");
            }
            else if (e.Response is IExceptionRegistrationResponse exceptionResponse)
            {
                // Only an inner exception of exactly WebException is treated as a connection
                // failure and logged as a warning. Subclasses and other exceptions are logged as
                // errors.
                if (exceptionResponse.Exceptions.InnerException?.GetType() == typeof(System.Net.WebException))
                {
                    _controller.LogHelper.LogWarning("Unable to connect to " + registration.BaseUri.GetLeftPart(UriPartial.Authority));
                }
                else
                {
                    _controller.LogHelper?.LogError($"Caught exception registering with Exception {registration.BaseUri.GetLeftPart(UriPartial.Authority)}\n{exceptionResponse.Exceptions}");
                }
            }
        }

        private static DeviceManagerTenantInfo BuildTenantInfo(string tenantName, string tenantApiKey, string tenantId)
        {
            DeviceManagerTenantInfo tenantInfo;
            // A null, empty or whitespace-only name selects the default tenant, and the key and ID
            // are then ignored.
            if (string.IsNullOrWhiteSpace(tenantName))
            {
                tenantInfo = new DeviceManagerTenantInfo(DefaultTenantId);
            }
            else
            {
                // Empty and whitespace-only values also throw ArgumentNullException, not just
                // null.
                if (string.IsNullOrWhiteSpace(tenantApiKey))
                {
                    throw new ArgumentNullException(nameof(tenantApiKey));
                }
                if (string.IsNullOrWhiteSpace(tenantId))
                {
                    throw new ArgumentNullException(nameof(tenantId));
                }
                tenantInfo = new DeviceManagerTenantInfo(tenantName, tenantApiKey)
                { TenantId = tenantId };
            }
            return tenantInfo;
        }

        /// <summary>
        /// Device Managers check.
        /// </summary>
        /// <exception cref="InvalidOperationException">Could not find Device Manager Plugin</exception>
        private void DeviceManagerCheck()
        {
            if (_controller.LegacyDeviceManager is null)
                throw new InvalidOperationException("Could not find Device Manager Plugin");
        }

        /// <summary>
        /// Gets the legacy device registration.
        /// </summary>
        /// <exception cref="InvalidOperationException">Could not find Device Manager Plugin</exception>
        private IDeviceRegistration GetLegacyDeviceRegistration()
        {
            if (_controller.LegacyDeviceManager is null)
                throw new InvalidOperationException("Could not find Device Manager Plugin");
            return _controller.LegacyDeviceManager.GetDeviceRegistration(_context);
        }

        #region IDisposable Support
        /// <summary>
        /// Releases unmanaged and - optionally - managed resources.
        /// </summary>
        /// <param name="disposing"><c>true</c> to release both managed and unmanaged resources; <c>false</c> to release only unmanaged resources.</param>
        protected virtual void Dispose(bool disposing)
        {
            // The flag makes repeated Dispose calls do nothing.
            if (!disposedValue)
            {
                if (disposing)
                {
                    // Remove event handlers
                    if (!(_controller is null) && !(_context is null))
                    {
                        var registration = GetLegacyDeviceRegistration();
                        if (!(registration is null))
                        {
                            registration.RegistrationResponse -= DeviceManagementContext_RegistrationResponse;
                        }
                    }
                }
                // The flag is set even when disposing is false. In that case only the flag
                // changes.
                disposedValue = true;
            }
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }
        #endregion
    }
}
