/*
 * Describes one service by token, name, connection URL and category, as held by IServiceCache.
 */
namespace RENBETIX.Extensions.ServiceCore.ServiceResolve.Abstracts.Models
{
    public class ServiceModel
    {
        public string ServiceToken { get; set; }

        public string Name { get; set; }

        public string ConnectionUrl { get; set; }

        public string Category { get; set; }
    }
}
