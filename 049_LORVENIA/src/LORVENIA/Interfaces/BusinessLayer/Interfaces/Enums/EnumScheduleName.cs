namespace LORVENIA.Interfaces.BusinessLayer.Interfaces.Enums
{
    public enum EnumScheduleName
    {
        /// <summary>
        /// Unknown = 0 is the default value.
        /// </summary>
        Unknown = 0,
        SyncZKProfile = 1,
        SyncZEProfile = 2,
        SyncEvents = 3,
        SendHeartbeat = 4,
        Notification = 5,
        CheckPasswordReset = 6,
    }
}
