/*
 * Registers AutoMapper maps between the service's database models and its business-layer models,
 * and one map from TCEventModel to TCEreignisModel. Most type pairs get a map in each direction,
 * and each direction has its own list of ignored members. Initialize only adds maps to the
 * configuration expression it is given, ending with the TCEventModel_Profile profile. That means
 * it has to run while the mapper configuration is being built, before a mapper is created from it.
 */
using AutoMapper;
using RENBETIX.Extensions.ZK.Abstracts.Models;
using LORVENIA.Base.Service.Globals;
using LORVENIA.Interfaces.BusinessLayer.Interfaces.Models.TC;
using LORVENIA.Tuercontroller.Service.BusinessLayer.Interface;
using LORVENIA.Tuercontroller.Service.DBContext.Configuration.DBModels;
using LORVENIA.Tuercontroller.Service.MappingProfiles;
using GALSALIXPersonEingangModel = LORVENIA.Tuercontroller.Service.BusinessLayer.Interface.GALSALIXPersonEingangModel;
using GALSALIXPersonModel = LORVENIA.Tuercontroller.Service.BusinessLayer.Interface.GALSALIXPersonModel;
using DBBMLPersonEingangModel = LORVENIA.Tuercontroller.Service.DBContext.Configuration.DBModels.DBBMLPersonEingangModel;
using DBBMLPersonModel = LORVENIA.Tuercontroller.Service.DBContext.Configuration.DBModels.DBBMLPersonModel;
using DBEingangDefinitionModel = LORVENIA.Tuercontroller.Service.DBContext.Configuration.DBModels.DBEingangDefinitionModel;
using DBEingangModel = LORVENIA.Tuercontroller.Service.DBContext.Configuration.DBModels.DBEingangModel;
using DBEingangParameterModel = LORVENIA.Tuercontroller.Service.DBContext.Configuration.DBModels.DBEingangParameterModel;
using DBEingangPortaktionDefinitionModel = LORVENIA.Tuercontroller.Service.DBContext.Configuration.DBModels.DBEingangPortaktionDefinitionModel;
using DBEingangPortaktionModel = LORVENIA.Tuercontroller.Service.DBContext.Configuration.DBModels.DBEingangPortaktionModel;
using DBGeraeteDefinitionModel = LORVENIA.Tuercontroller.Service.DBContext.Configuration.DBModels.DBGeraeteDefinitionModel;
using DBGeraetModel = LORVENIA.Tuercontroller.Service.DBContext.Configuration.DBModels.DBGeraetModel;
using DBHardwareDefinitionModel = LORVENIA.Tuercontroller.Service.DBContext.Configuration.DBModels.DBHardwareDefinitionModel;
using DBModulPortaktionDefinitionModel = LORVENIA.Tuercontroller.Service.DBContext.Configuration.DBModels.DBModulPortaktionDefinitionModel;
using DBModulPortDefinitionModel = LORVENIA.Tuercontroller.Service.DBContext.Configuration.DBModels.DBModulPortDefinitionModel;
using DBParameterDefinitionModel = LORVENIA.Tuercontroller.Service.DBContext.Configuration.DBModels.DBParameterDefinitionModel;
using DBPortaktionDefinitionModel = LORVENIA.Tuercontroller.Service.DBContext.Configuration.DBModels.DBPortaktionDefinitionModel;
using DBPortaktionsetDefinitionModel = LORVENIA.Tuercontroller.Service.DBContext.Configuration.DBModels.DBPortaktionsetDefinitionModel;
using DBProfilTuercontrollerModel = LORVENIA.Tuercontroller.Service.DBContext.Configuration.DBModels.DBProfilTuercontrollerModel;
using EingangDefinition = LORVENIA.Tuercontroller.Service.BusinessLayer.Interface.EingangDefinition;
using EingangModel = LORVENIA.Tuercontroller.Service.BusinessLayer.Interface.EingangModel;
using EingangParameterModel = LORVENIA.Tuercontroller.Service.BusinessLayer.Interface.EingangParameterModel;
using EingangPortAktionDefinition = LORVENIA.Tuercontroller.Service.BusinessLayer.Interface.EingangPortAktionDefinition;
using EingangPortAktionModel = LORVENIA.Tuercontroller.Service.BusinessLayer.Interface.EingangPortAktionModel;
using EnumEingangParameter = LORVENIA.Tuercontroller.Service.BusinessLayer.Interface.EnumEingangParameter;
using EnumPortAktionTyp = LORVENIA.Tuercontroller.Service.BusinessLayer.Interface.EnumPortAktionTyp;
using EnumValueTyp = LORVENIA.Tuercontroller.Service.BusinessLayer.Interface.EnumValueTyp;
using GeraeteDefinition = LORVENIA.Tuercontroller.Service.BusinessLayer.Interface.GeraeteDefinition;
using GeraeteModel = LORVENIA.Tuercontroller.Service.BusinessLayer.Interface.GeraeteModel;
using HardwareDefinition = LORVENIA.Tuercontroller.Service.BusinessLayer.Interface.HardwareDefinition;
using ModulPortAktionDefinition = LORVENIA.Tuercontroller.Service.BusinessLayer.Interface.ModulPortAktionDefinition;
using PortaktionDefinition = LORVENIA.Tuercontroller.Service.BusinessLayer.Interface.PortaktionDefinition;
using PortaktionsetDefinition = LORVENIA.Tuercontroller.Service.BusinessLayer.Interface.PortaktionsetDefinition;
using ProfilTuerControllerModel = LORVENIA.Tuercontroller.Service.BusinessLayer.Interface.ProfilTuerControllerModel;
using StandardModel = LORVENIA.Interfaces.BusinessLayer.Interfaces.Models.StandardModel;

