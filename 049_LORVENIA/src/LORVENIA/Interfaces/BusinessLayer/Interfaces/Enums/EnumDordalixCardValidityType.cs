namespace LORVENIA.Interfaces.BusinessLayer.Interfaces.Enums
{
    public enum EnumDordalixCardValidityType
    {
        /// <summary>
        /// Values are fixed explicitly; HoursFromNow = 0 is the default. The web app names the
        /// three duration kinds after the input they need (HasInteger: hours, HasTimeSpan: a time,
        /// HasIntegerAndTimeSpan: days and a time).
        /// </summary>
        HoursFromNow = 0,
        HasInteger = HoursFromNow,
        Days = HoursFromNow,
        TodayWithTime = 1,
        HasTimeSpan = TodayWithTime,
        Hours = TodayWithTime,
        DaysWithTime = 2,
        HasIntegerAndTimeSpan = DaysWithTime,
        Minutes = DaysWithTime,
        PersonValidity = 3,
        AlwaysValid = 4,
        NoCheck = AlwaysValid,
        Berechtigungsprofil = 5,
        Day = 6,
        Week = 7,
        Month = 8,
        Year = 9,
        Custom = 10,
        DayOfExpire = 11,
    }
}
