using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
namespace LORVENIA.Base.Service.DBContext.Configuration.DBModels
{
    /// <summary>
    /// Each row is one named reboot setting; DayOfWeekSetting and HoursMinutes are null for rows
    /// that do not use them.
    /// </summary>
    [Table("TAB_REBOOTEINSTELLUNGEN")]
    public class DBRebootEinstellungenModel : DBDefaultModel
    {
        /// <summary>
        /// Name Einstellung RebootType.
        /// Name Einstellung RebootDayOfWeek.
        /// Name Einstellung RebootTime.
        /// </summary>
        [Required]
        public string Name { get; set; }
        /// <summary>
        /// Einstellung RebootType.
        /// Einstellung DayOfWeek.
        /// Einstellung RebootTime.
        /// </summary>
        [Required]
        public bool IsEnabled { get; set; }
        /// <summary>
        /// Setzt der DayOfWeek der typ von DayOfWeek ist.
        /// </summary>
        public DayOfWeek? DayOfWeekSetting { get; set; }
        /// <summary>
        /// Setzt die HoursMinutes nur aus Stunden und Minuten besteht.
        /// </summary>
        public DateTimeOffset? HoursMinutes { get; set; }
    }
}
