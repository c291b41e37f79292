namespace DaldeLix.UX.WPF
{
    using System;
    using System.Collections.Generic;
    using System.Runtime.InteropServices;
    using System.Windows;
    using System.Windows.Interop;

    /// <summary>
    /// Win32 and DWM calls of the WPF windows: the acrylic backdrop and rounded corners of Windows 11, and handing
    /// a start's arguments to a running console (WM_COPYDATA with the command in wParam and the text in lpData).
    /// </summary>
    public static class WindowHelper
    {
        private const int WM_COPYDATA = 0x004A;
        private const int SW_RESTORE = 9;
        private const int DWMWA_WINDOW_CORNER_PREFERENCE = 33;
        private const int DWMWA_SYSTEMBACKDROP_TYPE = 38;
        private const int DWMWCP_DONOTROUND = 1;
        private const int DWMWCP_ROUND = 2;
        private const int DWMSBT_NONE = 1;
        private const int DWMSBT_TRANSIENTWINDOW = 3;

        public static void SetWindowAcrylic(Window window) => SetAttribute(window, DWMWA_SYSTEMBACKDROP_TYPE, DWMSBT_TRANSIENTWINDOW);

        public static void DisableWindowAcrylic(Window window) => SetAttribute(window, DWMWA_SYSTEMBACKDROP_TYPE, DWMSBT_NONE);

        public static void SetWindowRoundedCorners(Window window, bool rounded) => SetAttribute(window, DWMWA_WINDOW_CORNER_PREFERENCE, rounded ? DWMWCP_ROUND : DWMWCP_DONOTROUND);

        /// <summary>
        /// Sends a command (ConsoleWindow.SendMessageCommands) with its text to a window of another process.
        /// With async the call returns without waiting for the window.
        /// </summary>
        public static void SendUserMessage(IntPtr hWnd, uint command, string text, bool async)
        {
            if (async)
            {
                System.Threading.ThreadPool.QueueUserWorkItem(_ => SendUserMessage(hWnd, command, text, false));
                return;
            }

            var data = new COPYDATASTRUCT
            {
                dwData = IntPtr.Zero,
                cbData = ((text ?? string.Empty).Length + 1) * 2,
                lpData = Marshal.StringToHGlobalUni(text ?? string.Empty)
            };
            try
            {
                NativeMethods.SendMessage(hWnd, WM_COPYDATA, new IntPtr(command), ref data);
            }
            finally
            {
                Marshal.FreeHGlobal(data.lpData);
            }
        }

        /// <summary>
        /// Restores the window if it is minimized and brings it to the front.
        /// </summary>
        public static void BringAppToFront(IntPtr hWnd)
        {
            if (NativeMethods.IsIconic(hWnd))
            {
                NativeMethods.ShowWindow(hWnd, SW_RESTORE);
            }

            NativeMethods.SetForegroundWindow(hWnd);
        }

        private static void SetAttribute(Window window, int attribute, int value)
        {
            var hwnd = new WindowInteropHelper(window).Handle;
            if (hwnd != IntPtr.Zero)
            {
                NativeMethods.DwmSetWindowAttribute(hwnd, attribute, ref value, sizeof(int));
            }
        }

        [StructLayout(LayoutKind.Sequential)]
        public struct COPYDATASTRUCT
        {
            public IntPtr dwData;
            public int cbData;
            public IntPtr lpData;
        }

        /// <summary>
        /// The JSON a ShowPluginAndParameter message carries: the starting plug-in, its parameter and priority.
        /// </summary>
        public struct PLUGIN_DATA
        {
            public List<PLUGIN_PARAMETER_DATA> PluginParameterData { get; set; }
        }

        public struct PLUGIN_PARAMETER_DATA
        {
            public string Name { get; set; }

            public string Version { get; set; }

            public string Data { get; set; }
        }

        private static class NativeMethods
        {
            [DllImport("user32.dll", CharSet = CharSet.Unicode)]
            internal static extern IntPtr SendMessage(IntPtr hWnd, int msg, IntPtr wParam, ref COPYDATASTRUCT lParam);

            [DllImport("user32.dll")]
            internal static extern bool SetForegroundWindow(IntPtr hWnd);

            [DllImport("user32.dll")]
            internal static extern bool ShowWindow(IntPtr hWnd, int nCmdShow);

            [DllImport("user32.dll")]
            internal static extern bool IsIconic(IntPtr hWnd);

            [DllImport("dwmapi.dll")]
            internal static extern int DwmSetWindowAttribute(IntPtr hwnd, int attribute, ref int value, int size);
        }
    }
}
