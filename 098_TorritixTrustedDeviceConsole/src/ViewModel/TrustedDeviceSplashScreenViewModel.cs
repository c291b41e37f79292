using System;
using System.Windows;
using System.Windows.Input;
using CommunityToolkit.Mvvm.ComponentModel;
using CommunityToolkit.Mvvm.Input;
using DaldeLix.Common;
using Torritix.TrustedDevice.Console.DefaultResources;
using Torritix.TrustedDevice.UserLocalConsole;

namespace Torritix.TrustedDevice.Console.ViewModel
{
    /// <summary>
    /// Represents the view model for the splash screen.
    /// </summary>
    /// <seealso cref="CommunityToolkit.Mvvm.ComponentModel.ObservableObject" />
    public class TrustedDeviceSplashScreenViewModel : ObservableObject
    {
        /// <summary>
        /// All fields except _log are only ever changed through SetProperty, which keeps the bound
        /// view in step.
        /// </summary>
        private string _applicationTitle;
        private string _splashCopyRightText;
        private string _briefDescriptionText;
        private ICommand _minimizeCommand;
        private ICommand _closeCommand;
        private WindowState _splashScreenWindowState;
        private readonly ILog _log;

        // Declare the properties
        /// <summary>
        /// Gets or sets the application title.
        /// </summary>
        /// <value>
        /// The application title.
        /// </value>
        public string ApplicationTitle
        {
            get { return _applicationTitle; }
            set { SetProperty(ref _applicationTitle, value); }
        }

        /// <summary>
        /// Gets or sets the splash copy right text.
        /// </summary>
        /// <value>
        /// The splash copy right text.
        /// </value>
        public string SplashCopyRightText
        {
            get { return _splashCopyRightText; }
            set { SetProperty(ref _splashCopyRightText, value); }
        }

        /// <summary>
        /// Gets or sets what the product does (shown by the splash of an unmanaged installation).
        /// </summary>
        public string BriefDescriptionText
        {
            get { return _briefDescriptionText; }
            set { SetProperty(ref _briefDescriptionText, value); }
        }

        // Declare the command to be bound to the button in the splash screen view
        /// <summary>
        /// Gets or sets the minimize command.
        /// </summary>
        /// <value>
        /// The minimize command.
        /// </value>
        public ICommand MinimizeCommand
        {
            get { return _minimizeCommand; }
            set { SetProperty(ref _minimizeCommand, value); }
        }

        /// <summary>
        /// Gets or sets the close command.
        /// </summary>
        /// <value>
        /// The close command.
        /// </value>
        public ICommand CloseCommand
        {
            get { return _closeCommand; }
            set { SetProperty(ref _closeCommand, value); }
        }

        /// <summary>
        /// Gets or sets the state of the window of splash screen.
        /// </summary>
        /// <value>
        /// The state of the window of splash screen
        /// </value>
        public WindowState SplashScreenWindowState
        {
            get { return _splashScreenWindowState; }
            set { SetProperty(ref _splashScreenWindowState, value); }
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="TrustedDeviceSplashScreenViewModel"/> class.
        /// </summary>
        public TrustedDeviceSplashScreenViewModel(ILogFactory logFactory)
        {
            try
            {
                // A null factory is allowed: _log then stays null and every later log call goes
                // through ?. so it is skipped.
                if (logFactory != null)
                {
                    _log = logFactory.CreateLogger(nameof(TrustedDeviceSplashScreenViewModel), typeof(TrustedDeviceSplashScreenViewModel));
                    _log.Info("Loading the splash screen view model");
                }
                // The commands are assigned to the fields directly, so no change notification is
                // raised for them during construction.
                _minimizeCommand = new RelayCommand(SplashScreenMinimizeClickCommand);
                _closeCommand = new RelayCommand(SplashScreenCloseClickCommand);
                ApplicationTitle = DefaultResource.ApplicationTitleText;
                SplashCopyRightText = DefaultResource.SplashScreenCopyrightText;
                BriefDescriptionText = DefaultResource.BriefDescriptionText;
            }
            catch (Exception ex)
            {
                // Any failure here is only logged, so the view model can come out with null
                // commands or empty texts; with no log factory it is lost without a trace.
                _log?.Error("Exception occurred while initiating the trusted device splash screen view details");
                _log?.Error(ex.ToString());
            }
        }

        /// <summary>
        /// Closes the splash screen
        /// </summary>
        private void SplashScreenCloseClickCommand()
        {
            // Set before Shutdown so that code in App reading IsShutdown during shutdown sees the
            // close as user-requested.
            App.IsShutdown = true;
            // Application.Current is null when no WPF Application object exists, for example in
            // tests, so only the flag is set there.
            if (Application.Current != null)
            {
                Application.Current.Shutdown();
            }
        }

        /// <summary>
        /// Click action of minimize button of splash screen
        /// </summary>
        private void SplashScreenMinimizeClickCommand()
        {
            // Both the app-wide state and the bound property are set, so anything reading
            // App.WindowState agrees with the window minimised through the binding.
            App.WindowState = WindowState.Minimized;
            // SetProperty raises PropertyChanged only when the value differs, so a second click
            // while minimised does nothing.
            SplashScreenWindowState = WindowState.Minimized;
        }
    }
}
