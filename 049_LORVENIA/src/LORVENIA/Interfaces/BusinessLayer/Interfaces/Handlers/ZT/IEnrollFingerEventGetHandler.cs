/*
 * Declares reads of EnrollFingerEventModel: one by id, a limited array of not-deleted events,
 * filtered arrays over all events or one person token, a count of not-deleted events, and two
 * timestamps.
 */
using LORVENIA.Interfaces.BusinessLayer.Interfaces.Models;
using System;

namespace LORVENIA.Interfaces.BusinessLayer.Interfaces.Handlers.ZT
{
    public interface IEnrollFingerEventGetHandler
    {
        EnrollFingerEventModel Get(Guid eventId);

        EnrollFingerEventModel[] GetNotDeleted(int limit);

        /// <summary>
        /// von and bis are nullable DateTimeOffset bounds, withDeleted decides whether deleted
        /// events are included, and orderByDescending sets the sort direction.
        /// </summary>
        EnrollFingerEventModel[] GetAll(int limit, bool withDeleted, DateTimeOffset? von, DateTimeOffset? bis, bool orderByDescending);

        EnrollFingerEventModel[] GetAllForPersonToken(string personToken, int limit, bool withDeleted, DateTimeOffset? von, DateTimeOffset? bis, bool orderByDescending);

        int GetNotDeletedCount();

        /// <summary>
        /// Both timestamp getters return nullable DateTimeOffset, so callers must handle null.
        /// </summary>
        DateTimeOffset? GetLastDeletedtime();

        DateTimeOffset? GetLastSavedEventtime();
    }
}
