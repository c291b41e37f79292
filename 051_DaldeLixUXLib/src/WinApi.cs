using System;
using System.Runtime.InteropServices;

namespace DaldeLix.UXLib
{
    /// <summary>
    /// Win32 calls of the UX library.
    /// </summary>
    public static class WinApi
    {
        public static class NativeMethods
        {
            [DllImport("user32.dll")]
            public static extern bool ReleaseCapture();

            [DllImport("user32.dll")]
            public static extern IntPtr SendMessage(IntPtr hWnd, uint msg, int wParam, IntPtr lParam);
        }
    }
}
