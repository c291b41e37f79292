/*
 * Registers AutoMapper maps between the service-layer models and the web app's view models, all on
 * the configuration expression passed to Initialize. Initialize turns off method-based member
 * matching, pulls in the maps defined by MapConfigBaseService, the Tuercontroller service's
 * MapConfig and MapConfig, and then adds its own maps, mostly one for each direction of a pair.
 * Many of these include the StandardModel/StandardViewModel maps, so the members those base maps
 * ignore are also ignored in the derived maps. Members that only one side uses, such as drop-down
 * item lists, read-only flags, messages, tokens and audit fields, are ignored, so the mapper
 * leaves them at their default or existing value. A few members get their options from
 * MapDordalix*, MapReboot* and MapZtStyle* instead of being matched by name.
 */
using AutoMapper;
using LORVENIA.Base.Service.Configuration;
using LORVENIA.Devicecontroller.WebApp.Models;
using LORVENIA.Devicecontroller.WebApp.Models.SystemInfo;
using LORVENIA.Devicecontroller.WebApp.Models.Zeiterfassungscontroller;
using LORVENIA.Interfaces.BusinessLayer.Interfaces.Models;
using LORVENIA.Interfaces.BusinessLayer.Interfaces.Models.FirmwareUpdate;
using LORVENIA.Interfaces.BusinessLayer.Interfaces.Models.ZT;
using LORVENIA.Tuercontroller.Service.BusinessLayer.Interface;
using LORVENIA.Zeiterfassungscontroller.Service.Configuration;

namespace LORVENIA.Devicecontroller.WebApp.Configuration;

