/*
 * Builds lists of SelectListItem entries for ASP.NET Core MVC drop-downs. The sources are model
 * arrays, enum types, time zones and a range of recent dates. The class has no fields, so every
 * method builds a fresh list on each call and methods can run in any order. Each entry's Value is
 * the string a form posts back, and Selected comes from comparing the entry with a value the
 * caller passes in. Several enum-based lists take their labels from Resources.WebAppText through
 * private mapping methods, which fall back to the enum member's name for any value they do not
 * list.
 */
using LORVENIA.Interfaces.BusinessLayer.Interfaces.Berechtigungen.Models;
using LORVENIA.Interfaces.BusinessLayer.Interfaces.Enums;
using LORVENIA.Interfaces.BusinessLayer.Interfaces.HealthMonitoring;
using LORVENIA.Interfaces.BusinessLayer.Interfaces.Models;
using LORVENIA.Interfaces.HardwareLayer.Interfaces.Enums;
using RENBETIX.Extensions.LORVENIA.Abstracts.Enums;
using LORVENIA.TransponderConvertData.Contract.Models;
using LORVENIA.Tuercontroller.Service.BusinessLayer.Interface;
using GlobalEingangModel = LORVENIA.Interfaces.BusinessLayer.Interfaces.Berechtigungen.Models.GlobalEingangModel;
using Microsoft.AspNetCore.Mvc.Rendering;
using Microsoft.Extensions.Configuration;
using System;
using System.Collections.Generic;
using System.Linq;

namespace LORVENIA.Devicecontroller.WebApp.Helpers {
    public static class CreateDropDownItems {
        /// <summary>
        /// Adds one entry per settings model, in array order, with the numeric enum value as Value.
        /// If several models share selectedTyp, all of them are marked Selected. A null array
        /// throws in the foreach.
        /// </summary>
        public static ICollection<SelectListItem> TransponderTypen(TransponderEinstellungenModel[] tEModels,
                                                                   EnumTransponderTyp selectedTyp)
        {
            var transponderTypen = new List<SelectListItem>();
            foreach (var tEModel in tEModels) {
                transponderTypen.Add(new SelectListItem {
                    Text = tEModel.Name,
                    Value = ((int)tEModel.TransponderTyp).ToString(),
                    Selected = tEModel.TransponderTyp == selectedTyp
                });
            }
            return transponderTypen;
        }

        /// <summary>
        /// Lists every member of EnumTransponderKonvertierung in the order Enum.GetValues yields
        /// them, which is ascending by underlying value. The label is the raw member name, so there
        /// is no localization here. The posted Value is the integer, which the caller must cast
        /// back to the enum.
        /// </summary>
        public static ICollection<SelectListItem> TransponderKonvertierungsTypen(EnumTransponderKonvertierung selectedKonvertierung)
        {
            var transponderKonvertierungsTypen = new List<SelectListItem>();
            foreach (EnumTransponderKonvertierung konvertierung in Enum.GetValues(typeof(EnumTransponderKonvertierung))) {
                transponderKonvertierungsTypen.Add(new SelectListItem
                {
                    Text = konvertierung.ToString(),
                    Value = ((int)konvertierung).ToString(),
                    Selected = konvertierung == selectedKonvertierung
                });
            }
            return transponderKonvertierungsTypen;
        }

        /// <summary>
        /// Returns an empty list rather than throwing when the models array is null. The selection
        /// is a string comparison against the string form of each Id, so
        /// selectedProfilTuerControllerId must be formatted exactly as Id.ToString() produces it.
        /// </summary>
        public static ICollection<SelectListItem> TuerControllerProfile(string selectedProfilTuerControllerId,
                                                                        ProfilTuerControllerModel[] profilTuerControllerModels)
        {
            var profile = new List<SelectListItem>();

            if(profilTuerControllerModels == null) {
                return profile;
            }

            foreach (var profilTuerController in profilTuerControllerModels) {
                profile.Add(new SelectListItem
                {
                    Text = profilTuerController.Bezeichnung,
                    Value = profilTuerController.Id.ToString(),
                    Selected = profilTuerController.Id.ToString() == selectedProfilTuerControllerId
                });
            }

            return profile;
        }

