/*
 * Holds the per-member options for AutoMapper maps between the web view models and the business or
 * hardware models, each as a private static method. Each method's generic signature fixes the
 * source type, destination type and member type, so it can be passed as a method group to
 * ForMember only for a matching member. Most call Ignore, so the map never writes that destination
 * member; the rest call MapFrom with an expression that converts or combines source values. Maps
 * run both ways, view model to model and back, and the helpers hold no state, so the order they
 * are used in does not matter.
 */
using System;
using System.Collections.Generic;
using AutoMapper;
using LORVENIA.Devicecontroller.WebApp.Helpers;
using LORVENIA.Devicecontroller.WebApp.Models;
using LORVENIA.Devicecontroller.WebApp.Models.Zeiterfassungscontroller;
using LORVENIA.Interfaces.BusinessLayer.Interfaces.Models;
using LORVENIA.Interfaces.HardwareLayer.Interfaces.Models;
using LORVENIA.Tuercontroller.Service.BusinessLayer.Interface;

using LORVENIA.Zeiterfassungscontroller.Service.BusinessLayer.Interfaces.Model;

namespace LORVENIA.Devicecontroller.WebApp.Configuration
{
    public static partial class MapConfigWebApp
    {
		

		/// <summary>
		/// An ignored member is never assigned by the map. When mapping onto an existing object it
		/// keeps its value, a new object keeps what its constructor set, and configuration
		/// validation does not report it as unmapped. Here the device state enum is left out when a
		/// view model becomes a RegisterDeviceModel.
		/// </summary>
		private static void IgnoreRegisterDeviceState(IMemberConfigurationExpression<RegisterDeviceDirectDataHubViewModel, RegisterDeviceModel, LORVENIA.Interfaces.BusinessLayer.Interfaces.Enums.EnumRegisterDeviceState> opts) => opts.Ignore();

		/// <summary>
		/// Text member of the same view-model-to-RegisterDeviceModel map, left unassigned.
		/// </summary>
		private static void IgnoreRegisterDeviceText(IMemberConfigurationExpression<RegisterDeviceDirectDataHubViewModel, RegisterDeviceModel, string> opts) => opts.Ignore();

		/// <summary>
		/// Boolean member of the same map, left unassigned.
		/// </summary>
		private static void IgnoreRegisterDeviceFlag(IMemberConfigurationExpression<RegisterDeviceDirectDataHubViewModel, RegisterDeviceModel, bool> opts) => opts.Ignore();

		/// <summary>
		/// ZTEinstellungViewModel and EinstellungViewModel both map onto EinstellungModel, but
		/// their generic types differ, so one helper cannot serve both maps and each pair needs its
		/// own scope and text helpers.
		/// </summary>
		private static void IgnoreZtEinstellungScope(IMemberConfigurationExpression<ZTEinstellungViewModel, EinstellungModel, LORVENIA.Interfaces.BusinessLayer.Interfaces.Enums.Settings.EnumEinstellungScope> opts) => opts.Ignore();

		/// <summary>
		/// String member of the ZT settings map, kept out of EinstellungModel.
		/// </summary>
		private static void IgnoreZtEinstellungText(IMemberConfigurationExpression<ZTEinstellungViewModel, EinstellungModel, string> opts) => opts.Ignore();

		/// <summary>
		/// Scope enum of the general settings map, not taken from the view model.
		/// </summary>
		private static void IgnoreEinstellungScope(IMemberConfigurationExpression<EinstellungViewModel, EinstellungModel, LORVENIA.Interfaces.BusinessLayer.Interfaces.Enums.Settings.EnumEinstellungScope> opts) => opts.Ignore();

		/// <summary>
		/// String member of the general settings map, not taken from the view model.
		/// </summary>
		private static void IgnoreEinstellungText(IMemberConfigurationExpression<EinstellungViewModel, EinstellungModel, string> opts) => opts.Ignore();

		//NetzwerkMonitoring 
		private static void IgnoreNetworkMonitorText(IMemberConfigurationExpression<NetworkMonitorModel, NetzwerkMonitorViewModel, string> opts) => opts.Ignore();

