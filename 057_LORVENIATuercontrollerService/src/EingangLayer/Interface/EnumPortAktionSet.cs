namespace LORVENIA.Tuercontroller.Service.EingangLayer.Interface
{
    /// <summary>
    /// Enthält bestimmte Sets mit Portaktionen.
    /// </summary>
    public enum EnumPortAktionSet
    {
        /// <summary>
        /// Freigabe des Zutritts.
        /// </summary>
        ZutrittFrei = 1,

        /// <summary>
        /// Verweigert die Zutritt.
        /// </summary>
        ZutrittVerweigert = 2,

        /// <summary>
        /// Bearbeitet Alarm.
        /// </summary>
        Alarm = 3,

        /// <summary>
        /// Bearbeitet Alarm mit Relais nur.
        /// </summary>
        AlarmRelaiseOnly = 4,

        /// <summary>
        /// EMA-Relais für Raum den der Türcontroller überwacht, scharf schalten.
        /// </summary>
        EmaScharfSchalten = 5,

        /// <summary>
        /// Immerfreigabe.
        /// </summary>
        Dauerfreigabe = 6,

        /// <summary>
        /// Optischer Akustischer Alarm wenn EMA-Anlage scharf ist.
        /// </summary>
        EmaScharfSignalisieren = 7,
        /// <summary>
        /// Signal sets reporting the result of writing data to a card.
        /// </summary>
        CardDataWriteSuccessSignalisieren = 8,
        CardDataWriteFailedSignalisieren = 9,
        CardDataWriteRepeatFailedSignalisieren = 10,
    }
}
