using System.Windows.Input;

namespace DaldeLix.UX.WPF.Controls
{
    /// <summary>
    /// Defines commands that could be used on a <see cref = "UXWindow"/> control
    /// </summary>
    static class WindowCommands
    {
        /// <summary>
        /// Definition of command Window
        /// </summary>
        public static readonly RoutedCommand CloseCommand = new();

        /// <summary>
        /// Definition of command Window
        /// </summary>
        public static readonly RoutedCommand MinimizeCommand = new();

        /// <summary>
        /// Definition of command Window
        /// </summary>
        public static readonly RoutedCommand MaximizeCommand = new();
    }
}
