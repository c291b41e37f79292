// Stand-in for the Windows Runtime types of toast notifications (Windows.UI.Notifications, Windows.Data.Xml.Dom,
// Windows.Foundation), which .NET Framework gets from Microsoft.Windows.SDK.Contracts (not served). The XML document
// works on System.Xml; toasts are kept in this process's notification history, as no Windows notification center
// is here to show them. Windows.System.Launcher opens URIs through the shell.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace Windows.Foundation
{
    public delegate void TypedEventHandler<TSender, TResult>(TSender sender, TResult args);
}

namespace Windows.Foundation.Metadata
{
    public enum DeprecationType
    {
        Deprecate,
        Remove
    }

    [AttributeUsage(AttributeTargets.All, AllowMultiple = true)]
    public sealed class DeprecatedAttribute : Attribute
    {
        public DeprecatedAttribute(string message, DeprecationType type, uint version)
        {
            Message = message;
            Type = type;
            Version = version;
        }

        public string Message { get; }

        public DeprecationType Type { get; }

        public uint Version { get; }
    }
}

namespace Windows.Data.Xml.Dom
{
    public sealed class XmlLoadSettings
    {
        public bool ResolveExternals { get; set; }

        public bool ProhibitDtd { get; set; }
    }

    public interface IXmlNode
    {
        XmlNamedNodeMap Attributes { get; }

        object NodeValue { get; set; }

        string InnerText { get; set; }
    }

    public class XmlNode : IXmlNode
    {
        internal XmlNode(global::System.Xml.XmlNode node)
        {
            Node = node;
        }

        internal global::System.Xml.XmlNode Node { get; }

        public XmlNamedNodeMap Attributes => Node.Attributes == null ? null : new XmlNamedNodeMap(Node.Attributes);

        public object NodeValue
        {
            get => Node.Value;
            set => Node.Value = value?.ToString();
        }

        public string InnerText
        {
            get => Node.InnerText;
            set => Node.InnerText = value;
        }
    }

    public sealed class XmlAttribute : XmlNode
    {
        internal XmlAttribute(global::System.Xml.XmlAttribute attribute) : base(attribute)
        {
        }
    }

    public sealed class XmlNamedNodeMap
    {
        private readonly global::System.Xml.XmlAttributeCollection attributes;

        internal XmlNamedNodeMap(global::System.Xml.XmlAttributeCollection attributes)
        {
            this.attributes = attributes;
        }

        public IXmlNode GetNamedItem(string name)
        {
            var attribute = attributes[name];
            return attribute == null ? null : new XmlAttribute(attribute);
        }

        public IXmlNode SetNamedItem(IXmlNode node)
        {
            var attribute = (global::System.Xml.XmlAttribute)((XmlNode)node).Node;
            return new XmlAttribute((global::System.Xml.XmlAttribute)attributes.SetNamedItem(attribute));
        }
    }

    public sealed class XmlNodeList : IReadOnlyList<IXmlNode>
    {
        private readonly List<IXmlNode> nodes;

        internal XmlNodeList(IEnumerable<IXmlNode> nodes)
        {
            this.nodes = nodes.ToList();
        }

        public int Count => nodes.Count;

        public IXmlNode this[int index] => nodes[index];

        public IEnumerator<IXmlNode> GetEnumerator() => nodes.GetEnumerator();

        IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();
    }

    public sealed class XmlDocument
    {
        private readonly global::System.Xml.XmlDocument document = new global::System.Xml.XmlDocument { XmlResolver = null };

        public void LoadXml(string xml)
        {
            LoadXml(xml, new XmlLoadSettings { ProhibitDtd = true });
        }

        public void LoadXml(string xml, XmlLoadSettings settings)
        {
            var readerSettings = new global::System.Xml.XmlReaderSettings
            {
                DtdProcessing = settings?.ProhibitDtd == false ? global::System.Xml.DtdProcessing.Ignore : global::System.Xml.DtdProcessing.Prohibit,
                XmlResolver = settings?.ResolveExternals == true ? new global::System.Xml.XmlUrlResolver() : null
            };
            using (var reader = global::System.Xml.XmlReader.Create(new global::System.IO.StringReader(xml), readerSettings))
            {
                document.Load(reader);
            }
        }

        public string GetXml() => document.OuterXml;

        public XmlNodeList GetElementsByTagName(string tagName)
        {
            return new XmlNodeList(document.GetElementsByTagName(tagName).Cast<global::System.Xml.XmlNode>().Select(n => (IXmlNode)new XmlNode(n)));
        }

        public XmlAttribute CreateAttribute(string name) => new XmlAttribute(document.CreateAttribute(name));
    }
}

namespace Windows.UI.Notifications
{
    using Windows.Data.Xml.Dom;
    using Windows.Foundation;

    public enum NotificationSetting
    {
        Enabled,
        DisabledForApplication,
        DisabledForUser,
        DisabledByGroupPolicy,
        DisabledByManifest
    }

    public enum NotificationUpdateResult
    {
        Succeeded,
        Failed,
        NotificationNotFound
    }

    public enum ToastDismissalReason
    {
        UserCanceled,
        ApplicationHidden,
        TimedOut
    }

    /// <summary>
    /// The values of a toast's bound fields (for example a progress bar), with the sequence number of the update.
    /// </summary>
    public sealed class NotificationData
    {
        public NotificationData(IEnumerable<KeyValuePair<string, string>> initialValues)
            : this(initialValues, 0u)
        {
        }

