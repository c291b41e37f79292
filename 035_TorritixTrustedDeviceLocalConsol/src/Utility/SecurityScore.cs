/*
 * Per-component grade holders that SecurityScore is built from, each read from an object with a
 * single grade field.
 */
namespace Torritix.TrustedDevice.LocalConsole.Common.Utility
{
    public class Antivirus
    {
        /// <summary>
        /// Kept as the reported text, with no parsing into levels.
        /// </summary>
        public string grade { get; set; }
    }

    public class Firewall
    {
        public string grade { get; set; }
    }

    public class DiskEncryption
    {
        public string grade { get; set; }
    }

    public class Tpm
    {
        public string grade { get; set; }
    }
}

namespace Torritix.TrustedDevice.LocalConsole.Common.Utility
{
    /// <summary>
    /// The last security score the agent reported: a grade per component.
    /// </summary>
    public class SecurityScore
    {
        /// <summary>
        /// Filled by GetLastStatusSecurityScore. A component absent from the JSON stays null.
        /// </summary>
        public Antivirus antivirus { get; set; }

        public Firewall firewall { get; set; }

        public DiskEncryption diskEncryption { get; set; }

        public Tpm tpm { get; set; }
    }
}
