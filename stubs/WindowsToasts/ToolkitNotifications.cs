// Stand-in for Microsoft.Toolkit.Uwp.Notifications on .NET Framework (its .NET Framework build needs
// Microsoft.Windows.SDK.Contracts, not served): the toast content builder writes the toast XML of the Windows
// notification schema (toast, visual/binding/text, progress, actions/action), and the manager shows toasts through
// the Windows.UI.Notifications stand-in of this process.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using Windows.UI.Notifications;

namespace Microsoft.Toolkit.Uwp.Notifications
{
    public enum AdaptiveTextStyle
    {
        Default,
        Caption,
        Body,
        Base,
        Subtitle,
        Title,
        Subheader,
        Header
    }

    /// <summary>
    /// A text bound to a value of the toast's NotificationData.
    /// </summary>
    public sealed class BindableString
    {
        public BindableString(string bindingName)
        {
            BindingName = bindingName;
        }

        public string BindingName { get; }

        public override string ToString() => "{" + BindingName + "}";
    }

    public sealed class BindableProgressBarValue
    {
        public BindableProgressBarValue(string bindingName)
        {
            BindingName = bindingName;
        }

        public string BindingName { get; }

        public override string ToString() => "{" + BindingName + "}";
    }

    public sealed class AdaptiveProgressBar
    {
        public BindableProgressBarValue Value { get; set; }

        public BindableString Status { get; set; }

        public BindableString ValueStringOverride { get; set; }

        internal XElement ToXml()
        {
            var element = new XElement("progress", new XAttribute("value", Value?.ToString() ?? "0"), new XAttribute("status", Status?.ToString() ?? string.Empty));
            if (ValueStringOverride != null)
            {
                element.Add(new XAttribute("valueStringOverride", ValueStringOverride.ToString()));
            }

            return element;
        }
    }

    /// <summary>
    /// Arguments in the form "key=value;key;..." (';' and '=' escaped as %3B and %3D).
    /// </summary>
    public sealed class ToastArguments : IEnumerable<KeyValuePair<string, string>>
    {
        private readonly List<KeyValuePair<string, string>> arguments = new List<KeyValuePair<string, string>>();

        public string this[string key] => arguments.FirstOrDefault(a => a.Key == key).Value;

        public static ToastArguments Parse(string toastArgumentsStr)
        {
            var result = new ToastArguments();
            foreach (var part in (toastArgumentsStr ?? string.Empty).Split(new[] { ';' }, StringSplitOptions.RemoveEmptyEntries))
            {
                int equals = part.IndexOf('=');
                result.Add(Decode(equals < 0 ? part : part.Substring(0, equals)), equals < 0 ? null : Decode(part.Substring(equals + 1)));
            }

            return result;
        }

        public ToastArguments Add(string key, string value)
        {
            arguments.RemoveAll(a => a.Key == key);
            arguments.Add(new KeyValuePair<string, string>(key, value));
            return this;
        }

        public override string ToString()
        {
            return string.Join(";", arguments.Select(a => a.Value == null ? Encode(a.Key) : Encode(a.Key) + "=" + Encode(a.Value)));
        }

        public IEnumerator<KeyValuePair<string, string>> GetEnumerator() => arguments.GetEnumerator();

        IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();

        private static string Encode(string s) => s.Replace("%", "%25").Replace(";", "%3B").Replace("=", "%3D");

        private static string Decode(string s) => s.Replace("%3D", "=").Replace("%3B", ";").Replace("%25", "%");
    }

    public sealed class ToastButton
    {
        private readonly ToastArguments arguments = new ToastArguments();
        private string content = string.Empty;
        private Uri protocol;

        public ToastButton SetContent(string content)
        {
            this.content = content ?? string.Empty;
            return this;
        }

        public ToastButton AddArgument(string key)
        {
            arguments.Add(key, null);
            return this;
        }

        public ToastButton AddArgument(string key, string value)
        {
            arguments.Add(key, value);
            return this;
        }

        public ToastButton SetProtocolActivation(Uri protocol)
        {
            this.protocol = protocol;
            return this;
        }

        internal XElement ToXml()
        {
            return protocol != null
                ? new XElement("action", new XAttribute("content", content), new XAttribute("activationType", "protocol"), new XAttribute("arguments", protocol.ToString()))
                : new XElement("action", new XAttribute("content", content), new XAttribute("arguments", arguments.ToString()));
        }
    }

    public sealed class ToastContentBuilder
    {
        private readonly List<XElement> visualChildren = new List<XElement>();
        private readonly List<ToastButton> buttons = new List<ToastButton>();
        private readonly ToastArguments arguments = new ToastArguments();
        private Uri protocol;

