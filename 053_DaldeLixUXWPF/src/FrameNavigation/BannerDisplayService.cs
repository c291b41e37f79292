using System;
using System.Threading;
using System.Windows;

using DaldeLix.Common;
using DaldeLix.Common.Extensions;
using DaldeLix.UX.WPF.FrameNavigation.Interfaces;

using Microsoft;

namespace DaldeLix.UX.WPF.FrameNavigation
{
    /// <summary>
    /// Manages showing and closing content within the framework's banner area.
    /// </summary>
    internal sealed class BannerDisplayService : IBannerDisplayService
    {
        /// <summary>
        /// Used to identify the Logger.
        /// </summary>
        private const string LogId = "BDS";

        /// <summary>
        /// Used for this objects logging
        /// </summary>
        private readonly ILog _log;

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="formLogCreator">Used to create a log.</param>
        public BannerDisplayService(ILogFactory formLogCreator)
        {
            Requires.NotNull(formLogCreator, nameof(formLogCreator));
            _log = formLogCreator.CreateLogger(LogId, typeof(BannerDisplayService));
        }

        /// <summary>
        /// Used to show the requested banner content.
        /// </summary>
        public event EventHandler<FrameworkElement>? ShowBannerEvent;

        /// <summary>
        /// Used to close the banner view.
        /// </summary>
        public event EventHandler? CloseBannerEvent;

        /// <summary>
        /// Causes the requested user control/view to be displayed the banner area within the framework content area.
        /// </summary>
        /// <param name="frameworkElement">The value of frameworkElement can not be null</param>
        public void ShowBanner(FrameworkElement frameworkElement)
        {
            Requires.NotNull(frameworkElement, nameof(frameworkElement));

            try
            {
                // The handlers run asynchronously through AsyncFireAndForget. This catch sees only
                // failures in starting them. Errors inside a handler are left to that helper and
                // the log passed in.
                ShowBannerEvent?.AsyncFireAndForget(this, frameworkElement, CancellationToken.None, _log);
            }
            catch (Exception ex)
            {
                // Only the message is logged, so the stack trace is lost. The takeover service
                // passes the exception itself.
                _log.Error("ShowBanner thrown exception with " + ex.Message);
            }
        }

        /// <summary>
        /// Hides the banner area of the content within the framework.
        /// </summary>
        public void CloseBanner()
        {
            try
            {
                // Firing with no subscribers does nothing, because of the ?. operator.
                CloseBannerEvent?.AsyncFireAndForget(this, EventArgs.Empty, CancellationToken.None, _log);
            }
            catch (Exception ex)
            {
                _log.Error("CloseBanner thrown exception with " + ex.Message);
            }
        }
    }
}
