namespace LORVENIA.Base.Service.PersistenceLayer.Interfaces.Models
{
    /// <summary>
    /// IPv4 settings for one interface. When MtuSize is null, UseDefaultMtuSize keeps its default
    /// of true.
    /// </summary>
    public class NetworkV4Entry : StandardEntry
    {
        public bool IsEnabled { get; set; }

        public string IdInterface { get; set; }

        public string Gateway { get; set; }

        public string IpAdresse { get; set; }

        public string Netzmaske { get; set; }

        public EnumNetworkIfaceValues NetworkIfaceValue { get; set; }

        public int? MtuSize { get; set; }

        public bool UseDefaultMtuSize { get; set; } = true;

        /// <summary>The host name a DHCP section announces; null for the machine's current name.</summary>
        public string Hostname { get; set; }
    }
}
