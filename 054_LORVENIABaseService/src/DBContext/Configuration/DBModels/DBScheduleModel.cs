namespace LORVENIA.Base.Service.DBContext.Configuration.DBModels
{
    /// <summary>
    /// Tabellendatenbankmodel des Zeitplans.
    /// </summary>
    public class DBScheduleModel : DBDefaultModel
    {
        /// <summary>
        ///     Name
        /// </summary>
        public string Name { get; set; }

        /// <summary>
        ///     Typ
        /// </summary>
        public int Type { get; set; }

        /// <summary>
        ///     Zeit in TimeSpan Ticks
        /// </summary>
        public long? IntervalInTicks { get; set; }

        /// <summary>
        ///     Zeit in DateTime Ticks
        /// </summary>
        public long? StartTimeInTicks { get; set; }

        /// <summary>
        ///     Tage im Monat in JSON
        /// </summary>
        public string Days { get; set; }

        /// <summary>
        /// Ist ein Systemschedule abhängig von Schalterausfall, Firmwareupdate, WWS
        /// </summary>
        public bool IsSystemSchedule { get; set; }
    }
}
