/*
 * Lists power notifications with explicit, non-contiguous numeric values, so integer casts must
 * use these exact numbers.
 */
namespace DaldeLix.Interfaces
{
    public enum PowerBroadcastStatusChange
    {
        QuerySuspend = 0,
        QuerySuspendFailed = 2,
        Suspend = 4,
        ResumeCritical = 6,
        ResumeSuspend = 7,
        BatteryLow = 9,
        PowerStatusChange = 10,
        OemEvent = 11,
        ResumeAutomatic = 18
    }
}
