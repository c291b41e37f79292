namespace LORVENIA.Interfaces.HardwareLayer.Interfaces.Enums
{
    /// <summary>
    /// Device status, from 0 (Disabled) up to 3 (Error).
    /// </summary>
    public enum GeraeteStatusEnumV2
    {
        Disabled = 0,
        Ok = 1,
        Warnung = 2,
        Fehler = 3
    }
}
