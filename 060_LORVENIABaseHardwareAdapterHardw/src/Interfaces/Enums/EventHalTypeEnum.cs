/*
 * Numbers the kinds of HAL events as uint values. The numbering has gaps, for example nothing at 4
 * and jumps to 21, 99, 100, 203 and 205. A raw number cast to this type can therefore hold a value
 * that no member names.
 */
namespace LORVENIA.Base.HardwareAdapter.HardwareAbstractionLayer.Interfaces.Enums;

    internal enum EventHalTypeEnum : uint
    {
        /// <summary>
        /// Unknown is 0, which is also what an uninitialised field of this type holds.
        /// </summary>
        Unknown                 = 0,
        IdentmediumRead         = 1,
        CardDataRead            = 2,
        CardDataWrite           = 3,
        DigitalOutSignalisierung= 5,
        DigitalOutSchaltung     = 6,
        DigitalInState          = 7,
        FingerprintState        = 8,
        ReaderBoot              = 9,
        KeyPressed              = 21,
        KeyRepeated             = 22,
        BarcodeRead             = 24,
        TextInput               = 25,
        PinInput                = 26,
        MonitorState            = 30,
        BusmodulStatusExtended  = 31,
        DebugTime               = 99,
        StatusMeldungen         = 100,
        GeraeteStatusBarcode    = 203,
        BusModulStatus          = 205
    }