		//VpnFileImportExport
		private static void IgnoreVpnFileText(IMemberConfigurationExpression<VpnEinstellungFileViewModel, VpnFileModel, string> opts) => opts.Ignore();


		//-------- GALSALIX 

		private static void MapGalsalixFullName(IMemberConfigurationExpression<GALSALIXPersonModel, GALSALIXViewModel, string> opts) => opts.MapFrom(src => string.Format("{0} {1}", src.Vorname, src.Nachname));
		/// <summary>
		/// The view model's entrance list is not filled from the person model, so it holds whatever
		/// the view model itself initialised.
		/// </summary>
		private static void IgnoreGalsalixEingaenge(IMemberConfigurationExpression<GALSALIXPersonModel, GALSALIXViewModel, List<GALSALIXEingangViewModel>> opts) => opts.Ignore();

		/// <summary>
		/// Reverse direction: a string of the view model does not flow back into
		/// GALSALIXPersonModel.
		/// </summary>
		private static void IgnoreGalsalixPersonText(IMemberConfigurationExpression<GALSALIXViewModel, GALSALIXPersonModel, string> opts) => opts.Ignore();
		/// <summary>
		/// The person model's entrance list is not rebuilt from the view, so mapping onto an
		/// existing person keeps its entrances.
		/// </summary>
		private static void IgnoreGalsalixPersonEingaenge(IMemberConfigurationExpression<GALSALIXViewModel, GALSALIXPersonModel, List<GALSALIXPersonEingangModel>> opts) => opts.Ignore();

		//-------- Dordalix

		private static void MapDordalixValidityTimeMember(IMemberConfigurationExpression<DordalixEinstellungenModel, DordalixViewModel, TimeSpan?> opts) => opts.MapFrom(src => MapDordalixValidityTime(src));
		/// <summary>
		/// MapFrom with a method call makes AutoMapper run MapDordalixValidityDays on each mapped
		/// DordalixEinstellungenModel. The validity time, days and hours helpers all receive the
		/// whole source object rather than a single member.
		/// </summary>
		private static void MapDordalixValidityDaysMember(IMemberConfigurationExpression<DordalixEinstellungenModel, DordalixViewModel, int?> opts) => opts.MapFrom(src => MapDordalixValidityDays(src));
		/// <summary>
		/// Hours come from the same source object through MapDordalixValidityHours, an int? that
		/// may be null.
		/// </summary>
		private static void MapDordalixValidityHoursMember(IMemberConfigurationExpression<DordalixEinstellungenModel, DordalixViewModel, int?> opts) => opts.MapFrom(src => MapDordalixValidityHours(src));

		/// <summary>
		/// FirstText and SecondText have the same signature and body; either works for any string
		/// member of this pair, and the name only marks which ForMember call uses it.
		/// </summary>
		private static void IgnoreDordalixFirstText(IMemberConfigurationExpression<DordalixEinstellungenModel, DordalixViewModel, string> opts) => opts.Ignore();
		/// <summary>
		/// Second string member of the Dordalix model-to-view map, left unassigned.
		/// </summary>
		private static void IgnoreDordalixSecondText(IMemberConfigurationExpression<DordalixEinstellungenModel, DordalixViewModel, string> opts) => opts.Ignore();
		/// <summary>
		/// Boolean member of the Dordalix view model, left unassigned.
		/// </summary>
		private static void IgnoreDordalixFlag(IMemberConfigurationExpression<DordalixEinstellungenModel, DordalixViewModel, bool> opts) => opts.Ignore();
		/// <summary>
		/// Select list items for the view are not produced by this map; the destination property
		/// keeps its own value.
		/// </summary>
		private static void IgnoreDordalixFirstDropDown(IMemberConfigurationExpression<DordalixEinstellungenModel, DordalixViewModel, IEnumerable<Microsoft.AspNetCore.Mvc.Rendering.SelectListItem>> opts) => opts.Ignore();
		/// <summary>
		/// Second dropdown list of the Dordalix view model, also left unassigned.
		/// </summary>
		private static void IgnoreDordalixSecondDropDown(IMemberConfigurationExpression<DordalixEinstellungenModel, DordalixViewModel, IEnumerable<Microsoft.AspNetCore.Mvc.Rendering.SelectListItem>> opts) => opts.Ignore();
		/// <summary>
		/// Reverse direction: the view's nullable TimeSpan does not flow back into the settings
		/// model.
		/// </summary>
		private static void IgnoreDordalixViewTime(IMemberConfigurationExpression<DordalixViewModel, DordalixEinstellungenModel, TimeSpan?> opts) => opts.Ignore();
		/// <summary>
		/// Nullable flag of the view, likewise not written back to DordalixEinstellungenModel.
		/// </summary>
		private static void IgnoreDordalixViewFlag(IMemberConfigurationExpression<DordalixViewModel, DordalixEinstellungenModel, bool?> opts) => opts.Ignore();

