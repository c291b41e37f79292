/*
 * Splash window with the same wiring as the other splash views: a view model built from
 * ViewModelLocator's log factory serves as the data context. The minimize button sets the
 * minimized state on the window and on App, and the close button ends the application.
 */
using Torritix.TrustedDevice.Console.ViewModel;
using Torritix.TrustedDevice.UserLocalConsole;
using System.Windows;

namespace Torritix.TrustedDevice.Console.Views
{
    /// <summary>
    /// Interaction logic for TrustedDeviceSplashScreenUnmanaged.xaml
    /// </summary>
    public partial class TrustedDeviceSplashScreenUnmanaged : Window
    {
        private TrustedDeviceSplashScreenViewModel _trustedDeviceSplashScreenViewModel;
        public TrustedDeviceSplashScreenUnmanaged()
        {
            InitializeComponent();
            var logFactory = ViewModelLocator.LogFactory;
            // Each window makes its own view model instance; nothing here shares it with other
            // windows.
            _trustedDeviceSplashScreenViewModel = new TrustedDeviceSplashScreenViewModel(logFactory);
            DataContext = _trustedDeviceSplashScreenViewModel;
        }

        // Handle the Minimize button event
        private void UXButtonMinimize_Click(object sender, RoutedEventArgs e)
        {
            WindowState = WindowState.Minimized;
            // App's WindowState receives the same value, so both places hold the minimized state.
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
