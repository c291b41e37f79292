/*
 * Abstracts obtaining a Tpm2Lib Tpm2Device behind one factory method.
 */
namespace Torritix.TrustedDevice.Agent.Plugin.SecuredComponentVerification
{
    public interface ITpmDeviceFactory
    {
        Tpm2Lib.Tpm2Device GetTpm2Device();
    }
}
