/*
 * Declares reboot and shutdown requests, each tagged with a source string. Setup receives an
 * IDeviceControllerLifecycle, whose own Stop also takes a source string.
 */
using LORVENIA.Interfaces.Businesslayer.Interfaces;

namespace LORVENIA.Interfaces.BusinessLayer.Interfaces.Handlers.SystemShutdown
{
    public interface ISystemShutdownRequestHandler
    {
        void Setup(IDeviceControllerLifecycle deviceControllerLifecycle);

        void Reboot(string source);

        void Shutdown(string source);
    }
}