		//-------- Reboot

		private static void MapRebootTimeText(IMemberConfigurationExpression<RebootModel, RebootViewModel, string> opts) => opts.MapFrom(src => MapRebootHoursMinutes(src));
		/// <summary>
		/// Same method name as the string mapping for RebootViewModel, but called with a
		/// RebootViewModel, so overload resolution picks the MapRebootHoursMinutes that serves the
		/// DateTimeOffset? member of RebootModel.
		/// </summary>
		private static void MapRebootTime(IMemberConfigurationExpression<RebootViewModel, RebootModel, DateTimeOffset?> opts) => opts.MapFrom(src => MapRebootHoursMinutes(src));

		//-------- Mobilfunk

		private static void IgnoreMobilfunkKonfigurationFirstText(IMemberConfigurationExpression<MobilfunkKonfigurationViewModel, MobilfunkKonfigurationModel, string> opts) => opts.Ignore();
		/// <summary>
		/// Second string of the cellular configuration view, not written into the model.
		/// </summary>
		private static void IgnoreMobilfunkKonfigurationSecondText(IMemberConfigurationExpression<MobilfunkKonfigurationViewModel, MobilfunkKonfigurationModel, string> opts) => opts.Ignore();
		/// <summary>
		/// The connection mode dropdown array is not produced from MobilfunkKonfigurationModel.
		/// </summary>
		private static void IgnoreMobilfunkConnectionModes(
			IMemberConfigurationExpression<MobilfunkKonfigurationModel, MobilfunkKonfigurationViewModel, MobilfunkConnectionModeDropdownViewModel[]> opts) => opts.Ignore();
		/// <summary>
		/// First select list of the cellular configuration view, left unassigned.
		/// </summary>
		private static void IgnoreMobilfunkFirstDropDown(
			IMemberConfigurationExpression<MobilfunkKonfigurationModel, MobilfunkKonfigurationViewModel, IEnumerable<Microsoft.AspNetCore.Mvc.Rendering.SelectListItem>> opts) => opts.Ignore();
		/// <summary>
		/// Second select list of the same view, left unassigned.
		/// </summary>
		private static void IgnoreMobilfunkSecondDropDown(
			IMemberConfigurationExpression<MobilfunkKonfigurationModel, MobilfunkKonfigurationViewModel, IEnumerable<Microsoft.AspNetCore.Mvc.Rendering.SelectListItem>> opts) => opts.Ignore();
		/// <summary>
		/// Id of the information view model is not taken from the model.
		/// </summary>
		private static void IgnoreMobilfunkInformationId(IMemberConfigurationExpression<MobilfunkInformationModel, MobilfunkInformationViewModel, Guid> opts) => opts.Ignore();
		/// <summary>
		/// Timestamp of the information view model is not taken from the model.
		/// </summary>
		private static void IgnoreMobilfunkInformationTimestamp(IMemberConfigurationExpression<MobilfunkInformationModel, MobilfunkInformationViewModel, System.DateTime> opts) => opts.Ignore();
		/// <summary>
		/// First string of the information view model, left unassigned.
		/// </summary>
		private static void IgnoreMobilfunkInformationFirstText(IMemberConfigurationExpression<MobilfunkInformationModel, MobilfunkInformationViewModel, string> opts) => opts.Ignore();
		/// <summary>
		/// Second string of the information view model, left unassigned.
		/// </summary>
		private static void IgnoreMobilfunkInformationSecondText(IMemberConfigurationExpression<MobilfunkInformationModel, MobilfunkInformationViewModel, string> opts) => opts.Ignore();
		/// <summary>
		/// Flag of the information view model, left unassigned.
		/// </summary>
		private static void IgnoreMobilfunkInformationFlag(IMemberConfigurationExpression<MobilfunkInformationModel, MobilfunkInformationViewModel, bool> opts) => opts.Ignore();
		/// <summary>
		/// First flag of the SIM card view model, not filled from MobilfunkSimCardInformationModel.
		/// </summary>
		private static void IgnoreSimCardFirstFlag(IMemberConfigurationExpression<MobilfunkSimCardInformationModel, MobilfunkSimCardInformationViewModel, bool> opts) => opts.Ignore();
		/// <summary>
		/// First string of the SIM card view model, left unassigned.
		/// </summary>
		private static void IgnoreSimCardFirstText(IMemberConfigurationExpression<MobilfunkSimCardInformationModel, MobilfunkSimCardInformationViewModel, string> opts) => opts.Ignore();
		/// <summary>
		/// Id of the SIM card view model, left unassigned.
		/// </summary>
		private static void IgnoreSimCardId(IMemberConfigurationExpression<MobilfunkSimCardInformationModel, MobilfunkSimCardInformationViewModel, Guid> opts) => opts.Ignore();
		/// <summary>
		/// Timestamp of the SIM card view model, left unassigned.
		/// </summary>
		private static void IgnoreSimCardTimestamp(IMemberConfigurationExpression<MobilfunkSimCardInformationModel, MobilfunkSimCardInformationViewModel, DateTime> opts) => opts.Ignore();
		/// <summary>
		/// Second string of the SIM card view model, left unassigned.
		/// </summary>
		private static void IgnoreSimCardSecondText(IMemberConfigurationExpression<MobilfunkSimCardInformationModel, MobilfunkSimCardInformationViewModel, string> opts) => opts.Ignore();
		/// <summary>
		/// Third string of the SIM card view model, left unassigned.
		/// </summary>
		private static void IgnoreSimCardThirdText(IMemberConfigurationExpression<MobilfunkSimCardInformationModel, MobilfunkSimCardInformationViewModel, string> opts) => opts.Ignore();
		/// <summary>
		/// Second flag of the SIM card view model, left unassigned.
		/// </summary>
		private static void IgnoreSimCardSecondFlag(IMemberConfigurationExpression<MobilfunkSimCardInformationModel, MobilfunkSimCardInformationViewModel, bool> opts) => opts.Ignore();
		/// <summary>
		/// First string of the connection information view, not taken from the model.
		/// </summary>
		private static void IgnoreConnectionInformationFirstText(IMemberConfigurationExpression<MobilfunkConnectionInformationModel, MobilfunkConnectionInformationViewModel, string> opts) => opts.Ignore();
		/// <summary>
		/// Second string of the connection information view, not taken from the model.
		/// </summary>
		private static void IgnoreConnectionInformationSecondText(IMemberConfigurationExpression<MobilfunkConnectionInformationModel, MobilfunkConnectionInformationViewModel, string> opts) => opts.Ignore();
		/// <summary>
		/// Flag of the RSSI view model, left unassigned.
		/// </summary>
		private static void IgnoreRssiFlag(IMemberConfigurationExpression<MobilfunkRssiInformationModel, MobilfunkRssiInformationViewModel, bool> opts) => opts.Ignore();
		/// <summary>
		/// String of the RSSI view model, left unassigned.
		/// </summary>
		private static void IgnoreRssiText(IMemberConfigurationExpression<MobilfunkRssiInformationModel, MobilfunkRssiInformationViewModel, string> opts) => opts.Ignore();