        public static ICollection<SelectListItem> AvailableTimeZones(TimeZoneInfo AktTimeZoneInfo,
                                                                     TimeZoneInfo[] AvailableTimeZones)
        {
            var timeZones = new List<SelectListItem>();
            // A null current zone is replaced by the literal "not found". That literal is compared
            // against the zone Ids, so normally no entry is selected instead of a null dereference
            // occurring.
            string aktTimeZoneId = AktTimeZoneInfo != null ? AktTimeZoneInfo.Id : "not found";

            // The Id serves as both label and value. A null AvailableTimeZones array throws here.
            foreach (var AvailableTimeZone in AvailableTimeZones) {
                timeZones.Add(new SelectListItem
                {
                    Text = AvailableTimeZone.Id,
                    Value = AvailableTimeZone.Id,
                    Selected = AvailableTimeZone.Id == aktTimeZoneId
                });
            }

            // Sorting happens after Selected is set, and the same item objects are reordered, so
            // the selection survives. The result is ordered by Id text, not by UTC offset.
            return timeZones.OrderBy(v => v.Text).ToList();
        }
        
        /// <summary>
        /// Compares Guids directly, so at most the definitions whose Id equals
        /// selectedEingangDefinition are selected. No placeholder entry is added.
        /// </summary>
        public static List<SelectListItem> GetEingangstypDropDownItems(EingangDefinition[] eingangDefinitionen,
                                                                       Guid selectedEingangDefinition)
        {
            var eingangsTypen = new List<SelectListItem>();
            foreach (var eingangDefinition in eingangDefinitionen) {
                eingangsTypen.Add(new SelectListItem {
                    Text = eingangDefinition.Name,
                    Value = eingangDefinition.Id.ToString(),
                    Selected = eingangDefinition.Id == selectedEingangDefinition
                });
            }

            return eingangsTypen;
        }
        /// <summary>
        /// Labels combine name and address, for example a device named Door with address 5 becomes
        /// "Door (5)". No entry is marked Selected; the caller or view must set the selection.
        /// </summary>
        public static List<SelectListItem> GetGeraetDropDownItems(GeraeteModel[] geraeteModels)
        {
            var geraeteDropDownItems = new List<SelectListItem>();
            foreach (var geraetModel in geraeteModels) {
                geraeteDropDownItems.Add(new SelectListItem {
                    Text = $"{geraetModel.Name} ({geraetModel.Adresse})",
                    Value = geraetModel.Id.ToString()
                });
            }
            
            // The "ohne" entry is appended after all devices, so it always appears last, even when
            // the array is empty.
            geraeteDropDownItems.Add(new SelectListItem {
                Text = "ohne",
                Value = Guid.Empty.ToString()
            });

            return geraeteDropDownItems;
        }

        public static List<SelectListItem> GetGlobalEingangDropDownItems(GlobalEingangModel[] globalEingangModels,
                                                                         EingangModel eingang,
                                                                         EingangModel[] eingangModels)
        {
            // The "ohne" entry with an empty Value is always first, so the list is never empty.
            // When globalEingangModels is null, it is the only entry returned.
            var eingangeDropDownItems = new List<SelectListItem>
            {
                new SelectListItem
                {
                    Text = "ohne",
                    Value = ""
                }
            };
            if (globalEingangModels is null) {
                return eingangeDropDownItems;
            }

            // The current input's reference is added as its own second entry, even if that global
            // input is already taken. If no global model carries its token, the label gets the
            // "ungültig = " prefix so a stale reference stays visible and selectable. No entry is
            // marked Selected; the view must match on Value.
            if (eingang != null && !String.IsNullOrEmpty(eingang.RefTokenGlobalEingang)) {
                string selectedGlobalEingang = $"{eingang.RefNameGlobalEingang} ({eingang.RefTokenGlobalEingang})";
                if(globalEingangModels.FirstOrDefault(g => g.Token == eingang.RefTokenGlobalEingang) == null) {
                    selectedGlobalEingang = $"ungültig = {eingang.RefNameGlobalEingang} ({eingang.RefTokenGlobalEingang})";
                }

                eingangeDropDownItems.Add(new SelectListItem {
                    Text = selectedGlobalEingang,
                    Value = eingang.RefTokenGlobalEingang
                });
            }

            // Collects every token referenced by any input, including the current one if it is in
            // eingangModels. eingangModels must not be null, because ToList throws on null.
            var refIdsGlobalEingangInUse = eingangModels.ToList().FindAll(e => e.RefTokenGlobalEingang != null)
                                                                 .Select(s => s.RefTokenGlobalEingang)
                                                                 .ToList();
            // Drops globals already referenced anywhere. Example: globals A, B and C, with inputs
            // referencing A and C, and the current input referencing A. The result is "ohne", then
            // the A entry added above, then B. A is therefore not listed twice. Contains on a list
            // makes this O(globals × references).
            globalEingangModels = globalEingangModels.ToList().FindAll(g => !refIdsGlobalEingangInUse.Contains(g.Token))
                                                              .ToArray();

            foreach (var globalEingang in globalEingangModels) {
                var globEingangText = $"{globalEingang.GlobalName} ({globalEingang.Token})";
                eingangeDropDownItems.Add(new SelectListItem {
                    Text = globEingangText,
                    Value = globalEingang.Token
                });
            }

            return eingangeDropDownItems;
        }

