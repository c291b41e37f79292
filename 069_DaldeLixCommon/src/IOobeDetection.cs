namespace DaldeLix.Common
{
    using System;
    using System.ServiceProcess;
    using System.Threading;

    /// <summary>
    /// Provides events and control for Windows Out of Box Experience procesing.
    /// </summary>
    public interface IOobeDetection : IDisposable
    {
        /// <summary>
        /// Detects whether OOBE is completed.
        /// </summary>
        /// <returns>True if OOBE is complete, false if OOBE completion state is unknown or OOBE is not complete.</returns>
        bool IsOobeComplete();

        /// <summary>
        /// Event notifies user that OOBE has completed execution.
        /// </summary>
        event EventHandler OobeCompleted;

        /// <summary>
        /// Blocking wait that will return when OOBE completes execution based on provided cancellation token.
        /// </summary>
        /// <param name="cancellationToken">Token from which wait can be canceled.</param>
        void WaitForOobeComplete(CancellationToken cancellationToken);

        /// <summary>
        /// If OOBE has been completed returns the timestamp recorded for the end of OOBE; otherwise none.
        /// </summary>
        DateTime? EndOfOobeTimestamp { get; }

        /// <summary>
        /// Detects whether quiet period has completed.
        /// </summary>
        /// <returns>True if quiet period has completed, otherwise false.</returns>
        bool IsQuietPeriodComplete();
        /// <summary>
        /// Event notifies user that quiet period has completed execution.
        /// </summary>
        event EventHandler QuietPeriodCompleted;
        /// <summary>
        /// Blocking wait that will return when quiet period completes execution based on provided cancellation token.
        /// </summary>
        /// <param name="cancellationToken">Token from which wait can be canceled.</param>
        void WaitForQuietPeriodComplete(CancellationToken cancellationToken);

        /// <summary>
        /// The host forwards service power events here, for example resume, so timers can be
        /// re-evaluated.
        /// </summary>
        void PowerStatusChanged(PowerBroadcastStatus status);
    }
}
