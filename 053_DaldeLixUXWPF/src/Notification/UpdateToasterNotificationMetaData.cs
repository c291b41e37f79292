/*
 * Holds the new bound values for a toast already shown, addressed by its toast Guid and strategy
 * id, which UpdateNotificationFromMetaData turns into tag and group strings. Nothing is validated
 * here: null values and empty Guids are stored as given.
 */
using System;
using System.Collections.Generic;
using DaldeLix.UX.WPF.Notification.Interfaces;

namespace DaldeLix.UX.WPF.Notification
{
    public sealed class UpdateToasterNotificationMetaData : IUpdateToasterNotificationMetaData
    {
        public UpdateToasterNotificationMetaData(Dictionary<string, string> updateValues, Guid toastGuid, Guid strategyId)
        {
            UpdateValues = updateValues;
            ToastGuid = toastGuid;
            StrategyId = strategyId;
        }

        public Dictionary<string, string> UpdateValues { get; }
        public Guid ToastGuid { get; }
        public Guid StrategyId { get; }
    }
}
