using System.Net;

namespace LORVENIA.Interfaces.BusinessLayer.Interfaces.Models
{
    /// <summary>
    /// das Modell zur Abfrage der systemabhängigen Daten zur Netzwerkadapter-Konfiguration
    /// </summary>
    public class NetworkV4IPAddressInformationModel
    {
        /// <summary>
        /// Holds IPAddress objects rather than strings, so the values arrive already parsed.
        /// </summary>
        public IPAddress? IpAddress { get; set; }
        public IPAddress? Netmask { get; set; }
    }
}
