using Microsoft.Win32.SafeHandles;
using System;

namespace Torritix.TrustedDevice.Sel.Consumer
{
    /// <summary>
    /// Wrapper around DeviceIoControl DllImport for consumption by Ioctl utility
    /// </summary>
    public class DeviceIoWrapper : Interfaces.IDeviceIoWrapper
    {
        /// <summary>
        /// Wrapper for Win32 DeviceIoControl function enable testing
        /// </summary>
        /// <param name="hDevice">handle from CreateFile containing the Event Queue</param>
        /// <param name="dwIoControlCode">defined in .h file, types of blocks ot operations to perform</param>
        /// <param name="lpInBuffer">returned by Alloc HGlobal</param>
        /// <param name="nInBufferSize">byte</param>
        /// <param name="lpOutBuffer">returned by Alloc HGloba</param>
        /// <param name="nOutBufferSize">byte</param>
        /// <param name="lpBytesReturned"></param>
        /// <param name="lpOverlapped"></param>
        /// <returns>true if successful, false otherwise</returns>
        public bool DeviceIoControlWrapper(SafeFileHandle hDevice, uint dwIoControlCode, IntPtr lpInBuffer, uint nInBufferSize, IntPtr lpOutBuffer, uint nOutBufferSize, out uint lpBytesReturned, IntPtr lpOverlapped)
        {
            // The out value is only meaningful when the call returns true; callers read the last
            // Win32 error after a false return, so nothing may run between this call and that
            // read.
            return SafeNativeMethods.DeviceIoControl(hDevice, dwIoControlCode, lpInBuffer, nInBufferSize, lpOutBuffer, nOutBufferSize, out lpBytesReturned, lpOverlapped);
        }
    }
}
