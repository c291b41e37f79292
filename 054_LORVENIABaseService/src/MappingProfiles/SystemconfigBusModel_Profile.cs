using AutoMapper;
using LORVENIA.Base.Service.PersistenceLayer.Interfaces.Models;
using LORVENIA.Interfaces.BusinessLayer.Interfaces.Models;

namespace LORVENIA.Base.Service.MappingProfiles
{
	/// <summary>
	/// One bus of system_config.json: its address, protocol, RTS switch (1 = on) and baud rate.
	/// </summary>
	public class SystemconfigBusModel_Profile : Profile
	{
		public SystemconfigBusModel_Profile()
		{
			CreateMap<SystemConfigBusEntry, SystemconfigBusModel>()
				.ForMember(dest => dest.BusId, opts => opts.MapFrom(src => src.BusAddress))
				.ForMember(dest => dest.RtsEnabled, opts => opts.MapFrom(src => src.EnabledRts == 1))
				.ForMember(dest => dest.ProtocolType, opts => opts.MapFrom(src => src.Protocol))
				.ForMember(dest => dest.Baud, opts => opts.MapFrom(src => src.Baud));
		}
	}
}
