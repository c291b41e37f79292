using System;


namespace ZK.Client.Models
{
    /// <summary>
    /// The model of the ZkClient configuration
    /// </summary>
    public class ZkClientConfigurationModel
    {
        /// <summary>
        /// The ZkService URL
        /// </summary>

        public Uri ZkServiceUrl { get; set; }
    }
}
