/*
 * Registers AutoMapper maps between service models, database entity models and transfer or event
 * models on a configuration expression the caller passes in, then adds six mapping profiles to the
 * same expression. Initialize has to run on that expression before a mapper is built from it, or
 * none of these maps exist. Members marked Ignore are not filled from the source. Two private
 * helpers run inside MapFrom expressions during mapping: one turns a setting name into localized
 * display text, the other turns a platform string into an enum value.
 */
using AutoMapper;
using RENBETIX.Extensions.IDM.Abstracts.Models;
using RENBETIX.Extensions.ZEProfil.Extensions;
using RENBETIX.Extensions.ZW.Abstracts.Enums;
using LORVENIA.Base.Service.DBContext.Configuration.DBModels;
using LORVENIA.Base.Service.MappingProfiles;
using LORVENIA.Base.Service.PersistenceLayer.Interfaces.Models;
using LORVENIA.Interfaces.BusinessLayer.Interfaces.Enums;
using LORVENIA.Interfaces.BusinessLayer.Interfaces.Models;
using LORVENIA.TransponderConvertData.Contract.Models;
using IdentityManagement.Client.Models;
using System;
using System.Text.Json;
using System.Text.Json.Serialization;

namespace LORVENIA.Base.Service.Configuration
{
    /// <summary>
    /// Mapper für Modelle innhalb des Service.
    /// </summary>
    public static class MapConfigBaseService
    {
        #region Properties

        /// <summary>
        /// When serializing with these options, properties whose value is null are left out of the
        /// output.
        /// </summary>
        public static JsonSerializerOptions JSonSerializerOptions = new JsonSerializerOptions()
        {
            DefaultIgnoreCondition = JsonIgnoreCondition.WhenWritingNull
        };
        #endregion Properties