		//-------- Schedule
		private static void IgnoreScheduleDays(IMemberConfigurationExpression<ScheduleModel, ScheduleViewModel, bool[]> opt) => opt.Ignore();
		/// <summary>
		/// A null IntervalInTicks becomes TimeSpan.Zero instead of null. Otherwise ticks are 100 ns
		/// units, so 36,000,000,000 gives 01:00:00; the cast unwraps the nullable value checked
		/// just before it.
		/// </summary>
		private static void MapScheduleInterval(IMemberConfigurationExpression<ScheduleModel, ScheduleViewModel, TimeSpan> opts) => opts.MapFrom(src => src.IntervalInTicks != null ? TimeSpan.FromTicks((long)src.IntervalInTicks) : TimeSpan.Zero);
		/// <summary>
		/// Same conversion for the start time: 324,000,000,000 ticks give 09:00:00, and null gives
		/// 00:00:00.
		/// </summary>
		private static void MapScheduleStartTime(IMemberConfigurationExpression<ScheduleModel, ScheduleViewModel, TimeSpan> opts) => opts.MapFrom(src => src.StartTimeInTicks != null ? TimeSpan.FromTicks((long)src.StartTimeInTicks) : TimeSpan.Zero);
		/// <summary>
		/// CreateDropDownItems builds the dropdown entries from the schedule's Type on each map, so
		/// the list the view gets follows the model's current type.
		/// </summary>
		private static void MapScheduleTypeItems(IMemberConfigurationExpression<ScheduleModel, ScheduleViewModel, IEnumerable<Microsoft.AspNetCore.Mvc.Rendering.SelectListItem>> opts) => opts.MapFrom(src => CreateDropDownItems.GetScheduleTypeDropDownItems(src.Type));
		/// <summary>
		/// Day name array of the view is not filled by this map.
		/// </summary>
		private static void IgnoreScheduleDayNames(IMemberConfigurationExpression<ScheduleModel, ScheduleViewModel, string[]> opt) => opt.Ignore();
		/// <summary>
		/// String member of the schedule view, left unassigned.
		/// </summary>
		private static void IgnoreScheduleText(IMemberConfigurationExpression<ScheduleModel, ScheduleViewModel, string> opt) => opt.Ignore();
		/// <summary>
		/// DaysOfWeek is not rebuilt from the view, so the ScheduleModel keeps its existing list or
		/// initial value.
		/// </summary>
		private static void IgnoreScheduleDaysOfWeek(IMemberConfigurationExpression<ScheduleViewModel, ScheduleModel, List<DayOfWeek>> opt) => opt.Ignore();
		/// <summary>
		/// Interval is a non-nullable TimeSpan, so the stored tick count is never null after this
		/// map: a schedule read with null ticks shows Zero and is written back as 0.
		/// </summary>
		private static void MapScheduleIntervalTicks(IMemberConfigurationExpression<ScheduleViewModel, ScheduleModel, long?> opts) => opts.MapFrom(src => src.Interval.Ticks);
		/// <summary>
		/// Start time goes back as its tick count, so 09:00:00 is stored as 324,000,000,000, and
		/// Zero is stored as 0 rather than null.
		/// </summary>
		private static void MapScheduleStartTimeTicks(IMemberConfigurationExpression<ScheduleViewModel, ScheduleModel, long?> opts) => opts.MapFrom(src => src.StartTime.Ticks);

