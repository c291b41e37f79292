/*
 * Declares system helper switches: permanent syslog on or off, a weekly reboot whose day and time
 * are both optional, and starting or stopping a TCP dump into a file.
 */
using System;

namespace LORVENIA.Interfaces.BusinessLayer.Interfaces
{
    public interface ISysHelperScriptService
    {
        bool SetSyslogPermanent(bool enabled);
        bool SetWeeklyReboot(DayOfWeek? dayOfWeek = null, DateTimeOffset? hoursMinutes = null);

        bool StartTcpDump(string networkInterface, string dumpFilePath);
        bool StopTcpDump(string networkInterface);
    }
}
