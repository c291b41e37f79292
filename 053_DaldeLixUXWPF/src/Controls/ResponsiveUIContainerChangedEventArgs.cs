namespace DaldeLix.UX.WPF.Controls
{
    using System;

    /// <summary>
    /// ResponsiveUIContainerChangedEventArgs class.
    /// </summary>
    public class ResponsiveUIContainerChangedEventArgs : EventArgs
    {
        /// <summary>
        /// Gets a value indicating whether width breakpoint changed or not.
        /// </summary>
        public bool WidthBreakpointChanged { get; internal set; }

        /// <summary>
        /// Gets the width breakpoint.
        /// </summary>
        public WidthBreakpoints? WidthBreakpoint { get; internal set; }
    }
}
