/*
 * Handles a toast activation, given its string arguments and the user input values keyed by
 * string.
 */
using System.Collections.Generic;

namespace DaldeLix.UX.WPF.Notification.Interfaces
{
    public interface IToastNotificationStrategy
    {
        void OnActivated(IEnumerable<KeyValuePair<string, string>> args, IEnumerable<KeyValuePair<string, object>> userInput);
    }
}
