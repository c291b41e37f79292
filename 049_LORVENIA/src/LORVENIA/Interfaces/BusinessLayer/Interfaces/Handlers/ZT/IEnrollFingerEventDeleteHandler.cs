/*
 * Declares deleting enrol-finger events: one by id, one by id with a data hub token and URL, all
 * of them with an optional count of latest events to keep, and DeleteAllDeleted with a limit and
 * an age in days.
 */
using System;

namespace LORVENIA.Interfaces.BusinessLayer.Interfaces.Handlers.ZT
{
    public interface IEnrollFingerEventDeleteHandler
    {
        void Delete(Guid eventId);

        void Delete(Guid eventId, string dataHubToken, string dataHubUrl);

        void DeleteAll(int? countKeepLatestEvents = null);

        void DeleteAllDeleted(int limit, int olderThanDays);
    }
}