        public NotificationData(IEnumerable<KeyValuePair<string, string>> initialValues, uint sequenceNumber)
        {
            Values = initialValues?.ToDictionary(v => v.Key, v => v.Value) ?? new Dictionary<string, string>();
            SequenceNumber = sequenceNumber;
        }

        public IDictionary<string, string> Values { get; }

        public uint SequenceNumber { get; set; }
    }

    public sealed class ToastDismissedEventArgs
    {
        public ToastDismissalReason Reason { get; internal set; }
    }

    public sealed class ToastFailedEventArgs
    {
        public Exception ErrorCode { get; internal set; }
    }

    public sealed class ToastNotification
    {
        public ToastNotification(XmlDocument content)
        {
            Content = content ?? throw new ArgumentNullException(nameof(content));
        }

        public event TypedEventHandler<ToastNotification, ToastDismissedEventArgs> Dismissed;

        public event TypedEventHandler<ToastNotification, ToastFailedEventArgs> Failed;

        public XmlDocument Content { get; }

        public string Tag { get; set; } = string.Empty;

        public string Group { get; set; } = string.Empty;

        public DateTimeOffset? ExpirationTime { get; set; }

        public NotificationData Data { get; set; }

        internal void OnDismissed(ToastDismissalReason reason) => Dismissed?.Invoke(this, new ToastDismissedEventArgs { Reason = reason });

        internal void OnFailed(Exception error) => Failed?.Invoke(this, new ToastFailedEventArgs { ErrorCode = error });
    }

    /// <summary>
    /// Shows toasts of this application: they are kept in the history until removed or expired.
    /// </summary>
    public sealed class ToastNotifier
    {
        private readonly ToastNotificationHistory history;

        internal ToastNotifier(ToastNotificationHistory history)
        {
            this.history = history;
        }

        /// <summary>
        /// This stub always returns Enabled. The Windows notifier reports whether the user, the
        /// application settings or group policy have turned its toasts off, so a disabled state
        /// never appears here.
        /// </summary>
        public NotificationSetting Setting => NotificationSetting.Enabled;

        public void Show(ToastNotification notification)
        {
            if (notification == null)
            {
                throw new ArgumentNullException(nameof(notification));
            }

            history.Add(notification);
        }

        public NotificationUpdateResult Update(NotificationData data, string tag, string group)
        {
            var toast = history.Find(tag, group);
            if (toast == null)
            {
                return NotificationUpdateResult.NotificationNotFound;
            }

            if (toast.Data != null && data.SequenceNumber != 0 && data.SequenceNumber <= toast.Data.SequenceNumber)
            {
                return NotificationUpdateResult.Failed;
            }

            var values = toast.Data?.Values ?? new Dictionary<string, string>();
            foreach (var value in data.Values)
            {
                values[value.Key] = value.Value;
            }

            toast.Data = new NotificationData(values, data.SequenceNumber);
            return NotificationUpdateResult.Succeeded;
        }
    }

    /// <summary>
    /// The toasts of this application that are shown (expired ones are dropped when the history is read).
    /// </summary>
    public sealed class ToastNotificationHistory
    {
        private readonly List<ToastNotification> toasts = new List<ToastNotification>();

        public IReadOnlyList<ToastNotification> GetHistory()
        {
            lock (toasts)
            {
                var now = DateTimeOffset.Now;
                // Expired toasts are removed only when the history is read. Each one raises
                // Dismissed with TimedOut while the list is still locked. Windows removes a toast
                // at its ExpirationTime whether or not anyone reads the history.
                foreach (var expired in toasts.Where(t => t.ExpirationTime <= now).ToList())
                {
                    toasts.Remove(expired);
                    expired.OnDismissed(ToastDismissalReason.TimedOut);
                }

                return toasts.ToList();
            }
        }

        public void Remove(string tag, string group) => RemoveWhere(t => t.Tag == tag && t.Group == group);

        public void RemoveGroup(string group) => RemoveWhere(t => t.Group == group);

        public void Clear() => RemoveWhere(t => true);

        internal void Add(ToastNotification toast)
        {
            lock (toasts)
            {
                // A toast with the tag and group of a shown one replaces it.
                toasts.RemoveAll(t => !string.IsNullOrEmpty(toast.Tag) && t.Tag == toast.Tag && t.Group == toast.Group);
                toasts.Add(toast);
            }
        }

        internal ToastNotification Find(string tag, string group)
        {
            lock (toasts)
            {
                return toasts.FirstOrDefault(t => t.Tag == tag && t.Group == group);
            }
        }

        private void RemoveWhere(Func<ToastNotification, bool> match)
        {
            List<ToastNotification> removed;
            lock (toasts)
            {
                removed = toasts.Where(match).ToList();
                toasts.RemoveAll(t => removed.Contains(t));
            }

            foreach (var toast in removed)
            {
                toast.OnDismissed(ToastDismissalReason.ApplicationHidden);
            }
        }
    }
}

namespace Windows.System
{
    using global::System.Diagnostics;
    using global::System.Threading.Tasks;

    /// <summary>
    /// Opens a URI with the app registered for its scheme (ms-settings:, http:, ...), as the Windows shell does.
    /// </summary>
    public static class Launcher
    {
        public static Task<bool> LaunchUriAsync(Uri uri)
        {
            if (uri == null)
            {
                throw new ArgumentNullException(nameof(uri));
            }

            return Task.Run(() =>
            {
                try
                {
                    using (Process.Start(new ProcessStartInfo(uri.OriginalString) { UseShellExecute = true }))
                    {
                        return true;
                    }
                }
                catch (Exception)
                {
                    return false;
                }
            });
        }
    }
}
