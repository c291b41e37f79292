/*
 * Declares the identity-management client: looking up the services of a category for a mandant,
 * reading a MAT by its token, and attaching or removing an external token on a MAT. The add, edit
 * and delete calls that work with an access token and return the device identity are obsolete and
 * point to the external-token methods.
 */
using IdentityManagement.Service.NSwag;

namespace LORVENIA.Interfaces.BusinessLayer.Interfaces.ClientServices
{
    public interface IIdmIdentityManagementClientService
    {
        /// <summary>
        /// The parameter order differs between the two lookups: the single lookup takes the
        /// category first and the array lookup takes the mandant token first. Both parameters are
        /// strings, so a swapped call still compiles.
        /// </summary>
        IdmServiceModel GetServiceByCategoryForMandantV2(string category, string mandantToken);

        IdmServiceModel[] GetServicesByCategoryForMandantV2(string mandantToken, string category);

        IdmDeviceIdentityModelV2 GetMATByToken(string matToken);

        [Obsolete("Abwärtskompatibilität. Use AddExternalTokenForMAT")]
        IdmDeviceIdentityModelV2 AddMAT(string accessToken, string matToken, string matType, string externalToken = "", string description = "");

        [Obsolete("Abwärtskompatibilität. Use AddExternalTokenForMAT")]
        IdmDeviceIdentityModelV2 EditMAT(string accessToken, string matToken, string? matType = null, string externalToken = "", string description = "");
        /// <summary>
        /// Unlike AddMAT, this needs no access token and returns a string rather than the device
        /// identity model.
        /// </summary>
        public string AddExternalTokenForMAT(string matToken, string externalToken, string matType = "", string description = "");
        [Obsolete("Abwärtskompatibilität. Use DeleteExternalTokenForMAT")]
        void DeleteMAT(string matToken);
        void DeleteExternalTokenForMAT(string matToken);
    }
}
