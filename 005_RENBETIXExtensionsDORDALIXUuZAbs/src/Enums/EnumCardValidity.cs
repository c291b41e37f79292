namespace RENBETIX.Extensions.DORDALIX.UuZ.Abstracts.Enums
{
    /// <summary>
    /// Selects how the end of validity is derived when card data is built.
    /// </summary>
    public enum EnumCardValidity
    {
        /// <summary>
        /// für Buchungsterminals ... gültig bis X-Stunden vom Kodierungszeitpunkt
        /// </summary>
        HoursFromNow = 0,

        /// <summary>
        /// für Personen ab 2020.11 ... am heutigen Tag gültig bis 23:59
        /// </summary>
        TodayWithTime = 1,

        /// <summary>
        /// für VRB-Cards bis 2020.04 ... bis 2107.11.12, 23:59
        /// </summary>
        DaysWithTime = 2,

        /// <summary>
        /// für VRB-Cards ab 2020.05 ... bis P_GULTIG_BIS   (wird in DORDALIX berechnet)
        /// </summary>
        PersonValidity = 3,

        /// <summary>
        /// für SuperCards (z.B.: archivieren von Benutzerdaten) ... gültig bis 2107.11.12, 23:59
        /// </summary>
        AlwaysValid = 4,

        // The validity types of the device's card-writing settings.
        Day = 5,
        Week = 6,
        Month = 7,
        Year = 8,
        NoValidity = 9,
    }
}
