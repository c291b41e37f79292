using RENBETIX.Extensions.ClientCore.Abstracts;
using System;

namespace LORVENIA.Interfaces.BusinessLayer.Interfaces.Models
{
    /// <summary>Model class für the system the reboot database table</summary>
    public class RebootModel : StandardModel
    {
        /// <summary>Name</summary>
        public string Name { get; set; }

        /// <summary>IsEnabledAutoReboot</summary>
        public bool IsEnabledAutoReboot { get; set; }

        /// <summary>DayOfWeekSetting</summary>
        public DayOfWeek? DayOfWeekSetting { get; set; }

        /// <summary>HoursMinutes</summary>
        public DateTimeOffset? HoursMinutes { get; set; }
    }
}
