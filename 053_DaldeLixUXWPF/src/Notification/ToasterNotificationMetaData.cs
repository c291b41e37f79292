/*
 * Carries what ToasterNotificationCompat needs to show a new toast: both Guids, the XML payload,
 * optional bound values, a remove-on-exit flag and an expiration time. The constructor rejects
 * empty Guids and blank XML. Bound values may be null, in which case no notification data is
 * attached.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using DaldeLix.UX.WPF.Notification.Interfaces;

namespace DaldeLix.UX.WPF.Notification
{
    public sealed class ToasterNotificationMetaData : IToasterNotificationMetaData
    {
        public ToasterNotificationMetaData(
            Guid toastGuid,
            Guid strategyId,
            string xmlPayload,
            Dictionary<string, string> bindedValues = null,
            bool removeToastOnAppExit = false)
        {
            Microsoft.Requires.NotEmpty(toastGuid, nameof(toastGuid));
            Microsoft.Requires.NotEmpty(strategyId, nameof(strategyId));
            Microsoft.Requires.NotNullOrWhiteSpace(xmlPayload, nameof(xmlPayload));
            StrategyId = strategyId;
            ToastGuid = toastGuid;
            XmlPayload = xmlPayload;
            BindedValues = bindedValues;
            RemoveToastOnAppExit = removeToastOnAppExit;
        }

        public Guid StrategyId { get; }
        public string XmlPayload { get; }
        public Guid ToastGuid { get; }
        /// <summary>
        /// The only settable property, so the factory can assign it in an object initializer after
        /// construction.
        /// </summary>
        public DateTimeOffset? ToastExpirationTime { get; set; }
        public bool RemoveToastOnAppExit { get; }
        public Dictionary<string, string> BindedValues { get; }
    }
}
