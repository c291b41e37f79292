/*
 * Splash window that creates its own view model from the shared log factory and uses it as the
 * data context, so bindings in the markup resolve against it. Minimizing updates both the window
 * and App's WindowState, and closing ends the whole application rather than just this window.
 */
using Torritix.TrustedDevice.Console.ViewModel;
using Torritix.TrustedDevice.UserLocalConsole;
using System.Windows;

namespace Torritix.TrustedDevice.Console.Views
{
    /// <summary>
    /// Interaction logic for TrustedDeviceSplashScreenFull.xaml
    /// </summary>
    public partial class TrustedDeviceSplashScreenFull : Window
    {
        private TrustedDeviceSplashScreenViewModel _trustedDeviceSplashScreenViewModel;

        public TrustedDeviceSplashScreenFull()
        {
            InitializeComponent();
            var logFactory = ViewModelLocator.LogFactory;
            // The log factory comes from ViewModelLocator, so this view model logs through the
            // same factory as the rest of the console.
            _trustedDeviceSplashScreenViewModel = new TrustedDeviceSplashScreenViewModel(logFactory);
            DataContext = _trustedDeviceSplashScreenViewModel;
        }

        // Handle the Minimize button event
        private void UXButtonMinimize_Click(object sender, RoutedEventArgs e)
        {
            WindowState = WindowState.Minimized;
            // App's WindowState is set as well so it records the minimized state alongside the
            // window.
            App.WindowState = WindowState.Minimized;
        }

        // Handle the Close button event
        private void UXButtonClose_Click(object sender, RoutedEventArgs e)
        {
            // Shut down the application
            Application.Current.Shutdown();
        }

    }
}
