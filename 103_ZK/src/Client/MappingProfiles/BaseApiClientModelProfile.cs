/*
 * Defines the shared map for the common record fields, which the application response profiles
 * reuse through IncludeBase.
 */
using RENBETIX.Extensions.ClientCore.Abstracts.ApiClientModels;

namespace ZK.Client.MappingProfiles;

/// <summary>
/// Stellt ein Profile für ApiClientModels
/// </summary>
internal class BaseApiClientModelProfile : AutoMapper.Profile
{
    /// <summary>
    /// Erstellt eine neue Instanz von BaseApiClientModelProfile-Klasse
    /// </summary>
    public BaseApiClientModelProfile()
    {
        // Copies Id, LastChange, LastModifier, Comment and RefIdMandant one to one.
        CreateMap<Service.NSwag.DefaultModel, BaseApiClientModel>()
            .ForMember(dest => dest.Id, opts => opts.MapFrom(src => src.Id))
            .ForMember(dest => dest.LastChange, opts => opts.MapFrom(src => src.LastChange))
            .ForMember(dest => dest.LastModifier, opts => opts.MapFrom(src => src.LastModifier))
            .ForMember(dest => dest.Comment, opts => opts.MapFrom(src => src.Comment))
            .ForMember(dest => dest.RefIdMandant, opts => opts.MapFrom(src => src.RefIdMandant));
    }
}
