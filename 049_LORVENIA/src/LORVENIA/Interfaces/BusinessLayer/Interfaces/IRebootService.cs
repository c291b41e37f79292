/*
 * Declares rebooting with a source string, a Setup that takes the device controller lifecycle, and
 * listing and editing the automatic reboot settings.
 */
using LORVENIA.Interfaces.BusinessLayer.Interfaces.Models;
using LORVENIA.Interfaces.Businesslayer.Interfaces;

namespace LORVENIA.Interfaces.BusinessLayer.Interfaces
{
    public interface IRebootService
    {
        void Setup(IDeviceControllerLifecycle devicecontrollerLifcycle);

        void Reboot(string source);

        RebootModel[] GetAllAutoRebootSetting();
        RebootModel EditAutoRebootSetting(RebootModel rebootModel);
    }
}
