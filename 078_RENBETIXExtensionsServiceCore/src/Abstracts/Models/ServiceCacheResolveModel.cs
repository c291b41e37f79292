/*
 * A plain property bag for one service resolution: its string token, name, connection URL,
 * category, and web-app, mandatory and active flags.
 */
namespace RENBETIX.Extensions.ServiceCore.Abstracts.Models
{
    public class ServiceCacheResolveModel
    {
        public bool IsWebApp { get; set; }
        public bool IsMandatory { get; set; }
        public string ServiceToken { get; set; }
        public string Name { get; set; }
        public string ConnectionUrl { get; set; }
        public bool IsActive { get; set; }
        public string Category { get; set; }
    }
}
