/*
 * Synchronous pass-through from the device's identity-management calls to the injected
 * IdentityManagementClient. It covers service lookup by category and the MAT token operations.
 * Every method passes its arguments on in its own parameter order and returns the client's result
 * or exception. The Obsolete methods remain callable beside their replacements; the attributes
 * only name the newer method to use.
 */
using System;
using IdentityManagement.Client;
using IdentityManagement.Service.NSwag;
using LORVENIA.Interfaces.BusinessLayer.Interfaces.ClientServices;

namespace LORVENIA.Base.Service.BusinessLayer.Services.ClientServices
{
    /// <summary>
    /// The identity management calls of the device (service lookup, machine access tokens) through
    /// the IdentityManagement client.
    /// </summary>
    public class IdmIdentityManagementClientService : IIdmIdentityManagementClientService
    {
        private readonly IdentityManagementClient _Client;

        public IdmIdentityManagementClientService(IdentityManagementClient client)
        {
            _Client = client ?? throw new ArgumentNullException(nameof(client));
        }

        /// <summary>
        /// The single-service lookup takes (category, mandantToken) and the list lookup below takes
        /// (mandantToken, category); each keeps its order when forwarded, so swapped arguments are
        /// not caught here.
        /// </summary>
        public IdmServiceModel GetServiceByCategoryForMandantV2(string category, string mandantToken) => _Client.GetServiceByCategoryForMandantV2(category, mandantToken);

        public IdmServiceModel[] GetServicesByCategoryForMandantV2(string mandantToken, string category) => _Client.GetServicesByCategoryForMandantV2(mandantToken, category);

        /// <summary>
        /// The lookup is by the MAT token alone; the client's result, including null or an
        /// exception for an unknown token, is passed through.
        /// </summary>
        public IdmDeviceIdentityModelV2 GetMATByToken(string matToken) => _Client.GetMATByToken(matToken);

        [Obsolete("Abwärtskompatibilität. Use AddExternalTokenForMAT")]
        public IdmDeviceIdentityModelV2 AddMAT(string accessToken, string matToken, string matType, string externalToken = "", string description = "") =>
            _Client.AddMAT(accessToken, matToken, matType, externalToken, description);

        [Obsolete("Abwärtskompatibilität. Use AddExternalTokenForMAT")]
        public IdmDeviceIdentityModelV2 EditMAT(string accessToken, string matToken, string? matType = null, string externalToken = "", string description = "") =>
            _Client.EditMAT(accessToken, matToken, matType, externalToken, description);

        /// <summary>
        /// Unlike AddMAT, this takes no access token, and it returns the client's string instead of
        /// the identity model.
        /// </summary>
        public string AddExternalTokenForMAT(string matToken, string externalToken, string matType = "", string description = "") =>
            _Client.AddExternalTokenForMAT(matToken, externalToken, matType, description);

        [Obsolete("Abwärtskompatibilität. Use DeleteExternalTokenForMAT")]
        public void DeleteMAT(string matToken) => _Client.DeleteMAT(matToken);

        /// <summary>
        /// Replaces DeleteMAT above, with the same single token argument.
        /// </summary>
        public void DeleteExternalTokenForMAT(string matToken) => _Client.DeleteExternalTokenForMAT(matToken);
    }
}
