/*
 * AutoMapper profile that maps an EventModel to an EventEntity and, through ReverseMap, back
 * again. IncludeBase reuses the StandardModel-to-DefaultEntity member rules, so only
 * event-specific members are listed here. Most members copy straight across. The two sort columns
 * hold UTC DateTime copies of the event and deletion offsets.
 */
using AutoMapper;
using LORVENIA.Base.Service.DBContext.Events.DBModels;
using LORVENIA.Interfaces.BusinessLayer.Interfaces.Models;
using System;

namespace LORVENIA.Base.Service.MappingProfiles
{
	public class EventModel_Profile : Profile
	{
		public EventModel_Profile()
		{
			CreateMap<EventModel, EventEntity>().IncludeBase<StandardModel, LORVENIA.Base.Service.DBContext.Events.Entities.DefaultEntity>()
				.ForMember(dest => dest.EventTime, opts => opts.MapFrom(src => src.EventTime))
				.ForMember(dest => dest.SortEventTimeUtc, opts => opts.MapFrom(src => src.EventTime.ToUniversalTime().UtcDateTime))
				.ForMember(dest => dest.PortEventType, opts => opts.MapFrom(src => src.EreignisType))
				.ForMember(dest => dest.PersonToken, opts => opts.MapFrom(src => src.PersonToken))
				.ForMember(dest => dest.IdentmediumToken, opts => opts.MapFrom(src => src.IdentmediumToken))
				.ForMember(dest => dest.CardSerialNumber, opts => opts.MapFrom(src => src.CardSerialNumber))
				.ForMember(dest => dest.IsDeleted, opts => opts.MapFrom(src => src.IsDeleted))
				.ForMember(dest => dest.DeletedTime, opts => opts.MapFrom(src => src.DeletedTime))
				.ForMember(dest => dest.SortDeletedTimeUtc, opts => opts.MapFrom(src => MapDateTimeOffsetToDateTimeUtc(src.DeletedTime)))
				.ForMember(dest => dest.DataHubToken, opts => opts.MapFrom(src => src.DataHubToken))
				.ForMember(dest => dest.DataHubUrl, opts => opts.MapFrom(src => src.DataHubUrl))
				.ReverseMap();
		}

		/// <summary>
		/// Keeps a missing deletion time as null and otherwise gives its UTC DateTime.
		/// </summary>
		private DateTime? MapDateTimeOffsetToDateTimeUtc(DateTimeOffset? src)
		{
			// Reading Value on an empty nullable throws, so null must return early.
			if (src is null)
			{
				return null;
			}

			return src.Value.ToUniversalTime().UtcDateTime;
		}
	}
}
