using System;

namespace RENBETIX.Extensions.BerechtigungsProfil.Abstracts.Profil
{
    /// <summary>
    /// Definiert die unterschiedlichen Sondertage
    /// </summary>
    [Flags]
    public enum EnumSondertage
    {
        /// <summary>
        /// Es wird kein Sondertag gesetzt
        /// </summary>
        Keiner = 0,
        /// <summary>
        /// These are single bits and may be combined, for example Typ1 | Typ3 = 5.
        /// </summary>
        Typ1 = 1,
        Typ2 = 2,
        Typ3 = 4,
        Typ4 = 8,
        Typ5 = 16,
        Typ6 = 32,
        Typ7 = 64,
        Typ8 = 128,
        /// <summary>
        /// Every special-day type (the default of a rule without Sondertage).
        /// </summary>
        FullAccess = 255
    }
}
