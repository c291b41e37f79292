/*
 * Sets up the WPF console app's themes and allows one running instance per session, using a named
 * mutex. The constructor registers the light and high-contrast colour dictionaries and the custom
 * styles with a shared resource manager. Startup shows a splash screen, then does the rest of its
 * work in a background task. In the first instance it builds and starts the form framework and
 * opens the main window through the framework's dispatcher. A later instance passes its first
 * argument to the existing window, brings it to the front and shuts itself down.
 */
using CommunityToolkit.Mvvm.ComponentModel;
using DaldeLix.Common;
using DaldeLix.UX.WPF;
using DaldeLix.UX.WPF.Console;
using DaldeLix.UX.WPF.ResourceManager;
using DaldeLix.UX.WPF.ResourceManager.Enums;
using Torritix.TrustedDevice.Common;
using Torritix.TrustedDevice.Console;
using Torritix.TrustedDevice.Console.Views;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.ExceptionServices;
using System.Threading;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Threading;

namespace Torritix.TrustedDevice.UserLocalConsole
{
    /// <summary>
    /// Interaction logic for App.xaml
    /// </summary>
    public partial class App : Application, IDisposable
    {

        /// <summary>Styles URI</summary>
        private const string appStylesUriString =
            @"pack://application:,,,/Resources/TrustedDeviceResource.xaml";
        /// <summary>
        /// Light-theme colour dictionary declared as an extra for the predefined light UI.
        /// </summary>
        private const string appCustomLightUriString =
           @"pack://application:,,,/Resources/DTDLightUI.xaml";
        /// <summary>
        /// High-contrast colour dictionary declared as an extra for the predefined high-contrast
        /// UI.
        /// </summary>
        private const string appCustomHighContrastUriString =
           @"pack://application:,,,/Resources/DTDHighContrast.xaml";

        /// <summary>Splash screen</summary>
        private TrustedDeviceSplashScreen? trustedDeviceSplashScreen;

        private static readonly TimeSpan splashScreenFade = new(0, 0, 0, 0, 3);

        /// <summary>
        /// The Local\ prefix scopes the mutex name to the current session, so instances in other
        /// sessions do not see each other.
        /// </summary>
        private const string mutexId = @"Local\{14D4064F-0DBB-4E8C-9B3F-6D1673D5709F}";
        /// <summary>
        /// True only if this process created the named mutex; it picks which startup branch runs.
        /// </summary>
        private readonly bool bFirstInstance;
        /// <summary>
        /// Held in a field for the app's lifetime so the name stays claimed until Dispose or
        /// process exit.
        /// </summary>
        private readonly Mutex mutex;
        private IFormBuilderBase formBuilder;
        private IFormApplication formApplication;
        /// <summary>
        /// Applied to the main window just before it is first shown.
        /// </summary>
        public static WindowState WindowState { get; set; } = WindowState.Normal;

        //Creating instance of resource manager
        private static ResourceManager _resourceManagerInstance;

        /// <summary>
        /// Captured once, when the type is initialised, so later changes to the thread culture are
        /// not reflected here.
        /// </summary>
        public static readonly System.Globalization.CultureInfo CurrentCulture = System.Globalization.CultureInfo.CurrentCulture;

        private ILog _log;

