/*
 * Registers the JWT-reading handler for dependency injection, scoped so each request gets its own
 * instance; the handler also needs an IHttpContextAccessor, which this method does not register.
 */
using RENBETIX.Extensions.HttpContext.Abstract.Interfaces;
using RENBETIX.Extensions.HttpContext.Handlers;
using Microsoft.Extensions.DependencyInjection;

namespace RENBETIX.Extensions.HttpContext.Extensions
{
    public static class ServiceCollectionExtensions
    {
        public static IServiceCollection AddRENBETIXExtensionsHttpContext(this IServiceCollection serviceCollection)
        {
            serviceCollection.AddScoped<IHttpContextGetJwtHandler, HttpContextGetJwtHandler>();
            
            return serviceCollection;
        }
    }
}
