/*
 * Declares shutdown with a source string, and a Setup that takes the device controller lifecycle,
 * as IRebootService does.
 */
using LORVENIA.Interfaces.Businesslayer.Interfaces;

namespace LORVENIA.Interfaces.BusinessLayer.Interfaces
{
    public interface ISystemShutdownService
    {
        void Setup(IDeviceControllerLifecycle deviceControllerLifecycle);
        void Shutdown(string source);
    }
}
