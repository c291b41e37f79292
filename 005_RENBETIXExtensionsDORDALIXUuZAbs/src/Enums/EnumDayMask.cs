/*
 * One bit per weekday plus the holiday bit, combinable as flags: Monday | Wednesday is 5, None is
 * 0.
 */
using System;

namespace RENBETIX.Extensions.DORDALIX.UuZ.Abstracts.Enums
{
    [Flags]
    public enum EnumDayMask : int
    {
        None = 0,
        Monday = 1,
        Tuesday = 2,
        Wednesday = 4,
        Thursday = 8,
        Friday = 16,
        Saturday = 32,
        Sunday = 64,
        Holyday = 128,
    }
}
