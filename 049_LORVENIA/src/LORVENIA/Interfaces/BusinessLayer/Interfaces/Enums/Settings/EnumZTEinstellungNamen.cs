namespace LORVENIA.Interfaces.BusinessLayer.Interfaces.Enums.Settings
{
    public enum EnumZTEinstellungNamen
    {
        /// <summary>
        /// Values are explicit and sequential; keep the numbers when adding. A setting is found by
        /// its stored name, the name given the number; the other names of a value are the ones the
        /// terminal screens read it under. With more than 32 names, ToString finds a value by
        /// binary search, so within a value the stored name stands where that search lands.
        /// </summary>
        Unknown = 0,
        Einstellung_StartDialogverarbeitungBeiMitarbeiter = BookingWildcard,
        BookingWholeProfil = BookingWildcard,
        BookingWildcard = 1,
        Einstellung_WarnungBeiBuchungOhneBuchungsaktionWiederholungInLetzterMinute = BookingRepeatedWarning,
        BookingRepeatedWarning = 2,
        EMPLOYEE_INFO_ANZEIGESEKUNDEN = BookingOkSeconds,
        BookingOkSeconds = 3,
        Einstellung_NichtReagierenAufBuchungenInSekundenNachErsterBuchung = BookingRepeatedPreventSeconds,
        BookingRepeatedPreventSeconds = 4,
        Einstellung_StartDialogverarbeitungBeiMitarbeiter_Param = BookingWildcardCategory,
        BookingWildcardCategory = 5,
        ServerZeitzone = 6,
        BookingAutoOk = 7,
        Einstellung_KeineLogonResultAbfrageBeiErkennung = BookingAutoOk,
        Einstellung_AnzeigeAccountInfoAnfordern = BookingDisplayAccountInfoOnConfirm,
        BookingDisplayAccountInfoOnConfirm = 8,
        BookingEventValueSeparatorValue = BookingEventValueSeparator,
        BookingEventValueSeparator = 9,
        AktuatorsBeep = DisableBeep,
        DisableBeep = 10,
        Info = HomeDisplayMessage,
        HomeDisplayMessage = 11,
        BLCallToActionText = HomeDisplayMessage,
        DisplayLanguage = 12,
        Einstellung_TastaturMitPinSchutz_MinimaleLaengeOperatorPin = PinIdentifikationMinLength,
        /// <summary>
        /// Min and max length form a pair.
        /// </summary>
        PinIdentifikationMinLength = 13,
        ZT_AlertSenden_Pin_Identification = PinIdentifikationMinLength,
        PinIdentifikationMaxLength = 14,
        Einstellung_TastaturMitPinSchutz_MaximaleLaengeOperatorPin = PinIdentifikationMaxLength,
        ZT_AlertSenden_Pin_Port = PinIdentifikationMaxLength,
        PinIdentifikationPrimary = 15,
        Einstellung_TastaturMitPinSchutz_Standardwachposten = PinIdentifikationPrimary,
    }
}
