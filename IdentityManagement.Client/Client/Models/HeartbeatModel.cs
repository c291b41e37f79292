using System.Collections.Generic;

namespace IdentityManagement.Client.Models
{
    /// <summary>
    /// The heartbeat a device sends to the DataHub (mapped from the device's SystemHeartbeatModel).
    /// </summary>
    public class HeartbeatModel
    {
        public string Host { get; set; }

        public string Hostname { get; set; }

        public string NetworkSubnet { get; set; }

        public string Type { get; set; }

        public string Name { get; set; }

        public string SoftwareVersion { get; set; }

        public string SerialNumber { get; set; }

        public Dictionary<string, string> Values { get; set; }
    }
}