		//-------- Nameserver
		private static void IgnoreNameserverId(IMemberConfigurationExpression<NameserverModel, NameserverViewModel, Guid> opts) => opts.Ignore();
		/// <summary>
		/// Timestamp of the nameserver view model, not taken from the model.
		/// </summary>
		private static void IgnoreNameserverTimestamp(IMemberConfigurationExpression<NameserverModel, NameserverViewModel, System.DateTime> opts) => opts.Ignore();
		/// <summary>
		/// First string of the nameserver view model, left unassigned.
		/// </summary>
		private static void IgnoreNameserverFirstText(IMemberConfigurationExpression<NameserverModel, NameserverViewModel, string> opts) => opts.Ignore();
		/// <summary>
		/// Second string of the nameserver view model, left unassigned.
		/// </summary>
		private static void IgnoreNameserverSecondText(IMemberConfigurationExpression<NameserverModel, NameserverViewModel, string> opts) => opts.Ignore();
		/// <summary>
		/// Flag of the nameserver view model, left unassigned.
		/// </summary>
		private static void IgnoreNameserverFlag(IMemberConfigurationExpression<NameserverModel, NameserverViewModel, bool> opts) => opts.Ignore();


		//------ ZT

		private static void IgnoreZtHardwareFirstDropDown(IMemberConfigurationExpression<HardwareParameterModel, ZTHardwareParameterViewModel, IEnumerable<Microsoft.AspNetCore.Mvc.Rendering.SelectListItem>> opts) => opts.Ignore();
		/// <summary>
		/// Second select list of the ZT hardware parameter view, left unassigned like the first.
		/// </summary>
		private static void IgnoreZtHardwareSecondDropDown(IMemberConfigurationExpression<HardwareParameterModel, ZTHardwareParameterViewModel, IEnumerable<Microsoft.AspNetCore.Mvc.Rendering.SelectListItem>> opts) => opts.Ignore();

