using System;
using RENBETIX.Extensions.ClientCore.Abstracts.Models;

namespace RENBETIX.Extensions.ClientCore.Abstracts.HttpClientBuilder
{
    /// <summary>
    /// Customizes the configuration of a typed client (given by its type) when the client is created.
    /// </summary>
    public interface IBaseHttpClientBuilder
    {
        HttpClientConfigurationModel Customize(IServiceProvider serviceProvider, Type clientType, HttpClientConfigurationModel configuration);
    }
}
