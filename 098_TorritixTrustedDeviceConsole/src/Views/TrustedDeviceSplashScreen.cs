namespace Torritix.TrustedDevice.Console.Views
{
    using System;
    using System.Linq;
    using System.Windows;
    using Microsoft.Win32;

    /// <summary>
    /// The splash screen the console shows while the framework starts: the compact splash when the console was
    /// started with -headless (or /headless), the splash of an unmanaged installation when no organization manages
    /// the device (no policy key HKLM\SOFTWARE\Policies\Torritix\ClientDeviceManager, as the telemetry plug-in
    /// decides it), else the full splash.
    /// </summary>
    public class TrustedDeviceSplashScreen
    {
        /// <summary>The policy key whose presence makes an installation managed.</summary>
        public const string ManagedInstallationPolicyKey = @"SOFTWARE\Policies\Torritix\ClientDeviceManager";

        private readonly Window _window;

        public TrustedDeviceSplashScreen()
            : this(Environment.GetCommandLineArgs().Skip(1).ToArray(), IsManagedInstallation())
        {
        }

        public TrustedDeviceSplashScreen(string[] args, bool isManagedInstallation)
        {
            Kind = ChooseKind(args, isManagedInstallation);
            switch (Kind)
            {
                case SplashScreenKind.Headless:
                    _window = new TrustedDeviceSplashScreenHeadless();
                    break;
                case SplashScreenKind.Unmanaged:
                    _window = new TrustedDeviceSplashScreenUnmanaged();
                    break;
                default:
                    _window = new TrustedDeviceSplashScreenFull();
                    break;
            }
        }

        /// <summary>The kinds of splash screen.</summary>
        public enum SplashScreenKind
        {
            Full,
            Headless,
            Unmanaged
        }

        /// <summary>Which splash this is.</summary>
        public SplashScreenKind Kind { get; }

        /// <summary>The splash window.</summary>
        public Window Window => _window;

        public static SplashScreenKind ChooseKind(string[] args, bool isManagedInstallation)
        {
            if (args != null && args.Any(a => string.Equals(a?.TrimStart('-', '/'), "headless", StringComparison.OrdinalIgnoreCase)))
            {
                return SplashScreenKind.Headless;
            }

            return isManagedInstallation ? SplashScreenKind.Full : SplashScreenKind.Unmanaged;
        }

        public void Show() => _window.Show();

        public void Close() => _window.Close();

        private static bool IsManagedInstallation()
        {
            try
            {
                using (var hklm = RegistryKey.OpenBaseKey(RegistryHive.LocalMachine, RegistryView.Registry64))
                using (var key = hklm.OpenSubKey(ManagedInstallationPolicyKey))
                {
                    return key != null;
                }
            }
            catch (Exception)
            {
                return false;
            }
        }
    }
}
