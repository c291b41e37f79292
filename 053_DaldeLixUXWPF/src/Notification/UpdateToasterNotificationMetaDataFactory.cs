/*
 * Builds the update metadata that moves a toast's progress bar. The progress goes into a string
 * dictionary under one key and optional display text under another, and both ids are passed along
 * with it.
 */
using System;
using System.Collections.Generic;
using System.Globalization;

using Microsoft;

namespace DaldeLix.UX.WPF.Notification;

public static class UpdateToasterNotificationMetaDataFactory
{
    private const string ProgressValueKey = "progressValue";

    private const string ProgressValueOverrideKey = "progressValueString";

    public static UpdateToasterNotificationMetaData CreateForUpdateProgressBar(double progress, Guid toastGuid, Guid strategyId, string? valueStringOverride = null)
    {
        // Only negative values are rejected; there is no upper bound, so 1.5 passes through.
        if (progress < 0)
        {
            throw new ArgumentOutOfRangeException(nameof(progress));
        }

        Requires.NotEmpty(toastGuid, nameof(toastGuid));
        Requires.NotEmpty(strategyId, nameof(strategyId));

        // The progress is stored as text. It is formatted with the invariant culture, so 0.5 always
        // comes out as "0.5" whatever the locale.
        var inputData = new Dictionary<string, string> { { ProgressValueKey, progress.ToString(CultureInfo.InvariantCulture) } };

        // A null or blank override adds no entry, leaving only the progress value.
        if (!string.IsNullOrWhiteSpace(valueStringOverride))
        {
            inputData[ProgressValueOverrideKey] = valueStringOverride;
        }

        return new UpdateToasterNotificationMetaData(inputData, toastGuid, strategyId);
    }
}
