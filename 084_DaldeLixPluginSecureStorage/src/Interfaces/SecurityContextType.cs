namespace DaldeLix.Plugin.SecureStorage.Interfaces
{
    /// <summary>
    /// Security context types
    /// </summary>
    public enum SecurityContextType
    {
        /// <summary>
        /// CurrentUser
        /// </summary>
        CurrentUser = 0,
        /// <summary>
        /// Device
        /// </summary>
        Device = 1,
        /// <summary>
        /// HardwareOptional
        /// </summary>
        HardwareOptional = 2,
        /// <summary>
        /// HardwareRequired
        /// </summary>
        HardwareRequired = 3,
        DataProtectionApi = 4,
        ProgramData = 5
    }
}
