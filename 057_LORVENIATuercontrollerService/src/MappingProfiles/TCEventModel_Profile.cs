/*
 * AutoMapper profile that maps TC event models to stored event entities and back.
 */
using AutoMapper;
using LORVENIA.Base.Service.DBContext.Events.DBModels;
using LORVENIA.Interfaces.BusinessLayer.Interfaces.Models;
using LORVENIA.Interfaces.BusinessLayer.Interfaces.Models.TC;

namespace LORVENIA.Tuercontroller.Service.MappingProfiles;

public class TCEventModel_Profile : Profile
{
  public TCEventModel_Profile()
  {
    // IncludeBase reuses the EventModel to EventEntity map for the shared fields, so that base map
    // must be configured too. The four TC-specific members are mapped by name, and ReverseMap adds
    // the entity-to-model direction.
    CreateMap<TCEventModel, EventTCEreignisEntity>()
      .IncludeBase<EventModel, EventEntity>()
      .ForMember(dest => dest.EventType, opts => opts.MapFrom(src => src.EventType))
      .ForMember(dest => dest.EventDeviceAddress, opts => opts.MapFrom(src => src.EventDeviceAddress))
      .ForMember(dest => dest.Details, opts => opts.MapFrom(src => src.Details))
      .ForMember(dest => dest.EingangToken, opts => opts.MapFrom(src => src.EingangToken))
      .ReverseMap();
  }
}
