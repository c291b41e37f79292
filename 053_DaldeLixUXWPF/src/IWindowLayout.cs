namespace DaldeLix.UX.WPF
{
    using System;
    using System.Windows;
    using System.Windows.Controls;

    using Controls;

    /// <summary>
    /// The interface for location of IConsoleFramePlugin plugins (that we refer to as customarea plugins or
    /// custom content plugins),
    /// BackgroundService plugins and TakeoverService plugins in the console UX.
    /// </summary>
    public interface IWindowLayout
    {
        /// <summary>
        /// Gets the console window Content
        /// </summary>
        UIElement Content { get; }

        /// <summary>
        /// Gets the Masthead of the console window
        /// </summary>
        UXMasthead Masthead { get; }

        /// <summary>
        /// Gets the Frame of the Console Window
        /// </summary>
        UXFrame Frame { get; }

        /// <summary>
        /// Gets the Content of the Takeover Window
        /// </summary>
        UXContentControl FullTakeoverContent { get; }

        /// <summary> Gets the Content of the Background Window </summary>
        UXContentControl BackgroundContent { get; }
    }

    [System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential)]
    internal struct POINT
    {
        public int x;
        public int y;
    }

    [System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential)]
    internal struct SIZE
    {
        public int cx;
        public int cy;
    }

    [System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential)]
    internal struct MINMAXINFO
    {
        public POINT ptReserved;

        public POINT ptMaxSize;

        public POINT ptMaxPosition;

        public POINT ptMinTrackSize;

        public POINT ptMaxTrackSize;
    }
}
