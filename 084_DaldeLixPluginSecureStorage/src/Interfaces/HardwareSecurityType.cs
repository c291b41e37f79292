namespace DaldeLix.Plugin.SecureStorage.Interfaces
{
    /// <summary>
    /// Lists the type of HW that can be used in context of SecureDataStorage
    /// </summary>
    public enum HardwareSecurityType
    {
        /// <summary>
        /// No Hardware
        /// </summary>
        None = 0,
        /// <summary>
        /// TPM
        /// </summary>
        Tpm = 1
    }
}
