/*
 * Declares reads of TC events: one by id, a limited array of not-deleted events, filtered arrays
 * over all events or one person token, a count, and two timestamps.
 */
using LORVENIA.Interfaces.BusinessLayer.Interfaces.Models.TC;
using System;

namespace LORVENIA.Interfaces.BusinessLayer.Interfaces.Handlers.TC
{
    public interface ITCEventGetHandler
    {
        TCEventModel Get(Guid eventId);

        TCEventModel[] GetNotDeleted(int limit);

        /// <summary>
        /// von and bis are nullable DateTimeOffset bounds, withDeleted decides whether deleted
        /// events are included, and orderByDescending sets the sort direction.
        /// </summary>
        TCEventModel[] GetAll(int limit, bool withDeleted, DateTimeOffset? von, DateTimeOffset? bis, bool orderByDescending);

        TCEventModel[] GetAllForPersonToken(string personToken, int limit, bool withDeleted, DateTimeOffset? von, DateTimeOffset? bis, bool orderByDescending);

        int GetNotDeletedCount();

        /// <summary>
        /// This and GetLastSavedEventtime return nullable DateTimeOffset values, so callers must
        /// handle null.
        /// </summary>
        DateTimeOffset? GetLastDeletedtime();

        DateTimeOffset? GetLastSavedEventtime();
    }
}
