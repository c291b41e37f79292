/*
 * Undefined is -1, and Off to High run from 0 to 3, so default(EnumDisplayBrightness) is Off, not
 * Undefined. Each upper-case name is a second name for the level just before it.
 */
namespace LORVENIA.Interfaces.BusinessLayer.Interfaces.Enums
{
    public enum EnumDisplayBrightness
    {
        Undefined = -1,
        Off,
        ALWAYS_OFF = Off,
        Low,
        DIMMED_LOW = Low,
        Medium,
        DIMMED_MEDIUM = Medium,
        High,
        DIMMED_HIGH = High,
    }
}