        public App()
        {
            InitializeComponent();
            // The mutex is created without taking ownership; only whether the name already existed
            // matters here.
            mutex = new Mutex(false, mutexId, out bFirstInstance);

            //Initializing new instance of resource manager (used for registering custom styles); it loads the
            //fonts, the light colour theme, the common styles and the default control styles of every control.
            _resourceManagerInstance = new ResourceManager(PreDefinedColorType.PreDefinedLightUI);

            var appCustomLightColorDictionaries = new List<ResourceDictionary>
            {
                new ResourceDictionary(){ Source = new Uri(appCustomLightUriString, UriKind.RelativeOrAbsolute) }
            }.ToArray();

            var appCustomHighContrastColorDictionaries = new List<ResourceDictionary>
            {
                new ResourceDictionary(){ Source = new Uri(appCustomHighContrastUriString, UriKind.RelativeOrAbsolute) }
            }.ToArray();

            // The light extras are declared before the light theme is added and committed below.
            _resourceManagerInstance.DeclareExtraPreDefinedColorUIResourceDictionaries(PreDefinedColorType.PreDefinedLightUI, appCustomLightColorDictionaries);

            _resourceManagerInstance.AddColorUITheme(ColorThemeType.PreDefinedLightUI).StageAndCommitResources();

            // The high-contrast extras are only declared here; no high-contrast theme is added in
            // this constructor.
            _resourceManagerInstance.DeclareExtraPreDefinedColorUIResourceDictionaries(PreDefinedColorType.PreDefinedHighContrastUI, appCustomHighContrastColorDictionaries);

            //Initializing new list of dictionaries containing custom styles and backgrounds
            var appCustomDictionaries = new List<ResourceDictionary>
            {
                //Register own custom styles dictionary
                new ResourceDictionary(){ Source = new Uri(appStylesUriString, UriKind.RelativeOrAbsolute) }
            }.ToArray();

            //Adding new custom dictionaries (with custom styles)
            _resourceManagerInstance?.AddCustomStyles(appCustomDictionaries).StageAndCommitResources();
        }

