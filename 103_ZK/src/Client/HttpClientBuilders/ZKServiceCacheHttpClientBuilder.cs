/*
 * Supplies the HTTP client customization for clients configured through
 * IZKClientCoreHttpClientBuilder. It reads a service token from the registered
 * ServiceTokenSection, resolves that token through IServiceResolveHandler to a service
 * configuration, and points the client's base address at the resolved connection URL.
 */
using System;
using RENBETIX.Extensions.ClientCore.Abstracts.Models;
using RENBETIX.Extensions.ClientCore.HttpClientBuilder;
using RENBETIX.Extensions.ServiceCore.Abstracts.Configuration;
using RENBETIX.Extensions.ServiceCore.ServiceResolve.Abstracts.Interfaces;
using Microsoft.Extensions.DependencyInjection;
using ZK.Client.Interfaces;

namespace ZK.Client.HttpClientBuilders
{
    public class ZKServiceCacheHttpClientBuilder : BaseHttpClientBuilder, IZKClientCoreHttpClientBuilder
    {
        public ZKServiceCacheHttpClientBuilder()
        {
            OnCustomizeFunc = (serviceProvider, type, config) =>
            {
                var serviceTokenSection = serviceProvider.GetRequiredService<ServiceTokenSection>();
                // A blank or whitespace token fails here, before any resolve call is made.
                if (string.IsNullOrWhiteSpace(serviceTokenSection.ZkServiceServiceToken)) throw new ArgumentNullException(nameof(serviceTokenSection.ZkServiceServiceToken));
                var serviceResolveHandler = serviceProvider.GetRequiredService<IServiceResolveHandler>();
                var zkServiceServiceConfiguration = serviceResolveHandler.ResolveByToken(serviceTokenSection.ZkServiceServiceToken);

                config.BaseAddress = zkServiceServiceConfiguration.ConnectionUrl;

                return config;
            };
        }
    }
}
