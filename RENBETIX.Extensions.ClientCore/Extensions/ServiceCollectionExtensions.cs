using System;
using System.Net.Http;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.DependencyInjection.Extensions;
using RENBETIX.Extensions.ClientCore.Abstracts.HttpClientBuilder;
using RENBETIX.Extensions.ClientCore.Abstracts.Models;

namespace RENBETIX.Extensions.ClientCore.Extensions
{
    public static class ServiceCollectionExtensions
    {
        /// <summary>
        /// Registers <typeparamref name="TImplementation"/> as typed HttpClient for <typeparamref name="TService"/>,
        /// with <typeparamref name="THttpClientHandler"/> as primary handler. The client applies
        /// <typeparamref name="THttpClientBuilder"/> itself through <see cref="CustomizeHttpClient{TClient, THttpClientBuilder}"/>.
        /// </summary>
        public static IServiceCollection AddHttpClientWithBuilder<TService, TImplementation, THttpClientBuilder, THttpClientHandler>(this IServiceCollection services)
            where TService : class
            where TImplementation : class, TService
            where THttpClientBuilder : class, IBaseHttpClientBuilder
            where THttpClientHandler : HttpClientHandler
        {
            services.TryAddTransient<THttpClientHandler>();
            services.AddHttpClient<TService, TImplementation>()
                .ConfigurePrimaryHttpMessageHandler<THttpClientHandler>();
            return services;
        }

        /// <summary>
        /// Lets the registered <typeparamref name="THttpClientBuilder"/> change the configuration of the typed
        /// client <typeparamref name="TClient"/> and applies it to <paramref name="httpClient"/>.
        /// Without a registered builder the HttpClient stays as it is.
        /// </summary>
        public static HttpClient CustomizeHttpClient<TClient, THttpClientBuilder>(this IServiceProvider serviceProvider, HttpClient httpClient)
            where THttpClientBuilder : IBaseHttpClientBuilder
        {
            ArgumentNullException.ThrowIfNull(serviceProvider);
            ArgumentNullException.ThrowIfNull(httpClient);

            var builder = serviceProvider.GetService<THttpClientBuilder>();
            if (builder == null)
                return httpClient;

            var configuration = new HttpClientConfigurationModel { BaseAddress = httpClient.BaseAddress?.ToString() };
            configuration = builder.Customize(serviceProvider, typeof(TClient), configuration);

            if (!string.IsNullOrWhiteSpace(configuration?.BaseAddress))
                httpClient.BaseAddress = new Uri(configuration.BaseAddress.TrimEnd('/') + "/");

            return httpClient;
        }
    }
}
