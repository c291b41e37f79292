using System;
using System.Threading;

using DaldeLix.Common;
using DaldeLix.Common.Extensions;
using DaldeLix.UX.WPF.FrameNavigation.Interfaces;

using Microsoft;

namespace DaldeLix.UX.WPF.FrameNavigation
{
    /// <summary>
    /// This Service is used to navigate to a ManagementConsole plugin's takeover view.
    /// </summary>
    internal sealed class TakeoverViewNavigationService : ITakeoverViewNavigationService
    {
        /// <summary>
        /// Used to identify the Logger.
        /// </summary>
        private const string LogId = "TOVNS";

        /// <summary>
        /// Used for this objects logging
        /// </summary>
        private readonly ILog _log;

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="uXFormLogCreator">Used to initialize ILog.</param>
        /// <exception cref="ArgumentNullException">Thrown if any of the parameters are null</exception>
        public TakeoverViewNavigationService(ILogFactory uXFormLogCreator)
        {
            Requires.NotNull(uXFormLogCreator, nameof(uXFormLogCreator));
            _log = uXFormLogCreator.CreateLogger(LogId, typeof(TakeoverViewNavigationService));
            // CreateLogger's result is not checked, so the ?. on each call keeps logging optional
            // if the factory returns null.
            _log?.Info("Created TakeoverViewNavigationService");
        }

        /// <summary>
        /// Event subscription for ShowTakeover.
        /// </summary>
        public event EventHandler<IPluginViewInfo>? ShowTakeoverEvent; 

        /// <summary>
        /// Event subscription for CloseTakeover.
        /// </summary>
        public event EventHandler? CloseTakeoverEvent; 

        /// <summary>
        /// Causes the PluginViewInfo to display its view as in the frame as a takeover.
        /// </summary>
        /// <param name="pageInfo">Containing the view to be show as a takeover.</param>
        public void ShowTakeover(IPluginViewInfo pageInfo)
        {
            Requires.NotNull(pageInfo, nameof(pageInfo));

            try
            {
                // Handlers run asynchronously, so ShowTakeover returns before any subscriber has
                // reacted. Callers must not assume the takeover is visible on return.
                ShowTakeoverEvent?.AsyncFireAndForget(this, pageInfo, CancellationToken.None, _log);
            }
            catch (Exception ex)
            {
                _log?.Error(ex, "Error occured during showing takeover view");
            }
        }

        /// <summary>
        /// Cause the TakeoverHome/Details Page within the frame to be closed.
        /// </summary>
        public void CloseTakeover()
        {
            try
            {
                // Raised with EventArgs.Empty. Closing carries no information about which takeover
                // is being closed.
                CloseTakeoverEvent?.AsyncFireAndForget(this, EventArgs.Empty, CancellationToken.None, _log);
            }
            catch (Exception ex)
            {
                _log?.Error(ex, "Error closing takeover view");
            }
        }
    }
}
