using ZK.Client.Models.Application;
using ZK.Service.NSwag;

namespace ZK.Client.MappingProfiles.Application;

/// <summary>
/// Stellt ein Profile für <see cref="ApplicationGetAllForGridResponseApiClientModel"/> bereit.
/// </summary>
internal class ApplicationGetAllForGridResponseApiClientModelProfile : AutoMapper.Profile
{
    /// <summary>
    /// Erstellt eine neue Instanz von der <see cref="ApplicationGetAllForGridResponseApiClientModelProfile"/>-Klasse.
    /// </summary>
    public ApplicationGetAllForGridResponseApiClientModelProfile()
    {
        // Applications is mapped element by element, so this needs a map for the element types
        // elsewhere in the configuration or AutoMapper fails at validation or mapping time.
        CreateMap<ApplicationGetAllForGridResponseApiModel, ApplicationGetAllForGridResponseApiClientModel>()
            .ForMember(dest => dest.Applications, opts => opts.MapFrom(src => src.Applications));
    }
}
