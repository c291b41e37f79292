using System;

namespace DaldeLix.Plugin.Communication.Interfaces
{
    /// <summary>
    /// The TLS versions a provider may use; the numbers are those of System.Net.SecurityProtocolType.
    /// </summary>
    [Flags]
    public enum SecureSecurityProtocolType
    {
        Tls12 = 3072,
        Tls13 = 12288
    }
}
