/*
 * Declares system time handling: get and set the clock, list time zones and set one by id, get,
 * set and sync the time server, and read the current settings model. There are separate factory
 * resets for the time zone and the time server settings.
 */
using LORVENIA.Interfaces.BusinessLayer.Interfaces.Models;

namespace LORVENIA.Interfaces.BusinessLayer.Interfaces
{
    public interface ISystemzeitService
    {
        bool FactoryResetTimeZone();
        bool FactoryResetZeitserverSettings();

        DateTime GetTime();
        DateTime SetTime(DateTime time);

        TimeZoneInfo[] GetAllTimezone();
        TimeZoneInfo GetTimezone();
        TimeZoneInfo SetTimezone(string timezoneInfoId);

        string GetZeitserver();
        string SetZeitserver(string zeitserver);
        bool SyncZeitserver(string zeitserverUrl);
        bool SyncZeitserverCurrent();

        SystemzeitEinstellungModel GetAktSystemzeitEinstellung();
    }
}
