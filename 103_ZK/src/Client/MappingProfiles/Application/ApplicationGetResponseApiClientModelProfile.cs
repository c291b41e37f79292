/*
 * Maps the service-side get response onto the client model. The common record fields come through
 * the shared base map, and the application fields, including AESKey, are copied unchanged.
 */
using RENBETIX.Extensions.ClientCore.Abstracts.ApiClientModels;
using ZK.Client.Enums.Application;
using ZK.Client.Models.Application;
using ZK.Service.NSwag;

namespace ZK.Client.MappingProfiles.Application;

/// <summary>
/// Stellt ein Profile für <see cref="ApplicationGetResponseApiClientModel"/> bereit.
/// </summary>
internal class ApplicationGetResponseApiClientModelProfile : AutoMapper.Profile
{
    /// <summary>
    /// Erstellt eine neue Instanz von der <see cref="ApplicationGetResponseApiClientModelProfile"/>-Klasse.
    /// </summary>
    public ApplicationGetResponseApiClientModelProfile()
    {
        // The base fields resolve only if the DefaultModel to BaseApiClientModel map is registered
        // in the same configuration. The ApplicationType cast converts by numeric value, not by
        // member name, so both enums must keep matching values.
        CreateMap<ApplicationGetResponseApiModel, ApplicationGetResponseApiClientModel>()
            .IncludeBase<DefaultModel, BaseApiClientModel>()
            .ForMember(dest => dest.ApplicationId, opts => opts.MapFrom(src => src.ApplicationId))
            .ForMember(dest => dest.ApplicationType,
                opts => opts.MapFrom(src => (ApplicationTypeApiClientEnum)src.ApplicationType))
            .ForMember(dest => dest.AESKey, opts => opts.MapFrom(src => src.AESKey))
            .ForMember(dest => dest.ProjectCode, opts => opts.MapFrom(src => src.ProjectCode));
    }
}
