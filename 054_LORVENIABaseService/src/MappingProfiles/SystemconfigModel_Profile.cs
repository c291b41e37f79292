/*
 * Registers the AutoMapper map from the stored system configuration entry to the model the
 * services read.
 */
using AutoMapper;
using LORVENIA.Base.Service.PersistenceLayer.Interfaces.Models;
using LORVENIA.Interfaces.BusinessLayer.Interfaces.Enums;
using LORVENIA.Interfaces.BusinessLayer.Interfaces.Models;

namespace LORVENIA.Base.Service.MappingProfiles
{
	/// <summary>
	/// The hardware configuration of system_config.json as the services use it.
	/// </summary>
	public class SystemconfigModel_Profile : Profile
	{
		public SystemconfigModel_Profile()
		{
			// FingerprintSensorType is cast to the enum, so a stored number without a matching
			// member still maps through as that raw value. Protocols becomes Busprotocols, and
			// members with equal names map by convention.
			CreateMap<SystemConfigEntry, SystemconfigModel>()
				.ForMember(dest => dest.FingerprintSensorType, opts => opts.MapFrom(src => (EnumFingerprintSensorType)src.FingerprintSensorType))
				.ForMember(dest => dest.Wpa3Enabled, opts => opts.MapFrom(src => src.Wpa3Enabled))
				.ForMember(dest => dest.Busprotocols, opts => opts.MapFrom(src => src.Protocols));
		}
	}
}
