namespace LORVENIA.Interfaces.BusinessLayer.Interfaces.Enums.Settings
{
    public enum EnumEinstellungNamen
    {
        /// <summary>
        /// Values are explicit and sparse; keep the existing numbers when adding.
        /// </summary>
        Unknown = 0,

        Sprachausgabe = 3,

        SysLogPermanent = 4,

        UpdateZEProfileByNotification = 5,

        UpdateEventsByNotification = 6,

        UpdateZKProfileByNotification = 7,

        AutoSendSystemreport = 11,

        FirmwareUpdateUrl = 12,

        SysServiceSsh = 21,

        SysServiceFtp = 22,

        SysServicePing = 23,
    }
}
