namespace DaldeLix.Plugin.SecureStorage.Interfaces
{
    /// <summary>
    /// Backup types info
    /// </summary>
    public enum BackupType
    {
        /// <summary>
        /// No backup
        /// </summary>
        NoBackUp = 0,
        /// <summary>
        /// Backup with default settings
        /// </summary>
        Defaults = 1,
        /// <summary>
        /// Backup with user defined settings
        /// </summary>
        UserDefined = 2
    }
}
