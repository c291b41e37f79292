/*
 * Registers a two-way AutoMapper map between DBDefaultModel and StandardModel that copies Id,
 * MandantToken, Comment and the last-change fields.
 */
using AutoMapper;
using LORVENIA.Interfaces.BusinessLayer.Interfaces.Models;
using LORVENIA.Zeiterfassungscontroller.Service.DBContext.Konfiguration.DBModels;

namespace LORVENIA.Zeiterfassungscontroller.Service.MappingProfiles
{
    public class StandardModel_Profile : Profile
    {
        public StandardModel_Profile()
        {
            // ReverseMap also creates the StandardModel-to-DBDefaultModel map. Because every
            // member here maps to the same name, the explicit ForMember lines match AutoMapper's
            // default name matching.
            CreateMap<DBDefaultModel, StandardModel>()
                .ForMember(dest => dest.Id, opts => opts.MapFrom(src => src.Id))
                .ForMember(dest => dest.LastModifier, opts => opts.MapFrom(src => src.LastModifier))
                .ForMember(dest => dest.LastChange, opts => opts.MapFrom(src => src.LastChange))
                .ForMember(dest => dest.MandantToken, opts => opts.MapFrom(src => src.MandantToken))
                .ForMember(dest => dest.Comment, opts => opts.MapFrom(src => src.Comment))
                .ReverseMap();
        }
    }
}
