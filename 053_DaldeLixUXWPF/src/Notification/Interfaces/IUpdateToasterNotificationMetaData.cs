/*
 * Names a toast and its strategy by identifier and supplies string values keyed by string to
 * update it with.
 */
using System;
using System.Collections.Generic;

namespace DaldeLix.UX.WPF.Notification.Interfaces
{
    public interface IUpdateToasterNotificationMetaData
    {
        Dictionary<string, string> UpdateValues { get; }
        Guid ToastGuid { get; }
        Guid StrategyId { get; }
    }
}
