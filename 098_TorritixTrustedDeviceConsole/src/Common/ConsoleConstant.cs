namespace Torritix.TrustedDevice.Console.Common
{
    /// <summary>
    /// Necessary constants used in the console
    /// </summary>
    public static class ConsoleConstant
    {
        /// <summary>
        /// BIOS verification status
        /// </summary>
        public const string BIOSVERIFICATION = "BiosVerification";
        /// <summary>
        /// MEVerification
        /// </summary>
        public const string MEVERIFICATION = "MEVerification";
        /// <summary>
        /// IOA
        /// </summary>
        public const string IOA = "IOA";
        /// <summary>
        /// SCV
        /// </summary>
        public const string SCV = "SCV";
        /// <summary>
        /// CVE
        /// </summary>
        public const string CVE = "CVE";
        /// <summary>
        /// Disk encryption
        /// </summary>
        public const string DISKENCRYPTION = "DiskEncryption";
        /// <summary>
        /// Bios Admin password
        /// </summary>
        public const string BIOSADMINPASS = "BiosAdminPass";
        /// <summary>
        /// Anti-virus
        /// </summary>
        public const string ANTIVIRUS = "AntiVirus";
        /// <summary>
        /// TPM
        /// </summary>
        public const string TPM = "TPM";
        /// <summary>
        /// Firewall
        /// </summary>
        public const string FIREWALL = "Firewall";
        /// <summary>
        /// Alert level status - WARNING
        /// </summary>
        public const string WARNING = "WARNING";
        /// <summary>
        /// Alert level status - FAIL
        /// </summary>
        public const string FAIL = "FAIL";
        /// <summary>
        /// Alert level status - ERROR
        /// </summary>
        public const string ERROR = "ERROR";
        /// <summary>
        /// Alert level status - PASS
        /// </summary>
        public const string PASS = "PASS";
        /// <summary>
        /// Shield icon constant
        /// </summary>
        public const string SHIELD_ICON_CONSTANT = "ShieldIcon_";
        /// <summary>
        /// Info icon constant
        /// </summary>
        public const string INFO_ICON_CONSTANT = "InfoIcon_";
        /// <summary>
        /// High icon constant
        /// </summary>
        public const string HIGH_ICON_CONSTANT = "HighIcon_";
        /// <summary>
        /// Medium icon constant
        /// </summary>
        public const string MEDIUM_ICON_CONSTANT = "MediumIcon_";
        /// <summary>
        /// Pass icon constant
        /// </summary>
        public const string PASS_ICON_CONSTANT = "PassIcon_";
        /// <summary>
        /// Success message constant
        /// </summary>
        public const string SUCCESS = "SUCCESS";
    }
}