        #region Method
        /// <summary>
        /// Each CreateMap registers one direction only, so most pairs appear twice. Ignore marks
        /// destination members that have no source, so that AutoMapper configuration validation
        /// does not report them as unmapped.
        /// </summary>
        public static void Initialize(IMapperConfigurationExpression cfg)
        {
            cfg.CreateMap<UserEntry, LORVENIA.Interfaces.BusinessLayer.Interfaces.Models.UserModel>();

            // IdInterface is taken from the interface name. The ignored key and audit fields keep
            // their existing values when mapping onto an existing entry, and defaults when a new
            // entry is created.
            cfg.CreateMap<NetworkV4Model, NetworkV4Entry>().
                ForMember(dest => dest.IdInterface, opts => opts.MapFrom(src => src.InterfaceName)).
                ForMember(dest => dest.NetworkIfaceValue, opts => opts.Ignore()).
                ForMember(dest => dest.Id, opts => opts.Ignore()).
                ForMember(dest => dest.Comment, opts => opts.Ignore()).
                ForMember(dest => dest.LastChange, opts => opts.Ignore()).
                ForMember(dest => dest.LastModifier, opts => opts.Ignore())
            ;

            // Only the interface name is renamed back. The ignored runtime fields, such as status,
            // addresses, DNS and gateways, stay at their defaults and must be filled from
            // elsewhere.
            cfg.CreateMap<NetworkV4Entry, NetworkV4Model>().
                    ForMember(dest => dest.InterfaceName, opts => opts.MapFrom(src => src.IdInterface)).
                    ForMember(dest => dest.IsActive, opts => opts.Ignore()).
                    ForMember(dest => dest.IsDhcp, opts => opts.Ignore()).
                    ForMember(dest => dest.Gateways, opts => opts.Ignore()).
                    ForMember(dest => dest.IPAddressInformations, opts => opts.Ignore()).
                    ForMember(dest => dest.DnsServers, opts => opts.Ignore()).
                    ForMember(dest => dest.PhysicalAddress, opts => opts.Ignore()).
                    ForMember(dest => dest.Description, opts => opts.Ignore()).
                    ForMember(dest => dest.OperationalStatus, opts => opts.Ignore()).
                    ForMember(dest => dest.IsReadonly, opts => opts.Ignore()).
                    ForMember(dest => dest.DnsServer, opts => opts.Ignore()).
                    ForMember(dest => dest.IsAlwaysEnabled, opts => opts.Ignore()).
                    ForMember(dest => dest.WpaSupplicantModel, opts => opts.Ignore())
            ;

            // The repeated key and the mandant token are not read from the stored entry.
            cfg.CreateMap<WpaSupplicantEntry, WpaSupplicantModel>().
                ForMember(dest => dest.PreSharedKeyRepeated, opts => opts.Ignore()).
                ForMember(dest => dest.MandantToken, opts => opts.Ignore())
            ;

            // Relies entirely on members that share the same names.
            cfg.CreateMap<WpaSupplicantModel, WpaSupplicantEntry>();

            // The token and the availability flags are not taken from the stored entry.
            cfg.CreateMap<DeviceIdentityEntry, DeviceIdentityModel>()
                .ForMember(dest => dest.IdentityToken, opts => opts.Ignore())
                .ForMember(dest => dest.IsTCAvailable, opts => opts.Ignore())
                .ForMember(dest => dest.IsZTAvailable, opts => opts.Ignore());

            // Filename is not set from the model, so it keeps its default or existing value.
            cfg.CreateMap<DeviceIdentityModel, DeviceIdentityEntry>()
                .ForMember(dest => dest.Filename, opts => opts.Ignore());

            cfg.CreateMap<StandardModel, DBDefaultModel>();
            cfg.CreateMap<DBDefaultModel, StandardModel>();

            // The explicit MapFrom calls link underscored entity names to model names. ReverseMap
            // builds the entity-to-model map from them, and the ForMember after it applies only to
            // that reverse map, where TServiceOverCloud is left unset.
            cfg.CreateMap<RegisterDeviceModel, DBRegisterDeviceModel>()
                .ForMember(dest => dest.ServiceUrl, opts => opts.MapFrom(src => src.ServiceUrl))
                .ForMember(dest => dest.IsActive_SendDataHubEvent, opts => opts.MapFrom(src => src.IsActiveSendDataHubEvent))
                .ForMember(dest => dest.IsActive_GetDataFromManagement, opts => opts.MapFrom(src => src.IsActiveGetDataFromManagement))
                .ForMember(dest => dest.IsActive_DisabledSslCertificateValidation, opts => opts.MapFrom(src => src.IsActiveDisabledSslCertificateValidation))
                .ForMember(dest => dest.RegisterDeviceState, opts => opts.MapFrom(src => src.RegisterDeviceState))
                .ReverseMap()
                .ForMember(dest => dest.TServiceOverCloud, opts => opts.Ignore());

            cfg.CreateMap<TransponderEinstellungenModel, DBTransponderEinstellungenModel>();
            // The list of conversions is not mapped here, so it has to be loaded and assigned
            // separately.
            cfg.CreateMap<DBTransponderEinstellungenModel, TransponderEinstellungenModel>()
                .ForMember(dest => dest.TransponderKonvertierungenModels, opt => opt.Ignore());

            // The link back to the parent entity is ignored, so a mapped conversion has no parent
            // reference until one is set.
            cfg.CreateMap<TransponderKonvertierungenModel, DBTransponderKonvertierungenModel>()
                .ForMember(dest => dest.TransponderKonvertierungstypValue, opt => opt.MapFrom(src => src.TransponderKonvertierungsTyp_Value))
                .ForMember(dest => dest.DBTransponderEinstellungenModel, opts => opts.Ignore());

            // Copies the numeric type value back under its differently spelled name.
            cfg.CreateMap<DBTransponderKonvertierungenModel, TransponderKonvertierungenModel>()
                .ForMember(dest => dest.TransponderKonvertierungsTyp_Value, opt => opt.MapFrom(src => src.TransponderKonvertierungstypValue));

            cfg.CreateMap<SystemModel, DBSystemModel>();
            cfg.CreateMap<DBSystemModel, SystemModel>();

            // Both the enum type and its value are copied to the contract model used for data
            // conversion.
            cfg.CreateMap<TransponderKonvertierungenModel, TransponderConvertDataModel>()
                .ForMember(dest => dest.TransponderConvertType, opt => opt.MapFrom(src => src.TransponderKonvertierungsTyp))
                .ForMember(dest => dest.TransponderConvertType_Value, opt => opt.MapFrom(src => src.TransponderKonvertierungsTyp_Value));

            cfg.CreateMap<ProfilSignierungModel, DBProfilSignierungModel>();
            cfg.CreateMap<DBProfilSignierungModel, ProfilSignierungModel>();

            cfg.CreateMap<DordalixEinstellungenModel, DBDordalixEinstellungenModel>();
            cfg.CreateMap<DBDordalixEinstellungenModel, DordalixEinstellungenModel>();

            // DisplayName is resolved during mapping. For example, the Name "Foo" looks up the
            // resource key "Einstellung_Foo", and Name itself is used when no text is found.
            cfg.CreateMap<DBEinstellungModel, EinstellungModel>()
                .ForMember(dest => dest.DisplayName, opt => opt.MapFrom(src => GetDisplayNameResource(src.Name)));

            cfg.CreateMap<EinstellungModel, DBEinstellungModel>();

            // Heartbeat fields are renamed: device name to Name, firmware version to
            // SoftwareVersion, and device type to Type.
            cfg.CreateMap<SystemHeartbeatModel, HeartbeatModel>()
                .ForMember(dest => dest.Name, opts => opts.MapFrom(src => src.DeviceName))
                .ForMember(dest => dest.SoftwareVersion, opts => opts.MapFrom(src => src.FirmwareVersion))
                .ForMember(dest => dest.Type, opts => opts.MapFrom(src => src.DeviceType));

            // The entity's IsEnabled and the model's IsEnabledAutoReboot are the same flag, mapped
            // in both directions.
            cfg.CreateMap<DBRebootEinstellungenModel, RebootModel>()
                .ForMember(dest => dest.IsEnabledAutoReboot, opts => opts.MapFrom(src => src.IsEnabled));
            cfg.CreateMap<RebootModel, DBRebootEinstellungenModel>()
                .ForMember(dest => dest.IsEnabled, opts => opts.MapFrom(src => src.IsEnabledAutoReboot));

            cfg.CreateMap<MobilfunkMccMncModel, DBMobilfunkMccMncModel>();
            cfg.CreateMap<DBMobilfunkMccMncModel, MobilfunkMccMncModel>();

            // Days is ignored in all three schedule maps and has to be handled separately.
            cfg.CreateMap<ScheduleModel, DBScheduleModel>()
                .ForMember(o => o.Days, opt => opt.Ignore());
            cfg.CreateMap<DBScheduleModel, ScheduleModel>()
                .ForMember(o => o.Days, opt => opt.Ignore())
                .ForMember(dest => dest.IsEnabledEinstellung, opt => opt.Ignore())
                .ForMember(dest => dest.EinstellungName, opt => opt.Ignore())
                .ForMember(dest => dest.IsEnabledSyncManagement, opt => opt.Ignore());
            // This same-type map copies one schedule entity onto another, leaving Days untouched.
            cfg.CreateMap<DBScheduleModel, DBScheduleModel>()
                .ForMember(o => o.Days, opt => opt.Ignore());

            cfg.CreateMap<PasswortStatusModel, DBPasswortStatusModel>();
            cfg.CreateMap<DBPasswortStatusModel, PasswortStatusModel>();
            
            // Abbreviated entry fields are renamed. Platform goes through GetSystemPlatform, so an
            // unknown string still produces an enum value.
            cfg.CreateMap<SystemversionEntry, SystemversionModel>()
                .ForMember(dest => dest.Architecture, opts => opts.MapFrom(src => src.Arch))
                .ForMember(dest => dest.Platform, opts => opts.MapFrom(src => GetSystemPlatform(src.Plattform)))
                .ForMember(dest => dest.OperatingSystem, opts => opts.MapFrom(src => src.OS))
                .ForMember(dest => dest.SystemscriptApiVersion, opts => opts.MapFrom(src => src.SysApiVersion))
                .ForMember(dest => dest.CACertificate, opts => opts.MapFrom(src => src.CA_Cert));

            // The fingerprint data is encoded to Base64 text through the EncodeToBase64 extension,
            // and the event time goes into EreignisZeitDTO.
            cfg.CreateMap<EnrollFingerEventModel, EnrollFingerModel>()
                .ForMember(dest => dest.EreignisZeitDTO, opts => opts.MapFrom(src => src.EventTime))
                .ForMember(dest => dest.PersonToken, opts => opts.MapFrom(src => src.PersonToken))
                .ForMember(dest => dest.Fingerprint, opts => opts.MapFrom(src => src.FingerprintData.EncodeToBase64()))
                .ForMember(dest => dest.Version, opts => opts.MapFrom(src => src.FingerJSONVersion))
                .ForMember(dest => dest.Version, opts => opts.MapFrom(src => src.FingerJSONVersion));

            // The profiles add their own maps to the same configuration alongside the maps above.
            cfg.AddProfile<StandardModel_Profile>();
            cfg.AddProfile<EventModel_Profile>();
            cfg.AddProfile<FirmwareUpdateSettingModel_Profile>();
            cfg.AddProfile<FirmwareUpdateStateModel_Profile>();
            cfg.AddProfile<SystemconfigModel_Profile>();
            cfg.AddProfile<SystemconfigBusModel_Profile>();
        }

