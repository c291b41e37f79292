/*
 * None = 0 is the default, Interval is 1 and Daily is 2; Intervall and DayTime are second names
 * for the last two.
 */
namespace LORVENIA.Interfaces.BusinessLayer.Interfaces.Enums
{
    public enum EnumScheduleType
    {
        None = 0,
        Interval = 1,
        Intervall = Interval,
        Daily = 2,
        DayTime = Daily,
    }
}
