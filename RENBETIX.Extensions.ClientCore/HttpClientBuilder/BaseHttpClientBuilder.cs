using System;
using RENBETIX.Extensions.ClientCore.Abstracts.HttpClientBuilder;
using RENBETIX.Extensions.ClientCore.Abstracts.Models;

namespace RENBETIX.Extensions.ClientCore.HttpClientBuilder
{
    /// <summary>
    /// Base of the client builders: a derived builder sets <see cref="OnCustomizeFunc"/>, which gets the
    /// service provider, the typed client's type and the current configuration and returns the configuration to apply.
    /// </summary>
    public abstract class BaseHttpClientBuilder : IBaseHttpClientBuilder
    {
        protected Func<IServiceProvider, Type, HttpClientConfigurationModel, HttpClientConfigurationModel> OnCustomizeFunc { get; set; }

        public HttpClientConfigurationModel Customize(IServiceProvider serviceProvider, Type clientType, HttpClientConfigurationModel configuration)
        {
            return OnCustomizeFunc == null ? configuration : OnCustomizeFunc(serviceProvider, clientType, configuration);
        }
    }
}
