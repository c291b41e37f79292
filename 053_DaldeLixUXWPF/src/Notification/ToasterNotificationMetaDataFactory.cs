/*
 * Builds toast XML with the toolkit's ToastContentBuilder from body, button and progress bar
 * descriptions, and wraps the resulting XML string in a ToasterNotificationMetaData. Each public
 * method validates its inputs and runs the needed Setup steps on one builder, in the order body,
 * buttons, progress bar. It throws InvalidOperationException if the builder yields no XML
 * document. The progress bar methods also store the initial values for the bindable progress
 * fields as the metadata's bound values, and later updates must use the same key names.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Globalization;
using DaldeLix.UX.WPF.Notification.Interfaces;
using Microsoft.Toolkit.Uwp.Notifications;

namespace DaldeLix.UX.WPF.Notification
{
    /// <summary>
    /// This class exists to simplify the creation of toast metadata objects
    /// </summary>
    public static class ToasterNotificationMetaDataFactory
    {
        /// <summary>
        /// Binding keys shared by the bindable progress bar fields and the data dictionary; updates
        /// must send values under these same names.
        /// </summary>
        private const string ProgressValueKey = "progressValue";
        private const string ProgressValueOverrideKey = "progressValueString";
        private const string ProgressStatusKey = "progressStatus";

        public static ToasterNotificationMetaData CreateForNewNotification(
            ToastNotificationBody toastBody,
            Guid toastGuid,
            Guid strategyId,
            DateTimeOffset? toastExpirationTime = null,
            bool removeToastOnAppExit = false)
        {
            Microsoft.Requires.NotNull(toastBody, nameof(toastBody));
            Microsoft.Requires.NotEmpty(toastGuid, nameof(toastGuid));
            Microsoft.Requires.NotEmpty(strategyId, nameof(strategyId));

            // The body step adds the header and body text lines, then any launch arguments or
            // protocol activation.
            var toastContentBuilder = new ToastContentBuilder();
            SetupBody(toastContentBuilder, toastBody);
            // GetXml returns a Windows XmlDocument; its own GetXml below turns it into the string
            // payload.
            var xml = toastContentBuilder.GetXml();
            if (xml == null)
            {
                throw new InvalidOperationException("xml document is null");
            }

            // No bound values are passed, so the displayed toast gets no notification data.
            return new ToasterNotificationMetaData(toastGuid, strategyId, xml.GetXml(), removeToastOnAppExit: removeToastOnAppExit)
            {
                ToastExpirationTime = toastExpirationTime
            };
        }

        public static ToasterNotificationMetaData CreateForNewNotificationWithButtons(
            ToastNotificationBody toastBody,
            IEnumerable<ToastNotificationButton> buttons,
            Guid toastGuid,
            Guid strategyId,
            DateTimeOffset? toastExpirationTime = null,
            bool removeToastOnAppExit = false)
        {
            Microsoft.Requires.NotNull(toastBody, nameof(toastBody));
            // Unlike the progress bar variant, this overload requires at least one button.
            Microsoft.Requires.NotNullOrEmpty(buttons, nameof(buttons));
            Microsoft.Requires.NotEmpty(toastGuid, nameof(toastGuid));
            Microsoft.Requires.NotEmpty(strategyId, nameof(strategyId));

            var toastContentBuilder = new ToastContentBuilder();
            SetupBody(toastContentBuilder, toastBody);
            SetupButtons(toastContentBuilder, buttons);
            var xml = toastContentBuilder.GetXml();
            if (xml == null)
            {
                throw new InvalidOperationException("xml document is null");
            }

            return new ToasterNotificationMetaData(toastGuid, strategyId, xml.GetXml(), removeToastOnAppExit: removeToastOnAppExit)
            {
                ToastExpirationTime = toastExpirationTime
            };
        }

        public static ToasterNotificationMetaData CreateForNewProgressBar(
            ToastNotificationBody toastBody,
            ToastNotificationProgressBar progressBar,
            Guid toastGuid,
            Guid strategyId,
            DateTimeOffset? toastExpirationTime = null,
            bool removeToastOnAppExit = false)
        {
            Microsoft.Requires.NotNull(toastBody, nameof(toastBody));
            Microsoft.Requires.NotNull(progressBar, nameof(progressBar));
            Microsoft.Requires.NotEmpty(toastGuid, nameof(toastGuid));
            Microsoft.Requires.NotEmpty(strategyId, nameof(strategyId));

            var toastContentBuilder = new ToastContentBuilder();
            SetupBody(toastContentBuilder, toastBody);
            // The out dictionary holds the initial progress, status and optional value text, and
            // becomes the metadata's bound values.
            SetupProgressBar(toastContentBuilder, progressBar, out var data);
            var xml = toastContentBuilder.GetXml();
            if (xml == null)
            {
                throw new InvalidOperationException("xml document is null");
            }

            return new ToasterNotificationMetaData(toastGuid, strategyId, xml.GetXml(), data, removeToastOnAppExit)
            {
                ToastExpirationTime = toastExpirationTime
            };
        }

        public static ToasterNotificationMetaData CreateForNewProgressBarWithButtons(
            ToastNotificationBody toastBody,
            IEnumerable<ToastNotificationButton> buttons,
            ToastNotificationProgressBar progressBar,
            Guid toastGuid,
            Guid strategyId,
            DateTimeOffset? toastExpirationTime = null,
            bool removeToastOnAppExit = false)
        {
            Microsoft.Requires.NotNull(toastBody, nameof(toastBody));
            // Only null is rejected here, so an empty button list yields a progress toast with no
            // buttons.
            Microsoft.Requires.NotNull(buttons, nameof(buttons));
            Microsoft.Requires.NotNull(progressBar, nameof(progressBar));
            Microsoft.Requires.NotEmpty(toastGuid, nameof(toastGuid));
            Microsoft.Requires.NotEmpty(strategyId, nameof(strategyId));

            var toastContentBuilder = new ToastContentBuilder();
            SetupBody(toastContentBuilder, toastBody);
            SetupButtons(toastContentBuilder, buttons);
            // Buttons are added before the progress bar visual; both go into the same builder.
            SetupProgressBar(toastContentBuilder, progressBar, out var data);
            var xml = toastContentBuilder.GetXml();
            if (xml == null)
            {
                throw new InvalidOperationException("xml document is null");
            }

            return new ToasterNotificationMetaData(toastGuid, strategyId, xml.GetXml(), data, removeToastOnAppExit)
            {
                ToastExpirationTime = toastExpirationTime
            };
        }

        private static void SetupBody(ToastContentBuilder toastContentBuilder, ToastNotificationBody toastBody)
        {
            Microsoft.Requires.NotNull(toastContentBuilder, nameof(toastContentBuilder));
            // A null body adds nothing; the public methods already reject null, so this guard
            // matters only for direct calls.
            if (toastBody == null)
            {
                return;
            }

            // The title uses the header style and the body the body style, giving two text lines
            // in that order.
            toastContentBuilder
                .AddText(toastBody.Title, AdaptiveTextStyle.Header)
                .AddText(toastBody.Body, AdaptiveTextStyle.Body);
            if (toastBody.Arguments != null)
            {
                foreach (var arg in toastBody.Arguments)
                {
                    // Each pair becomes a launch argument, which UpdateLaunch later extends with
                    // the strategy and toast ids.
                    toastContentBuilder.AddArgument(arg.Key, arg.Value);
                }
            }

            if (toastBody.ProtocolUri != null)
            {
                // Protocol activation marks the toast as protocol-activated, so UpdateLaunch
                // leaves its launch value alone.
                toastContentBuilder.SetProtocolActivation(toastBody.ProtocolUri);
            }
        }

        private static void SetupButtons(ToastContentBuilder toastContentBuilder, IEnumerable<ToastNotificationButton> buttons)
        {
            Microsoft.Requires.NotNull(toastContentBuilder, nameof(toastContentBuilder));
            if (buttons == null)
            {
                return;
            }

            foreach (var button in buttons)
            {
                // Each button's caption comes from Text, and buttons are added in enumeration
                // order.
                var toastButton = new ToastButton().SetContent(button.Text);
                if (button.Arguments != null)
                {
                    foreach (var arg in button.Arguments)
                    {
                        toastButton.AddArgument(arg.Key, arg.Value);
                    }
                }

                if (button.ProtocolUri != null)
                {
                    // A protocol button gets no name argument, and UpdateActions skips it later.
                    toastButton.SetProtocolActivation(button.ProtocolUri);
                }
                else if (!string.IsNullOrWhiteSpace(button.ButtonName))
                {
                    // The button name is added as a key with no value, so the parsed arguments
                    // show which button was pressed.
                    toastButton.AddArgument(button.ButtonName);
                }

                toastContentBuilder.AddButton(toastButton);
            }
        }

        private static void SetupProgressBar(ToastContentBuilder toastContentBuilder, ToastNotificationProgressBar progressBar, out Dictionary<string, string> data)
        {
            Microsoft.Requires.NotNull(toastContentBuilder, nameof(toastContentBuilder));
            if (progressBar == null)
            {
                // Null means no progress bar and no bound values.
                data = null;
                return;
            }

            data = new Dictionary<string, string>();
            // The bar's value and status are bindings rather than literal text, so notification
            // data updates can change them later.
            var progressBarToSet = new AdaptiveProgressBar()
            {
                Value = new BindableProgressBarValue(ProgressValueKey),
                Status = new BindableString(ProgressStatusKey)
            };
            // The progress value is stored as a string through the invariant culture's double
            // formatting.
            data.Add(ProgressValueKey, progressBar.Progress.ToString(CultureInfo.InvariantCulture));
            // The status is stored as given; with progress 0.75 the dictionary now holds
            // progressValue "0.75" and progressStatus with that text.
            data.Add(ProgressStatusKey, progressBar.Status);
            if (!string.IsNullOrWhiteSpace(progressBar.ValueStringOverride))
            {
                // The value text binding is added only when an override was given, so without one
                // the dictionary has just two keys.
                progressBarToSet.ValueStringOverride = new BindableString(ProgressValueOverrideKey);
                data.Add(ProgressValueOverrideKey, progressBar.ValueStringOverride);
            }

            // The bar is added as a visual child after the text lines from SetupBody.
            toastContentBuilder.AddVisualChild(progressBarToSet);
        }
    }
}
