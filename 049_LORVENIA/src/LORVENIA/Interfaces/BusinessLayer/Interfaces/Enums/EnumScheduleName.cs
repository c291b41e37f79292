namespace LORVENIA.Interfaces.BusinessLayer.Interfaces.Enums
{
    public enum EnumScheduleName
    {
        /// <summary>
        /// Unknown = 0 is the default value. A schedule is found by its stored name, which is the
        /// first name of a value; the worker names that follow it stand for the same schedule.
        /// </summary>
        Unknown = 0,
        SyncZKProfile = 1,
        Berechtigungsprofil = SyncZKProfile,
        EU_SMARTNET_SYNCPROFILE = SyncZKProfile,
        Main = SyncZKProfile,
        SyncZEProfile = 2,
        SyncZEProfil = SyncZEProfile,
        Zeitdaten = SyncZEProfile,
        SyncEvents = 3,
        Events = SyncEvents,
        DataHub_Events_Send = SyncEvents,
        SendHeartbeat = 4,
        Heartbeat = SendHeartbeat,
        Notification = 5,
        DataHubNotifications = Notification,
        CheckPasswordReset = 6,
        PasswordReset = CheckPasswordReset,
    }
}
