using LORVENIA.Interfaces.BusinessLayer.Interfaces.Enums;
using LORVENIA.Interfaces.BusinessLayer.Interfaces.Exceptions;
using LORVENIA.Interfaces.BusinessLayer.Interfaces.Models;
using LORVENIA.Interfaces.HardwareLayer.Interfaces.Enums;
using LORVENIA.Interfaces.HardwareLayer.Interfaces.Models;
using System;

namespace LORVENIA.Interfaces.BusinessLayer.Interfaces
{
    /// <summary>
    /// Provides event counts, timestamps and deletion.
    /// </summary>
    public interface IEventService
    {
        /// <summary>
        /// Liefert die Anzahl der nicht gelöschten Ereignisse
        /// </summary>
        int GetNotDeletedCount();

        /// <summary>
        /// Zeitstempel, wann zuletzt gelöscht wurde
        /// </summary>
        DateTimeOffset? GetLastDeletedtime();

        /// <summary>
        /// Zeitstempel, wann zuletzt ein Ereignis gespeichert wurde
        /// </summary>
        DateTimeOffset? GetLastSavedEventtime();

        /// <summary>
        /// Both arguments are optional. countKeepLatestEvents keeps the newest events.
        /// </summary>
        void DeleteAll(int? countKeepLatestEvents = null, LORVENIA.Interfaces.BusinessLayer.Interfaces.Enums.EnumDeviceIdentityBaseType? deviceIdentityBaseType = null);

        /// <summary>
        /// Endgültig löschen der als zum Löschen markierten Ereignissen
        /// </summary>
        void DeleteAllDeleted(int limit, int olderThanDays);
    }
}
