/*
 * Describes one toast button: its caption plus either a button name with optional extra arguments,
 * or a protocol URI. The factory's SetupButtons adds the arguments to the button. It then uses the
 * protocol URI when one is set, and otherwise adds the button name as a key-only argument.
 */
using System;
using System.Collections.Generic;

namespace DaldeLix.UX.WPF.Notification
{
    public class ToastNotificationButton
    {
        public ToastNotificationButton(string text, string buttonName)
        {
            Microsoft.Requires.NotNullOrWhiteSpace(text, nameof(text));
            Microsoft.Requires.NotNullOrWhiteSpace(buttonName, nameof(buttonName));
            Text = text;
            ButtonName = buttonName;
        }

        public ToastNotificationButton(string text, string buttonName, Dictionary<string, string> arguments)
            : this(text, buttonName)
        {
            Microsoft.Requires.NotNull(arguments, nameof(arguments));
            Arguments = arguments;
        }

        /// <summary>
        /// Does not chain to the other constructors, so ButtonName and Arguments both stay null for
        /// a protocol button.
        /// </summary>
        public ToastNotificationButton(string text, Uri protocolUri)
        {
            Microsoft.Requires.NotNullOrWhiteSpace(text, nameof(text));
            Microsoft.Requires.NotNull(protocolUri, nameof(protocolUri));
            Text = text;
            ProtocolUri = protocolUri;
        }

        public string Text { get; private set; }
        public string ButtonName { get; private set; }
        public Dictionary<string, string> Arguments { get; private set; }
        public Uri ProtocolUri { get; private set; }
    }
}
