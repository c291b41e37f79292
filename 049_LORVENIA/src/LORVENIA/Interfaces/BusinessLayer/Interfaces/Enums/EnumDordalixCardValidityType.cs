namespace LORVENIA.Interfaces.BusinessLayer.Interfaces.Enums
{
    public enum EnumDordalixCardValidityType
    {
        /// <summary>
        /// Values are fixed explicitly; HoursFromNow = 0 is the default.
        /// </summary>
        HoursFromNow = 0,
        TodayWithTime = 1,
        DaysWithTime = 2,
        PersonValidity = 3,
        AlwaysValid = 4,
        Berechtigungsprofil = 5,
    }
}
