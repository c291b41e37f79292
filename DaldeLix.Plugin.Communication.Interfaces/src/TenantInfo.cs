namespace DaldeLix.Plugin.Communication.Interfaces
{
    /// <summary>The tenant a device registers under.</summary>
    public interface ITenantInfo
    {
        string TenantId { get; set; }

        string TenantApiKey { get; set; }

        string TenantAppId { get; set; }

        string TenantName { get; set; }

        string TenantDomain { get; set; }
    }

    public static class TenantInfoExtensions
    {
        /// <summary>
        /// The part of a tenant that keys its registration records: the tenant id once known, else the name.
        /// </summary>
        public static string GetRegistryKeyUUIDComponent(this ITenantInfo tenantInfo) =>
            string.IsNullOrWhiteSpace(tenantInfo.TenantId) ? tenantInfo.TenantName : tenantInfo.TenantId;
    }
}
