namespace DaldeLix.Plugin.SecureStorage.Interfaces
{
    /// <summary>
    /// Enumeration of types of encryption
    /// </summary>
    public enum EncryptionType
    {
        /// <summary>
        /// AES 256
        /// </summary>
        Aes256 = 0,
        None = 1,
        Aes = 2,
        Software = 3
    }
}
