namespace LORVENIA.Interfaces.HardwareLayer.Interfaces.Enums
{
    /// <summary>
    /// Auto is 0, so it is the default value.
    /// </summary>
    public enum MobilfunkConnectionModeEnum
    {
        /// <summary>
        /// Automatische Netzsuche (Default)
        /// </summary>
        Auto = 0,

        /// <summary>
        /// Manuell, APN muss explizit mitgegeben werden
        /// </summary>
        Manual = 1,
        Manuel = Manual,
    }
}