        public ToastContentBuilder AddText(string text, AdaptiveTextStyle? hintStyle = null)
        {
            var element = new XElement("text", text ?? string.Empty);
            if (hintStyle.HasValue)
            {
                element.Add(new XAttribute("hint-style", hintStyle.Value.ToString().ToLowerInvariant()));
            }

            visualChildren.Add(element);
            return this;
        }

        public ToastContentBuilder AddArgument(string key, string value)
        {
            arguments.Add(key, value);
            return this;
        }

        public ToastContentBuilder SetProtocolActivation(Uri protocol)
        {
            this.protocol = protocol;
            return this;
        }

        public ToastContentBuilder AddButton(ToastButton button)
        {
            buttons.Add(button ?? throw new ArgumentNullException(nameof(button)));
            return this;
        }

        public ToastContentBuilder AddVisualChild(AdaptiveProgressBar progressBar)
        {
            visualChildren.Add((progressBar ?? throw new ArgumentNullException(nameof(progressBar))).ToXml());
            return this;
        }

        public Windows.Data.Xml.Dom.XmlDocument GetXml()
        {
            var toast = new XElement("toast", new XElement("visual", new XElement("binding", new XAttribute("template", "ToastGeneric"), visualChildren)));
            if (protocol != null)
            {
                toast.Add(new XAttribute("activationType", "protocol"), new XAttribute("launch", protocol.ToString()));
            }
            else if (arguments.Any())
            {
                toast.Add(new XAttribute("launch", arguments.ToString()));
            }

            if (buttons.Count != 0)
            {
                toast.Add(new XElement("actions", buttons.Select(b => b.ToXml())));
            }

            var document = new Windows.Data.Xml.Dom.XmlDocument();
            document.LoadXml(toast.ToString(SaveOptions.DisableFormatting));
            return document;
        }
    }

    /// <summary>
    /// A toast or one of its buttons was clicked: its arguments and the user's input.
    /// </summary>
    public sealed class ToastNotificationActivatedEventArgsCompat
    {
        public ToastNotificationActivatedEventArgsCompat(string argument, IEnumerable<KeyValuePair<string, object>> userInput)
        {
            Argument = argument ?? string.Empty;
            UserInput = userInput?.ToList() ?? new List<KeyValuePair<string, object>>();
        }

        public string Argument { get; }

        public IReadOnlyList<KeyValuePair<string, object>> UserInput { get; }
    }

    public delegate void OnActivated(ToastNotificationActivatedEventArgsCompat e);

    public static class ToastNotificationManagerCompat
    {
        /// <summary>
        /// The one history of the process. Uninstall only clears it, raising Dismissed with
        /// ApplicationHidden on each toast. The real Uninstall also removes the application's
        /// notification registration.
        /// </summary>
        private static readonly ToastNotificationHistoryCompat history = new ToastNotificationHistoryCompat();

        public static event OnActivated OnActivated;

        public static ToastNotificationHistoryCompat History => history;

        /// <summary>
        /// Every call returns the same notifier, bound to the in-process history. Toasts shown
        /// through it are only stored there and never reach the Windows notification center.
        /// </summary>
        public static ToastNotifier CreateToastNotifier() => history.Notifier;

        /// <summary>
        /// Removes every toast of the application.
        /// </summary>
        public static void Uninstall() => history.Clear();

        /// <summary>
        /// Activates a shown toast as the notification center does when the user clicks it (or one of its buttons,
        /// whose arguments are given).
        /// </summary>
        public static void Activate(string argument, IEnumerable<KeyValuePair<string, object>> userInput = null)
        {
            // OnActivated is raised only from here, synchronously on the caller's thread. The real
            // manager raises it itself, on a background thread, when the user clicks a toast, and
            // it has no Activate method.
            OnActivated?.Invoke(new ToastNotificationActivatedEventArgsCompat(argument, userInput));
        }
    }

    public sealed class ToastNotificationHistoryCompat
    {
        private readonly ToastNotificationHistory history = new ToastNotificationHistory();

        internal ToastNotificationHistoryCompat()
        {
            Notifier = new ToastNotifier(history);
        }

        internal ToastNotifier Notifier { get; }

        public IReadOnlyList<ToastNotification> GetHistory() => history.GetHistory();

        public void Remove(string tag, string group) => history.Remove(tag, group);

        public void RemoveGroup(string group) => history.RemoveGroup(group);

        public void Clear() => history.Clear();
    }
}
