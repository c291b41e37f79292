/*
 * Declares two kernel32 imports: the pseudo-handle of the current process and IsWow64Process2,
 * which reports the process's and the machine's native architecture codes.
 */
namespace DaldeLix.Common
{
    using System;
    using System.Runtime.InteropServices;

    /// <summary>
    /// Win32 calls of the common library (OSArchitecture).
    /// </summary>
    internal static class NativeMethods
    {
        [DllImport("kernel32.dll")]
        internal static extern IntPtr GetCurrentProcess();

        [DllImport("kernel32.dll", SetLastError = true)]
        internal static extern bool IsWow64Process2(IntPtr process, out ushort processMachine, out ushort nativeMachine);
    }
}
