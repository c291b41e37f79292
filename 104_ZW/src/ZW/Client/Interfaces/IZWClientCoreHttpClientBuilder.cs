using RENBETIX.Extensions.ClientCore.Abstracts.HttpClientBuilder;

namespace ZW.Client.Interfaces
{
    /// <summary>
    /// The builder the ZW clients are customized with.
    /// </summary>
    public interface IZWClientCoreHttpClientBuilder : IBaseHttpClientBuilder
    {
    }
}
