/*
 * Holds the title and body text for a toast, with launch arguments or a protocol URI optionally
 * attached. Each constructor rejects a null or whitespace title and body before setting
 * properties. The factory's SetupBody turns these into a header line, a body line, launch
 * arguments and protocol activation.
 */
using System;
using System.Collections.Generic;

namespace DaldeLix.UX.WPF.Notification
{
    public class ToastNotificationBody
    {
        public ToastNotificationBody(string title, string body)
        {
            Microsoft.Requires.NotNullOrWhiteSpace(title, nameof(title));
            Microsoft.Requires.NotNullOrWhiteSpace(body, nameof(body));
            Title = title;
            Body = body;
        }

        /// <summary>
        /// Chains to the two-argument constructor first, so title and body are checked before the
        /// dictionary; no overload sets both Arguments and ProtocolUri.
        /// </summary>
        public ToastNotificationBody(string title, string body, Dictionary<string, string> arguments)
            : this(title, body)
        {
            Microsoft.Requires.NotNull(arguments, nameof(arguments));
            Arguments = arguments;
        }

        public ToastNotificationBody(string title, string body, Uri protocolUri)
            : this(title, body)
        {
            Microsoft.Requires.NotNull(protocolUri, nameof(protocolUri));
            ProtocolUri = protocolUri;
        }

        public string Title { get; private set; }
        public string Body { get; private set; }
        public Dictionary<string, string> Arguments { get; private set; }
        public Uri ProtocolUri { get; private set; }
    }
}
