namespace LORVENIA.Zeiterfassungscontroller.Service.BusinessLayer.Interfaces.Enums;

/// <summary>
/// ActionType of Port.
/// </summary>
public enum PortAktionTypesEnum
{
    /// <summary>
    /// Port ausschalten.
    /// </summary>
    PortAusschalten = 0,

    /// <summary>
    /// Port einschalten für einen bestimmten Zeitraum.
    /// </summary>
    PortZeitdauerEinschalten = 19,

    /// <summary>
    /// Port einschalten bis Sequenz ausgeführt ist.
    /// </summary>
    PortSequenzEinschalten = 20,

    // The beep and relay patterns the terminal's screens ask for; HardwareAdapterZT plays Blink and
    // Double as blinks and every other one as a short pulse per count.
    Beep = 21,
    TuerFreigabe = 22,
    Set_insistent = 23,
    Logout = 24,
    BuchungQMLStatusBee = 25,
    GruenErsteSekundeGelbZiffer1bis4Dauer = 26,
    Code20 = 27,
    AUF_AUS2 = 28,
    AktionTyp1 = 29,
    Blink = 30,
    Double = 31,
}
