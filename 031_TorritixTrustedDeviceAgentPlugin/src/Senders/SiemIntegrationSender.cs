/*
 * Registers the device with a device management service and uploads SIEM payloads to a repository,
 * both described by a SiemIntegrationRepositoryPolicy. UploadData creates a registration context
 * from the policy's registration section and builds an authorization string from it. PerformUpload
 * then passes that string as the bearer token and posts through the REST provider, using a
 * certificate verifier built from the connection section's root certificates. A 401 or 403 answer
 * triggers one re-registration and one full retry, and a name-resolution failure triggers one
 * repeated post. Reregister performs only the re-registration step, without uploading.
 */
namespace Torritix.TrustedDevice.Agent.Plugin.SIEMIntegration.Senders
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using Data;
    using DaldeLix.Interfaces;
    using DaldeLix.Security;
    using DaldeLix.Security.Interfaces;
    using Torritix.TrustedDevice.Agent.Plugin.SIEMIntegration.Interfaces;
    using Torritix.TrustedDevice.Agent.Plugin.SIEMIntegration.Policy;
    using Torritix.TrustedDevice.Agent.Plugin.SIEMIntegration.Rest;
    using Torritix.TrustedDevice.Common;
    using Torritix.TrustedDevice.Common.Interfaces;

    public class SiemIntegrationSender : ISiemIntegrationSender
    {
        private readonly ILogHelper _logHelper;
        private readonly IAgent _agent;
        private readonly IDeviceManagementController _deviceManagementController;

        public SiemIntegrationSender(
                                IAgent agent,
                                ILogHelper logHelper,
                                IDeviceManagementController deviceManagementController)
        {
            // Every dependency is required, and a null argument throws here, so the other methods
            // use these fields without null checks.
            _agent = agent ?? throw new ArgumentNullException($"{nameof(agent)}");
            _logHelper = logHelper ?? throw new ArgumentNullException($"{nameof(logHelper)}");
            _deviceManagementController = deviceManagementController ?? throw new ArgumentNullException($"{nameof(deviceManagementController)}");
        }

        /// <summary>
        /// Builds a verifier trusting the listed root certificates, each string added to a
        /// SubjectPublicKeyInfoHashes set. An empty list throws ArgumentException.
        /// RegisterAndUploadData and Reregister call this before their try blocks, so that
        /// exception reaches their caller. PerformUpload runs inside RegisterAndUploadData's try,
        /// so there it is logged instead.
        /// </summary>
        private ISslCertVerifier GetRootCertVerifier(IReadOnlyCollection<string> rootCertificateList)
        {
            _logHelper.LogDebug($"Using root {nameof(SslCertVerifier)}");

            // Root certificate list
            var trustedCerts = new SubjectPublicKeyInfoHashes();
            {
                foreach (var cert in rootCertificateList)
                {
                    trustedCerts.Add(cert);
                }

                if (!trustedCerts.Any())
                {
                    throw new ArgumentException("Root certificate list is empty");
                }
            }

            // The same hash set serves as the trusted roots and as the input to the root
            // constraints.
            var certVerifier = new SslCertVerifier
            {
                TrustedRootCerts = trustedCerts,
                Constraints = new RootCertConstraints(trustedCerts)
                {
                    RequireAllCerts = false,
                }
            };
            return certVerifier;
        }

        /// <summary>
        /// new Uri throws UriFormatException for a relative or malformed string, so the policy's
        /// registration URI must be absolute.
        /// </summary>
        private static Uri GetRegistrationUri(string basePath)
        {
            return new Uri(basePath);
        }

        /// <summary>
        /// Posts once. If the host name could not be resolved and this is not already a retry, it
        /// calls itself with retry true, so at most two posts are made for one call. A new
        /// certificate verifier is built on every call from the connection's root certificates.
        /// </summary>
        private SiemIntegrationUploadResult PerformUpload(ISiemIntegrationDataPayload dataPayload, SiemIntegrationRepositoryPolicy policy, ISiemIntegrationRestProvider restProvider, string bearerToken, bool retry = false)
        {
            var baseUrl = new Uri(policy.Connection.Uri);
            var certVerifier = GetRootCertVerifier(policy.Connection.RootCertificateList);

            var result = restProvider.PostSiemPayload(dataPayload, bearerToken, baseUrl, certVerifier);
            if (!retry && result.FailedToResolveHost)
            {
                // retrying once to minimize the likelihood of a transient failure skewing the result
                result = PerformUpload(dataPayload, policy, restProvider, bearerToken, true);
            }

            // A resolution failure takes precedence in the log, a connect failure is logged only
            // when the name did resolve, and HTTP error statuses are not logged here.
            if (result.FailedToResolveHost)
            {
                _logHelper.LogInfo($"Unable to resolve address for repository {policy.Name}");
            }
            else if (result.FailedToConnectToHost)
            {
                _logHelper.LogInfo($"Unable to connect to address for repository {policy.Name}");
            }

            return result;
        }

        /// <summary>
        /// Creates a fresh registration context on each call and disposes it when leaving the using
        /// block. A missing policy or REST provider returns an empty result without contacting
        /// anything. On a first attempt that gets 401 or 403, the context is re-registered and the
        /// whole method runs again with retry true. That gives at most two upload attempts, each of
        /// which may post twice after a DNS failure. Exceptions inside the try are logged, and the
        /// result gathered so far is returned.
        /// </summary>
        private SiemIntegrationUploadResult RegisterAndUploadData(ISiemIntegrationDataPayload dataPayload, SiemIntegrationRepositoryPolicy policy, ISiemIntegrationRestProvider restProvider, bool retry = false)
        {
            var result = new SiemIntegrationUploadResult();
            if (policy == null)
            {
                _logHelper.LogError("Missing repository configuration for data upload");
                return result;
            }
            if (restProvider == null)
            {
                _logHelper.LogError("Missing REST Provider for data upload");
                return result;
            }

            var baseUrl = GetRegistrationUri(policy.Registration.Uri);
            var certVerifier = GetRootCertVerifier(policy.Registration.RootCertificateList);

            _logHelper.LogDebug($"Getting registration context from {baseUrl.AbsoluteUri}");
            try
            {
                using (var context = _deviceManagementController.CreateContext(
                                                    baseUrl,
                                                    certVerifier,
                                                    policy.Registration.Tenant,
                                                    policy.Registration.TenantApiKey,
                                                    policy.Registration.TenantId))
                {
                    var registrationSucceeded = false;

                    if (context != null)
                    {
                        // set the signature and claims source before forming the authorization string
                        context.SetTokenSignatureDetails(policy.Registration.JwtTokenSignatureAlgorithm, policy.Registration.JwtTokenAuthenticationSource);
                    }

                    // With no context authString stays null; otherwise it is the token passed to
                    // PerformUpload as the bearer token.
                    var authString = context?.GetAuthorizationString();
                    // Registration counts as successful only with a context whose TenantId,
                    // AgentId and authorization string are all non-empty; any empty one is logged
                    // as a failed registration and nothing is uploaded.
                    if (context == null)
                    {
                        _logHelper.LogError("Failed to create device manager context to upload data");
                    }
                    else if (string.IsNullOrEmpty(context.TenantId) || string.IsNullOrEmpty(context.AgentId) || string.IsNullOrEmpty(authString))
                    {
                        _logHelper.LogError("Failed to register the device");
                    }
                    else
                    {
                        registrationSucceeded = true;
                        _logHelper.LogDebug($"Successfully registered with {baseUrl.AbsoluteUri}");

                        result = PerformUpload(dataPayload, policy, restProvider, authString);
                        // The retry flag keeps a second 401 or 403 from re-registering again; on
                        // the retried run such a status is returned to the caller as it is.
                        if (!retry)
                        {
                            if (result.StatusCode == System.Net.HttpStatusCode.Unauthorized ||
                                result.StatusCode == System.Net.HttpStatusCode.Forbidden)
                            {
                                // might have a cert issue, re-register and retry
                                _logHelper.LogInfo($"Re-registering with {baseUrl.AbsoluteUri}");
                                // Uses the same tenant values from the policy; the recursive call
                                // below then creates a new context and authorization string
                                // instead of reusing this one.
                                context.Reregister(policy.Registration.Tenant, policy.Registration.TenantApiKey, policy.Registration.TenantId);

                                // Retry once
                                return RegisterAndUploadData(dataPayload, policy, restProvider, true);
                            }
                        }
                    }

                    // Reached after a failed registration and also after an upload, whether it
                    // succeeded or failed; only registration failures are logged here.
                    if (!registrationSucceeded)
                    {
                        _logHelper.LogError($"Registration failed for repository {policy.Name}");
                    }
                }
            }
            catch (Exception exception)
            {
                _logHelper.LogException($"Exception caught in {nameof(UploadData)}", exception);
            }

            // After a failed registration, or when an exception was caught before PerformUpload
            // returned, this is still the result created at the start, with default values.
            return result;
        }

        /// <summary>
        /// Each call returns a new provider bound to this sender's agent and log helper.
        /// </summary>
        public ISiemIntegrationRestProvider BuildRestProvider(SiemIntegrationRepositoryPolicy policy)
        {
            return new SiemIntegrationRestProvider(_agent, _logHelper);
        }

        /// <summary>
        /// Always starts with retry false, so one re-registration on 401 or 403 is still possible.
        /// </summary>
        public SiemIntegrationUploadResult UploadData(ISiemIntegrationDataPayload dataPayload, SiemIntegrationRepositoryPolicy policy, ISiemIntegrationRestProvider restProvider)
        {
            return RegisterAndUploadData(dataPayload, policy, restProvider);
        }

        /// <summary>
        /// Builds a context from the registration section and re-registers it, without uploading. A
        /// null context is logged and ends the call. Exceptions from creating the context or from
        /// re-registering are logged and not rethrown, but an empty root certificate list still
        /// throws to the caller because the verifier is built before the try.
        /// </summary>
        public void Reregister(SiemIntegrationRepositoryPolicy policy)
        {
            if (policy == null)
            {
                _logHelper.LogError("Missing repository configuration for Re-register");
                return;
            }

            var baseUrl = GetRegistrationUri(policy.Registration.Uri);
            var certVerifier = GetRootCertVerifier(policy.Registration.RootCertificateList);

            _logHelper.LogDebug($"Getting registration context from {baseUrl.AbsoluteUri}");
            try
            {
                using (var context = _deviceManagementController.CreateContext(
                                                    baseUrl,
                                                    certVerifier,
                                                    policy.Registration.Tenant,
                                                    policy.Registration.TenantApiKey,
                                                    policy.Registration.TenantId))
                {
                    if (context == null)
                    {
                        _logHelper.LogError("Failed to create device manager context to re-register");
                        return;
                    }

                    _logHelper.LogInfo($"Re-registering with {baseUrl.AbsoluteUri}");
                    context.Reregister(policy.Registration.Tenant, policy.Registration.TenantApiKey, policy.Registration.TenantId);
                }
            }
            catch (Exception exception)
            {
                _logHelper.LogException($"Exception caught in {nameof(Reregister)}", exception);
            }
        }
    }
}
