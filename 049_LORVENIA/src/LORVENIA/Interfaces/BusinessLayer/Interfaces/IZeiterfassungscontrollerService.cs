/*
 * Extends IDevicecontrollerService with setting the UI style and a Setup that takes the device
 * controller lifecycle.
 */
using LORVENIA.Interfaces.Businesslayer.Interfaces;

namespace LORVENIA.Interfaces.BusinessLayer.Interfaces
{
    public interface IZeiterfassungscontrollerService : IDevicecontrollerService
    {
        void SetUIStyle();

        void Setup(IDeviceControllerLifecycle devicecontrollerLifecycle);
    }
}
