/*
 * AutoMapper profile that maps FirmwareUpdateStateModel to DBFirmwareUpdateStateModel and back
 * through ReverseMap. It copies the success flag, last execution, final-message flags and expected
 * version one to one.
 */
using AutoMapper;
using LORVENIA.Base.Service.DBContext.Configuration.DBModels;
using LORVENIA.Interfaces.BusinessLayer.Interfaces.Models;
using LORVENIA.Interfaces.BusinessLayer.Interfaces.Models.FirmwareUpdate;

namespace LORVENIA.Base.Service.MappingProfiles
{
	public class FirmwareUpdateStateModel_Profile : Profile
	{
		public FirmwareUpdateStateModel_Profile()
		{
			// IncludeBase takes over the member rules of the StandardModel-to-DBDefaultModel map,
			// so that base map has to be configured too.
			CreateMap<FirmwareUpdateStateModel, DBFirmwareUpdateStateModel>().IncludeBase<StandardModel, DBDefaultModel>()
				.ForMember(dest => dest.Success, opts => opts.MapFrom(src => src.Success))
				.ForMember(dest => dest.LastExecute, opts => opts.MapFrom(src => src.LastExecute))
				.ForMember(dest => dest.FinalMessagePending, opts => opts.MapFrom(src => src.FinalMessagePending))
				.ForMember(dest => dest.FinalMessageSent, opts => opts.MapFrom(src => src.FinalMessageSent))
				.ForMember(dest => dest.ExpectedVersion, opts => opts.MapFrom(src => src.ExpectedVersion))
				.ReverseMap();
		}
	}
}
