namespace LORVENIA.Interfaces.HardwareLayer.Interfaces.Enums
{
    /// <summary>
    /// Device status, from 0 (Disabled) up to 3 (Error). The bus adapters report the same states
    /// under the names that follow each value.
    /// </summary>
    public enum GeraeteStatusEnumV2
    {
        Disabled = 0,
        Offline = Disabled,
        InitErrorOrStopped = Disabled,
        Ok = 1,
        Online = Ok,
        Warnung = 2,
        Maintanance = Warnung,
        Fehler = 3,
        Schadhaft = Fehler,
    }
}
