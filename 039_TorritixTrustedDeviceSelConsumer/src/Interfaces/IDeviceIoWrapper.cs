using System;
using Microsoft.Win32.SafeHandles;

namespace Torritix.TrustedDevice.Sel.Consumer.Interfaces
{
    /// <summary>
    /// The DeviceIoControl call of the IOCTL utility, behind an interface so that it can be replaced.
    /// </summary>
    public interface IDeviceIoWrapper
    {
        bool DeviceIoControlWrapper(SafeFileHandle hDevice, uint dwIoControlCode, IntPtr lpInBuffer, uint nInBufferSize, IntPtr lpOutBuffer, uint nOutBufferSize, out uint lpBytesReturned, IntPtr lpOverlapped);
    }
}
