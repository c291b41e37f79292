using ZK.Client.Models.Besuch;
using ZK.Service.NSwag;

namespace ZK.Client.MappingProfiles.Besuch;

/// <summary>
/// Stellt ein Profile für <see cref="BesuchDeleteAllRequestApiModel"/> bereit. 
/// </summary>
internal class BesuchDeleteAllRequestApiModelProfile : AutoMapper.Profile
{
    /// <summary>
    /// Erstellt eine neue Instanz von der <see cref="BesuchDeleteAllRequestApiModelProfile"/>-Klasse.
    /// </summary>
    public BesuchDeleteAllRequestApiModelProfile()
    {
        // AelterAls is taken as its DateTime, which drops the offset and keeps the clock time as
        // written, so 10:00 at +02:00 is sent as 10:00.
        CreateMap<BesuchDeleteAllRequestApiClientModel, BesuchDeleteAllRequestApiModel>()
            .ForMember(dest => dest.AelterAls, opts => opts.MapFrom(src => src.AelterAls.DateTime));
    }
}
