/*
 * Shows a window as a modal dialog owned by the application's first open window, dimming that
 * owner while the dialog is up. The owner is restored when the dialog closes or Escape hides it.
 * If the application has no open window, nothing is shown.
 */
using System;
using System.Linq;
using System.Windows;
using System.Windows.Input;

namespace Torritix.TrustedDevice.Console.Common
{
    public static class ConsoleHelper
    {
        private static Window parentWindow;

        public static void ShowModalDialog(this Window window)
        {
            if (window == null)
            {
                throw new ArgumentNullException("window", "window should not be null");
            }

            // The owner is kept in a static field, so the Escape handler reads whichever window
            // the most recent call stored.
            parentWindow = System.Windows.Application.Current.Windows.OfType<Window>().FirstOrDefault();

            if (parentWindow != null)
            {

                parentWindow.Opacity = 0.9;
                window.Owner = parentWindow;
                window.WindowStartupLocation = WindowStartupLocation.CenterOwner;
                KeyEventHandler keyDownHandler = null;
                keyDownHandler = (sender, e) =>
                {
                    if (e.Key == Key.Escape)
                    {
                        window.Visibility = Visibility.Hidden;
                        parentWindow.Opacity = 1;
                        parentWindow.Effect = null;
                        window.PreviewKeyDown -= keyDownHandler;
                    }
                };
                window.PreviewKeyDown += keyDownHandler;

                window.ShowDialog();
                parentWindow.Opacity = 1;
                parentWindow.Effect = null;

            }
        }
    }
}
