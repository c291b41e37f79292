using System;

namespace LORVENIA.Base.Service.PersistenceLayer.Interfaces
{
    /// <summary>
    /// Permanent system settings and packet capture run through helper scripts; each call reports
    /// success as a bool.
    /// </summary>
    public interface ISysHelperScriptRepository
    {
        /// <summary>
        /// Bestimmt dauerhaft, ob eine Zielhardware über syslog Protokolle generiert und weiterleitet - oder eben nicht
        /// </summary>
        bool SetSyslogPermanent(bool enable);

        /// <summary>
        /// All three weekly reboot parameters are nullable.
        /// </summary>
        bool SetWeeklyReboot(DayOfWeek? dayOfWeek, int? hours, int? minutes);

        /// <summary>
        /// StartTcpDump and StopTcpDump are paired per network interface name.
        /// </summary>
        bool StartTcpDump(string networkInterface, string dumpFilePath);
        bool StopTcpDump(string networkInterface);
    }
}
