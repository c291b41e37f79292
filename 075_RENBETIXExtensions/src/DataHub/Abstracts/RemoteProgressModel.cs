/*
 * Holds one progress report: its progress text, message, percentage and state. The CreateModel
 * factory builds it and rejects blank progress text.
 */
using System;
using RENBETIX.Extensions.Notification.Abstracts.Enums;

namespace RENBETIX.Extensions.DataHub.Abstracts
{
    public class RemoteProgressModel
    {
        public string Progress { get; set; }
        public string Message { get; set; }
        public int StateInPercent { get; set; }

        public RemoteProgressStateEnum State { get; set; }

        public static RemoteProgressModel CreateModel(string progress, string message, int stateInPercent, RemoteProgressStateEnum state)
        {
            // Null, empty or whitespace-only progress throws ArgumentNullException. A null message
            // is accepted, and stateInPercent is not range-checked.
            if (string.IsNullOrWhiteSpace(progress))
                throw new ArgumentNullException(nameof(progress));

            return new RemoteProgressModel
            {
                Progress = progress,
                Message = message,
                StateInPercent = stateInPercent,
                State = state
            };
        }
    }
}
