/*
 * Registers an AutoMapper map from DBZEParameterModel to ZEParameterModel that copies Key and
 * Value directly and reuses the DBDefaultModel-to-StandardModel map for the shared fields.
 * ReverseMap adds the opposite direction.
 */
using AutoMapper;
using LORVENIA.Base.Service;
using LORVENIA.Interfaces.BusinessLayer.Interfaces.Models;
using LORVENIA.Zeiterfassungscontroller.Service.BusinessLayer.Interfaces.Model;
using LORVENIA.Zeiterfassungscontroller.Service.DBContext.Konfiguration.DBModels;

namespace LORVENIA.Zeiterfassungscontroller.Service.MappingProfiles;

public class ZEParameterModel_Profile : Profile
{
	public ZEParameterModel_Profile()
	{
		CreateMap<DBZEParameterModel, ZEParameterModel>()
			.IncludeBase<DBDefaultModel, StandardModel>()
			.ForMember(dest => dest.Key, opts =>
			{
				opts.MapFrom(src => src.Key);
			})
			.ForMember(dest => dest.Value, opts =>
			{
				opts.MapFrom(src => src.Value);
			})
			.ReverseMap();
	}
}
