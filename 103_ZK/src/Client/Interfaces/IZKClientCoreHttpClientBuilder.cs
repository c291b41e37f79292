using RENBETIX.Extensions.ClientCore.Abstracts.HttpClientBuilder;

namespace ZK.Client.Interfaces
{
    /// <summary>
    /// The builder the ZK clients are customized with.
    /// </summary>
    public interface IZKClientCoreHttpClientBuilder : IBaseHttpClientBuilder
    {
    }
}
