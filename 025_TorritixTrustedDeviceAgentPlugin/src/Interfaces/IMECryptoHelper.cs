using System.Security.Cryptography;

namespace Torritix.TrustedDevice.Agent.Plugin.MEDriver.Interfaces
{
    /// <summary>
    /// Methods hold no state, so one instance can serve every request.
    /// </summary>
    public interface IMECryptoHelper
    {
        /// <summary>
        /// Retrieves the RSA wrapping key parameters from a PEM-encoded public key.
        /// </summary>
        /// <param name="pem"></param>
        /// <returns></returns>
        RSAParameters RetrieveRsaParamsFromPublicKey(string pem);


        /// <summary>
        /// Retrieves the complete binary additional authenticated data (AAD) field for the driver level measurements.
        /// </summary>
        /// <param name="serviceTag"></param>
        /// <param name="biosImageId"></param>
        /// <param name="biosImageVersion"></param>
        /// <param name="wrappingKeyId"></param>
        /// <param name="firmwareId"></param>
        /// <param name="inputNonce"></param>
        /// <returns></returns>
        byte[] GetMePopulatedAdditionAuthData(string serviceTag, string biosImageId, string biosImageVersion, string wrappingKeyId, string firmwareId, string inputNonce);

    }
}
