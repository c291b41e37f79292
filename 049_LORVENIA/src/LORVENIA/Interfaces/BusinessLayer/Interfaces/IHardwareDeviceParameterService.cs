/*
 * Declares setting one hardware device parameter, reported as a bool, and listing all devices as
 * HardwareDeviceParameterDeviceModel items.
 */
using LORVENIA.Interfaces.BusinessLayer.Interfaces.Models;

namespace LORVENIA.Interfaces.BusinessLayer.Interfaces
{
    public interface IHardwareDeviceParameterService
    {
        bool Set(HardwareDeviceParameterModel hardwareDeviceParameterModel);
        HardwareDeviceParameterDeviceModel[] GetAllDevices();
    }
}
