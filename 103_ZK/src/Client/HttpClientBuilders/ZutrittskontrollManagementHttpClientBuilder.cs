/*
 * Points the HTTP client at an address taken from the service cache. The constructor only installs
 * a customization callback on the base builder. When the base builder invokes that callback with
 * the service provider, client type and configuration, the callback resolves the ZkService entry
 * and writes its connection URL into the configuration.
 */
using RENBETIX.Extensions.ClientCore.Abstracts.HttpClientBuilder;
using RENBETIX.Extensions.ClientCore.Abstracts.Models;
using RENBETIX.Extensions.ClientCore.HttpClientBuilder;
using RENBETIX.Extensions.ServiceCore.Abstracts.Enums;
using RENBETIX.Extensions.ServiceCore.Abstracts.Interfaces;
using Microsoft.Extensions.DependencyInjection;
using ZK.Client.Interfaces;

namespace ZK.Client.HttpClientBuilders;

public class ZutrittskontrollManagementHttpClientBuilder : BaseHttpClientBuilder, IZKClientCoreHttpClientBuilder
{
    /// <summary>
    /// Creates a new <see cref="ZutrittskontrollManagementHttpClientBuilder"/> instance;
    /// </summary>
    public ZutrittskontrollManagementHttpClientBuilder()
    {
        base.OnCustomizeFunc = (serviceProvider, type, config) =>
        {
            // Throws if no IServiceCacheResolveHandler is registered in the container.
            var serviceCacheResolveHandler = serviceProvider.GetRequiredService<IServiceCacheResolveHandler>();

            var serviceCacheResolveModel =
                serviceCacheResolveHandler.ResolveService(ServiceCacheTokenEnum.ZkService);

            config.BaseAddress = serviceCacheResolveModel.ConnectionUrl;
                
            return config;
        };
    }
}
