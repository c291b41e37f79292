using RENBETIX.Extensions.ClientCore.Abstracts.HttpClientBuilder;

namespace DataHub.Client.Interfaces
{
    /// <summary>The builder the DataHub service clients are customized with.</summary>
    public interface IDataHubServiceHttpClientBuilder : IBaseHttpClientBuilder
    {
    }

    /// <summary>The builder the DataHub web app clients are customized with.</summary>
    public interface IDataHubWebAppHttpClientBuilder : IBaseHttpClientBuilder
    {
    }
}