		/// <summary>
		/// Style dropdown of the ZT interface view, not produced from
		/// UserInterfaceStyleParameterModel.
		/// </summary>
		private static void IgnoreZtStyleDropDown(IMemberConfigurationExpression<UserInterfaceStyleParameterModel, ZTUserInterfaceStyleParameterViewModel, IEnumerable<Microsoft.AspNetCore.Mvc.Rendering.SelectListItem>> opts) => opts.Ignore();
		/// <summary>
		/// The ForMember call that receives this helper chooses the destination member; Id is
		/// copied as is, with no conversion.
		/// </summary>
		private static void MapZtStyleId(IMemberConfigurationExpression<ZTUserInterfaceStyleParameterViewModel, UserInterfaceStyleParameterEditByDeviceRequestModel, Guid> opts) => opts.MapFrom(src => src.Id);
		/// <summary>
		/// Comment copied directly, so a null comment stays null in the request model.
		/// </summary>
		private static void MapZtStyleComment(IMemberConfigurationExpression<ZTUserInterfaceStyleParameterViewModel, UserInterfaceStyleParameterEditByDeviceRequestModel, string> opts) => opts.MapFrom(src => src.Comment);
		/// <summary>
		/// Color strings are copied unchanged, with no format check, into the edit request.
		/// </summary>
		private static void MapZtStyleTextColor(IMemberConfigurationExpression<ZTUserInterfaceStyleParameterViewModel, UserInterfaceStyleParameterEditByDeviceRequestModel, string> opts) => opts.MapFrom(src => src.TextColor);
		/// <summary>
		/// Active color copied unchanged.
		/// </summary>
		private static void MapZtStyleActiveColor(IMemberConfigurationExpression<ZTUserInterfaceStyleParameterViewModel, UserInterfaceStyleParameterEditByDeviceRequestModel, string> opts) => opts.MapFrom(src => src.ActiveColor);
		/// <summary>
		/// Display background color copied unchanged.
		/// </summary>
		private static void MapZtStyleDisplayBackgroundColor(IMemberConfigurationExpression<ZTUserInterfaceStyleParameterViewModel, UserInterfaceStyleParameterEditByDeviceRequestModel, string> opts) => opts.MapFrom(src => src.DisplayBackgroundColor);
		/// <summary>
		/// Status text color copied unchanged, the last of the explicit style member maps.
		/// </summary>
		private static void MapZtStyleTextStatusColor(IMemberConfigurationExpression<ZTUserInterfaceStyleParameterViewModel, UserInterfaceStyleParameterEditByDeviceRequestModel, string> opts) => opts.MapFrom(src => src.TextStatusColor);

	}
}
