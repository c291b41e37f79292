/*
 * Converts the door-controller category enum in both directions between the unqualified type and
 * the Service.NSwag type. Members are matched by name in explicit switches, so a difference in
 * numbering between the two types does not matter.
 */
using System;
using ZK.Service.NSwag;

namespace ZK.Client.MappingProfiles;

/// <summary>
/// Stellt ein Profile für <see cref="TuercontrollerCategoryTypeEnum"/> bereit
/// </summary>
internal class TuercontrollerCategoryTypeEnumProfile : AutoMapper.Profile
{
    /// <summary>
    /// Erstellt eine neue Instanz von der <see cref="TuercontrollerCategoryTypeEnumProfile"/>-Klasse
    /// </summary>
    public TuercontrollerCategoryTypeEnumProfile()
    {
        // ConvertUsing replaces the mapper's default enum conversion with the explicit switch
        // below.
        CreateMap<TuercontrollerCategoryTypeEnum, Service.NSwag.TuercontrollerCategoryTypeEnum>().ConvertUsing(src => Map(src));
        
        CreateMap<Service.NSwag.TuercontrollerCategoryTypeEnum, TuercontrollerCategoryTypeEnum>().ConvertUsing(src => MapReverse(src));
    }

    private static Service.NSwag.TuercontrollerCategoryTypeEnum Map(TuercontrollerCategoryTypeEnum src)
    {
        // The discard arm throws ArgumentOutOfRangeException for any value other than DORDALIX,
        // TCK or Unknown, for example an integer cast that names no member. Adding a member to
        // either enum therefore needs a new arm in both switches.
        return src switch
        {
           TuercontrollerCategoryTypeEnum.DORDALIX => Service.NSwag.TuercontrollerCategoryTypeEnum.DORDALIX,
           TuercontrollerCategoryTypeEnum.TCK => Service.NSwag.TuercontrollerCategoryTypeEnum.TCK,
           TuercontrollerCategoryTypeEnum.Unknown => Service.NSwag.TuercontrollerCategoryTypeEnum.Unknown,
           _ => throw new ArgumentOutOfRangeException(nameof(src), src, null)
        };
    }
    
    private static TuercontrollerCategoryTypeEnum MapReverse(Service.NSwag.TuercontrollerCategoryTypeEnum src)
    {
        // Mirrors Map member for member, so a round trip returns the starting value, for example
        // TCK to TCK and back to TCK.
        return src switch
        {
            Service.NSwag.TuercontrollerCategoryTypeEnum.DORDALIX => TuercontrollerCategoryTypeEnum.DORDALIX,
            Service.NSwag.TuercontrollerCategoryTypeEnum.TCK => TuercontrollerCategoryTypeEnum.TCK,
            Service.NSwag.TuercontrollerCategoryTypeEnum.Unknown => TuercontrollerCategoryTypeEnum.Unknown,
            _ => throw new ArgumentOutOfRangeException(nameof(src), src, null)
        };
    }
}
