using RENBETIX.Extensions.ClientCore.Abstracts;
using System;
using System.Collections.Generic;

namespace LORVENIA.Interfaces.BusinessLayer.Interfaces.Models
{
    /// <summary>Modelclasse für einen DataCollectionFramework Schedule-Eintrag</summary>
    public class ScheduleModel : StandardModel
    {
        /// <summary>Gets or sets für den Namen vom Schedule</summary>
        public string Name { get; set; }

        /// <summary>Gets or sets für den ScheduleTyp</summary>
        public LORVENIA.Interfaces.BusinessLayer.Interfaces.Enums.EnumScheduleType Type { get; set; }

        /// <summary>Gets or sets für den IntervalInTicks</summary>
        public long? IntervalInTicks { get; set; }

        /// <summary>Gets or sets für den StartTimeInTicks</summary>
        public long? StartTimeInTicks { get; set; }

        /// <summary>Gets or sets für die Tage</summary>
        public List<DayOfWeek> Days { get; set; }

        /// <summary>Gets or sets ob es sich um einen Systemplan</summary>
        public bool IsSystemSchedule { get; set; }

        /// <summary>Gets or sets ob die Einstellung aktiv ist</summary>
        public bool IsEnabledEinstellung { get; set; }

        /// <summary>Gets or sets den Namen der zu übertragenden Einstellungen</summary>
        public string EinstellungName { get; set; }

        /// <summary>  Check if sync is enabled </summary>
        public bool? IsEnabledSyncManagement { get; set; }
    }
}
