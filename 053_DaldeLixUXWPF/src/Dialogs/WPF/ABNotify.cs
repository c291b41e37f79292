namespace DaldeLix.UX.WPF.Dialogs.WPF
{
    internal enum ABNotify
    {
        /// <summary>
        /// Notifies an appbar when the taskbar's autohide or always-on-top state changes. (cbSize, hWnd, uCallbackMessage)
        /// </summary>
        ABN_STATECHANGE = 0,
        /// <summary>
        /// Notifies an appbar when the taskbar's status or the size or position of the taskbar has changed. (cbSize, hWnd, uCallbackMessage, rc)
        /// </summary>
        ABN_POSCHANGED,
        /// <summary>
        /// Notifies an appbar when a full-screen application is opening or closing. (cbSize, hWnd, uCallbackMessage, lParam)
        /// </summary>
        ABN_FULLSCREENAPP,
        /// <summary>
        /// Notifies an appbar, only when the appbar is on top, that it has lost its on-top status due to another appbar's "on-top" status changing. This occurs when two appbars both have "always on top" status and one of the appbar's on-top status changes. Applications should place their appbar window behind any other on-top appbar windows.
        /// </summary>
        ABN_WINDOWARRANGE
    }
}
