/*
 * Provides one static object that callers can share as a lock.
 */
namespace LORVENIA.Interfaces.BusinessLayer.Interfaces.Models
{
    public static class EventDbLockModel
    {
        public static readonly object Lock = new();
    }
}