        private void App_Startup(object sender, StartupEventArgs e)
        {
            // The body runs off the UI thread, so UI work inside it goes through Dispatcher or the
            // framework's dispatcher wrapper.
            Task.Factory.StartNew(
                async () =>
                {
                    // Awaited so the splash exists before the long startup work begins.
                    await Dispatcher.InvokeAsync(() => {
                        trustedDeviceSplashScreen = new TrustedDeviceSplashScreen();
                        trustedDeviceSplashScreen.Show();
                    });
                    try
                    {
                        // Three fixed hashes, each 20 bytes long, are collected and passed to the
                        // framework as its accepted certificate hashes.
                        byte[] USCertHash =
                        {
                            0x29, 0xfb, 0xbc, 0x20, 0xbd, 0xf0, 0xc8, 0x57, 0x59, 0xa3,
                            0x8c, 0xfa, 0x2e, 0xcf, 0xab, 0x1a, 0xf6, 0x8f, 0x6f, 0x0e
                        };
                        byte[] CACertHash =
                        {
                            0x89, 0xb0, 0xed, 0x0d, 0x53, 0x1c, 0xc5, 0xaf, 0x10, 0x4f,
                            0xa9, 0xad, 0xdd, 0x8e, 0xbe, 0x91, 0xbb, 0x1e, 0x77, 0xb8
                        };
                        byte[] UKCertHash =
                        {
                            0x99, 0x93, 0x3f, 0x48, 0x6c, 0x93, 0xfa, 0x39, 0xea, 0x1f,
                            0x6b, 0x9d, 0x0d, 0x5c, 0x95, 0xa8, 0xc5, 0x05, 0x11, 0xe9
                        };

                        List<byte[]> listValidCerts = new List<byte[]>();
                        listValidCerts.Add(USCertHash);
                        listValidCerts.Add(CACertHash);
                        listValidCerts.Add(UKCertHash);

        			// A new GUID is made on every launch, so the config id differs between runs.
        			ConsoleConfig config = new ConsoleConfig(Guid.NewGuid(), "TrustedDeviceConsole", "Torritix")
                        {
                            HeaderText = "Trusted Device Console",
                            ExternalConsolePluginType = typeof(IConsolePlugin),
                            IsEnabledEnhancedWindowTitle = true,
                            LogPrefixName = "Console",
                            ValidCertificateHashes = listValidCerts.ToArray()
                        };

                        if (bFirstInstance)
                        {
                            // The default console builder is used, with the window layout service
                            // swapped for CustomWindow.
                            formBuilder = FormBuilder.CreateDefaultConsoleBuilder(config)
                                .ReplaceService<IWindowLayout, CustomWindow>()
                                .Build();

                            // Start the framework.
                            formApplication = formBuilder.GetSubsystem<IFormApplication>();
                            // The logger is created only in the first-instance branch, so _log
                            // stays null in a second instance.
                            var logFactory = formBuilder.GetSubsystem<ILogFactory>();

                            _log = logFactory.CreateLogger("App", typeof(App));

                            // The app is started and logged only when the subsystem exists;
                            // otherwise startup goes straight on to the window step.
                            if (formApplication != null)
                            {
                                await formApplication.StartAsync();
                            _log.Info("LORVENIA application instance created.");
                            }

                            var dispatcherWrapper = formBuilder.GetSubsystem<IDispatcherWrapper>();
                            // The main window is created on the framework's dispatcher, after the
                            // framework has started.
                            if (dispatcherWrapper != null) await dispatcherWrapper.InvokeAsync(() =>
                            {
                                MainWindow mainWindow = new MainWindow(formBuilder, e.Args);
                                // The splash closes before the IsShutdown check, so it is gone in
                                // both outcomes.
                                trustedDeviceSplashScreen.Close();
                                // IsShutdown is read after MainWindow is constructed; if it is
                                // true, the app shuts down instead of showing the window.
                                if (!IsShutdown)
                                {
                                    mainWindow.WindowState = WindowState;
                                    mainWindow.Show();
                                }
                                else
                                {
                                    Current.Shutdown();
                                }
                            }
                            );
                        }
                        else
                        {
                            // The existing instance is found by its title: WindowText if it is
                            // set, otherwise HeaderText.
                            string windowTitle = string.IsNullOrEmpty(config.WindowText) ? config.HeaderText : config.WindowText;
                            var ptr = NativeMethod.FindWindow(null, windowTitle);
                            // If no window with that title is found, nothing is forwarded, but
                            // this instance still shuts down below.
                            if (!ptr.Equals(IntPtr.Zero))
                            {
                                if (e.Args.Length > 0)
                                {
                                    // Only the first command-line argument is forwarded, sent as
                                    // user message 1.
                                    WindowHelper.SendUserMessage(ptr, 1u, e.Args[0], false);
                                }
                                WindowHelper.BringAppToFront(ptr);
                            }
                            // Shutdown must run on the UI thread, and this code is running on the
                            // background task.
                            Dispatcher.Invoke(() =>
                            {
                                Shutdown();
                            });
                        }
                    }
                    catch (Exception ex)
                    {
                        // _log stays null if the failure came before the logger was made.
                        _log?.Error("Exception occurred during application start");
                        _log?.Error(ex.ToString());
                        // The rethrow is queued on the UI thread before the splash closes: closing the last
                        // window queues the application's shutdown, which would drop it.
                        Dispatcher.BeginInvoke(new Action(() => ExceptionDispatchInfo.Capture(ex).Throw()));
                        // The splash may still be null if the failure came before it was created.
                        Dispatcher.Invoke(() => trustedDeviceSplashScreen?.Close());
                    }
                },
                CancellationToken.None,
                TaskCreationOptions.LongRunning,
                TaskScheduler.Current);
        }

        /// <summary>
        /// Read when the main window is about to be shown; a true value ends the app instead.
        /// </summary>
        public static bool IsShutdown { get; set; } = false;

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        protected virtual void Dispose(bool disposing)
        {
            if (disposing)
            {
                // The application is stopped before the builder it came from is disposed, and both
                // fields are cleared so a repeat call does nothing.
                formApplication?.Stop();
                formApplication = null;
                formBuilder?.Dispose();
                formBuilder = null;
                // Disposing the mutex releases this process's hold on the name, so a later launch
                // can become the first instance once no other handle remains.
                mutex?.Dispose();
            }
        }

    }
}
