/*
 * Defines AutoMapper maps in both directions between ZTEventModel and EventBuchungEntity, each
 * building on the base EventModel/EventEntity map. Display and booking fields are copied one to
 * one. The event value list is kept on the entity as a JSON string in Eingabeschritte. It is
 * serialized when mapping to the entity and parsed back when mapping to the model, both times with
 * the shared MapConfigBaseService serializer options.
 */
using AutoMapper;
using RENBETIX.Extensions.ZW.Abstracts.Enums;
using LORVENIA.Base.Service.Configuration;
using LORVENIA.Base.Service.DBContext.Events.DBModels;
using LORVENIA.Interfaces.BusinessLayer.Interfaces.Models;
using LORVENIA.Interfaces.BusinessLayer.Interfaces.Models.ZT;
using System.Collections.Generic;
using System.Text.Json;

namespace LORVENIA.Zeiterfassungscontroller.Service.MappingProfiles;

public class ZTEventModel_Profile : Profile
{
	public ZTEventModel_Profile()
	{
		CreateMap<ZTEventModel, EventBuchungEntity>()
			.IncludeBase<EventModel, EventEntity>()
			.ForMember(dest => dest.AnzeigeName, opts =>
			{
				opts.MapFrom(src => src.AnzeigeName);
			})
			.ForMember(dest => dest.BuchungaktionName, opts =>
			{
				opts.MapFrom(src => src.BuchungaktionName);
			})
			.ForMember(dest => dest.IconId, opts =>
			{
				opts.MapFrom(src => src.IconId);
			})
			.ForMember(dest => dest.Standort, opts =>
			{
				opts.MapFrom(src => src.Standort);
			})
			.ForMember(dest => dest.BuchungType, opts =>
			{
				opts.MapFrom(src => src.BuchungType);
			})
			.ForMember(dest => dest.Eingabeschritte, opts =>
			{
				// A null list is stored as a null string, not as the JSON text null.
				opts.MapFrom(src => SerializeEventModelEventValues(src.EventValuesV2));
			})
		;

		CreateMap<EventBuchungEntity, ZTEventModel>()
			.IncludeBase<EventEntity, EventModel>()
			.ForMember(dest => dest.AnzeigeName, opts =>
			{
				opts.MapFrom(src => src.AnzeigeName);
			})
			.ForMember(dest => dest.BuchungaktionName, opts =>
			{
				opts.MapFrom(src => src.BuchungaktionName);
			})
			.ForMember(dest => dest.IconId, opts =>
			{
				opts.MapFrom(src => src.IconId);
			})
			.ForMember(dest => dest.Standort, opts =>
			{
				opts.MapFrom(src => src.Standort);
			})
			.ForMember(dest => dest.BuchungType, opts =>
			{
				opts.MapFrom(src => src.BuchungType);
			})
			.ForMember(dest => dest.EventValuesV2, opts =>
			{
				opts.MapFrom(src => DeserializeEventModelEventValues(src.Eingabeschritte));
			})
			.ForMember(dest => dest.RefIdMitarbeiter, opts =>
			{
				// RefIdMitarbeiter is not set from the entity, so it keeps the destination's
				// existing or default value.
				opts.Ignore();
			})
		;
	}


	private static List<ZTEventValueModel> DeserializeEventModelEventValues(string src)
	{
		// Missing or blank text gives a null list instead of a parse error. Malformed JSON still
		// makes JsonSerializer.Deserialize throw a JsonException.
		if (string.IsNullOrWhiteSpace(src))
		{
			return null;
		}

		return JsonSerializer.Deserialize<List<ZTEventValueModel>>(src, MapConfigBaseService.JSonSerializerOptions);
	}


	private static string SerializeEventModelEventValues(List<ZTEventValueModel> src)
	{
		if (src is null)
		{
			return null;
		}

		return JsonSerializer.Serialize(src, MapConfigBaseService.JSonSerializerOptions);
	}
}
