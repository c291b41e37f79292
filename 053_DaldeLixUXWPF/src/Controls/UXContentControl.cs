namespace DaldeLix.UX.WPF.Controls
{
    using System.Windows;
    using System.Windows.Controls;

    /// <summary>
    /// Defines a class for content control
    /// </summary>
    /// <seealso cref="System.Windows.Controls.ContentControl" />
    public class UXContentControl : ContentControl
    {
        /// <summary>
        /// Initializes static members of the <see cref="UXContentControl"/> class.
        /// </summary>
        static UXContentControl()
        {
            // The control itself is left out of the tab order, so keyboard focus goes to its
            // content instead.
            IsTabStopProperty.OverrideMetadata(typeof(UXContentControl), new FrameworkPropertyMetadata(false));
        }
    }
}
