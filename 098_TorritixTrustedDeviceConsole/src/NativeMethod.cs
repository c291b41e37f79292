using System;
using System.Runtime.InteropServices;

namespace Torritix.TrustedDevice.Console
{
    /// <summary>
    /// Native Methods Class
    /// </summary>
    internal static class NativeMethod
    {
        /// <summary>
        /// Find WIndow 
        /// </summary>
        /// <param name="lpClassName"> lpClassName </param>
        /// <param name="lpWindowName"> lpWindowName </param>
        [DllImport("USER32.DLL", CharSet = CharSet.Unicode)]
        internal static extern IntPtr FindWindow(string lpClassName, string lpWindowName);
    }
}
