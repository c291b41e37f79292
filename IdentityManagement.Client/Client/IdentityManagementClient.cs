/*
 * Wraps the generated IdentityManagement API client for one service address. Each method rejects
 * blank required strings with ArgumentNullException, packs its arguments into a request model and
 * forwards it. It returns the generated models unchanged, except that a service list becomes an
 * array. The token constructor builds on the plain one, so the address is checked first; the
 * obsolete MAT methods sit beside their external-token replacements.
 */
using System;
using System.Linq;
using System.Net.Http;
using IdentityManagement.Service.NSwag;

namespace IdentityManagement.Client
{
    /// <summary>
    /// The IdentityManagement service: where the other services of a mandant are (by category), which
    /// Authentication service signs in, and the MATs of the devices.
    /// </summary>
    public class IdentityManagementClient
    {
        /// <summary>
        /// Shared by every method; it holds the base address and, with the second constructor, the
        /// token.
        /// </summary>
        private readonly IdentityManagementApiClient _Client;

        /// <summary>Without a token: only <see cref="GetAuthenticationService"/> is open.</summary>
        public IdentityManagementClient(Uri connectionIdentityManagementService, HttpClient httpClient)
        {
            if (connectionIdentityManagementService is null)
                throw new ArgumentNullException(nameof(connectionIdentityManagementService));

            _Client = new IdentityManagementApiClient(httpClient)
            {
                BaseUrl = connectionIdentityManagementService.ToString()
            };
        }

        public IdentityManagementClient(Uri connectionIdentityManagementService, HttpClient httpClient, string authenticationToken, bool isJWT)
            : this(connectionIdentityManagementService, httpClient)
        {
            // Runs after the chained constructor, so a missing address throws before the token is
            // looked at; a whitespace-only token is refused as well.
            if (string.IsNullOrWhiteSpace(authenticationToken))
                throw new ArgumentNullException(nameof(authenticationToken));

            // Stored on the shared client; nothing in this class changes it after construction.
            _Client.AuthenticationToken = authenticationToken;
            _Client.IsJwt = isJWT;
        }

        public IdmServiceModel GetAuthenticationService()
        {
            return _Client.GetAuthenticationService();
        }

        public IdmServiceModel GetServiceByCategoryForMandantV2(string category, string mandantToken)
        {
            // Only the category is required; a null or blank mandant token is passed through to
            // the service as is.
            if (string.IsNullOrWhiteSpace(category))
                throw new ArgumentNullException(nameof(category));

            return _Client.GetServiceByCategoryForMandantV2(new IdmRequestGetServiceByCategoryForMandant { Category = category, MandantToken = mandantToken });
        }

        /// <summary>
        /// Takes mandant token first and category second, the reverse of the single-service method
        /// above, so swapped arguments still compile.
        /// </summary>
        public IdmServiceModel[] GetServicesByCategoryForMandantV2(string mandantToken, string category)
        {
            if (string.IsNullOrWhiteSpace(category))
                throw new ArgumentNullException(nameof(category));

            // A null list from the service stays null rather than becoming an empty array.
            return _Client.GetServicesByCategoryForMandantV2(new IdmRequestGetServiceByCategoryForMandant { Category = category, MandantToken = mandantToken })?.ToArray();
        }

        public IdmDeviceIdentityModelV2 GetMATByToken(string matToken)
        {
            if (string.IsNullOrWhiteSpace(matToken))
                throw new ArgumentNullException(nameof(matToken));

            return _Client.GetMATByToken(new IdmRequestMAT { MATToken = matToken });
        }

        [Obsolete("Abwärtskompatibilität. Use AddExternalTokenForMAT")]
        public IdmDeviceIdentityModelV2 AddMAT(string accessToken, string matToken, string matType, string externalToken = "", string description = "")
        {
            // Only the access and MAT tokens are checked; matType may be null, and external token
            // and description default to empty strings.
            if (string.IsNullOrWhiteSpace(accessToken))
                throw new ArgumentNullException(nameof(accessToken));
            if (string.IsNullOrWhiteSpace(matToken))
                throw new ArgumentNullException(nameof(matToken));

            return _Client.AddMAT(new IdmRequestMAT { AccessToken = accessToken, MATToken = matToken, MATType = matType, ExternalToken = externalToken, Description = description });
        }

        [Obsolete("Abwärtskompatibilität. Use AddExternalTokenForMAT")]
        public IdmDeviceIdentityModelV2 EditMAT(string accessToken, string matToken, string matType = null, string externalToken = "", string description = "")
        {
            // Unlike AddMAT, matType defaults to null, so an edit may send the type as null.
            if (string.IsNullOrWhiteSpace(accessToken))
                throw new ArgumentNullException(nameof(accessToken));
            if (string.IsNullOrWhiteSpace(matToken))
                throw new ArgumentNullException(nameof(matToken));

            return _Client.EditMAT(new IdmRequestMAT { AccessToken = accessToken, MATToken = matToken, MATType = matType, ExternalToken = externalToken, Description = description });
        }

        public string AddExternalTokenForMAT(string matToken, string externalToken, string matType = "", string description = "")
        {
            // Both the MAT token and the external token must be non-blank; the type and
            // description default to empty strings, not null.
            if (string.IsNullOrWhiteSpace(matToken))
                throw new ArgumentNullException(nameof(matToken));
            if (string.IsNullOrWhiteSpace(externalToken))
                throw new ArgumentNullException(nameof(externalToken));

            return _Client.AddExternalTokenForMAT(new IdmRequestMAT { MATToken = matToken, ExternalToken = externalToken, MATType = matType, Description = description });
        }

        [Obsolete("Abwärtskompatibilität. Use DeleteExternalTokenForMAT")]
        public void DeleteMAT(string matToken)
        {
            if (string.IsNullOrWhiteSpace(matToken))
                throw new ArgumentNullException(nameof(matToken));

            // Sends only the MAT token; the other request fields stay null.
            _Client.DeleteMAT(new IdmRequestMAT { MATToken = matToken });
        }

        public void DeleteExternalTokenForMAT(string matToken)
        {
            if (string.IsNullOrWhiteSpace(matToken))
                throw new ArgumentNullException(nameof(matToken));

            _Client.DeleteExternalTokenForMAT(new IdmRequestMAT { MATToken = matToken });
        }
    }
}
