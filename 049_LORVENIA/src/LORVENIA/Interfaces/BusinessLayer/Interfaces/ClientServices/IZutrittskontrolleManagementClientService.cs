/*
 * Declares the client for Tuercontroller records, shaped like the Zeiterfassungsgeraet client:
 * list, read by token, and set or remove an external token, with the MAT-based add and delete
 * obsolete. It also fetches a public RSA key as a string.
 */
using ZK.Service.NSwag;

namespace LORVENIA.Interfaces.BusinessLayer.Interfaces.ClientServices
{
    public interface IZutrittskontrolleManagementClientService
    {
        ZkmTuercontrollerModel[] GetAllTuercontroller();

        ZkmTuercontrollerModel GetTuercontroller(string tuercontrollerToken);

        [Obsolete("Abwärtskompatibilität. Use AddExternalTokenForTuercontroller")]
        string AddMATForTuercontroller(string tuercontrollerToken, string mandantAccessToken, string externalToken);
        /// <summary>
        /// Takes no variant, unlike its Zeiterfassungsgeraet counterpart.
        /// </summary>
        string AddExternalTokenForTuercontroller(string tuercontrollerToken, string externalToken);

        [Obsolete("Abwärtskompatibilität. Use DeleteExternalTokenForTuercontroller")]
        void DeleteMATForTuercontroller(string tuercontrollerToken);
        void DeleteExternalTokenForTuercontroller(string tuercontrollerToken);

        string GetPublicRsaKey();
    }
}
