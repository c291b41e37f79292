/*
 * Sequential-layout structs for Win32 interop: the appbar data block that SHAppBarMessage takes, a
 * rectangle and a point.
 */
namespace DaldeLix.UX.WPF.Dialogs
{
    using System;
    using System.Runtime.InteropServices;

    [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Auto)]
    internal struct APPBARDATA
    {
        /// <summary>
        /// Win32 requires cbSize to hold the byte size of this struct before the struct is passed
        /// in.
        /// </summary>
        public uint cbSize;
        public IntPtr hWnd;
        public uint uCallbackMessage;
        public uint uEdge;
        public RECT rc;
        public int lParam;
    }

    [StructLayout(LayoutKind.Sequential)]
    internal struct RECT
    {
        public int left;
        public int top;
        public int right;
        public int bottom;
    }

    [StructLayout(LayoutKind.Sequential)]
    internal struct POINT
    { 
        public int x;

        public int y;
    }
}
