using System;
using System.Runtime.InteropServices;
using System.Threading;
using Win32Desktop;

namespace DaldeLix.UXLib
{
    /// <summary>
    /// Window calls of the UX library. The state of a window of this process (maximized, minimized) goes through
    /// its form; finding another process's window, sending it a user message and bringing it to the front go
    /// through user32 on Windows and through the Win32Desktop stand-in elsewhere (Mono on Linux).
    /// </summary>
    public static class WinApi
    {
        /// <summary>
        /// WM_COPYDATA: the message that carries a user message (in wParam) and its text (COPYDATASTRUCT.lpData), as
        /// the WPF console (DaldeLix.UX.WPF WindowHelper/ConsoleWindow) sends and reads it.
        /// </summary>
        public const int WM_COPYDATA = 0x004A;

        internal static bool IsWindows => Environment.OSVersion.Platform == PlatformID.Win32NT;

        /// <summary>
        /// Sends a user message with a text to a window of another process; the receiver reads it with
        /// ReadUserMessage (Windows) or gets it from ListenForUserMessages. With async the call returns at once.
        /// </summary>
        public static bool SendUserMessage(IntPtr hWnd, uint message, string text, bool async)
        {
            if (async)
            {
                ThreadPool.QueueUserWorkItem(_ => SendUserMessage(hWnd, message, text, false));
                return true;
            }

            if (!IsWindows)
            {
                return TopLevelWindows.Send(hWnd, (int)message, text);
            }

            var data = new NativeMethods.COPYDATASTRUCT
            {
                dwData = IntPtr.Zero,
                cbData = ((text ?? string.Empty).Length + 1) * 2,
                lpData = Marshal.StringToHGlobalUni(text ?? string.Empty)
            };
            var pData = Marshal.AllocHGlobal(Marshal.SizeOf(data));
            try
            {
                Marshal.StructureToPtr(data, pData, false);
                NativeMethods.SendMessage(hWnd, WM_COPYDATA, (int)message, pData);
                return true;
            }
            finally
            {
                Marshal.FreeHGlobal(data.lpData);
                Marshal.FreeHGlobal(pData);
            }
        }

        /// <summary>
        /// The user message and its text that a WM_COPYDATA message carries.
        /// </summary>
        public static bool ReadUserMessage(ref Message m, out uint message, out string text)
        {
            message = 0;
            text = null;
            if (m.Msg != WM_COPYDATA || m.LParam == IntPtr.Zero)
            {
                return false;
            }

            var data = (NativeMethods.COPYDATASTRUCT)Marshal.PtrToStructure(m.LParam, typeof(NativeMethods.COPYDATASTRUCT));
            message = (uint)m.WParam.ToInt64();
            text = Marshal.PtrToStringUni(data.lpData);
            return true;
        }

        /// <summary>
        /// Lets other processes find the form by its title and send it user messages where there is no Windows
        /// window manager; on Windows FindWindow and WM_COPYDATA need nothing and null is returned. The handlers
        /// run on the form's thread.
        /// </summary>
        public static IDisposable ListenForUserMessages(Form form, string title, Action<uint, string> onMessage)
        {
            if (IsWindows)
            {
                return null;
            }

            return TopLevelWindows.Publish(
                title,
                (message, text) => Post(form, () => onMessage((uint)message, text)),
                () => Post(form, () => BringFormToFront(form)));
        }

        /// <summary>
        /// Restores a window of another process if it is minimized and brings it to the front.
        /// </summary>
        public static void BringAppToFront(IntPtr hWnd)
        {
            if (!IsWindows)
            {
                TopLevelWindows.Activate(hWnd);
                return;
            }

            if (NativeMethods.IsIconic(hWnd))
            {
                NativeMethods.ShowWindow(hWnd, NativeMethods.SW_RESTORE);
            }

            NativeMethods.SetForegroundWindow(hWnd);
        }

        /// <summary>
        /// A named mutex that the other processes of the session see (on Mono a named Mutex stays inside the
        /// process, so the Win32Desktop stand-in is used there).
        /// </summary>
        public static IDisposable CreateInstanceMutex(string name, out bool createdNew)
        {
            if (IsWindows)
            {
                return new Mutex(false, name, out createdNew);
            }

            return new NamedMutex(name, out createdNew);
        }

        public static bool IsMaximized(IntPtr hWnd) => (Control.FromHandle(hWnd) as Form)?.WindowState == FormWindowState.Maximized;

        public static void MaximizeWindow(IntPtr hWnd) => SetWindowState(hWnd, FormWindowState.Maximized);

        public static void MinimizeWindow(IntPtr hWnd) => SetWindowState(hWnd, FormWindowState.Minimized);

        public static void RestoreWindow(IntPtr hWnd) => SetWindowState(hWnd, FormWindowState.Normal);

        private static void SetWindowState(IntPtr hWnd, FormWindowState state)
        {
            if (Control.FromHandle(hWnd) is Form form)
            {
                form.WindowState = state;
            }
        }

        private static void BringFormToFront(Form form)
        {
            if (form.WindowState == FormWindowState.Minimized)
            {
                form.WindowState = FormWindowState.Normal;
            }

            form.Activate();
        }

        private static void Post(Form form, Action action)
        {
            if (!form.IsDisposed && form.IsHandleCreated)
            {
                form.BeginInvoke(action);
            }
        }

        public static class NativeMethods
        {
            internal const int SW_RESTORE = 9;

            /// <summary>
            /// The top-level window with this title (the class name may be null), IntPtr.Zero when none.
            /// </summary>
            public static IntPtr FindWindow(string className, string windowName)
            {
                return IsWindows ? FindWindowW(className, windowName) : TopLevelWindows.Find(windowName);
            }

            /// <summary>
            /// Releases the mouse capture (before handing a drag to the window manager; X11 has no such hand-over
            /// here, so elsewhere nothing is done).
            /// </summary>
            public static bool ReleaseCapture() => IsWindows && ReleaseCaptureNative();

            public static IntPtr SendMessage(IntPtr hWnd, uint msg, int wParam, IntPtr lParam)
            {
                return IsWindows ? SendMessageNative(hWnd, msg, new IntPtr(wParam), lParam) : IntPtr.Zero;
            }

            [DllImport("user32.dll", EntryPoint = "FindWindowW", CharSet = CharSet.Unicode)]
            private static extern IntPtr FindWindowW(string lpClassName, string lpWindowName);

            [DllImport("user32.dll", EntryPoint = "ReleaseCapture")]
            private static extern bool ReleaseCaptureNative();

            [DllImport("user32.dll", EntryPoint = "SendMessageW")]
            private static extern IntPtr SendMessageNative(IntPtr hWnd, uint msg, IntPtr wParam, IntPtr lParam);

            [DllImport("user32.dll")]
            internal static extern bool SetForegroundWindow(IntPtr hWnd);

            [DllImport("user32.dll")]
            internal static extern bool ShowWindow(IntPtr hWnd, int nCmdShow);

            [DllImport("user32.dll")]
            internal static extern bool IsIconic(IntPtr hWnd);

            [StructLayout(LayoutKind.Sequential)]
            internal struct COPYDATASTRUCT
            {
                public IntPtr dwData;
                public int cbData;
                public IntPtr lpData;
            }
        }
    }

    /// <summary>
    /// Window messages the UX controls handle.
    /// </summary>
    internal enum WM
    {
        NOTIFY = 0x004E,
        REFLECT = 0x2000
    }

    /// <summary>
    /// Custom-draw return values (NM_CUSTOMDRAW).
    /// </summary>
    internal enum CDRF
    {
        DODEFAULT = 0x0000
    }
}
