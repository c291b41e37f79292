namespace LORVENIA.Interfaces.HardwareLayer.Interfaces.Enums
{
    /// <summary>
    /// Port event types. The values are fixed and grouped in blocks with gaps, so add new members
    /// inside a free block and never renumber. The hardware adapters, the entrance adapters and the
    /// terminal screens name the same events differently; each name after a value stands for that
    /// value.
    /// </summary>
    public enum EnumPortEreignisTyp
    {
        /// <summary>
        /// Default value, used for types that are not known.
        /// </summary>
        Unbekannt = 0,
        Unknown = Unbekannt,
        None = Unbekannt,
        Keine = Unbekannt,
        EingabeTransponder = 1,
        IdentMediaRead = EingabeTransponder,
        Transponder = EingabeTransponder,
        TRANSPONDER = EingabeTransponder,
        TransponderScanner = EingabeTransponder,
        Identmedium = EingabeTransponder,
        EingabeIdentmedium = EingabeTransponder,
        EreignisInt_Identmedium = EingabeTransponder,
        Identification = EingabeTransponder,
        EingabePin = 2,
        Pin = EingabePin,
        PIN = EingabePin,
        EingabePIN = EingabePin,
        Credentials = EingabePin,
        EingabeBiometrie = 3,
        FingerprintRead = EingabeBiometrie,
        Fingerprint = EingabeBiometrie,
        FINGERPRINT = EingabeBiometrie,
        Fingerprinter = EingabeBiometrie,
        Enrolled = EingabeBiometrie,
        /// <summary>
        /// Values 4 to 6: a medium that was not recognised, and the two steps of a fingerprint
        /// enrolment.
        /// </summary>
        IDENTMEDIUM_UNRECOGNIZED = 4,
        FingerPrinterAdd = 5,
        FingerPrinterAddCompleted = 6,
        TasteGedrueckt = 7,
        PressedTaste = TasteGedrueckt,
        HID_KeyDown = TasteGedrueckt,
        KEY = TasteGedrueckt,
        TasteWiederholt = 8,
        PressedTaste10Sek = TasteWiederholt,
        HID_KeyRepeated = TasteWiederholt,
        /// <summary>
        /// The door events run from 11 to 18.
        /// </summary>
        TuerGeoeffnet = 11,
        TuerGeschlossen = 12,
        TuerFreigabeBeginn = 13,
        TuerrelaisFreigabe = TuerFreigabeBeginn,
        TuerFreigabeEnde = 14,
        TuerFreigabeTimeout = 15,
        TuerUeberwachungBeginn = 16,
        TuerUeberwachungEnde = 17,
        TuerUeberwachungTimeout = 18,
        /// <summary>
        /// The digital I/O events run from 21 to 27.
        /// </summary>
        DigitalOutAn = 21,
        DigitalOutAus = 22,
        DigitalInGeoeffnet = 23,
        DigitalIn_geoeffnet = DigitalInGeoeffnet,
        DigitaleLinieHigh = DigitalInGeoeffnet,
        PortOpened = DigitalInGeoeffnet,
        EMA_Open = DigitalInGeoeffnet,
        DigitalInGeschlossen = 24,
        DigitalIn_geschlossen = DigitalInGeschlossen,
        DigitaleLinieLow = DigitalInGeschlossen,
        PortClosed = DigitalInGeschlossen,
        EMA_Close = DigitalInGeschlossen,
        DigitalAusChange = 25,
        Toggle = 26,
        InputNotificationActive = 27,
        InputNotificationChanged = 28,
        ModulBoot = 31,
        BusBootup = ModulBoot,
        EreignisInt_Boot = ModulBoot,
        BootCompleted = ModulBoot,
        ModulOnline = 32,
        Eingabefehler = 41,
        Software_GeraeteFehler = 42,
        TransponderRemoved = 43,
        DebugTime = 99,
        DebugGetTime = DebugTime,
        StatusMeldungen = 100,
        MeldungenBaugruppe = StatusMeldungen,
        /// <summary>
        /// Card read and write results come in pairs, at 110/111 and 115/116; the reader's own
        /// card events follow each pair.
        /// </summary>
        CardDataReadSuccess = 110,
        CardDataReadFailed = 111,
        IMLeserAdmin = 112,
        IMLeserInbetriebnahme = 113,
        CardDataWriteSuccess = 115,
        SucceededWriteLastCardData = CardDataWriteSuccess,
        CardDataWriteFailed = 116,
        FehlerWriteLastCardData = CardDataWriteFailed,
        CardAnlernen = 117,
        CardAnlegen = 118,
        /// <summary>
        /// This block starts at 200; 202 is not used.
        /// </summary>
        EingabeBarcode = 200,
        BarcodeRead = EingabeBarcode,
        EingabeBarcodeSuccessfull = EingabeBarcode,
        EingabeText = 201,
        TextInput = EingabeText,
        EingabeTextSuccessfull = EingabeText,
        GeraeteStatusBarcodeConnect = 203,
        BarcodeScanner = GeraeteStatusBarcodeConnect,
        CONNECTION_OPENED = GeraeteStatusBarcodeConnect,
        GeraeteStatusBarcodeDisconnect = 204,
        BarcodeScannerFehler = GeraeteStatusBarcodeDisconnect,
        CONNECTION_CLOSED = GeraeteStatusBarcodeDisconnect,
        ModulStatus = 205,
        BusModulStatus = ModulStatus,
        FingerprintState = 206,
    }
}