        /// <summary>
        /// Filters the configured log files by the caller's roles through CheckRoles and keeps
        /// their order. The key is posted as Value and the display name shown.
        /// </summary>
        public static ICollection<SelectListItem> GetLogFilesDropDownItems(ConfiguredLogfileModel[] configuredLogfileModels,
                                                                           Authorization.AuthPrincipal authPrincipal)
        {
            var logFileOptions = new List<SelectListItem>();

            foreach (var configuredLogfileModel in configuredLogfileModels) {
                if (CheckRoles(configuredLogfileModel, authPrincipal)) {
                    logFileOptions.Add(new SelectListItem
                    {
                        Text = configuredLogfileModel.DisplayName,
                        Value = configuredLogfileModel.LogFileKey
                    });
                }
            }
            return logFileOptions;
        }

        /// <summary>
        /// A log file with a null or empty role list is visible to everyone. Otherwise, it is
        /// visible when IsInRole is true for any one listed role. The method returns on the first
        /// match, so role order only affects how many checks run.
        /// </summary>
        private static bool CheckRoles(ConfiguredLogfileModel logfileModel, Authorization.AuthPrincipal authPrincipal)
        {
            if (logfileModel.UserRoles == null || logfileModel.UserRoles.Length == 0) {
                return true;
            }

            foreach (var userRole in logfileModel.UserRoles) {
                if (authPrincipal.IsInRole(userRole)) {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// The loop bound is inclusive, so lastDayCount + 1 dates are produced, newest first. For
        /// example, lastDayCount 2 gives today, yesterday and the day before, and the default of 30
        /// gives 31 entries. A negative count yields an empty list.
        /// </summary>
        public static ICollection<SelectListItem> GetDatumDropDownItems(string dateFormat, 
                                                                        int lastDayCount = 30)
        {
            var dateOptions = new List<SelectListItem>();

            // Uses local server time and reads it once, so all entries share one reference instant
            // even if midnight passes during the loop.
            var now = DateTime.Now;
            
            for(int i = 0; i <= lastDayCount; i++) {
                // The same formatted string is label and value. A format without a day component
                // can therefore produce duplicate entries.
                var date = now.AddDays(-i).ToString(dateFormat);
                dateOptions.Add(new SelectListItem
                {
                    Text = date,
                    Value = date
                });
            }

            return dateOptions;
        }

        public static ICollection<SelectListItem> TuercontrollerDropDownItems(ZK.Service.NSwag.ZkmTuercontrollerModel[] tuercontrollerModels,
                                                                              string selectedTuercontrollerToken)
        {
            // The leading blank entry lets the form post an empty token when no controller is
            // chosen.
            var tuercontrollerDropDownItems = new List<SelectListItem> {
                new SelectListItem {
                    Text = "",
                    Value = ""
                }
            };
            // Selection uses an ordinal, case-sensitive match. A null or empty selected token
            // selects nothing, which leaves the blank entry effectively chosen.
            foreach (var tuercontrollerModel in tuercontrollerModels) {
                tuercontrollerDropDownItems.Add(new SelectListItem 
                {
                    Text = $"{tuercontrollerModel.Name} ({tuercontrollerModel.TuercontrollerToken})",
                    Value = tuercontrollerModel.TuercontrollerToken,
                    Selected = !String.IsNullOrEmpty(selectedTuercontrollerToken) && selectedTuercontrollerToken.Equals(tuercontrollerModel.TuercontrollerToken)
                });
            }

            return tuercontrollerDropDownItems;
        }

        /// <summary>
        /// Follows the same pattern as the door controller list: a blank first entry, then "Name
        /// (Token)" labels. Selected is an exact match on the token, and only when a non-empty
        /// token is given.
        /// </summary>
        public static ICollection<SelectListItem> ZeiterfassungsgeraetDropDownItems(ZW.Service.NSwag.ZwZeiterfassungsgeraetModel[] zwGeraetModels,
                                                                                    string selectedZeiterfassungsgeraetToken)
        {
            var tuercontrollerDropDownItems = new List<SelectListItem> {
                new SelectListItem {
                    Text = "",
                    Value = ""
                }
            };
            foreach (var zwGeraetModel in zwGeraetModels) {
                tuercontrollerDropDownItems.Add(new SelectListItem
                {
                    Text = $"{zwGeraetModel.Name} ({zwGeraetModel.ZeiterfassungsgeraetToken})",
                    Value = zwGeraetModel.ZeiterfassungsgeraetToken,
                    Selected = !String.IsNullOrEmpty(selectedZeiterfassungsgeraetToken) && selectedZeiterfassungsgeraetToken.Equals(zwGeraetModel.ZeiterfassungsgeraetToken)
                });
            }

            return tuercontrollerDropDownItems;
        }

        /// <summary>
        /// Labels are raw enum names and values are integers, so the posted value must be cast back
        /// to EnumDordalixCardWriteTypes.
        /// </summary>
        public static ICollection<SelectListItem> GetDordalixCardWriteTypeDropDownItems(EnumDordalixCardWriteTypes selectedCardWriteType)
        {
            var cardWriteTypeDropDownItems = new List<SelectListItem>();

            foreach (EnumDordalixCardWriteTypes enumCardWriteType in Enum.GetValues(typeof(EnumDordalixCardWriteTypes))) {
                cardWriteTypeDropDownItems.Add(new SelectListItem
                {
                    Text = enumCardWriteType.ToString(),
                    Value = ((int)enumCardWriteType).ToString(),
                    Selected = enumCardWriteType == selectedCardWriteType
                });
            }

            return cardWriteTypeDropDownItems;
        }

        public static ICollection<SelectListItem> GetDordalixValidityTypeDropDownItems(EnumDordalixCardValidityType selectedCardValidityType)
        {
            var dordalixValidityTypeDropDownItems = new List<SelectListItem>();

            // Distinct removes repeats that Enum.GetValues returns when several member names share
            // one underlying value, so each value appears once.
            foreach (EnumDordalixCardValidityType enumCardValidityType in Enum.GetValues(typeof(EnumDordalixCardValidityType)).Cast<EnumDordalixCardValidityType>().Distinct()) {
                dordalixValidityTypeDropDownItems.Add(new SelectListItem
                {
                    Text = MapEnumCardValidityTypeToDisplayText(enumCardValidityType),
                    Value = ((int)enumCardValidityType).ToString(),
                    Selected = enumCardValidityType == selectedCardValidityType
                });
            }

            return dordalixValidityTypeDropDownItems;
        }

        /// <summary>
        /// Maps each known validity type to its resource text, and any member not listed here falls
        /// back to its name. A new enum member therefore shows untranslated until a case is added.
        /// </summary>
        private static string MapEnumCardValidityTypeToDisplayText(EnumDordalixCardValidityType enumCardValidityType)
        {
            switch (enumCardValidityType) {
                case EnumDordalixCardValidityType.AlwaysValid:
                    return Resources.WebAppText.DordalixViewModel_EnumDordalixCardValidityType_AlwaysValid_Displaytext;

                case EnumDordalixCardValidityType.DaysWithTime:
                    return Resources.WebAppText.DordalixViewModel_EnumDordalixCardValidityType_DaysWithTime_Displaytext;

                case EnumDordalixCardValidityType.HoursFromNow:
                    return Resources.WebAppText.DordalixViewModel_EnumDordalixCardValidityType_HoursFromNow_Displaytext;

                case EnumDordalixCardValidityType.PersonValidity:
                    return Resources.WebAppText.DordalixViewModel_EnumDordalixCardValidityType_PersonValidity_Displaytext;

                case EnumDordalixCardValidityType.TodayWithTime:
                    return Resources.WebAppText.DordalixViewModel_EnumDordalixCardValidityType_TodayWithTime_Displaytext;

                case EnumDordalixCardValidityType.Berechtigungsprofil:
                    return Resources.WebAppText.DordalixViewModel_EnumDordalixCardValidityType_Berechtigungsprofil_Displaytext;

                default: return enumCardValidityType.ToString();
            }
        }

        /// <summary>
        /// Unlike most lists here, Value is the member name, not the integer, so binding must parse
        /// the name. With a null selection, the lifted comparison is false for every entry and
        /// nothing is selected.
        /// </summary>
        public static ICollection<SelectListItem> GetScheduleTypeDropDownItems(EnumScheduleType? selectedScheduleType = null)
        {
            var cardWriteTypeDropDownItems = new List<SelectListItem>();

            foreach (EnumScheduleType enumScheduleType in Enum.GetValues(typeof(EnumScheduleType))) {
                cardWriteTypeDropDownItems.Add(new SelectListItem
                {
                    Text = MapEnumScheduleTypeToDisplayText(enumScheduleType),
                    Value = enumScheduleType.ToString(),
                    Selected = enumScheduleType == selectedScheduleType
                });
            }

            return cardWriteTypeDropDownItems;
        }

        private static string MapEnumScheduleTypeToDisplayText(EnumScheduleType enumScheduleType)
        {
            switch (enumScheduleType) {
                case EnumScheduleType.None:
                    return Resources.WebAppText.ScheduleViewModel_EnumScheduleType_None_Displaytext;

                case EnumScheduleType.Interval:
                    return Resources.WebAppText.ScheduleViewModel_EnumScheduleType_Interval_Displaytext;

                case EnumScheduleType.Daily:
                    return Resources.WebAppText.ScheduleViewModel_EnumScheduleType_Daily_Displaytext;

                default: return enumScheduleType.ToString();
            }
        }

        /// <summary>
        /// Shows raw enum names with integer values and removes duplicate underlying values. A null
        /// selection leaves all entries unselected.
        /// </summary>
        public static ICollection<SelectListItem> GetMobilfunkLoglevelDropDownItems(EnumLogLevel? selectedLoglevel)
        {
            var loglevelDropDownItems = new List<SelectListItem>();

            foreach (EnumLogLevel enumLoglevel in Enum.GetValues(typeof(EnumLogLevel)).Cast<EnumLogLevel>().Distinct()) {
                loglevelDropDownItems.Add(new SelectListItem
                {
                    Text = enumLoglevel.ToString(),
                    Value = ((int)enumLoglevel).ToString(),
                    Selected = enumLoglevel == selectedLoglevel
                });
            }

            return loglevelDropDownItems;
        }

        public static ICollection<SelectListItem> GetUIStyleIconCollectionDropDownItems(bool isCustomIconLibAvailable,
                                                                                       EnumIconCollectionTypes? selectedIconCollection = null)
        {
            var iconCollectionDropDownItems = new List<SelectListItem>();

            foreach (EnumIconCollectionTypes enumIconCollection in Enum.GetValues(typeof(EnumIconCollectionTypes)).Cast<EnumIconCollectionTypes>().Distinct()) {
                // Offers the Custom collection only when isCustomIconLibAvailable is true. If the
                // caller's selection is Custom but the library is missing, no entry ends up
                // selected.
                if (isCustomIconLibAvailable || enumIconCollection != EnumIconCollectionTypes.Custom) {
                    iconCollectionDropDownItems.Add(new SelectListItem
                    {
                        Text = MapEnumIconCollectionTypesToDisplayText(enumIconCollection),
                        Value = ((int)enumIconCollection).ToString(),
                        Selected = selectedIconCollection != null && enumIconCollection == selectedIconCollection
                    });
                }
            }

            return iconCollectionDropDownItems;
        }

        private static string MapEnumIconCollectionTypesToDisplayText(EnumIconCollectionTypes enumIconCollection)
        {
            switch (enumIconCollection) {
                case EnumIconCollectionTypes.Common:
                    return Resources.WebAppText.ZTUserInterfaceStyleParameterViewModel_EnumIconCollectionTypes_Common_Displaytext;

                case EnumIconCollectionTypes.Custom:
                    return Resources.WebAppText.ZTUserInterfaceStyleParameterViewModel_EnumIconCollectionTypes_Custom_Displaytext;

                case EnumIconCollectionTypes.ZTKaro:
                    return Resources.WebAppText.ZTUserInterfaceStyleParameterViewModel_EnumIconCollectionTypes_ZTKaro_Displaytext;

                case EnumIconCollectionTypes.ZTKaroTouch:
                    return Resources.WebAppText.ZTUserInterfaceStyleParameterViewModel_EnumIconCollectionTypes_ZTKaroTouch_Displaytext;

                case EnumIconCollectionTypes.ZTMobileApp:
                    return Resources.WebAppText.ZTUserInterfaceStyleParameterViewModel_EnumIconCollectionTypes_ZTMobileApp_Displaytext;

                case EnumIconCollectionTypes.ZTWebApp:
                    return Resources.WebAppText.ZTUserInterfaceStyleParameterViewModel_EnumIconCollectionTypes_ZTWebApp_Displaytext;

                default:
                    return enumIconCollection.ToString();
            }
        }

        public static ICollection<SelectListItem> GetDisplayBrightnessDropDownItems(EnumDisplayBrightness? selectedBrightness = null)
        {
            var brightnessDropDownItems = new List<SelectListItem>();

            foreach (EnumDisplayBrightness enumDisplayBrightness in Enum.GetValues(typeof(EnumDisplayBrightness)).Cast<EnumDisplayBrightness>().Distinct()) {
                // Leaves out Undefined so it cannot be chosen. A selection of Undefined or null
                // therefore marks no entry.
                if (enumDisplayBrightness != EnumDisplayBrightness.Undefined) {
                    brightnessDropDownItems.Add(new SelectListItem
                    {
                        Text = MapEnumDisplayBrightnessToDisplayText(enumDisplayBrightness),
                        Value = ((int)enumDisplayBrightness).ToString(),
                        Selected = selectedBrightness != null && enumDisplayBrightness == selectedBrightness
                    });
                }
            }

            return brightnessDropDownItems;
        }

        private static string MapEnumDisplayBrightnessToDisplayText(EnumDisplayBrightness enumDisplayBrightness)
        {
            switch (enumDisplayBrightness) {
                case EnumDisplayBrightness.Off:
                    return Resources.WebAppText.ZTHardwareParameterViewModel_EnumDisplayBrightness_Off_Displaytext;

                case EnumDisplayBrightness.Low:
                    return Resources.WebAppText.ZTHardwareParameterViewModel_EnumDisplayBrightness_Low_Displaytext;

                case EnumDisplayBrightness.Medium:
                    return Resources.WebAppText.ZTHardwareParameterViewModel_EnumDisplayBrightness_Medium_Displaytext;

                case EnumDisplayBrightness.High:
                    return Resources.WebAppText.ZTHardwareParameterViewModel_EnumDisplayBrightness_High_Displaytext;

                default:
                    return enumDisplayBrightness.ToString();
            }
        }

        public static ICollection<SelectListItem> GetHardwareDeviceParameterDeviceDropDownItems(HardwareDeviceParameterDeviceModel[] devices,
                                                                                                string seletectedDeviceAddress)
        {
            // Sorts by device name before building, so the drop-down order is alphabetical
            // regardless of input order. A null devices array throws here.
            devices = devices.OrderBy(d => d.DeviceName).ToArray();

            var deviceDropDownItems = new List<SelectListItem>();
            foreach (HardwareDeviceParameterDeviceModel device in devices) {
                deviceDropDownItems.Add(new SelectListItem
                {
                    Text = $"{device.DeviceName} ({device.DeviceAddress})",
                    Value = device.DeviceAddress,
                    Selected = !String.IsNullOrEmpty(seletectedDeviceAddress) && device.DeviceAddress.Equals(seletectedDeviceAddress, StringComparison.OrdinalIgnoreCase)
                });
            }

            return deviceDropDownItems;
        }

        public static ICollection<SelectListItem> WlanAuthenticationModeDropDownItems(WirelessLanAuthenticationmodeEnum? supportedAuthenticationMode = null,
                                                                                      WirelessLanAuthenticationmodeEnum? selectedAuthenticationMode = null)
        {
            var authModeDropDownItems = new List<SelectListItem>();

            foreach (WirelessLanAuthenticationmodeEnum authenticationMode in Enum.GetValues(typeof(WirelessLanAuthenticationmodeEnum)).Cast<WirelessLanAuthenticationmodeEnum>().Distinct()) {
                // Skips zero and negative members, so a "none" value of 0 never becomes an option.
                if (authenticationMode > 0) {
                    // HasFlag keeps a mode only if all of its bits are set in the supported mask,
                    // so a combined mode appears only when every part is supported. A null mask
                    // offers every positive mode.
                    if (supportedAuthenticationMode == null || supportedAuthenticationMode.Value.HasFlag(authenticationMode)) {
                        authModeDropDownItems.Add(new SelectListItem
                        {
                            Text = MapEnumWirelessLanAuthenticationmodeToDisplayText(authenticationMode),
                            Value = ((int)authenticationMode).ToString(),
                            Selected = authenticationMode == selectedAuthenticationMode
                        });
                    }
                }
            }

            return authModeDropDownItems;
        }

        /// <summary>
        /// A null array yields an empty list. Interface names serve as both label and value, and
        /// selection is case-insensitive.
        /// </summary>
        public static ICollection<SelectListItem> GetNetworkInterfaceDropDownItems(NetworkV4Model[] networkV4Models = null,
                                                                                   string selectedInterfaceName = null)
        {
            var networkInterfaceDDItems = new List<SelectListItem>();

            if (networkV4Models == null) {
                return networkInterfaceDDItems;
            }

            foreach (var network in networkV4Models) {
                networkInterfaceDDItems.Add(new SelectListItem
                {
                    Text = network.InterfaceName,
                    Value = network.InterfaceName,
                    Selected = !String.IsNullOrEmpty(selectedInterfaceName) && network.InterfaceName.Equals(selectedInterfaceName, StringComparison.OrdinalIgnoreCase)
                });
            }

            // Returns a sorted array typed as ICollection. An array has a fixed size, so callers
            // cannot Add to this result the way they can to the List results of the other methods.
            return networkInterfaceDDItems.OrderBy(n => n.Text).ToArray();
        }

        /// <summary>
        /// Only the WPA2 mixed and WPA3 personal modes have resource texts. Any other mode,
        /// including a combined flag value, shows its enum name.
        /// </summary>
        private static string MapEnumWirelessLanAuthenticationmodeToDisplayText(WirelessLanAuthenticationmodeEnum wirelessLanAuthenticationmode)
        {
            switch (wirelessLanAuthenticationmode) {
                case WirelessLanAuthenticationmodeEnum.WPA2_Personal_Mixed:
                    return Resources.WebAppText.WpaSupplicantViewModel_WirelessLanAuthenticationmodeEnum_Wpa2_Displaytext;

                case WirelessLanAuthenticationmodeEnum.WPA3_Personal:
                    return Resources.WebAppText.WpaSupplicantViewModel_WirelessLanAuthenticationmodeEnum_Wpa3Personal_Displaytext;

                default:
                    return wirelessLanAuthenticationmode.ToString();
            }
        }

        /// <summary>
        /// Like the schedule list, Value is the member name rather than the integer. A null
        /// selection marks no entry as Selected.
        /// </summary>
        public static ICollection<SelectListItem> GetFirmwareUpdateFeedDropDownItems(FirmwareFeedEnum? selectedFirmwareFeedEnum = null)
        {
            var firmwareFeedDropDownItems = new List<SelectListItem>();

            foreach (FirmwareFeedEnum firmwareFeedEnum in Enum.GetValues(typeof(FirmwareFeedEnum))) {
                firmwareFeedDropDownItems.Add(new SelectListItem
                {
                    Text = MapFirmwareFeedEnumToDisplayText(firmwareFeedEnum),
                    Value = firmwareFeedEnum.ToString(),
                    Selected = selectedFirmwareFeedEnum != null && firmwareFeedEnum == selectedFirmwareFeedEnum.Value
                });
            }

            return firmwareFeedDropDownItems;
        }

        /// <summary>
        /// Beta and Stable get localized text, and any further feed value falls back to its enum
        /// name.
        /// </summary>
        private static string MapFirmwareFeedEnumToDisplayText(FirmwareFeedEnum firmwareFeedEnum)
        {
            switch (firmwareFeedEnum) {
                case FirmwareFeedEnum.Beta:
                    return Resources.WebAppText.FirmwareUploadViewModel_FirmwareFeedEnum_Beta_Displaytext;

                case FirmwareFeedEnum.Stable:
                    return Resources.WebAppText.FirmwareUploadViewModel_FirmwareFeedEnum_Stable_Displaytext;

                default:
                    return firmwareFeedEnum.ToString();
            }
        }
    }
}
