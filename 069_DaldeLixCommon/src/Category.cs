namespace DaldeLix.Common
{
    /// <summary>
    /// This enum represents all the supported categories (for backward compatibility as well as for future) .
    /// </summary>
    public enum Category
    {
        /// <summary>
        /// The Category setter accepts only declared members, so removing or renumbering one
        /// invalidates stored values.
        /// </summary>
        Encryption,
        Authentication,
        File_Folder_Encryption,
        Full_Disk_Encryption,
        Antimalware,
        Advanced_Antimalware,
        Firewall,
        WebProtection,
        Privacy,
        PortControl,
        Backup_Restore,
        Preboot,
        Security,
        Productivity,
        Utility,
        Telemetry,
        Generic,
        Certificates,
        /// <summary>
        /// The home page application of a client framework console (the trusted-device WPF console's home page).
        /// </summary>
        ClientFrameworkHomeApplication
    }
}
