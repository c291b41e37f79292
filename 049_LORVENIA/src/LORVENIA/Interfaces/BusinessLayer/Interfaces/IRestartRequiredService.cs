/*
 * Declares two restart flags, one for the device and one for the hardware service, read as
 * properties. Both can be set, but only the hardware service flag has a reset method.
 */
namespace LORVENIA.Interfaces.BusinessLayer.Interfaces
{
    public interface IRestartRequiredService
    {
        void SetRestartDeviceIsRequired();
        void SetRestartHardwareServiceIsRequired();
        void ResetRestartHardwareServiceIsRequired();

        bool IsRestartDeviceRequired { get; }
        bool IsRestartHardwareServiceRequired { get; }
    }
}
