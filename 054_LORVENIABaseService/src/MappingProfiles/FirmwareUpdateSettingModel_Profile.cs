/*
 * AutoMapper profile that maps FirmwareUpdateSettingModel to DBFirmwareUpdateModel and back
 * through ReverseMap. The auto-update flag and time window are copied directly, and the
 * StandardModel base rules are included.
 */
using AutoMapper;
using LORVENIA.Base.Service.DBContext.Configuration.DBModels;
using LORVENIA.Interfaces.BusinessLayer.Interfaces.Models;
using LORVENIA.Interfaces.BusinessLayer.Interfaces.Models.FirmwareUpdate;

namespace LORVENIA.Base.Service.MappingProfiles
{
	public class FirmwareUpdateSettingModel_Profile : Profile
	{
		public FirmwareUpdateSettingModel_Profile()
		{
			CreateMap<FirmwareUpdateSettingModel, DBFirmwareUpdateModel>().IncludeBase<StandardModel, DBDefaultModel>()
				.ForMember(dest => dest.IsEnabledAutoUpdate, opts => opts.MapFrom(src => src.IsEnabledAutoUpdate))
				.ForMember(dest => dest.FeedNameAutoUpdate, opts => opts.MapFrom(src => src.FeedNameAutoUpdate.ToString()))
				.ForMember(dest => dest.StartTimeAutoUpdate, opts => opts.MapFrom(src => src.StartTimeAutoUpdate))
				.ForMember(dest => dest.EndTimeAutoUpdate, opts => opts.MapFrom(src => src.EndTimeAutoUpdate))
				.ReverseMap();
		}
	}
}
