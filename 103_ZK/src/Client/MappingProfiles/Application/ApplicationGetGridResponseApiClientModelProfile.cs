/*
 * Maps the service-side grid response model onto the client grid model. The common record fields
 * come from the shared base map, and the application fields are copied across.
 */
using RENBETIX.Extensions.ClientCore.Abstracts.ApiClientModels;
using ZK.Client.Enums.Application;
using ZK.Client.Models.Application;
using ZK.Service.NSwag;

namespace ZK.Client.MappingProfiles.Application;

/// <summary>
/// Stellt ein Profile für <see cref="ApplicationGetGridResponseApiClientModel"/> bereit.
/// </summary>
internal class ApplicationGetGridResponseApiClientModelProfile : AutoMapper.Profile
{
    /// <summary>
    /// Erstellt eine neue Instanz von der <see cref="ApplicationGetGridResponseApiClientModelProfile"/>-Klasse.
    /// </summary>
    public ApplicationGetGridResponseApiClientModelProfile()
    {
        // IncludeBase needs the DefaultModel to BaseApiClientModel map in the same mapper
        // configuration. ApplicationType is cast by its underlying number, so both enums must keep
        // matching values. A number with no client member yields an undefined enum value, not an
        // error.
        CreateMap<ApplicationGetGridResponseApiModel, ApplicationGetGridResponseApiClientModel>()
            .IncludeBase<DefaultModel, BaseApiClientModel>()
            .ForMember(dest => dest.ApplicationId,
                opts => opts.MapFrom(src => src.ApplicationId))
            .ForMember(dest => dest.ApplicationType,
                opts => opts.MapFrom(src => (ApplicationTypeApiClientEnum)src.ApplicationType))
            .ForMember(dest => dest.ProjectCode,
                opts => opts.MapFrom(src => src.ProjectCode));
    }
}
