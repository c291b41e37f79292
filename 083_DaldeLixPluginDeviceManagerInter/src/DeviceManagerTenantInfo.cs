namespace DaldeLix.Plugin.DeviceManager.Interfaces
{
    using System;
    using DaldeLix.Plugin.Communication.Interfaces;

    /// <summary>
    /// Device Manager Tenant Information.
    /// </summary>
    [Serializable]
    public class DeviceManagerTenantInfo : ITenantInfo
    {
        /// <summary>
        /// Default tenant id used for private registration.
        /// </summary>
        public const string DefaultTenantId = "TORRITIX";

        /// <summary>
        /// Tenant information that supports private registration when a tenant ID is not available.
        /// </summary>
        private DeviceManagerTenantInfo()
        {
        }

        /// <summary>
        /// Initial the DeviceManagerTenantInfo instance.
        /// </summary>
        /// <param name="tenantName">the tenant name.</param>
        public DeviceManagerTenantInfo(string tenantName)
            : this(tenantName, string.Empty)
        {
        }

        /// <summary>
        /// Tenant information that will be used with the Device Manager functionality.
        /// </summary>
        /// <param name="tenantName">Name of the tenant.</param>
        /// <param name="tenantApiKey">The tenant API key.</param>
        public DeviceManagerTenantInfo(string tenantName, string tenantApiKey)
        {
            // A null, empty or whitespace name throws ArgumentNullException.
            if (string.IsNullOrWhiteSpace(tenantName))
            {
                // The name is reported as null even when it is only whitespace.
                throw new ArgumentNullException(nameof(tenantName));
            }

            TenantName = tenantName;
            // The API key is not validated here. The one-argument constructor passes string.Empty.
            // TenantId, TenantAppId and TenantDomain are left null, and neither constructor
            // assigns DefaultTenantId.
            TenantApiKey = tenantApiKey;
        }

        /// <summary>
        /// Gets the tenant ID for the device registration.
        /// </summary>
        public string TenantId { get; set; }

        /// <summary>
        /// Gets the Tenant API Key provided by the Endpoint and Device Registration Service.
        /// </summary>
        public string TenantApiKey { get; set; }

        /// <summary>
        /// Gets the application id used to validate API access.
        /// </summary>
        public string TenantAppId { get; set; }

        /// <summary>
        /// Gets the tenant name used for the device registration.
        /// </summary>
        public string TenantName { get; set; }

        /// <summary>
        /// Gets the tenant domain used for the device registration. This typically should not be specified.
        /// </summary>
        public string TenantDomain { get; set; }
    }
}