        /// <summary>
        /// Returns the localized display text for a setting name, falling back to the name itself.
        /// </summary>
        private static string GetDisplayNameResource(string einstellungName)
        {
            // Null, empty or whitespace names are returned as they are, so null stays null.
            if (string.IsNullOrWhiteSpace(einstellungName))
            {
                return einstellungName;
            }

            try
            {
                // ResourceManager.GetString looks the key up for the current UI culture and
                // returns null when the key does not exist.
                string result = Resources.ModelTextBaseService.ResourceManager.GetString(
                    "Einstellung_" + einstellungName);
                if (!string.IsNullOrWhiteSpace(result))
                {
                    return result;
                }
            }
            catch (Exception)
            {
            }

            // Reached when the text is missing or blank, or when the lookup threw, because the
            // empty catch swallows every exception.
            return einstellungName;
        }

        /// <summary>
        /// Compares the whole string, ignoring case, so "karo-txrz" gives Karo_TXRZ but
        /// "Karo-TXRZ2" does not match.
        /// </summary>
        private static EnumSystemplatform GetSystemPlatform(string platform)
        {
            if (string.IsNullOrWhiteSpace(platform))
            {
                // A missing platform is treated as Karo_TX.
                return EnumSystemplatform.Karo_TX;
            }

            if (platform.Equals("Karo-TXRZ", StringComparison.OrdinalIgnoreCase))
            {
                return EnumSystemplatform.Karo_TXRZ;
            }

            if (platform.Equals("Karo-TX", StringComparison.OrdinalIgnoreCase))
            {
                return EnumSystemplatform.Karo_TX;
            }

            // Any value matching neither string, such as "other", also gives Karo_TX.
            return EnumSystemplatform.Karo_TX;
        }
        #endregion Method
    }
}
