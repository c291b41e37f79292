namespace Torritix.TrustedDevice.Console
{
    using DaldeLix.UX.WPF;
    using DaldeLix.UX.WPF.Console;
    using Torritix.TrustedDevice.Console.WindowLayouts;

    /// <summary>
    /// The main window of the trusted-device console: the framework's console window (its content is the
    /// CustomWindow layout, its pages the console plug-ins' pages, the first one the home page) at the size and place
    /// it had when it was last closed.
    /// </summary>
    public class MainWindow : ConsoleWindow
    {
        private readonly ResponsiveWindowLayout _windowLayout;

        /// <param name="formBuilder">The built console framework.</param>
        /// <param name="args">The start arguments (a page to show first, see PluginParameterParser).</param>
        public MainWindow(IFormBuilderBase formBuilder, string[] args)
            : base(formBuilder, args)
        {
            Width = WindowLayoutConfig.DefaultWindowWidth;
            Height = WindowLayoutConfig.DefaultWindowHeight;

            // Restores the saved bounds (if they are on a screen) and saves them when the window closes.
            _windowLayout = new ResponsiveWindowLayout(this);
        }
    }
}
