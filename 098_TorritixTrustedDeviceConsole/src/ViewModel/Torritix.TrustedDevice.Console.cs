using DaldeLix.Common;
using DaldeLix.Common.Annotations;
using DaldeLix.UX.WPF;
using Torritix.TrustedDevice.Console.DefaultResources;
using Torritix.TrustedDevice.Console.Views;
using System;
using System.Windows.Controls;
using Torritix.TrustedDevice.Console.Model;

namespace Torritix.TrustedDevice.Console.ViewModel
{
    /// <summary>
    /// Home page plugin for DTD landing screen
    /// </summary>
    [Plugin("{22AC4574-F40B-4376-ADA3-BC617DA1FE3B}", "HomePagePlugin", Version = "1.0", Category = Category.ClientFrameworkHomeApplication)]
    public class HomePagePlugin : IConsoleHomePagePlugin
    {
        #region Constructors

        /// <summary>
        /// Initializes a new instance of the HomePagePlugin class
        /// </summary>
        public HomePagePlugin(ILogFactory logFactory)
        {
            // Nothing is rethrown, so with a null factory the plugin is still created but without
            // a logger or a factory for the locator.
            try
            {
                if (logFactory == null)
                {
                    throw new ArgumentException(null, nameof(logFactory));
                }
                _log = logFactory.CreateLogger("HomePagePlugin", typeof(ViewModel.HomePagePlugin));
                _log.Info("Home page plugin initiated");
                // The locator needs this factory to build view models, so it must be set before
                // the Dashboard page is created.
                ViewModelLocator.LogFactory = logFactory;
            }
            catch (Exception ex)
            {
                // _log is null when the factory was null, so that failure goes unlogged.
                _log?.Error("HomePagePlugin - Exception occurred", new object[] { ex });
            }
        }
        /// <summary>
        /// ILogger class instance for logging purpose
        /// </summary>        
        private readonly ILog _log;
        #endregion

        #region Public Properties      
        
        /// <summary>
        /// Gets text to be displayed in the header tab item when this page is selected
        /// </summary>
        public string HeaderText
        {
            get
            {
                // Fixed text, not taken from the resources.
                return "Home Page";
            }
        }

        /// <summary>
        /// Gets the specific type this page will push into the navigation service
        /// </summary>
        public Type PageType
        {
            get
            {
                return typeof(Dashboard);
            }
        }
        #endregion
    }
}
