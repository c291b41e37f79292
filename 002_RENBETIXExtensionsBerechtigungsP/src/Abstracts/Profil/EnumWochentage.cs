using System;

namespace RENBETIX.Extensions.BerechtigungsProfil.Abstracts.Profil
{
    [Flags]
    public enum EnumWochentage
    {
        Keiner = 0,
        /// <summary>
        /// These are bit flags, unlike DayOfWeek where Sunday is 0, for example Montag | Freitag =
        /// 34.
        /// </summary>
        Sonntag = 1,
        Montag = 2,
        Dienstag = 4,
        Mittwoch = 8,
        Donnerstag = 16,
        Freitag = 32,
        Samstag = 64,
        /// <summary>
        /// Every day of the week (the default of a rule without Wochentage).
        /// </summary>
        FullAccess = 127
    }
}
