namespace LORVENIA.Interfaces.HardwareLayer.Interfaces.Enums
{
    /// <summary>
    /// Port event types. The values are fixed and grouped in blocks with gaps, so add new members
    /// inside a free block and never renumber.
    /// </summary>
    public enum EnumPortEreignisTyp
    {
        /// <summary>
        /// Default value, used for types that are not known.
        /// </summary>
        Unbekannt = 0,

        EingabeTransponder = 1,
        EingabePin = 2,
        EingabeBiometrie = 3,
        
        /// <summary>
        /// Values 4 to 6 are not used.
        /// </summary>
        TasteGedrueckt = 7,
        TasteWiederholt = 8,

        /// <summary>
        /// The door events run from 11 to 18.
        /// </summary>
        TuerGeoeffnet = 11,
        TuerGeschlossen = 12,
        TuerFreigabeBeginn = 13,
        TuerFreigabeEnde = 14,
        TuerFreigabeTimeout = 15,
        TuerUeberwachungBeginn = 16,
        TuerUeberwachungEnde = 17,
        TuerUeberwachungTimeout = 18,

        /// <summary>
        /// The digital I/O events run from 21 to 24.
        /// </summary>
        DigitalOutAn = 21,
        DigitalOutAus = 22,
        DigitalInGeoeffnet = 23,
        DigitalInGeschlossen = 24,
        
        ModulBoot = 31,
        ModulOnline = 32,

        Eingabefehler = 41,

        DebugTime = 99,

        StatusMeldungen = 100,

        /// <summary>
        /// Card read and write results come in pairs, at 110/111 and 115/116.
        /// </summary>
        CardDataReadSuccess = 110,
        CardDataReadFailed = 111,

        CardDataWriteSuccess = 115,
        CardDataWriteFailed = 116,
        
        /// <summary>
        /// This block starts at 200; 202 is not used.
        /// </summary>
        EingabeBarcode = 200,
        EingabeText = 201,
        
        GeraeteStatusBarcodeConnect = 203,
        GeraeteStatusBarcodeDisconnect = 204,

        ModulStatus = 205,
    }
}
