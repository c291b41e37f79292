/*
 * Points HTTP clients for the DataHub web app at an address looked up at runtime. The constructor
 * installs a customization callback that reads a service token from the injected token section,
 * resolves it through the registered resolve handler, and writes the resolved connection URL into
 * the base configuration it returns.
 */
using RENBETIX.Extensions.ClientCore.Abstracts.Models;
using System;
using System.Net.Http;
using System.Net.Http.Formatting;
using System.Net.Http.Headers;
using RENBETIX.Extensions.ClientCore.HttpClientBuilder;
using RENBETIX.Extensions.ServiceCore.Abstracts.Configuration;
using RENBETIX.Extensions.ServiceCore.ServiceResolve.Abstracts.Interfaces;
using DataHub.Client.Interfaces;
using Microsoft.Extensions.DependencyInjection;

namespace DataHub.Client.HttpClientBuilders
{
    public class DataHubWebAppServiceCacheHttpClientBuilder : BaseHttpClientBuilder, IDataHubWebAppHttpClientBuilder
    {
        public DataHubWebAppServiceCacheHttpClientBuilder()
        {
            OnCustomizeFunc = (serviceProvider, client, baseConfiguration) =>
            {
                var serviceTokenSection = serviceProvider.GetService<ServiceTokenSection>();
                // A blank or missing token throws ArgumentNullException before any resolve lookup
                // is attempted.
                if (string.IsNullOrWhiteSpace(serviceTokenSection.DataHubWebAppServiceToken))
                    throw new ArgumentNullException(nameof(serviceTokenSection.DataHubWebAppServiceToken));

                // GetRequiredService throws if no resolve handler is registered.
                var serviceResolveHandler = serviceProvider.GetRequiredService<IServiceResolveHandler>();
                var serviceModel = serviceResolveHandler
                    .ResolveByToken(serviceTokenSection.DataHubWebAppServiceToken);

                baseConfiguration.BaseAddress = serviceModel.ConnectionUrl;

                return baseConfiguration;
            };
        }
    }
}
