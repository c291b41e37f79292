using ZK.Client.Models.Application;
using ZK.Service.NSwag;

namespace ZK.Client.MappingProfiles.Application;

/// <summary>
/// Stellt ein Profile für <see cref="ApplicationGetAllResponseApiClientModel"/> bereit.
/// </summary>
internal class ApplicationGetAllResponseApiClientModelProfile : AutoMapper.Profile
{
    /// <summary>
    /// Erstellt eine neue Instanz von der <see cref="ApplicationGetAllResponseApiClientModelProfile"/>-Klasse.
    /// </summary>
    public ApplicationGetAllResponseApiClientModelProfile()
    {
        // Same shape as the grid variant: the Applications collection relies on a separately
        // registered element map, and an unmapped element type fails the whole response mapping.
        CreateMap<ApplicationGetAllResponseApiModel, ApplicationGetAllResponseApiClientModel>()
            .ForMember(dest => dest.Applications, opts => opts.MapFrom(src => src.Applications));
    }
}
