/*
 * Declares three shared routed commands for closing, minimizing and maximizing a window, with no
 * handling of their own.
 */
using System.Windows.Input;

namespace DaldeLix.UX.WPF.Controls
{
    public static class MastheadWindowCommands
    {
        public static readonly RoutedCommand CloseCommand = new RoutedCommand();

        public static readonly RoutedCommand MinimizeCommand = new RoutedCommand();

        public static readonly RoutedCommand MaximizeCommand = new RoutedCommand();
    }
}
