using ZK.Client.Models.Application;
using ZK.Service.NSwag;

namespace ZK.Client.MappingProfiles.Application;

/// <summary>
/// Stellt ein Profile für <see cref="ApplicationGetByIdRequestApiModel"/> bereit.
/// </summary>
internal class ApplicationGetByIdRequestApiModelProfile : AutoMapper.Profile
{
    /// <summary>
    /// Erstellt eine neue Instanz von der <see cref="ApplicationGetByIdRequestApiModelProfile"/>-Klasse.
    /// </summary>
    public ApplicationGetByIdRequestApiModelProfile()
    {
        // Request direction, client model to service model; only Id is set explicitly and other
        // matching names are left to AutoMapper's convention mapping.
        CreateMap<ApplicationGetByIdRequestApiClientModel, ApplicationGetByIdRequestApiModel>()
            .ForMember(dest => dest.Id, opts => opts.MapFrom(src => src.Id));
    }
}