namespace LORVENIA.Tuercontroller.Service.Configuration;

/// <summary>
/// Definition der Mappings des Tuercontroller-Service
/// </summary>
public static class MapConfig
{
    /// <summary>
    /// Initialisierung der Datenbankkonfigurationsmappings
    /// </summary>
    /// <param name="cfg">Konfiguration</param>
    public static void Initialize(IMapperConfigurationExpression cfg)
    {
        #region StandardModel

        // Both directions match members by name only. Any member that exists on one side but not
        // the other is left out of the map, or is reported as unmapped if the configuration is
        // validated.
        cfg.CreateMap<StandardModel, DBDefaultModel>();
        cfg.CreateMap<DBDefaultModel, StandardModel>();

        #endregion StandardModel

        #region GeraeteDefinitionModel

        cfg.CreateMap<DBGeraeteDefinitionModel, GeraeteDefinition>();
        // Mapping a business definition to its DB model leaves DBHardwareDefinitionModel unset, so
        // only the matching scalar members are copied across.
        cfg.CreateMap<GeraeteDefinition, DBGeraeteDefinitionModel>()
          .ForMember(dest => dest.DBHardwareDefinitionModel, opts => opts.Ignore());

        #endregion GeraeteDefinitionModel

        #region ProfiltuercontrollerModel

        // Both profile maps rely purely on matching member names and have no ignored members. A
        // renamed property on either side would stop being copied without any error unless the
        // configuration is validated.
        cfg.CreateMap<DBProfilTuercontrollerModel, ProfilTuerControllerModel>();
        cfg.CreateMap<ProfilTuerControllerModel, DBProfilTuercontrollerModel>();

        #endregion ProfiltuercontrollerModel

        #region ModulPortaktionDefinitionModel

        // The five Ref* members are not filled from the DB model. With a new destination they keep
        // their defaults, and with Map(source, existing) they keep the values already on the
        // existing object.
        cfg.CreateMap<DBModulPortaktionDefinitionModel, ModulPortAktionDefinition>()
     .ForMember(dest => dest.RefNrPortAktionDefinition, opts => opts.Ignore())
     .ForMember(dest => dest.RefNamePortAktionDefinition, opts => opts.Ignore())
     .ForMember(dest => dest.RefPortNrModulPortDefinition, opts => opts.Ignore())
     .ForMember(dest => dest.RefIdGeraeteDefinition, opts => opts.Ignore())
     .ForMember(dest => dest.RefPortBeschreibungModulPortDefinition, opts => opts.Ignore());

        // Reading back into the DB model, both DB* members are ignored, so the resulting DB object
        // gets only the values that match by name.
        cfg.CreateMap<ModulPortAktionDefinition, DBModulPortaktionDefinitionModel>()
           .ForMember(dest => dest.DBModulPortDefinitionModel, opts => opts.Ignore())
           .ForMember(dest => dest.DBPortaktionDefinitionModel, opts => opts.Ignore());

        #endregion ModulPortaktionDefinitionModel

        #region HardwareDefinition

        // Hardware definitions map in both directions by member name with no exceptions.
        cfg.CreateMap<DBHardwareDefinitionModel, HardwareDefinition>();
        cfg.CreateMap<HardwareDefinition, DBHardwareDefinitionModel>();

        #endregion HardwareDefinition

        #region GeraeteModel

        // IstAdresseFest and the two RefNr/RefName members of the device model are not derived
        // from the DB row by this map.
        cfg.CreateMap<DBGeraetModel, GeraeteModel>()
           .ForMember(dest => dest.IstAdresseFest, opts => opts.Ignore())
          .ForMember(dest => dest.RefNameGeraeteDefinition, opts => opts.Ignore())
          .ForMember(dest => dest.RefNrGeraeteDefinition, opts => opts.Ignore());

      // The profile and device definition members of the DB device are ignored, so a mapped DB
      // device carries only the values copied by name.
      cfg.CreateMap<GeraeteModel, DBGeraetModel>()
           .ForMember(dest => dest.DBProfilTuercontrollerModel, opts => opts.Ignore())
              .ForMember(dest => dest.DBGeraeteDefinitionModel, opts => opts.Ignore());

        #endregion GeraeteModel

        #region EingangParameterModel

        // Six members of the parameter model are not read from the DB parameter row:
        // ValueStandard, Name, ValueTyp, Nr, IsActivable and IsActiveStandard. After this map they
        // hold defaults, or the values already on an existing destination.
        cfg.CreateMap<DBEingangParameterModel, EingangParameterModel>()
                  .ForMember(dest => dest.ValueStandard, opts => opts.Ignore())
                  .ForMember(dest => dest.Name, opts => opts.Ignore())
                  .ForMember(dest => dest.ValueTyp, opts => opts.Ignore())
                  .ForMember(dest => dest.Nr, opts => opts.Ignore())
                  .ForMember(dest => dest.IsActivable, opts => opts.Ignore())
                  .ForMember(dest => dest.IsActiveStandard, opts => opts.Ignore());


        // DBEingangModel and DBParameterDefinitionModel stay unset when a business parameter is
        // mapped to its DB form.
        cfg.CreateMap<EingangParameterModel, DBEingangParameterModel>()
           .ForMember(dest => dest.DBEingangModel, opts => opts.Ignore())
              .ForMember(dest => dest.DBParameterDefinitionModel, opts => opts.Ignore());

        #endregion EingangParameterModel

        #region EingangModel

        // The DB entrance row does not supply the release time, the reader and IO device
        // references, the names or the EingangParameter collection. Those destination members are
        // skipped, so mapping never overwrites them on an existing EingangModel.
        cfg.CreateMap<DBEingangModel, EingangModel>()
           .ForMember(dest => dest.FreigabezeitInSec, opts => opts.Ignore())
           .ForMember(dest => dest.RefIdGeraet_Leser, opts => opts.Ignore())
            .ForMember(dest => dest.RefIdGeraet_IO, opts => opts.Ignore())
          .ForMember(dest => dest.RefNameEingangDefinition, opts => opts.Ignore())
          .ForMember(dest => dest.EingangParameter, opts => opts.Ignore())
        .ForMember(dest => dest.RefNameGlobalEingang, opts => opts.Ignore());

        // Only the scalar values copy across. The profile and entrance definition members of the
        // DB entrance are ignored.
        cfg.CreateMap<EingangModel, DBEingangModel>()
           .ForMember(dest => dest.DBProfilTuercontrollerModel, opts => opts.Ignore())
              .ForMember(dest => dest.DBEingangDefinitionModel, opts => opts.Ignore());

        #endregion EingangModel

        #region EingangPortAktionModel

        // RefIdPortAktionDefinition is excluded, so this map alone never sets it on the business
        // model.
        cfg.CreateMap<DBEingangPortaktionModel, EingangPortAktionModel>()
                   .ForMember(dest => dest.RefIdPortAktionDefinition, opts => opts.Ignore());

        // Four DB* members of the port action row are ignored. Mapping a business port action
        // therefore produces a DB object without any of them set.
        cfg.CreateMap<EingangPortAktionModel, DBEingangPortaktionModel>()
           .ForMember(dest => dest.DBEingangModel, opts => opts.Ignore())
           .ForMember(dest => dest.DBGeraetModel, opts => opts.Ignore())
           .ForMember(dest => dest.DBModulPortaktionDefinitionModel, opts => opts.Ignore())
           .ForMember(dest => dest.DBEingangPortaktionDefinitionModel, opts => opts.Ignore());

        #endregion EingangPortAktionModel

        #region EingangDefinition

        // The EingangPortaktionDefinitionen collection is not filled from the DB definition.
        cfg.CreateMap<DBEingangDefinitionModel, EingangDefinition>()
 .ForMember(dest => dest.EingangPortaktionDefinitionen, opts => opts.Ignore());
        // The reverse map has no ignores, so every DB definition member must find a same-named
        // source member to be mapped.
        cfg.CreateMap<EingangDefinition, DBEingangDefinitionModel>();

        #endregion EingangDefinition

        #region EingangPortAktionDefinition

        // The number and name of the referenced port action definition are not taken from the DB
        // row.
        cfg.CreateMap<DBEingangPortaktionDefinitionModel, EingangPortAktionDefinition>()
           .ForMember(dest => dest.RefNrPortAktionDefinition, opts => opts.Ignore())
           .ForMember(dest => dest.RefNamePortAktionDefinition, opts => opts.Ignore());
        // Both DB* members are ignored when a business port action definition is mapped to its DB
        // form.
        cfg.CreateMap<EingangPortAktionDefinition, DBEingangPortaktionDefinitionModel>()
           .ForMember(dest => dest.DBEingangDefinitionModel, opts => opts.Ignore())
           .ForMember(dest => dest.DBPortaktionDefinitionModel, opts => opts.Ignore());

        #endregion EingangPortAktionDefinition

        #region Portaktionset

        // RefIdEingangPortaktionDefinitionen is not filled from the DB set definition.
        cfg.CreateMap<DBPortaktionsetDefinitionModel, PortaktionsetDefinition>()
          .ForMember(dest => dest.RefIdEingangPortaktionDefinitionen, opts => opts.Ignore());

        // DBEingangDefinitionModel is left unset on the DB set definition produced from a business
        // model.
        cfg.CreateMap<PortaktionsetDefinition, DBPortaktionsetDefinitionModel>()
          .ForMember(dest => dest.DBEingangDefinitionModel, opts => opts.Ignore());
        #endregion

        #region PortaktionDefinition

        // Port action definitions map in both directions by name alone.
        cfg.CreateMap<DBPortaktionDefinitionModel, PortaktionDefinition>();
        cfg.CreateMap<PortaktionDefinition, DBPortaktionDefinitionModel>();

        #endregion PortaktionDefinition

        #region GALSALIXPersonEingangModel

        // Reading a DB person-entrance link copies every member whose name matches on both sides.
        cfg.CreateMap<DBBMLPersonEingangModel, GALSALIXPersonEingangModel>();

        // GalsalixPerson and Eingang are ignored, so a DB link built from a business model carries
        // only the values copied by name.
        cfg.CreateMap<GALSALIXPersonEingangModel, DBBMLPersonEingangModel>()
           .ForMember(dest => dest.GalsalixPerson, opts => opts.Ignore())
           .ForMember(dest => dest.Eingang, opts => opts.Ignore());

        #endregion GALSALIXPersonEingangModel

        #region GALSALIXPersonModel

       // Person models map in both directions by name without exceptions.
       cfg.CreateMap<DBBMLPersonModel, GALSALIXPersonModel>();
       cfg.CreateMap<GALSALIXPersonModel, DBBMLPersonModel>();

        #endregion GALSALIXPersonModel

        #region TCEventModel

        // Most event members come from differently named source members via MapFrom. EreignisZeit
        // is built by converting EventTime to UTC, formatting it with
        // GlobalConst.EreignisLogDateTimeFormat and appending "Z". For example, an EventTime two
        // hours ahead of UTC is shifted back two hours before formatting. EreignisZeitDTO receives
        // EventTime unconverted. Sended takes DeletedTime, and EreignisLogId is not set by the
        // map.
        cfg.CreateMap<TCEventModel, TCEreignisModel>()
           .ForMember(dest => dest.EreignisZeit,
                      opts => opts.MapFrom(src => $@"{src.EventTime.ToUniversalTime().ToString(GlobalConst.EreignisLogDateTimeFormat) + "Z"}"))
           .ForMember(dest => dest.EreignisZeitDTO, opts => opts.MapFrom(src => src.EventTime))
           .ForMember(dest => dest.EreignisLogTyp, opts => opts.MapFrom(src => src.EventType))
           .ForMember(dest => dest.IdentMediumKey, opts => opts.MapFrom(src => src.IdentmediumToken))
           .ForMember(dest => dest.RefEingangToken, opts => opts.MapFrom(src => src.EingangToken))
           .ForMember(dest => dest.GeraeteAdresse, opts => opts.MapFrom(src => src.EventDeviceAddress))
           .ForMember(dest => dest.Sended, opts => opts.MapFrom(src => src.DeletedTime))
           .ForMember(dest => dest.InfoText, opts => opts.MapFrom(src => src.Details))
           .ForMember(dest => dest.EreignisLogId, opts => opts.Ignore());

        #endregion TCEventModel

        // Maps defined in TCEventModel_Profile are added to the same configuration, so they are
        // available alongside the maps registered above.
        cfg.AddProfile<TCEventModel_Profile>();
    }
}
