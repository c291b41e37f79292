/*
 * Declares the client for Zeiterfassungsgeraet records: listing them all, reading one by token,
 * and setting or removing an external token on one. The MAT-based add and delete are obsolete and
 * point to the external-token calls.
 */
using ZW.Service.NSwag;

namespace LORVENIA.Interfaces.BusinessLayer.Interfaces.ClientServices
{
    public interface IZeitwirtschaftManagementClientService
    {
        ZwZeiterfassungsgeraetModel[] GetAllZeiterfassungsgeraet();

        ZwZeiterfassungsgeraetModel GetZeiterfassungsgeraet(string zeiterfassungsgeraetToken);

        [Obsolete("Abwärtskompatibilität. Use AddExternalTokenForZeiterfassungsgeraet")]
        string AddMATForZeiterfassungsgeraet(string zeiterfassungsgeraetToken, string mandantAccessToken, string externalToken);
        /// <summary>
        /// Needs a variant string and no mandant access token, unlike the obsolete
        /// AddMATForZeiterfassungsgeraet.
        /// </summary>
        string AddExternalTokenForZeiterfassungsgeraet(string zeiterfassungsgeraetToken, string externalToken, string variant);

        /// <summary>
        /// The replacement this message names is the DeletedExternalTokenForZeiterfassungsgeraet
        /// method below, spelled exactly that way.
        /// </summary>
        [Obsolete("Abwärtskompatibilität. Use DeletedExternalTokenForZeiterfassungsgeraet")]
        void DeleteMATForZeiterfassungsgeraet(string zeiterfassungsgeraetToken);
        void DeletedExternalTokenForZeiterfassungsgeraet(string zeiterfassungsgeraetToken);
    }
}
