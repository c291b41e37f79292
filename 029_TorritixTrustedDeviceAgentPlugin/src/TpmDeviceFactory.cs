using System.Diagnostics.CodeAnalysis;
using Tpm2Lib;

namespace Torritix.TrustedDevice.Agent.Plugin.SecuredComponentVerification
{
    /// <summary>
    /// Tpm Device Factory Class
    /// </summary>
    /// <seealso cref="Torritix.TrustedDevice.Agent.Plugin.SecuredComponentVerification.ITpmDeviceFactory" />
    [ExcludeFromCodeCoverage]
    public class TpmDeviceFactory : ITpmDeviceFactory
    {
        /// <summary>
        /// Gets the tpm2 device.
        /// </summary>
        /// <returns></returns>
        public Tpm2Device GetTpm2Device()
        {
            // TBS connection failures of any kind yield null, which callers treat as the TPM being
            // unavailable.
            try
            {
                Tpm2Device tbsDev = new TbsDevice(true);
                tbsDev.Connect();
                return tbsDev;
            }
            catch
            {
                return null;
            }
        }
    }
}
