/*
 * Splash window that constructs a view model with the log factory from ViewModelLocator and
 * assigns it as DataContext for its markup bindings. The minimize handler sets the minimized state
 * on this window and on App, and the close handler shuts down the application.
 */
using Torritix.TrustedDevice.Console.ViewModel;
using Torritix.TrustedDevice.UserLocalConsole;
using System.Windows;

namespace Torritix.TrustedDevice.Console.Views
{
    /// <summary>
    /// Interaction logic for TrustedDeviceSplashScreenHeadless.xaml
    /// </summary>
    public partial class TrustedDeviceSplashScreenHeadless : Window
    {
        private TrustedDeviceSplashScreenViewModel _trustedDeviceSplashScreenViewModel;

        public TrustedDeviceSplashScreenHeadless()
        {
            InitializeComponent();
            var logFactory = ViewModelLocator.LogFactory;
            _trustedDeviceSplashScreenViewModel = new TrustedDeviceSplashScreenViewModel(logFactory);
            // Bindings declared in the XAML resolve against this view model once it is the data
            // context.
            DataContext = _trustedDeviceSplashScreenViewModel;
        }

        // Handle the Minimize button event
        private void UXButtonMinimize_Click(object sender, RoutedEventArgs e)
        {
            WindowState = WindowState.Minimized;
            // Mirrors the minimized state into App's WindowState, not only this window's.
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
