using System;
using System.Diagnostics.CodeAnalysis;
using System.IO;
using System.Runtime.InteropServices;
using Microsoft.Win32.SafeHandles;
using Torritix.TrustedDevice.PathIntegrity.Interfaces;

namespace Torritix.TrustedDevice.PathIntegrity.DataObjects
{
    /// <summary>
    /// The Win32 calls of the path checks (kernel32 CreateFile/DeviceIoControl, advapi32 privileges).
    /// </summary>
    [ExcludeFromCodeCoverage]
    public class SafeNativeMethodsWrapper : ISafeNativeMethodsWrapper
    {
        private const uint TokenAdjustPrivileges = 0x0020;
        private const uint TokenQuery = 0x0008;
        private const uint SePrivilegeEnabled = 0x00000002;
        private static readonly string[] AccessPrivileges = { "SeRestorePrivilege", "SeTakeOwnershipPrivilege" };

        /// <summary>
        /// REPARSE_DATA_BUFFER of a mount point or symbolic link (the substitute name offsets are byte counts
        /// into PathBuffer).
        /// </summary>
        [StructLayout(LayoutKind.Sequential)]
        public struct ReparseDataBuffer
        {
            public uint ReparseTag;
            public ushort ReparseDataLength;
            public ushort Reserved;
            public ushort SubstituteNameOffset;
            public ushort SubstituteNameLength;
            public ushort PrintNameOffset;
            public ushort PrintNameLength;

            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 0x3FF0)]
            public byte[] PathBuffer;
        }

        public SafeFileHandle CreateFileWrapper(string fileName, uint desiredAccess, FileShare shareMode, IntPtr securityAttributes, FileMode creationDisposition,
            uint flagsAndAttributes, IntPtr templateFile, out int error)
        {
            var handle = NativeMethods.CreateFile(fileName, desiredAccess, shareMode, securityAttributes, creationDisposition, flagsAndAttributes, templateFile);
            error = Marshal.GetLastWin32Error();
            return handle;
        }

        public bool DeviceIoControlWrapper(SafeFileHandle handle, int ioControlCode, IntPtr inBuffer, uint inBufferSize, IntPtr outBuffer, uint outBufferSize,
            out uint bytesReturned, IntPtr overlapped, out int error)
        {
            var result = NativeMethods.DeviceIoControl(handle, ioControlCode, inBuffer, inBufferSize, outBuffer, outBufferSize, out bytesReturned, overlapped);
            error = result ? 0 : Marshal.GetLastWin32Error();
            return result;
        }

        /// <summary>
        /// Enables the restore and take-ownership privileges of the process token, which setting another owner
        /// needs.
        /// </summary>
        public bool EnableAccessPrivilege(out int error)
        {
            error = 0;
            if (!NativeMethods.OpenProcessToken(NativeMethods.GetCurrentProcess(), TokenAdjustPrivileges | TokenQuery, out var token))
            {
                error = Marshal.GetLastWin32Error();
                return false;
            }

            try
            {
                foreach (var privilege in AccessPrivileges)
                {
                    var privileges = new NativeMethods.TokenPrivileges { PrivilegeCount = 1, Attributes = SePrivilegeEnabled };
                    if (!NativeMethods.LookupPrivilegeValue(null, privilege, out privileges.Luid) ||
                        !NativeMethods.AdjustTokenPrivileges(token, false, ref privileges, 0, IntPtr.Zero, IntPtr.Zero) ||
                        Marshal.GetLastWin32Error() != 0)
                    {
                        error = Marshal.GetLastWin32Error();
                        return false;
                    }
                }

                return true;
            }
            finally
            {
                NativeMethods.CloseHandle(token);
            }
        }

        private static class NativeMethods
        {
            [StructLayout(LayoutKind.Sequential, Pack = 4)]
            public struct TokenPrivileges
            {
                public uint PrivilegeCount;
                public long Luid;
                public uint Attributes;
            }

            [DllImport("kernel32.dll", CharSet = CharSet.Unicode, SetLastError = true)]
            public static extern SafeFileHandle CreateFile(string fileName, uint desiredAccess, FileShare shareMode, IntPtr securityAttributes,
                FileMode creationDisposition, uint flagsAndAttributes, IntPtr templateFile);

            [DllImport("kernel32.dll", SetLastError = true)]
            [return: MarshalAs(UnmanagedType.Bool)]
            public static extern bool DeviceIoControl(SafeFileHandle handle, int ioControlCode, IntPtr inBuffer, uint inBufferSize, IntPtr outBuffer,
                uint outBufferSize, out uint bytesReturned, IntPtr overlapped);

            [DllImport("kernel32.dll")]
            public static extern IntPtr GetCurrentProcess();

            [DllImport("kernel32.dll", SetLastError = true)]
            [return: MarshalAs(UnmanagedType.Bool)]
            public static extern bool CloseHandle(IntPtr handle);

            [DllImport("advapi32.dll", SetLastError = true)]
            [return: MarshalAs(UnmanagedType.Bool)]
            public static extern bool OpenProcessToken(IntPtr processHandle, uint desiredAccess, out IntPtr tokenHandle);

            [DllImport("advapi32.dll", CharSet = CharSet.Unicode, SetLastError = true)]
            [return: MarshalAs(UnmanagedType.Bool)]
            public static extern bool LookupPrivilegeValue(string systemName, string name, out long luid);

            [DllImport("advapi32.dll", SetLastError = true)]
            [return: MarshalAs(UnmanagedType.Bool)]
            public static extern bool AdjustTokenPrivileges(IntPtr tokenHandle, bool disableAll, ref TokenPrivileges newState, uint bufferLength,
                IntPtr previousState, IntPtr returnLength);
        }
    }
}
