using RENBETIX.Extensions.ClientCore.Abstracts.HttpClientBuilder;

namespace Authentication.Client.Interfaces
{
    /// <summary>
    /// The builder the Authentication clients are customized with.
    /// </summary>
    public interface IAuthenticationHttpClientBuilder : IBaseHttpClientBuilder
    {
    }
}
