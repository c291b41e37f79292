namespace LORVENIA.Base.HardwareAdapter.HardwareAbstractionLayer.Interfaces.Enums;

/// <summary>
/// legt fest, welches protokoll zu welchem reader gehört
/// </summary>
public enum ReaderProtocolHalTypeEnum
{
    /// <summary>
    /// Default. kein Chipkarten
    /// </summary>
    Default = 0,

    /// <summary>
    /// Chipkartenleser mit Netronixprotokoll, nur Legic fähig
    /// </summary>
    Netronix = 1,

    /// <summary>
    /// Chipkartenleser mit Mifare Protokoll
    /// </summary>
    Mfrc630 = 2,

    /// <summary>
    /// Chipkartenleser am RS485-Bus mit DORDALIX-Protokoll
    /// </summary>
    PromassDordalixRS485 = 3
}
