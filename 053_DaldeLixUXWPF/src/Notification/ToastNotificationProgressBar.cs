/*
 * Holds the status text, progress value and optional replacement value text that the factory's
 * SetupProgressBar turns into data-bound progress bar values.
 */
using System;

namespace DaldeLix.UX.WPF.Notification
{
    public class ToastNotificationProgressBar
    {
        public ToastNotificationProgressBar(string status, double progress = 0.0)
        {
            Microsoft.Requires.NotNullOrWhiteSpace(status, nameof(status));
            // Only negative progress is rejected and there is no upper bound here, so 0.0, 0.5 and
            // 1.5 are all accepted.
            if (progress < 0.0)
            {
                throw new ArgumentOutOfRangeException(nameof(progress));
            }

            Status = status;
            Progress = progress;
        }

        public ToastNotificationProgressBar(string status, string valueStringOverride, double progress = 0.0)
            : this(status, progress)
        {
            Microsoft.Requires.NotNullOrWhiteSpace(valueStringOverride, nameof(valueStringOverride));
            ValueStringOverride = valueStringOverride;
        }

        public string Status { get; private set; }
        public double Progress { get; private set; }
        public string ValueStringOverride { get; private set; }
    }
}
