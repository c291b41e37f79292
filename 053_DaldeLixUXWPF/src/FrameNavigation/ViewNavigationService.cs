using System;
using System.Windows.Input;
using DaldeLix.Common;
using DaldeLix.UX.WPF.FrameNavigation.Interfaces;
using Microsoft;

namespace DaldeLix.UX.WPF.FrameNavigation
{
    /// <summary>
    /// This is a singleton service to coordinate navigation between various areas of the application.
    /// </summary>
    internal sealed class ViewNavigationService : IViewNavigationService
    {
        private const string LogId = "VNS";
        private readonly ILog _log;

        /// <summary>
        /// Initializes a new instance of the <see cref="ViewNavigationService"/> class.
        /// Creates a new view model log.
        /// </summary>
        /// <param name="uXFormLogCreator">The UX form log creator.</param>        
        public ViewNavigationService(ILogFactory uXFormLogCreator)
        {
            Requires.NotNull(uXFormLogCreator, nameof(uXFormLogCreator));
            this._log = uXFormLogCreator.CreateLogger(LogId, typeof(ViewNavigationService));
            // Null-conditional here, while the navigation methods call _log.Error directly; a
            // factory returning null only silences this line and later fails inside the catch
            // blocks.
            _log?.Info("Created ViewNavigationService");
        }

        /// <summary>
        /// Gets or sets navigate back view command
        /// </summary>
        public ICommand NavigateBackward { get; set; }
        /// <summary>
        /// Occurs when [navigate to home page event].
        /// </summary>
        public event EventHandler<IPluginViewInfo> NavigateToHomePageEvent;
        /// <summary>
        /// Occurs when [navigate backward to home page event].
        /// </summary>
        public event EventHandler<IPluginViewInfo> NavigateBackwardToHomePageEvent;
        /// <summary>
        /// Occurs when [navigate forward to page event].
        /// </summary>
        public event EventHandler<IPluginViewInfo> NavigateForwardToPageEvent;
        /// <summary>
        /// Occurs when [navigate backward to page event].
        /// </summary>
        public event EventHandler<IPluginViewInfo> NavigateBackwardToPageEvent;

        /// <summary>
        /// Navigate to home page.
        /// </summary>
        /// <param name="pageInfo">Requested page information.</param>
        public void NavigateToHomePage(IPluginViewInfo pageInfo)
        {
            try
            {
                // The null check sits inside the try so a missing page is logged as well as
                // rethrown; it runs before any listener is notified, so a null request never
                // reaches a view.
                Requires.NotNull(pageInfo, nameof(pageInfo));
                // With no subscribers the ?. makes this a silent no-op: the request is accepted
                // but nothing navigates.
                this.NavigateToHomePageEvent?.Raise(this, pageInfo);
            }
            catch (System.Exception e)
            {
                // Only the message is logged, without the stack trace; the bare throw below keeps
                // the original stack for the caller.
                _log.Error($"NavigateToHomePage thrown exception with {e.Message}");
                throw;
            }
        }

        /// <summary>
        /// Navigate Backward to home page.
        /// </summary>
        /// <param name="pageInfo">Requested page information.</param>
        public void NavigateBackwardToHomePage(IPluginViewInfo pageInfo)
        {
            try
            {
                // Same rule as the home-page path: reject null before announcing, and log any
                // failure, including one thrown by a listener.
                Requires.NotNull(pageInfo, nameof(pageInfo));
                this.NavigateBackwardToHomePageEvent?.Raise(this, pageInfo);
            }
            catch (System.Exception e)
            {
                _log.Error($"NavigateBackwardToHomePage thrown exception with {e.Message}");
                throw;
            }
        }

        /// <summary>
        /// Navigate Forward to a  page.
        /// </summary>
        /// <param name="pageInfo">Requested page information.</param>
        public void NavigateForwardToPage(IPluginViewInfo pageInfo)
        {
            try
            {
                // Each direction has its own event, so a view must subscribe to every one it
                // should react to; this raises only the forward event.
                Requires.NotNull(pageInfo, nameof(pageInfo));
                this.NavigateForwardToPageEvent?.Raise(this, pageInfo);
            }
            catch (System.Exception e)
            {
                _log.Error($"NavigateForwardToPage thrown exception with {e.Message}");
                throw;
            }
        }

        /// <summary>
        /// Navigate Backward to a  page.
        /// </summary>
        /// <param name="pageInfo">Requested page information.</param>
        public void NavigateBackwardToPage(IPluginViewInfo pageInfo)
        {
            try
            {
                // The log-then-rethrow pattern means a failing listener still aborts the caller's
                // navigation.
                Requires.NotNull(pageInfo, nameof(pageInfo));
                this.NavigateBackwardToPageEvent?.Raise(this, pageInfo);
            }
            catch (System.Exception e)
            {
                _log.Error($"NavigateBackwardToPage thrown exception with {e.Message}");
                throw;
            }
        }
    }
}