public static partial class MapConfigWebApp
{
    /// <summary>
    /// Adds every map below to cfg, which can then be built into one mapper configuration. Maps are
    /// matched by source and destination type when Map is called, so the order of the CreateMap
    /// calls does not decide which map is used.
    /// </summary>
    public static void Initialize(IMapperConfigurationExpression cfg)
    {
        // Returning false for every method means a destination member is never filled by calling a
        // source method such as a GetX() method or another parameterless one. Only properties and
        // fields are matched by name, so a destination member that could only match a method has
        // to be ignored or given its own options.
        cfg.ShouldMapMethod = methodInfo => false;

        // These calls register the service-layer maps on the same cfg, so one mapper built from it
        // can convert both service types and the view types defined below.
        MapConfigBaseService.Initialize(cfg);
        LORVENIA.Tuercontroller.Service.Configuration.MapConfig.Initialize(cfg);
        MapConfig.Initialize(cfg);

        // Base map for the standard pair. IsCommentReadOnly exists only on the view, so it is
        // ignored. Every map below that calls IncludeBase<StandardModel, StandardViewModel>
        // inherits this ignore and does not list it again.
        cfg.CreateMap<StandardModel, StandardViewModel>()
            .ForMember(dest => dest.IsCommentReadOnly, opt => opt.Ignore());

        // MandantToken is never written from posted view data. When the view is mapped onto an
        // existing model, that model's MandantToken stays as it was. When a new model is created,
        // it stays at its default. Maps that include this base inherit the same rule.
        cfg.CreateMap<StandardViewModel, StandardModel>()
            .ForMember(dest => dest.MandantToken, opt => opt.Ignore());

        // The bus and input counts, the RSA status and the audit members (Id, LastChange,
        // LastModifier, Comment) are ignored. They keep their default values after mapping, and
        // any other destination member is filled by name.
        cfg.CreateMap<LORVENIA.Interfaces.BusinessLayer.Interfaces.Models.TC.TCSystemInfoModel, TCSystemInfoViewModel>()
            .ForMember(dest => dest.AnzahlBusse, opt => opt.Ignore())
            .ForMember(dest => dest.MaxAnzahlEingaenge, opt => opt.Ignore())
            .ForMember(dest => dest.StatusRsa, opt => opt.Ignore())
            .ForMember(dest => dest.Id, opt => opt.Ignore())
            .ForMember(dest => dest.LastChange, opt => opt.Ignore())
            .ForMember(dest => dest.LastModifier, opt => opt.Ignore())
            .ForMember(dest => dest.Comment, opt => opt.Ignore())
            .ForMember(dest => dest.IsCommentReadOnly, opt => opt.Ignore());

        // No options are given, so every destination member must be matched by name, including
        // flattened names such as a member named after a nested path.
        cfg.CreateMap<LORVENIA.Interfaces.BusinessLayer.Interfaces.Models.ZT.ZTSystemInfoModel, ZTSystemInfoViewModel>();

        // Nearly every member of the view is ignored, including the nested overviews. Comment is
        // not in the list, so it is still matched by name. The ignored members are left at their
        // defaults.
        cfg.CreateMap<SystemInfoModel, SystemInfoViewModel>()
            .ForMember(dest => dest.Typ, opt => opt.Ignore())
            .ForMember(dest => dest.SerienNummer, opt => opt.Ignore())
            .ForMember(dest => dest.IdentityToken, opt => opt.Ignore())
            .ForMember(dest => dest.ReaderType, opt => opt.Ignore())
            .ForMember(dest => dest.SystemModel, opt => opt.Ignore())
            .ForMember(dest => dest.Systemversion, opt => opt.Ignore())
            .ForMember(dest => dest.SystempatchUebersicht, opt => opt.Ignore())
            .ForMember(dest => dest.SystemCertificatesUebersicht, opt => opt.Ignore())
            .ForMember(dest => dest.Id, opt => opt.Ignore())
            .ForMember(dest => dest.LastChange, opt => opt.Ignore())
            .ForMember(dest => dest.LastModifier, opt => opt.Ignore())
            .ForMember(dest => dest.IsCommentReadOnly, opt => opt.Ignore());

        //Hardware:

        cfg.CreateMap<LORVENIA.Tuercontroller.Service.BusinessLayer.Interface.EingangParameterModel, HardwareEingaengeParameterViewModel>()
            .ForMember(dest => dest.IsCommentReadOnly, opt => opt.Ignore());

        // The same source type is mapped to two view types, this one and
        // HardwareEingaengePortDetailsViewModel below. The destination type given to Map chooses
        // between them. IncludeBase brings in the ignore of IsCommentReadOnly from the standard
        // map.
        cfg.CreateMap<LORVENIA.Tuercontroller.Service.BusinessLayer.Interface.EingangPortAktionModel, HardwareEingaengePortAktionViewModel>()
            .IncludeBase<StandardModel, StandardViewModel>()
            .ForMember(dest => dest.RefNamePortAktionDefinition, opt => opt.Ignore())
            .ForMember(dest => dest.PortaktionstypDropDownItems, opt => opt.Ignore())
            .ForMember(dest => dest.RefNameGeraet, opt => opt.Ignore())
            .ForMember(dest => dest.RefAdresse, opt => opt.Ignore())
            .ForMember(dest => dest.RefPortNrModulPortDefinition, opt => opt.Ignore())
            .ForMember(dest => dest.DauerTyp, opt => opt.Ignore())
            .ForMember(dest => dest.IsPortAktionDeletable, opt => opt.Ignore())
            .ForMember(dest => dest.Sortierung, opt => opt.Ignore())
            .ForMember(dest => dest.EingangName, opt => opt.Ignore())
            .ForMember(dest => dest.PortDetails, opt => opt.Ignore())
            .ForMember(dest => dest.ModulPortBeschreibung, opt => opt.Ignore());

        // Only DauerTyp and the two drop-down lists are ignored, so all other detail members must
        // be matched by name from EingangPortAktionModel.
        cfg.CreateMap<LORVENIA.Tuercontroller.Service.BusinessLayer.Interface.EingangPortAktionModel, HardwareEingaengePortDetailsViewModel>()
            .IncludeBase<StandardModel, StandardViewModel>()
            .ForMember(dest => dest.DauerTyp, opt => opt.Ignore())
            .ForMember(dest => dest.GeraeteDropDownItems, opt => opt.Ignore())
            .ForMember(dest => dest.PortDropDownItems, opt => opt.Ignore());

        // The ignored members are drop-down lists, detail objects, messages and visibility or
        // read-only flags. Mapping leaves them at their defaults.
        cfg.CreateMap<LORVENIA.Tuercontroller.Service.BusinessLayer.Interface.EingangModel, HardwareEingaengeViewModel>()
            .IncludeBase<StandardModel, StandardViewModel>()
            .ForMember(dest => dest.GlobalEingangDropDownItems, opt => opt.Ignore())
            .ForMember(dest => dest.EingangstypDropDownItems, opt => opt.Ignore())
            .ForMember(dest => dest.GeraetLeserDropDownItems, opt => opt.Ignore())
            .ForMember(dest => dest.GeraetIODropDownItems, opt => opt.Ignore())
            .ForMember(dest => dest.EingangLeserDetails, opt => opt.Ignore())
            .ForMember(dest => dest.EingangTuerOeffnerDetails, opt => opt.Ignore())
            .ForMember(dest => dest.InvalidMessage, opt => opt.Ignore())
            .ForMember(dest => dest.IsEingangParameterReadOnly, opt => opt.Ignore())
            .ForMember(dest => dest.IsFreigabezeitVisible, opt => opt.Ignore())
            .ForMember(dest => dest.WouldFreigabeZeitEqualizeDifferentFreigabeZeitValues, opt => opt.Ignore())
            .ForMember(dest => dest.IsReadOnly, opt => opt.Ignore())
            .ForMember(dest => dest.IsCommentReadOnly, opt => opt.Ignore());

        // Only the members that appear on both sides are copied back from the view. MandantToken
        // is not overwritten on an existing model, both through IncludeBase and through this
        // explicit ignore.
        cfg.CreateMap<HardwareEingaengeViewModel, LORVENIA.Tuercontroller.Service.BusinessLayer.Interface.EingangModel>()
            .IncludeBase<StandardViewModel, StandardModel>()
            .ForMember(dest => dest.MandantToken, opt => opt.Ignore());

        // IsActiveStandard is ignored, so mapping a posted parameter view onto a stored model
        // keeps its IsActiveStandard value. In the forward map above, IsCommentReadOnly is ignored
        // directly because that map has no IncludeBase.
        cfg.CreateMap<HardwareEingaengeParameterViewModel, LORVENIA.Tuercontroller.Service.BusinessLayer.Interface.EingangParameterModel>()
            .IncludeBase<StandardViewModel, StandardModel>()
            .ForMember(dest => dest.IsActiveStandard, opt => opt.Ignore())
            .ForMember(dest => dest.MandantToken, opt => opt.Ignore());

        // The list of device types shown on the page is ignored here and not filled from the
        // model.
        cfg.CreateMap<GeraeteModel, HardwareGeraeteViewModel>()
            .IncludeBase<StandardModel, StandardViewModel>()
            .ForMember(dest => dest.GeraetetypDropDownItems, opt => opt.Ignore())
            .ForMember(dest => dest.IsCommentReadOnly, opt => opt.Ignore());

        // RefNrGeraeteDefinition is ignored, so mapping a posted device view onto an existing
        // GeraeteModel never changes which definition the device refers to.
        cfg.CreateMap<HardwareGeraeteViewModel, GeraeteModel>()
            .IncludeBase<StandardViewModel, StandardModel>()
            .ForMember(dest => dest.RefNrGeraeteDefinition, opt => opt.Ignore())
            .ForMember(dest => dest.MandantToken, opt => opt.Ignore());

        // Apart from MandantToken, which the standard base map already skips, every member of the
        // profile is copied by name from the view.
        cfg.CreateMap<HardwareProfileViewModel, LORVENIA.Tuercontroller.Service.BusinessLayer.Interface.ProfilTuerControllerModel>()
            .IncludeBase<StandardViewModel, StandardModel>()
            .ForMember(dest => dest.MandantToken, opt => opt.Ignore());

        // AnzahlGeraete and AnzahlEingaenge are ignored, so this map does not set the counts on
        // the view. They stay 0, or null if the type is nullable, unless set after mapping.
        cfg.CreateMap<LORVENIA.Tuercontroller.Service.BusinessLayer.Interface.ProfilTuerControllerModel, HardwareProfileViewModel>()
            .IncludeBase<StandardModel, StandardViewModel>()
            .ForMember(dest => dest.AnzahlGeraete, opt => opt.Ignore())
            .ForMember(dest => dest.AnzahlEingaenge, opt => opt.Ignore())
            .ForMember(dest => dest.IsCommentReadOnly, opt => opt.Ignore());

        // All address members of the view (MAC, IP, gateway, DNS, netmask) and the nested Wi-Fi
        // view are ignored. Only the remaining members with the same names are copied.
        cfg.CreateMap<NetworkV4Model, NetzwerkeinstellungViewModelV2>()
            .ForMember(dest => dest.MacAdresse, opt => opt.Ignore())
            .ForMember(dest => dest.IpAdresse, opt => opt.Ignore())
            .ForMember(dest => dest.Gateway, opt => opt.Ignore())
            .ForMember(dest => dest.DnsServer, opt => opt.Ignore())
            .ForMember(dest => dest.Netzmaske, opt => opt.Ignore())
            .ForMember(dest => dest.WpaSupplicantViewModel, opt => opt.Ignore());

        // In this direction the model's address lists, physical address, operational status,
        // IsActive and WpaSupplicantModel are ignored. So the nested Wi-Fi settings are not
        // carried between the sides by the network maps, even though the WpaSupplicant maps below
        // exist.
        cfg.CreateMap<NetzwerkeinstellungViewModelV2, NetworkV4Model>()
            .ForMember(dest => dest.IsActive, opt => opt.Ignore())
            .ForMember(dest => dest.Gateways, opt => opt.Ignore())
            .ForMember(dest => dest.IPAddressInformations, opt => opt.Ignore())
            .ForMember(dest => dest.DnsServers, opt => opt.Ignore())
            .ForMember(dest => dest.PhysicalAddress, opt => opt.Ignore())
            .ForMember(dest => dest.OperationalStatus, opt => opt.Ignore())
            .ForMember(dest => dest.WpaSupplicantModel, opt => opt.Ignore());

        // The authentication-mode drop-down exists only on the view.
        cfg.CreateMap<WpaSupplicantModel, WpaSupplicantViewModel>()
            .ForMember(dest => dest.AuthenticationModeDropDownItems, opt => opt.Ignore());

        // The audit members, Id and MandantToken are ignored. Mapping a posted Wi-Fi view onto a
        // stored model keeps those values, and a new model gets defaults.
        cfg.CreateMap<WpaSupplicantViewModel, WpaSupplicantModel>()
            .ForMember(dest => dest.LastChange, opt => opt.Ignore())
            .ForMember(dest => dest.LastModifier, opt => opt.Ignore())
            .ForMember(dest => dest.Comment, opt => opt.Ignore())
            .ForMember(dest => dest.Id, opt => opt.Ignore())
            .ForMember(dest => dest.MandantToken, opt => opt.Ignore());

        // Zeitserver, TimeZoneInfoId and ManuellDatumZeit are ignored along with the drop-down and
        // example text. None of them is filled from the model by this map.
        cfg.CreateMap<SystemzeitEinstellungModel, SystemzeitEinstellungViewModel>()
            .ForMember(dest => dest.Zeitserver, opt => opt.Ignore())
            .ForMember(dest => dest.ZeitserverBeispiel, opt => opt.Ignore())
            .ForMember(dest => dest.AvailableTimeZonesDropDownItems, opt => opt.Ignore())
            .ForMember(dest => dest.TimeZoneInfoId, opt => opt.Ignore())
            .ForMember(dest => dest.ManuellDatumZeit, opt => opt.Ignore());

        // AvailableTimeZones is ignored, so the model's list of zones is not replaced from the
        // view. The audit members, Id and MandantToken are ignored as well.
        cfg.CreateMap<SystemzeitEinstellungViewModel, SystemzeitEinstellungModel>()
            .ForMember(dest => dest.AvailableTimeZones, opt => opt.Ignore())
            .ForMember(dest => dest.LastChange, opt => opt.Ignore())
            .ForMember(dest => dest.LastModifier, opt => opt.Ignore())
            .ForMember(dest => dest.Comment, opt => opt.Ignore())
            .ForMember(dest => dest.Id, opt => opt.Ignore())
            .ForMember(dest => dest.MandantToken, opt => opt.Ignore());

        // There are four numbered conversion slots (1 to 4). Each has a list of types, a selection
        // and a value, and all twelve members are ignored. The mapper sets none of the conversion
        // fields on the view.
        cfg.CreateMap<TransponderEinstellungenModel, TransponderEinstellungenViewModel>()
            .ForMember(dest => dest.TransponderKonvertierungsTypen_1, opt => opt.Ignore())
            .ForMember(dest => dest.TransponderKonvertierung_1, opt => opt.Ignore())
            .ForMember(dest => dest.TransponderKonvertierung_1_Value, opt => opt.Ignore())
            .ForMember(dest => dest.TransponderKonvertierungsTypen_2, opt => opt.Ignore())
            .ForMember(dest => dest.TransponderKonvertierung_2, opt => opt.Ignore())
            .ForMember(dest => dest.TransponderKonvertierung_2_Value, opt => opt.Ignore())
            .ForMember(dest => dest.TransponderKonvertierungsTypen_3, opt => opt.Ignore())
            .ForMember(dest => dest.TransponderKonvertierung_3, opt => opt.Ignore())
            .ForMember(dest => dest.TransponderKonvertierung_3_Value, opt => opt.Ignore())
            .ForMember(dest => dest.TransponderKonvertierungsTypen_4, opt => opt.Ignore())
            .ForMember(dest => dest.TransponderKonvertierung_4, opt => opt.Ignore())
            .ForMember(dest => dest.TransponderKonvertierung_4_Value, opt => opt.Ignore())
            .ForMember(dest => dest.IsCommentReadOnly, opt => opt.Ignore());

        // TransponderKonvertierungenModels is ignored, so the slot values on the view are not
        // turned back into conversion models by this map.
        cfg.CreateMap<TransponderEinstellungenViewModel, TransponderEinstellungenModel>()
            .ForMember(dest => dest.TransponderKonvertierungenModels, opt => opt.Ignore())
            .ForMember(dest => dest.MandantToken, opt => opt.Ignore());

        // This reverse map has no IncludeBase, so audit members such as Comment are matched by
        // name. The reference ids and MandantToken are ignored, which leaves an existing model's
        // references unchanged.
        cfg.CreateMap<HardwareEingaengePortAktionViewModel, LORVENIA.Tuercontroller.Service.BusinessLayer.Interface.EingangPortAktionModel>()
            .ForMember(dest => dest.RefIdModulPortAktionDefinition, opt => opt.Ignore())
            .ForMember(dest => dest.RefIdPortAktionDefinition, opt => opt.Ignore())
            .ForMember(dest => dest.RefIdGeraet, opt => opt.Ignore())
            .ForMember(dest => dest.MandantToken, opt => opt.Ignore());

        // MandantToken is ignored on the view side too. The transfer token, both device
        // drop-downs, the nested system view and the deregister message are also left unset.
        cfg.CreateMap<RegisterDeviceModel, RegisterDeviceViewModel>()
            .IncludeBase<StandardModel, StandardViewModel>()
            .ForMember(dest => dest.TransferToken, opt => opt.Ignore())
            .ForMember(dest => dest.TuercontrollerDropDownItems, opt => opt.Ignore())
            .ForMember(dest => dest.ZeiterfassungsgeraetDropDownItems, opt => opt.Ignore())
            .ForMember(dest => dest.SystemViewModel, opt => opt.Ignore())
            .ForMember(dest => dest.DeregisterDisabledMessage, opt => opt.Ignore())
            .ForMember(dest => dest.MandantToken, opt => opt.Ignore());

        // TServiceOverCloud, DeviceAuthSecret and IdmMATToken are ignored, so posted view data
        // never overwrites them on an existing RegisterDeviceModel.
        cfg.CreateMap<RegisterDeviceViewModel, RegisterDeviceModel>()
            .IncludeBase<StandardViewModel, StandardModel>()
            .ForMember(dest => dest.MandantToken, opt => opt.Ignore())
            .ForMember(dest => dest.TServiceOverCloud, opt => opt.Ignore())
            .ForMember(dest => dest.DeviceAuthSecret, opt => opt.Ignore())
            .ForMember(dest => dest.IdmMATToken, opt => opt.Ignore())
            .ForMember(dest => dest.MandantToken, opt => opt.Ignore());

        // A second source type is mapped onto RegisterDeviceModel with its own set of ignores. The
        // mandant name, auth secret, the Zkm and Zwm device tokens, the MAT token,
        // RegisterDeviceState and TServiceOverCloud are not written.
        cfg.CreateMap<RegisterDeviceDirectDataHubViewModel, RegisterDeviceModel>()
            .IncludeBase<StandardViewModel, StandardModel>()
            .ForMember(dest => dest.MandantName, opt => opt.Ignore())
            .ForMember(dest => dest.DeviceAuthSecret, opt => opt.Ignore())
            .ForMember(dest => dest.ZkmTuercontrollerToken, opt => opt.Ignore())
            .ForMember(dest => dest.ZwmZeiterfassungsgeraetToken, opt => opt.Ignore())
            .ForMember(dest => dest.IdmMATToken, opt => opt.Ignore())
            .ForMember(dest => dest.RegisterDeviceState, opt => opt.Ignore())
            .ForMember(dest => dest.MandantToken, opt => opt.Ignore())
            .ForMember(dest => dest.TServiceOverCloud, opt => opt.Ignore());

        // All members are matched by name. IncludeBase supplies the only ignored member,
        // IsCommentReadOnly.
        cfg.CreateMap<FactoryDefaultResetPreconditionModel, FactoryDefaultResetPreconditionViewModel>()
            .IncludeBase<StandardModel, StandardViewModel>();

        // EinstellungModel maps to two view types, this one and EinstellungViewModel below. Both
        // forward maps need nothing beyond the base map.
        cfg.CreateMap<EinstellungModel, Models.Zeiterfassungscontroller.ZTEinstellungViewModel>()
            .IncludeBase<StandardModel, StandardViewModel>();

        // Scope is ignored, so mapping back onto a stored EinstellungModel keeps its Scope. The
        // same holds for the map from EinstellungViewModel below.
        cfg.CreateMap<Models.Zeiterfassungscontroller.ZTEinstellungViewModel, LORVENIA.Interfaces.BusinessLayer.Interfaces.Models.EinstellungModel>()
            .IncludeBase<StandardViewModel, StandardModel>()
            .ForMember(dest => dest.Scope, opt => opt.Ignore())
            .ForMember(dest => dest.MandantToken, opt => opt.Ignore());

        cfg.CreateMap<EinstellungModel, EinstellungViewModel>()
            .IncludeBase<StandardModel, StandardViewModel>();

        cfg.CreateMap<EinstellungViewModel, EinstellungModel>()
            .IncludeBase<StandardViewModel, StandardModel>()
            .ForMember(dest => dest.Scope, opt => opt.Ignore())
            .ForMember(dest => dest.MandantToken, opt => opt.Ignore());

        // InterfaceDisplayName is view-only. The reverse map below copies every matching member.
        cfg.CreateMap<NetworkMonitorModel, NetzwerkMonitorViewModel>()
            .ForMember(dest => dest.InterfaceDisplayName, opt => opt.Ignore());

        // No member is ignored in this direction, so every member of NetworkMonitorModel must
        // match a view member by name.
        cfg.CreateMap<NetzwerkMonitorViewModel, NetworkMonitorModel>();

        // VPN file settings are matched by name in both directions. In the reverse map
        // MandantToken is ignored as well.
        cfg.CreateMap<VpnFileModel, VpnEinstellungFileViewModel>()
            .IncludeBase<StandardModel, StandardViewModel>();

        cfg.CreateMap<VpnEinstellungFileViewModel, VpnFileModel>()
            .IncludeBase<StandardViewModel, StandardModel>()
            .ForMember(dest => dest.MandantToken, opt => opt.Ignore());

        // DisplayName and AvailableEingaenge exist only on the view and are not filled by this
        // map.
        cfg.CreateMap<GALSALIXPersonModel, GALSALIXViewModel>()
            .IncludeBase<StandardModel, StandardViewModel>()
            .ForMember(dest => dest.DisplayName, opt => opt.Ignore())
            .ForMember(dest => dest.AvailableEingaenge, opt => opt.Ignore());

        // Eingaenge is ignored, so mapping a posted view onto a stored GALSALIXPersonModel keeps
        // its list of inputs.
        cfg.CreateMap<GALSALIXViewModel, GALSALIXPersonModel>()
            .IncludeBase<StandardViewModel, StandardModel>()
            .ForMember(dest => dest.MandantToken, opt => opt.Ignore())
            .ForMember(dest => dest.Eingaenge, opt => opt.Ignore());

        // The validity duration is split on the view into time, days and hours by the validity
        // type (MapDordalixValidity*Member). AesKey, State and IsRoleExpert are left unset by the
        // mapper.
        cfg.CreateMap<LORVENIA.Interfaces.BusinessLayer.Interfaces.Models.DordalixEinstellungenModel, DordalixViewModel>()
            .IncludeBase<StandardModel, StandardViewModel>()
            .ForMember(dest => dest.ValidityDurationTime, MapDordalixValidityTimeMember)
            .ForMember(dest => dest.ValidityDurationDays, MapDordalixValidityDaysMember)
            .ForMember(dest => dest.ValidityDurationHours, MapDordalixValidityHoursMember)
            .ForMember(dest => dest.AesKey, opt => opt.Ignore())
            .ForMember(dest => dest.State, opt => opt.Ignore())
            .ForMember(dest => dest.IsRoleExpert, opt => opt.Ignore())
            .ForMember(dest => dest.ValidityTypeDropDownItems, opt => opt.Ignore())
            .ForMember(dest => dest.CardWriteTypeDropDownItems, opt => opt.Ignore());

        // ValidityDuration and HasChanges are ignored. The split time, days and hours on the view
        // are not combined back into ValidityDuration by this map.
        cfg.CreateMap<DordalixViewModel, LORVENIA.Interfaces.BusinessLayer.Interfaces.Models.DordalixEinstellungenModel>()
            .IncludeBase<StandardViewModel, StandardModel>()
            .ForMember(dest => dest.ValidityDuration, opt => opt.Ignore())
            .ForMember(dest => dest.HasChanges, opt => opt.Ignore());

        // HoursMinutes is the text "HH:mm" on the view and a time of day on the model; both
        // directions convert through MapRebootHoursMinutes.
        cfg.CreateMap<RebootModel, RebootViewModel>()
            .IncludeBase<StandardModel, StandardViewModel>()
            .ForMember(dest => dest.HoursMinutes, MapRebootTimeText);

        // HoursMinutes gets its options from MapRebootTime. The forward map above uses
        // MapRebootTimeText.
        cfg.CreateMap<RebootViewModel, RebootModel>()
            .IncludeBase<StandardViewModel, StandardModel>()
            .ForMember(dest => dest.HoursMinutes, MapRebootTime);

        // MobileCountryCode and MobileNetworkCode are ignored, so an existing
        // MobilfunkKonfigurationModel keeps its codes when the view is mapped onto it.
        cfg.CreateMap<MobilfunkKonfigurationViewModel, LORVENIA.Interfaces.HardwareLayer.Interfaces.Models.MobilfunkKonfigurationModel>()
            .IncludeBase<StandardViewModel, StandardModel>()
            .ForMember(dest => dest.MobileCountryCode, opt => opt.Ignore())
            .ForMember(dest => dest.MobileNetworkCode, opt => opt.Ignore());

        // The connection-mode list, the MCC/MNC drop-down and the log-level drop-down are
        // view-only and are left unset.
        cfg.CreateMap<LORVENIA.Interfaces.HardwareLayer.Interfaces.Models.MobilfunkKonfigurationModel, MobilfunkKonfigurationViewModel>()
            .IncludeBase<StandardModel, StandardViewModel>()
          .ForMember(dest => dest.ConnectionModeItems, opt => opt.Ignore())
          .ForMember(dest => dest.MobilfunkMccMncDropDownItems, opt => opt.Ignore())
          .ForMember(dest => dest.LoglevelDropDownItems, opt => opt.Ignore());

        // Base map for mobile information. The audit members and IsCommentReadOnly are ignored,
        // and MobilfunkRssiInformationModel includes this map below.
        cfg.CreateMap<LORVENIA.Interfaces.HardwareLayer.Interfaces.Models.MobilfunkInformationModel, MobilfunkInformationViewModel>()
            .ForMember(dest => dest.Id, opt => opt.Ignore())
            .ForMember(dest => dest.LastChange, opt => opt.Ignore())
            .ForMember(dest => dest.LastModifier, opt => opt.Ignore())
            .ForMember(dest => dest.Comment, opt => opt.Ignore())
            .ForMember(dest => dest.IsCommentReadOnly, opt => opt.Ignore());

        // The internet availability flag and its message are ignored along with the audit members.
        // MobilfunkConnectionInformationModel includes this map.
        cfg.CreateMap<LORVENIA.Interfaces.HardwareLayer.Interfaces.Models.MobilfunkSimCardInformationModel, MobilfunkSimCardInformationViewModel>()
                    .ForMember(dest => dest.IsInternetAvailable, opt => opt.Ignore())
                    .ForMember(dest => dest.IsInternetAvailableMessage, opt => opt.Ignore())
                    .ForMember(dest => dest.Id, opt => opt.Ignore())
                    .ForMember(dest => dest.LastChange, opt => opt.Ignore())
                    .ForMember(dest => dest.LastModifier, opt => opt.Ignore())
                    .ForMember(dest => dest.Comment, opt => opt.Ignore())
                    .ForMember(dest => dest.IsCommentReadOnly, opt => opt.Ignore()) ;

        // IncludeBase brings in all of the SIM card map's ignores, so only Country and Network are
        // added here.
        cfg.CreateMap<LORVENIA.Interfaces.HardwareLayer.Interfaces.Models.MobilfunkConnectionInformationModel, MobilfunkConnectionInformationViewModel>()
           .IncludeBase<LORVENIA.Interfaces.HardwareLayer.Interfaces.Models.MobilfunkSimCardInformationModel, MobilfunkSimCardInformationViewModel>()
           .ForMember(dest => dest.Country, opt => opt.Ignore())
           .ForMember(dest => dest.Network, opt => opt.Ignore());

        // This map inherits the audit ignores from the information map. IsInternetAvailable and
        // its message are ignored here because that base map does not ignore them.
        cfg.CreateMap<LORVENIA.Interfaces.HardwareLayer.Interfaces.Models.MobilfunkRssiInformationModel, MobilfunkRssiInformationViewModel>()
            .IncludeBase<LORVENIA.Interfaces.HardwareLayer.Interfaces.Models.MobilfunkInformationModel, MobilfunkInformationViewModel>()
            .ForMember(dest => dest.IsInternetAvailable, opt => opt.Ignore())
            .ForMember(dest => dest.IsInternetAvailableMessage, opt => opt.Ignore());


        // Days, Interval and StartTime are ignored on the view, so the mapper does not convert the
        // model's values into them.
        cfg.CreateMap<ScheduleModel, ScheduleViewModel>()
            .IncludeBase<StandardModel, StandardViewModel>()
            .ForMember(dest => dest.Days, opt => opt.Ignore())
            .ForMember(dest => dest.Interval, opt => opt.Ignore())
            .ForMember(dest => dest.StartTime, opt => opt.Ignore())
            .ForMember(dest => dest.ScheduleTypeDropDownItems, opt => opt.Ignore())
            .ForMember(dest => dest.DayNames, opt => opt.Ignore())
            .ForMember(dest => dest.CancelAction, opt => opt.Ignore());

        // Days, IntervalInTicks and StartTimeInTicks are ignored. The view's interval and start
        // time are not turned into ticks here, and an existing model keeps its tick values.
        cfg.CreateMap<ScheduleViewModel, ScheduleModel>()
            .IncludeBase<StandardViewModel, StandardModel>()
            .ForMember(dest => dest.Days, opt => opt.Ignore())
            .ForMember(dest => dest.IntervalInTicks, opt => opt.Ignore())
            .ForMember(dest => dest.StartTimeInTicks, opt => opt.Ignore());

        cfg.CreateMap<NameserverViewModel, LORVENIA.Interfaces.BusinessLayer.Interfaces.Models.NameserverModel>();

        // The business model has no audit members, so they are ignored on the view side. The
        // reverse map above needs nothing ignored.
        cfg.CreateMap<LORVENIA.Interfaces.BusinessLayer.Interfaces.Models.NameserverModel, NameserverViewModel>()
            .ForMember(dest => dest.Id, opt => opt.Ignore())
            .ForMember(dest => dest.LastChange, opt => opt.Ignore())
            .ForMember(dest => dest.LastModifier, opt => opt.Ignore())
            .ForMember(dest => dest.Comment, opt => opt.Ignore())
            .ForMember(dest => dest.IsCommentReadOnly, opt => opt.Ignore());


        // The base pair is written with fully qualified names, but these are the same
        // StandardViewModel and StandardModel types as elsewhere. So this map inherits
        // MandantToken being ignored.
        cfg.CreateMap<Models.Zeiterfassungscontroller.ZTHardwareParameterViewModel, LORVENIA.Zeiterfassungscontroller.Service.BusinessLayer.Interfaces.Model.HardwareParameterModel>()
            .IncludeBase<Models.StandardViewModel, LORVENIA.Interfaces.BusinessLayer.Interfaces.Models.StandardModel>();

        // The two display brightness drop-downs exist only on the view.
        cfg.CreateMap<LORVENIA.Zeiterfassungscontroller.Service.BusinessLayer.Interfaces.Model.HardwareParameterModel, Models.Zeiterfassungscontroller.ZTHardwareParameterViewModel>()
            .IncludeBase<StandardModel, StandardViewModel>()
            .ForMember(dest => dest.DisplayBrightnessHomeDropDownItems, opt => opt.Ignore())
            .ForMember(dest => dest.DisplayBrightnessCommonDropDownItems, opt => opt.Ignore());

        cfg.CreateMap<Models.Zeiterfassungscontroller.ZTUserInterfaceStyleParameterViewModel, LORVENIA.Zeiterfassungscontroller.Service.BusinessLayer.Interfaces.Model.UserInterfaceStyleParameterModel>()
            .IncludeBase<Models.StandardViewModel, LORVENIA.Interfaces.BusinessLayer.Interfaces.Models.StandardModel>();

        // The icon collection drop-down is view-only. The map in the other direction copies
        // everything by name apart from MandantToken.
        cfg.CreateMap<LORVENIA.Zeiterfassungscontroller.Service.BusinessLayer.Interfaces.Model.UserInterfaceStyleParameterModel, Models.Zeiterfassungscontroller.ZTUserInterfaceStyleParameterViewModel>()
            .IncludeBase<StandardModel, StandardViewModel>()
            .ForMember(dest => dest.IconCollectionDropDownItems, opt => opt.Ignore());

        // Only the members the page posts are copied into the edit request. The colours it does
        // not post, the device identity scope and every *Default value are left as they are, so
        // mapping onto a request filled from the stored style keeps those stored values.
        cfg.CreateMap<LORVENIA.Zeiterfassungscontroller.Service.BusinessLayer.Interfaces.Model.UserInterfaceStyleParameterModel, LORVENIA.Zeiterfassungscontroller.Service.BusinessLayer.Interfaces.Model.UserInterfaceStyleParameterEditByDeviceRequestModel>();
        // Id, Comment, TextColor and ActiveColor take their options from the MapZtStyle* members.
        // Colours without an ignore, such as ListButtonTextColor and ThirdColor, plus
        // IconCollection and AnalogClockEnabled, are matched by name.
        cfg.CreateMap<Models.Zeiterfassungscontroller.ZTUserInterfaceStyleParameterViewModel, LORVENIA.Zeiterfassungscontroller.Service.BusinessLayer.Interfaces.Model.UserInterfaceStyleParameterEditByDeviceRequestModel>()
            .ForMember(dest => dest.Id, MapZtStyleId)
            .ForMember(dest => dest.Comment, MapZtStyleComment)
            .ForMember(dest => dest.TextColor, MapZtStyleTextColor)
            .ForMember(dest => dest.ActiveColor, MapZtStyleActiveColor)
            .ForMember(dest => dest.DisplayBackgroundColor, opt => opt.Ignore())
            .ForMember(dest => dest.TextStatusColor, opt => opt.Ignore())
            .ForMember(dest => dest.ListButtonFillColor, opt => opt.Ignore())
            .ForMember(dest => dest.ClockLargeColor, opt => opt.Ignore())
            .ForMember(dest => dest.DeviceIdentityScope, opt => opt.Ignore())
            .ForMember(dest => dest.TextColorDefault, opt => opt.Ignore())
            .ForMember(dest => dest.ActiveColorDefault, opt => opt.Ignore())
            .ForMember(dest => dest.DisplayBackgroundColorDefault, opt => opt.Ignore())
            .ForMember(dest => dest.TextStatusColorDefault, opt => opt.Ignore())
            .ForMember(dest => dest.ListButtonFillColorDefault, opt => opt.Ignore())
            .ForMember(dest => dest.ClockLargeColorDefault, opt => opt.Ignore())
            .ForMember(dest => dest.ListButtonTextColorDefault, opt => opt.Ignore())
            .ForMember(dest => dest.ThirdColorDefault, opt => opt.Ignore())
            .ForMember(dest => dest.IconCollectionDefault, opt => opt.Ignore())
            .ForMember(dest => dest.AnalogClockEnabledDefault, opt => opt.Ignore());

        // Error.
        cfg.CreateMap<ErrorReportingUebersichtViewModel, LORVENIA.Interfaces.BusinessLayer.Interfaces.Models.ErrorReportingModel>()
            .ForMember(dest => dest.ReportId, opt => opt.Ignore());

        // Hostname
        cfg.CreateMap<LORVENIA.Interfaces.BusinessLayer.Interfaces.Models.HostnameModel, HostnameViewModel>();

        // Hostname members are matched by name in both directions, with no ignores.
        cfg.CreateMap<HostnameViewModel, LORVENIA.Interfaces.BusinessLayer.Interfaces.Models.HostnameModel>();
        // System maps in both directions rely on the standard base maps for their only ignores.
        cfg.CreateMap<LORVENIA.Interfaces.BusinessLayer.Interfaces.Models.SystemModel, SystemViewModel>()
          .IncludeBase<StandardModel, StandardViewModel>();

        cfg.CreateMap<SystemViewModel, LORVENIA.Interfaces.BusinessLayer.Interfaces.Models.SystemModel>()
          .IncludeBase<StandardViewModel, StandardModel>();

        // The audit members and IsCommentReadOnly are ignored on the view. The reverse map has no
        // options, so every model member must match a view member by name.
        cfg.CreateMap<LORVENIA.Interfaces.BusinessLayer.Interfaces.Models.SystemversionModel, SystemversionViewModel>()
            .ForMember(dest => dest.Id, opt => opt.Ignore())
            .ForMember(dest => dest.LastChange, opt => opt.Ignore())
            .ForMember(dest => dest.LastModifier, opt => opt.Ignore())
            .ForMember(dest => dest.Comment, opt => opt.Ignore())
            .ForMember(dest => dest.IsCommentReadOnly, opt => opt.Ignore());

        cfg.CreateMap<SystemversionViewModel, LORVENIA.Interfaces.BusinessLayer.Interfaces.Models.SystemversionModel>();

        // The device status and device info maps have no options in either direction, so every
        // destination member must match by name.
        cfg.CreateMap<LORVENIA.Tuercontroller.Service.BusinessLayer.Interface.GeraeteStatusModel, GeraeteStatusViewModel>();

        cfg.CreateMap<GeraeteStatusViewModel, LORVENIA.Tuercontroller.Service.BusinessLayer.Interface.GeraeteStatusModel>();

        cfg.CreateMap<LORVENIA.Tuercontroller.Service.BusinessLayer.Interface.GeraeteInfoModel, GeraeteInfoViewModel>();

        cfg.CreateMap<GeraeteInfoViewModel, LORVENIA.Tuercontroller.Service.BusinessLayer.Interface.GeraeteInfoModel>();

        // CA certificate files map by name in both directions, using only the standard base
        // ignores.
        cfg.CreateMap<LORVENIA.Interfaces.BusinessLayer.Interfaces.Models.CustomCACertificateModel, CACertificateFileViewModel>()
            .IncludeBase<StandardModel, StandardViewModel>();

        cfg.CreateMap<CACertificateFileViewModel, LORVENIA.Interfaces.BusinessLayer.Interfaces.Models.CustomCACertificateModel>()
            .IncludeBase<StandardViewModel, StandardModel>();

        // The reader, common and security parameter groups are ignored, so the view's groups are
        // not filled from the model's data. Neither are the device drop-down, SetResult or the
        // audit members.
        cfg.CreateMap<HardwareDeviceParameterModel, HardwareDeviceParameterViewModel>()
            .ForMember(dest => dest.ParameterReader, opt => opt.Ignore())
            .ForMember(dest => dest.ParameterCommon, opt => opt.Ignore())
            .ForMember(dest => dest.ParameterSecurity, opt => opt.Ignore())
            .ForMember(dest => dest.DeviceDropDownItems, opt => opt.Ignore())
            .ForMember(dest => dest.SetResult, opt => opt.Ignore())
            .ForMember(dest => dest.Id, opt => opt.Ignore())
            .ForMember(dest => dest.LastChange, opt => opt.Ignore())
            .ForMember(dest => dest.LastModifier, opt => opt.Ignore())
            .ForMember(dest => dest.Comment, opt => opt.Ignore())
            .ForMember(dest => dest.IsCommentReadOnly, opt => opt.Ignore());

        // Parameters is ignored, so the view's groups are not written back into the model's
        // Parameters by this map.
        cfg.CreateMap<HardwareDeviceParameterViewModel, HardwareDeviceParameterModel>()
            .ForMember(dest => dest.Parameters, opt => opt.Ignore());

        // spdh
        cfg.CreateMap<IdentityManagement.Service.NSwag.IdmServiceModel, SpeedtestDataHubViewModel>();

        // IsWebApp, IsMandatory, IsActive and Category of the IdmServiceModel are ignored, so
        // mapping from the view leaves them at their existing or default values.
        cfg.CreateMap<SpeedtestDataHubViewModel, IdentityManagement.Service.NSwag.IdmServiceModel>()
            .ForMember(dest => dest.IsWebApp, opt => opt.Ignore())
            .ForMember(dest => dest.IsMandatory, opt => opt.Ignore())
            .ForMember(dest => dest.IsActive, opt => opt.Ignore())
            .ForMember(dest => dest.Category, opt => opt.Ignore());

        // The speedtest download, upload and service results map by name in both directions, with
        // no ignores.
        cfg.CreateMap<SpeedtestDownloadResultViewModel, LORVENIA.Interfaces.BusinessLayer.Interfaces.Models.SpeedtestDownloadResultModel>();
        cfg.CreateMap<LORVENIA.Interfaces.BusinessLayer.Interfaces.Models.SpeedtestDownloadResultModel, SpeedtestDownloadResultViewModel>();

        cfg.CreateMap<SpeedtestUploadResultViewModel, LORVENIA.Interfaces.BusinessLayer.Interfaces.Models.SpeedtestUploadResultModel>();
        cfg.CreateMap<LORVENIA.Interfaces.BusinessLayer.Interfaces.Models.SpeedtestUploadResultModel, SpeedtestUploadResultViewModel>();

        cfg.CreateMap<SpeedtestServiceResultViewModel, LORVENIA.Interfaces.BusinessLayer.Interfaces.Models.SpeedtestServiceResultModel>();
        cfg.CreateMap<LORVENIA.Interfaces.BusinessLayer.Interfaces.Models.SpeedtestServiceResultModel, SpeedtestServiceResultViewModel>();

        cfg.CreateMap<SpeedtestServiceSummaryResultViewModel, LORVENIA.Interfaces.BusinessLayer.Interfaces.Models.SpeedtestServiceSummaryResultModel>();

        // The audit members and IsCommentReadOnly on the summary view are ignored. The reverse map
        // above copies by name with no ignores.
        cfg.CreateMap<LORVENIA.Interfaces.BusinessLayer.Interfaces.Models.SpeedtestServiceSummaryResultModel, SpeedtestServiceSummaryResultViewModel>()
            .ForMember(dest => dest.Id, opt => opt.Ignore())
            .ForMember(dest => dest.LastChange, opt => opt.Ignore())
            .ForMember(dest => dest.LastModifier, opt => opt.Ignore())
            .ForMember(dest => dest.Comment, opt => opt.Ignore())
            .ForMember(dest => dest.IsCommentReadOnly, opt => opt.Ignore());

        cfg.CreateMap<SystemenvironmentVariableViewModel, LORVENIA.Interfaces.BusinessLayer.Interfaces.Models.SystemenvironmentVariableModel>();

        // For environment variables, the audit members are ignored on the view side only. The
        // reverse map copies by name.
        cfg.CreateMap<LORVENIA.Interfaces.BusinessLayer.Interfaces.Models.SystemenvironmentVariableModel, SystemenvironmentVariableViewModel>()
            .ForMember(dest => dest.Id, opt => opt.Ignore())
            .ForMember(dest => dest.LastChange, opt => opt.Ignore())
            .ForMember(dest => dest.LastModifier, opt => opt.Ignore())
            .ForMember(dest => dest.Comment, opt => opt.Ignore())
            .ForMember(dest => dest.IsCommentReadOnly, opt => opt.Ignore());

        cfg.CreateMap<ProfilSignierungViewModel, ProfilSignierungModel>()
            .IncludeBase<StandardViewModel, StandardModel>();

        // RsaKeyFile and SignierungModes are view-only and are not filled from
        // ProfilSignierungModel.
        cfg.CreateMap<ProfilSignierungModel, ProfilSignierungViewModel>()
            .IncludeBase<StandardModel, StandardViewModel>()
            .ForMember(dest => dest.RsaKeyFile, opt => opt.Ignore())
            .ForMember(dest => dest.SignierungModes, opt => opt.Ignore());

        // The tcpdump and memory dump files map by name in both directions, using only the
        // standard base ignores.
        cfg.CreateMap<NetworkTcpDumpModel, NetzwerkTcpDumpFileViewModel>()
            .IncludeBase<StandardModel, StandardViewModel>();

        cfg.CreateMap<NetzwerkTcpDumpFileViewModel, NetworkTcpDumpModel>()
            .IncludeBase<StandardViewModel, StandardModel>();

        cfg.CreateMap<MemoryDumpModel, MemoryDumpFileViewModel>()
            .IncludeBase<StandardModel, StandardViewModel>();

        cfg.CreateMap<MemoryDumpFileViewModel, MemoryDumpModel>()
            .IncludeBase<StandardViewModel, StandardModel>();

        // StateModel is ignored, so the nested firmware state is not filled by this map even
        // though a FirmwareUpdateState map follows. The feed drop-down is view-only.
        cfg.CreateMap<FirmwareUpdateSettingModel, FirmwareUpdateSettingViewModel>()
            .IncludeBase<StandardModel, StandardViewModel>()
            .ForMember(dest => dest.StateModel, opt => opt.Ignore())
            .ForMember(dest => dest.FeedNameAutoUpdateDropDownItems, opt => opt.Ignore());

        cfg.CreateMap<FirmwareUpdateSettingViewModel, FirmwareUpdateSettingModel>()
            .IncludeBase<StandardViewModel, StandardModel>();

        cfg.CreateMap<FirmwareUpdateStateModel, FirmwareUpdateStateViewModel>()
            .IncludeBase<StandardModel, StandardViewModel>();

        // FinalMessagePending, FinalMessageSent and ExpectedVersion are ignored, so mapping a
        // posted state view onto a stored model keeps those three values.
        cfg.CreateMap<FirmwareUpdateStateViewModel, FirmwareUpdateStateModel>()
            .IncludeBase<StandardViewModel, StandardModel>()
            .ForMember(dest => dest.FinalMessagePending, opt => opt.Ignore())
            .ForMember(dest => dest.FinalMessageSent, opt => opt.Ignore())
            .ForMember(dest => dest.ExpectedVersion, opt => opt.Ignore());
    }
}
