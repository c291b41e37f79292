namespace LORVENIA.Interfaces.BusinessLayer.Interfaces.Enums.Settings
{
    public enum EnumZTEinstellungNamen
    {
        /// <summary>
        /// Values are explicit and sequential; keep the numbers when adding.
        /// </summary>
        Unknown = 0,

        BookingWildcard = 1,

        BookingRepeatedWarning = 2,

        BookingOkSeconds = 3,

        BookingRepeatedPreventSeconds = 4,

        BookingWildcardCategory = 5,

        ServerZeitzone = 6,

        BookingAutoOk = 7,

        BookingDisplayAccountInfoOnConfirm = 8,

        BookingEventValueSeparator = 9,

        DisableBeep = 10,

        HomeDisplayMessage = 11,

        DisplayLanguage = 12,

        /// <summary>
        /// Min and max length form a pair.
        /// </summary>
        PinIdentifikationMinLength = 13,

        PinIdentifikationMaxLength = 14,

        PinIdentifikationPrimary = 15,
    }
}
