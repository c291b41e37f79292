namespace LORVENIA.Interfaces.BusinessLayer.Interfaces.Enums.Settings
{
    public enum EnumEinstellungNamen
    {
        /// <summary>
        /// Values are explicit and sparse; keep the existing numbers when adding. A setting is
        /// found by its stored name, which is the first name of a value; the names that follow it
        /// are the ones the services read it under.
        /// </summary>
        Unknown = 0,

        Sprachausgabe = 3,
        ZwAudioServiceEnabled = Sprachausgabe,

        SysLogPermanent = 4,
        SyslogPermanent = SysLogPermanent,
        SYSLOG_IsPermanentActive = SysLogPermanent,

        UpdateZEProfileByNotification = 5,
        ZeiterfassungsprofilNotification = UpdateZEProfileByNotification,
        DataHubIdmRegularNotificationsEnabled = UpdateZEProfileByNotification,

        UpdateEventsByNotification = 6,
        ZeiterfassungscontrollerNotification = UpdateEventsByNotification,
        DataHubEventNotification = UpdateEventsByNotification,
        DataHubIdmQuickNotificationsEnabled = UpdateEventsByNotification,

        UpdateZKProfileByNotification = 7,
        Berechtigungsprofil = UpdateZKProfileByNotification,
        EU_SMARTNET_DATAHUB_WORKER = UpdateZKProfileByNotification,
        IdmTcRegularNotificationsEnabled = UpdateZKProfileByNotification,

        AutoSendSystemreport = 11,
        AutoSendErrorReport = AutoSendSystemreport,

        FirmwareUpdateUrl = 12,
        FirmwareupdateUrl = FirmwareUpdateUrl,

        SysServiceSsh = 21,

        SysServiceFtp = 22,

        SysServicePing = 23,

        SERVICE_IsNodeRedActive = 24,

        SERVICE_IsNetworkmonitorActive = 25,
    }
}
