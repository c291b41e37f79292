/*
 * Registers the AutoMapper type maps that move time-recording data between the ZW service client
 * models, the ZT and ZE business models, the DB entity models and the hardware models. Initialize
 * adds every map to the configuration expression it receives and then adds five mapping profiles,
 * so the full set exists only once it has run and the configuration has been built. Most pairs are
 * mapped in both directions. The DB side stores lists as comma-joined strings and enums as numeric
 * strings, and the reverse maps split and parse them again. A few members are filled by helper
 * methods of this partial class.
 */
using System;
using System.Linq;
using AutoMapper;
using RENBETIX.Core.Framework;
using RENBETIX.Extensions.DataHub.Abstracts;
using RENBETIX.Extensions.ZEProfil.Abstracts.Enums;
using RENBETIX.Extensions.ZEProfil.Abstracts.Models;
using RENBETIX.Extensions.ZK.Abstracts.Models;
using RENBETIX.Extensions.ZW.Abstracts;
using RENBETIX.Extensions.ZW.Abstracts.Enums;
using RENBETIX.Extensions.ZW.Abstracts.Models;
using LORVENIA.Interfaces.BusinessLayer.Interfaces.Models.ZT;
using LORVENIA.Interfaces.HardwareLayer.Interfaces.Models;
using LORVENIA.Zeiterfassungscontroller.Service.BusinessLayer.Interfaces.Enums;
using LORVENIA.Zeiterfassungscontroller.Service.BusinessLayer.Interfaces.Model;
using LORVENIA.Zeiterfassungscontroller.Service.DBContext.Konfiguration.DBModels;
using ZwIdentmediumModel = ZW.Service.NSwag.IdmIdentmediumModel;
using ZWMessageModel = ZW.Service.NSwag.MessageModel;
using ZwMitarbeiterIdentityModel = ZW.Service.NSwag.MitarbeiterIdentityModel;
namespace LORVENIA.Zeiterfassungscontroller.Service.Configuration;

/// <summary>
/// Mapping für AutoMapper
/// </summary>
public static partial class MapConfig
{
    /// <summary>
    /// Only adds type maps and profiles to cfg; it reads no data, so it must run before the
    /// configuration is turned into a mapper, and a map missing here surfaces only when that pair
    /// is mapped or validated.
    /// </summary>
    public static void Initialize(IMapperConfigurationExpression cfg)
    {
        // Categories become one comma-joined column, e.g. ["A","B"] is stored as "A,B" and an
        // empty list as "". A category that itself contains a comma cannot survive the round trip,
        // because the reverse map would split it into two.
        cfg.CreateMap<MitarbeiterModel, DBMitarbeiterModel>()
            .ForMember(dest => dest.Kategorie, opts => opts.MapFrom(src => string.Join(",", src.Kategorien)));
        // Splitting with RemoveEmptyEntries drops blank parts, so "A,,B," reads back as ["A","B"]
        // and "" reads back as an empty array.
        cfg.CreateMap<DBMitarbeiterModel, MitarbeiterModel>()
            .ForMember(dest => dest.Kategorien, opts => opts.MapFrom(src => src.Kategorie.Split(',', System.StringSplitOptions.RemoveEmptyEntries)));
        // The ZW identity uses English member names, which are renamed here one by one. Categories
        // are copied as a list, unlike the DB map below, which joins them.
        cfg.CreateMap<ZwMitarbeiterIdentityModel, MitarbeiterModel>()
            .ForMember(dest => dest.IsActive, opts => opts.MapFrom(src => src.IsUserActive))
            .ForMember(dest => dest.Anzeigename, opts => opts.MapFrom(src => src.DisplayName))
            .ForMember(dest => dest.Titel, opts => opts.MapFrom(src => src.Title))
            .ForMember(dest => dest.Anrede, opts => opts.MapFrom(src => src.Salutation))
            .ForMember(dest => dest.Kategorien, opts => opts.MapFrom(src => src.Categories))
            .ForMember(dest => dest.LastChange, opts => opts.MapFrom(src => src.LastChange))
            .ForMember(dest => dest.LastModifier, opts => opts.MapFrom(src => src.LastModifier))
            .ForMember(dest => dest.Comment, opts => opts.MapFrom(src => src.Comment))
            .ForMember(dest => dest.Id, opts => opts.MapFrom(src => src.Id));
        // Same renames as the map above but written straight to the DB entity, so the categories
        // are comma-joined here, e.g. ["A","B"] becomes "A,B", matching the MitarbeiterModel-to-DB
        // map.
        cfg.CreateMap<ZwMitarbeiterIdentityModel, DBMitarbeiterModel>()
            .ForMember(dest => dest.IsActive, opts => opts.MapFrom(src => src.IsUserActive))
            .ForMember(dest => dest.Anzeigename, opts => opts.MapFrom(src => src.DisplayName))
            .ForMember(dest => dest.Titel, opts => opts.MapFrom(src => src.Title))
            .ForMember(dest => dest.Anrede, opts => opts.MapFrom(src => src.Salutation))
            .ForMember(dest => dest.Kategorie, opts => opts.MapFrom(src => string.Join(",", src.Categories)))
            .ForMember(dest => dest.LastChange, opts => opts.MapFrom(src => src.LastChange))
            .ForMember(dest => dest.LastModifier, opts => opts.MapFrom(src => src.LastModifier))
            .ForMember(dest => dest.Comment, opts => opts.MapFrom(src => src.Comment))
            .ForMember(dest => dest.Id, opts => opts.MapFrom(src => src.Id));
        // The ZW identmedium refers to its owner as RefIdUser; the DB entity calls the same
        // reference RefIdMitarbeiter.
        cfg.CreateMap<ZwIdentmediumModel, DBIdentmediumModel>()
            .ForMember(dest => dest.RefIdMitarbeiter, opts => opts.MapFrom(src => src.RefIdUser))
            .ForMember(dest => dest.MandantToken, opts => opts.MapFrom(src => src.MandantToken))
            .ForMember(dest => dest.LastChange, opts => opts.MapFrom(src => src.LastChange))
            .ForMember(dest => dest.LastModifier, opts => opts.MapFrom(src => src.LastModifier))
            .ForMember(dest => dest.Comment, opts => opts.MapFrom(src => src.Comment))
            .ForMember(dest => dest.Id, opts => opts.MapFrom(src => src.Id));
        // Convention-only map: it copies members with matching names and has no custom rules.
        cfg.CreateMap<DBIdentmediumModel, IdentmediumModel>();
        // Same renaming as the DB map above, so an identmedium read from ZW and one read from the
        // database end up with the same RefIdMitarbeiter.
        cfg.CreateMap<ZwIdentmediumModel, IdentmediumModel>()
            .ForMember(dest => dest.RefIdMitarbeiter, opts => opts.MapFrom(src => src.RefIdUser))
            .ForMember(dest => dest.MandantToken, opts => opts.MapFrom(src => src.MandantToken))
            .ForMember(dest => dest.LastChange, opts => opts.MapFrom(src => src.LastChange))
            .ForMember(dest => dest.LastModifier, opts => opts.MapFrom(src => src.LastModifier))
            .ForMember(dest => dest.Comment, opts => opts.MapFrom(src => src.Comment))
            .ForMember(dest => dest.Id, opts => opts.MapFrom(src => src.Id))
            ;
        // The DB message entity and ZTMessageModel share member names, so both directions of this
        // pair rely on convention only.
        cfg.CreateMap<DBMessageModel, ZTMessageModel>();
        cfg.CreateMap<ZTMessageModel, DBMessageModel>();
        // The ZW message names its owner RefIdPerson, which becomes RefIdMitarbeiter on the ZT
        // side.
        cfg.CreateMap<ZWMessageModel, ZTMessageModel>()
            .ForMember(dest => dest.RefIdMitarbeiter, opts => opts.MapFrom(src => src.RefIdPerson))
            .ForMember(dest => dest.MandantToken, opts => opts.MapFrom(src => src.MandantToken))
            .ForMember(dest => dest.LastChange, opts => opts.MapFrom(src => src.LastChange))
            .ForMember(dest => dest.LastModifier, opts => opts.MapFrom(src => src.LastModifier))
            .ForMember(dest => dest.Comment, opts => opts.MapFrom(src => src.Comment))
            .ForMember(dest => dest.Id, opts => opts.MapFrom(src => src.Id))
            ;
        // RefTokenPerson is always sent as an empty string, whatever the ZT message holds. The
        // remaining members copy by name.
        cfg.CreateMap<ZTMessageModel, ZWMessageModel>()
            .ForMember(dest => dest.RefTokenPerson, opts => opts.MapFrom(src => string.Empty))
            ;
        // The enum is stored as its underlying int, e.g. a member whose value is 2 is stored as 2.
        cfg.CreateMap<ZTLastEventModel, DBLastEventModel>()
            .ForMember(dest => dest.IdentityTokenType, opts => opts.MapFrom(src => (int)src.IdentityTokenType));
        // A plain cast back to the enum does not check the number, so a stored int with no named
        // member still yields an enum value instead of an error.
        cfg.CreateMap<DBLastEventModel, ZTLastEventModel>()
            .ForMember(dest => dest.IdentityTokenType,
                opts => opts.MapFrom(src => (IdentityTypeEnum)src.IdentityTokenType));
        // Each event input value becomes one input step, carrying its sort order and use; key, names,
        // order and use come from the booking value it answers, and a chosen lookup shows its display
        // value.
        cfg.CreateMap<ZTEventValueModel, EingabeschrittModel>()
            .ForMember(dest => dest.Value, opts => opts.MapFrom(src => src.Value))
            .ForMember(dest => dest.Key, opts => opts.MapFrom(src => src.BuchungValue.Name))
            .ForMember(dest => dest.KeyAnzeigeName, opts => opts.MapFrom(src => src.BuchungValue.AnzeigeName))
            .ForMember(dest => dest.Sortierung, opts => opts.MapFrom(src => src.BuchungValue.Sortierung ?? 0))
            .ForMember(dest => dest.Use, opts => opts.MapFrom(src => src.BuchungValue.Use != ZEBuchungValueUseEnum.Ignore))
            .ForMember(dest => dest.ValueAnzeigeName, opts => opts.MapFrom((src, dest) => src.BuchungValue?.LookupValues?.FirstOrDefault(l => l.Key == src.Value)?.DisplayValue ?? src.Value));
        // Zeitstempel keeps the instant in UTC and ZeitstempelDTO keeps the original offset; e.g.
        // 08:00 +02:00 gives Zeitstempel 06:00 UTC. Values and ValuesOrder are computed from the
        // whole event by this class's helpers, and each EventValuesV2 entry becomes an input step
        // through the map above. Ignore marks members as deliberately unset so that configuration
        // validation does not report them.
        cfg.CreateMap<ZTEventModel, BuchungModel>()
            // The terminal's event has no version, manual flag, user token, photo, position or
            // external token: those stay empty, and the sender sets DeviceInfo.
            .ForMember(dest => dest.Zeitstempel, opts => opts.MapFrom(src => src.EventTime.UtcDateTime))
            .ForMember(dest => dest.ZeitstempelDTO, opts => opts.MapFrom(src => src.EventTime))
            .ForMember(dest => dest.Typ, opts => opts.MapFrom(src => src.BuchungType))
            .ForMember(dest => dest.ZEBuchungAktionName, opts => opts.MapFrom(src => src.BuchungaktionName))
            .ForMember(dest => dest.ZEStandort, opts => opts.MapFrom(src => src.Standort))
            .ForMember(dest => dest.Values, opts => opts.MapFrom(src => MapBuchungValuesV2ToValues(src)))
            .ForMember(dest => dest.ValuesOrder, opts => opts.MapFrom(src => MapBuchungValuesV2ToValuesOrder(src)))
            .ForMember(dest => dest.Eingabeschritte, opts => opts.MapFrom(src => src.EventValuesV2))
            .ForMember(dest => dest.Version, opts => opts.Ignore())
            .ForMember(dest => dest.IsManual, opts => opts.Ignore())
            .ForMember(dest => dest.DeviceInfo, opts => opts.Ignore())
            .ForMember(dest => dest.UserAuthToken, opts => opts.Ignore())
            .ForMember(dest => dest.PhotoVerificationBase64, opts => opts.Ignore())
            .ForMember(dest => dest.Latitude, opts => opts.Ignore())
            .ForMember(dest => dest.Longitude, opts => opts.Ignore())
            .ForMember(dest => dest.ExternalToken, opts => opts.Ignore())
            ;
        // The identity token fields of the last event are set by ZWMBusinessService.UpdateLastEvent
        // (person token first, else the identmedium token).
        cfg.CreateMap<ZTEventModel, ZTLastEventModel>()
            .ForMember(dest => dest.Zeitstempel, opts => opts.MapFrom(src => src.EventTime))
            .ForMember(dest => dest.BuchungTyp, opts => opts.MapFrom(src => src.BuchungType))
            .ForMember(dest => dest.BuchungaktionName, opts => opts.MapFrom(src => src.BuchungaktionName))
            .ForMember(dest => dest.IdentityToken, opts => opts.Ignore())
            .ForMember(dest => dest.IdentityTokenType, opts => opts.Ignore());

        // Kategorien are comma-joined, the nullable default-action enum is stored as its number in
        // text or as "" when null, and the three sort members are copied as they are.
        cfg.CreateMap<ZTBuchungAktionModel, DBBuchungAktionModel>()
            .ForMember(dest => dest.Kategorie, opts => opts.MapFrom(src => string.Join(",", src.Kategorien)))
            .ForMember(dest => dest.BuchungslogikStandardaktionType,
                opts => opts.MapFrom(src => src.BuchungslogikStandardaktionType != null
                    ? ((int)src.BuchungslogikStandardaktionType).ToString()
                    : string.Empty))
            .ForMember(dest => dest.Sortierung, opts => opts.MapFrom(src => src.Sortierung))
            .ForMember(dest => dest.SortierungSpalte, opts => opts.MapFrom(src => src.SortierungSpalte))
            .ForMember(dest => dest.SortierungZeile, opts => opts.MapFrom(src => src.SortierungZeile))
            ;
        // ButtonId is the row Id as text, so it matches the ButtonId built from a ZE action with
        // the same Id. A blank or whitespace default-action column maps back to null. Any other
        // text must be a whole number, otherwise int.Parse throws a FormatException.
        cfg.CreateMap<DBBuchungAktionModel, ZTBuchungAktionModel>()
            .ForMember(dest => dest.ButtonId, opts => opts.MapFrom(src => src.Id.ToString()))
            .ForMember(dest => dest.Kategorien, opts => opts.MapFrom(src => src.Kategorie.Split(',', System.StringSplitOptions.RemoveEmptyEntries)))
            .ForMember(dest => dest.BuchungslogikStandardaktionType,
                opts => opts.MapFrom(src => string.IsNullOrWhiteSpace(src.BuchungslogikStandardaktionType)
                    ? default(ZEBuchungslogikDefaultAktionEnum?)
                    : (ZEBuchungslogikDefaultAktionEnum)int.Parse(src.BuchungslogikStandardaktionType))
                )
            // Values and follow-up action are read from their own tables by ZTBuchungAktionService.
            .ForMember(dest => dest.IconPath, opts => opts.Ignore())
            .ForMember(dest => dest.BuchungValues, opts => opts.Ignore())
            .ForMember(dest => dest.BuchungslogikFolgeaktion, opts => opts.Ignore())
            ;
        // Use is always written as its number in text. InputControl and ScanOption are nullable
        // and become "" when null, so an empty column means "not set".
        cfg.CreateMap<ZTBuchungValueModel, DBBuchungValueModel>()
            .ForMember(dest => dest.Use, opts => opts.MapFrom(src => ((int)src.Use).ToString()))
            .ForMember(dest => dest.Sortierung, opts => opts.MapFrom(src => src.Sortierung))
            .ForMember(dest => dest.InputControl,
                opts => opts.MapFrom(src =>
                    src.InputControl == null ? string.Empty : ((int)src.InputControl).ToString()))
            .ForMember(dest => dest.ScanOption,
                opts => opts.MapFrom(src => src.ScanOption == null ? string.Empty : ((int)src.ScanOption).ToString()))
            ;
        // Use is parsed without a blank check, so the column must hold a number and "" throws a
        // FormatException. InputControl treats blank as null, mirroring the forward map.
        cfg.CreateMap<DBBuchungValueModel, ZTBuchungValueModel>()
            .ForMember(dest => dest.Use,
                opts => opts.MapFrom(src => (ZEBuchungValueUseEnum)int.Parse(src.Use)))
            .ForMember(dest => dest.InputControl,
                opts => opts.MapFrom(src => string.IsNullOrWhiteSpace(src.InputControl)
                    ? default(ZEBuchungValueInputControlEnum?)
                    : (ZEBuchungValueInputControlEnum)int.Parse(src.InputControl)))
            // The lookups and their name are read from TAB_BUCHUNGLOOKUPVALUES by ZTBuchungAktionService.
            .ForMember(destinationMember: dest => dest.LookupValues,
                memberOptions: opts => opts.Ignore())
            .ForMember(dest => dest.LookupName, opts => opts.Ignore());

        // Nested members are mapped through the other maps in this method: ZEBuchungValues via the
        // ZE-value map below (which also brings the lookups) and the follow-up action via the
        // ZE-follow-up map. ButtonId is the Id as text.
        cfg.CreateMap<ZEBuchungAktionModel, ZTBuchungAktionModel>()
            .ForMember(dest => dest.BuchungValues, opts => opts.MapFrom(src => src.ZEBuchungValues))
            .ForMember(dest => dest.BuchungslogikStandardaktionType,
                opts => opts.MapFrom(src => src.BuchungslogikStandardaktionType))
            .ForMember(dest => dest.BuchungslogikFolgeaktion, opts => opts.MapFrom(src => src.ZEBuchungslogikFolgeaktion))
            .ForMember(dest => dest.ButtonId, opts => opts.MapFrom(src => src.Id.ToString()))
            .ForMember(dest => dest.IconPath, opts => opts.MapFrom(src => src.IconPath))
            .ForMember(dest => dest.LastChange, opts => opts.MapFrom(src => src.LastChange))
            .ForMember(dest => dest.LastModifier, opts => opts.MapFrom(src => src.LastModifier))
            .ForMember(dest => dest.Comment, opts => opts.MapFrom(src => src.Comment))
            .ForMember(dest => dest.Id, opts => opts.MapFrom(src => src.Id))
            .ForMember(dest => dest.MandantToken, opts => opts.MapFrom(src => src.MandantToken))
            ;
        // The ZE lookup list becomes LookupValues through the ZEBuchungValueLookup map below, so
        // each lookup keeps its selection state and parent keys.
        cfg.CreateMap<ZEBuchungValueModel, ZTBuchungValueModel>()
            .ForMember(dest => dest.LookupValues, opts => opts.MapFrom(src => src.ZEBuchungValueLookupList))
            .ForMember(dest => dest.LookupName, opts => opts.MapFrom(src => src.LookupName))
            .ForMember(dest => dest.RefIdBuchungAktion, opts => opts.MapFrom(src => src.RefIdBuchungAktion))
            .ForMember(dest => dest.LastChange, opts => opts.MapFrom(src => src.LastChange))
            .ForMember(dest => dest.LastModifier, opts => opts.MapFrom(src => src.LastModifier))
            .ForMember(dest => dest.Comment, opts => opts.MapFrom(src => src.Comment))
            .ForMember(dest => dest.Id, opts => opts.MapFrom(src => src.Id))
            .ForMember(dest => dest.MandantToken, opts => opts.MapFrom(src => src.MandantToken))
            ;

        // Reverse of the map above, sending the lookups back under the ZE list name.
        cfg.CreateMap<ZTBuchungValueModel, ZEBuchungValueModel>()
            .ForMember(dest => dest.ZEBuchungValueLookupList, opts => opts.MapFrom(src => src.LookupValues))
            .ForMember(dest => dest.LookupName, opts => opts.MapFrom(src => src.LookupName));

        // Only the parent lookup members are named here; the remaining members copy by name.
        cfg.CreateMap<ZTBuchungLookupValueModel, ZEBuchungValueLookup>()
            .ForMember(dest => dest.ParentLookupName, opts => opts.MapFrom(src => src.ParentLookupName))
            .ForMember(dest => dest.ParentLookupKeys, opts => opts.MapFrom(src => src.ParentLookupKeys));
        // Unlike the DB lookup map, this one carries ColorPreselect and IsSelected, so selection
        // state survives only between the ZE and ZT models.
        cfg.CreateMap<ZEBuchungValueLookup, ZTBuchungLookupValueModel>()
            .ForMember(dest => dest.RefIdBuchungValue, opts => opts.MapFrom(src => src.RefIdBuchungValue))
            .ForMember(dest => dest.ColorPreselect, opts => opts.MapFrom(src => src.ColorPreselect))
            .ForMember(dest => dest.IsSelected, opts => opts.MapFrom(src => src.IsSelected))
            .ForMember(dest => dest.LastChange, opts => opts.MapFrom(src => src.LastChange))
            .ForMember(dest => dest.LastModifier, opts => opts.MapFrom(src => src.LastModifier))
            .ForMember(dest => dest.Comment, opts => opts.MapFrom(src => src.Comment))
            .ForMember(dest => dest.Id, opts => opts.MapFrom(src => src.Id))
            .ForMember(dest => dest.MandantToken, opts => opts.MapFrom(src => src.MandantToken))
            .ForMember(dest => dest.LookupName, opts => opts.MapFrom(src => src.LookupName))
            .ForMember(dest => dest.ParentLookupName, opts => opts.MapFrom(src => src.ParentLookupName))
            .ForMember(dest => dest.ParentLookupKeys, opts => opts.MapFrom(src => src.ParentLookupKeys));

        // Kategorien are comma-joined as in the other maps. ParentLookupKeys goes through the
        // MapParentLookupKeysToDb option method of this class, paired with
        // MapParentLookupKeysFromDb on the way back.
        cfg.CreateMap<ZTBuchungLookupValueModel, DBBuchungLookupValueModel>()
            .ForMember(dest => dest.Kategorien, opts => opts.MapFrom(src => string.Join(",", src.Kategorien)))
            .ForMember(dest => dest.Sortierung, opts => opts.MapFrom(src => src.Sortierung))
            .ForMember(dest => dest.LookupName, opts => opts.MapFrom(src => src.LookupName))
            .ForMember(dest => dest.ParentLookupName, opts => opts.MapFrom(src => src.ParentLookupName))
            .ForMember(dest => dest.ParentLookupKeys, MapParentLookupKeysToDb)
            ;
        // ColorPreselect and IsSelected have no DB column and are left unset. A lookup read from
        // the database therefore starts unselected with no preselected color.
        cfg.CreateMap<DBBuchungLookupValueModel, ZTBuchungLookupValueModel>()
            .ForMember(dest => dest.Kategorien, opts => opts.MapFrom(src => src.Kategorien.Split(',', System.StringSplitOptions.RemoveEmptyEntries)))
            .ForMember(dest => dest.DisplayValue, opts => opts.MapFrom(src => src.DisplayValue))
            .ForMember(dest => dest.ColorPreselect, opts => opts.Ignore())
            .ForMember(dest => dest.IsSelected, opts => opts.Ignore())
            .ForMember(dest => dest.LookupName, opts => opts.MapFrom(src => src.LookupName))
            .ForMember(dest => dest.ParentLookupName, opts => opts.MapFrom(src => src.ParentLookupName))
            .ForMember(dest => dest.ParentLookupKeys, MapParentLookupKeysFromDb)
            ;
        // Only the time of day of ZeitVon and ZeitBis is stored, formatted by
        // ZEHelper.TimeSpanToString, so the date and offset parts are dropped. Type is stored as
        // its number in text, and a null Wochentage is stored as 0.
        cfg.CreateMap<ZTAutomatikmodusModel, DBAutomatikmodusModel>()
            .ForMember(dest => dest.ZeitVon,
                opts => opts.MapFrom(src => ZEHelper.TimeSpanToString(src.ZeitVon.TimeOfDay)))
            .ForMember(dest => dest.ZeitBis,
                opts => opts.MapFrom(src => ZEHelper.TimeSpanToString(src.ZeitBis.TimeOfDay)))
            .ForMember(dest => dest.Type, opts => opts.MapFrom(src => ((int)src.Type).ToString()))
            .ForMember(dest => dest.Wochentage,
                opts => opts.MapFrom(src => src.Wochentage == null ? 0 : (int)src.Wochentage))
            ;
        // Type must be a number in text or int.Parse throws. A stored Wochentage of 0 becomes null
        // again, so null and 0 cannot be told apart after a round trip. Times are parsed by
        // ZEHelper.StringToZeitForDynamic and turned into DateTimeOffset values.
        cfg.CreateMap<DBAutomatikmodusModel, ZTAutomatikmodusModel>()
            .ForMember(dest => dest.Type, opts => opts.MapFrom(src => (ZEAutomatikmodusEnum)int.Parse(src.Type)))
            .ForMember(dest => dest.Wochentage,
                opts => opts.MapFrom(src =>
                    (ZEAutomatikmodusWochentagEnum?)src.Wochentage == 0 ? (ZEAutomatikmodusWochentagEnum?)null : (ZEAutomatikmodusWochentagEnum?)src.Wochentage))
            .ForMember(dest => dest.ZeitVon,
                opts => opts.MapFrom(src => ZEHelper.StringToZeitForDynamic(src.ZeitVon).ToDateTimeOffset()))
            .ForMember(dest => dest.ZeitBis,
                opts => opts.MapFrom(src => ZEHelper.StringToZeitForDynamic(src.ZeitBis).ToDateTimeOffset()))
            ;

        // Copies a ZE automatic-mode entry member by member into the ZT model with no conversion;
        // only the DB maps above change the shape of the times.
        cfg.CreateMap<ZEAutomatikmodusModel, ZTAutomatikmodusModel>()
            .ForMember(dest => dest.Type, opts => opts.MapFrom(src => src.Type))
            .ForMember(dest => dest.Wochentage, opts => opts.MapFrom(src => src.Wochentage))
            .ForMember(dest => dest.ZeitVon, opts => opts.MapFrom(src => src.ZeitVon))
            .ForMember(dest => dest.ZeitBis, opts => opts.MapFrom(src => src.ZeitBis))
            .ForMember(dest => dest.LastChange, opts => opts.MapFrom(src => src.LastChange))
            .ForMember(dest => dest.LastModifier, opts => opts.MapFrom(src => src.LastModifier))
            .ForMember(dest => dest.Comment, opts => opts.MapFrom(src => src.Comment))
            .ForMember(dest => dest.Id, opts => opts.MapFrom(src => src.Id))
            .ForMember(dest => dest.MandantToken, opts => opts.MapFrom(src => src.MandantToken))
            ;
        // The unexpected follow-up actions are comma-joined into one column, e.g. ["X","Y"]
        // becomes "X,Y".
        cfg.CreateMap<ZTBuchungslogikFolgeaktionModel, DBBuchungslogikFolgeaktionModel>()
            .ForMember(dest => dest.FolgeaktionenUnerwartet,
                opts => opts.MapFrom(src => string.Join(",", src.UnerwartetFolgeaktionen)));
        // Splitting drops empty parts, so "" reads back as an empty list and "X,,Y" as ["X","Y"].
        cfg.CreateMap<DBBuchungslogikFolgeaktionModel, ZTBuchungslogikFolgeaktionModel>()
            .ForMember(dest => dest.UnerwartetFolgeaktionen,
                opts => opts.MapFrom(src =>
                    src.FolgeaktionenUnerwartet.Split(',', StringSplitOptions.RemoveEmptyEntries).ToList()));
        // The list of unexpected follow-up actions is copied as a list, because the ZE model
        // already holds one.
        cfg.CreateMap<ZEBuchungslogikFolgeaktionModel, ZTBuchungslogikFolgeaktionModel>()
            .ForMember(dest => dest.UnerwartetFolgeaktionen,
                opts => opts.MapFrom(src => src.UnerwartetFolgeaktionen))
            .ForMember(dest => dest.RefIdBuchungAktion, opts => opts.MapFrom(src => src.RefIdBuchungAktion))
            .ForMember(dest => dest.LastChange, opts => opts.MapFrom(src => src.LastChange))
            .ForMember(dest => dest.LastModifier, opts => opts.MapFrom(src => src.LastModifier))
            .ForMember(dest => dest.Comment, opts => opts.MapFrom(src => src.Comment))
            .ForMember(dest => dest.Id, opts => opts.MapFrom(src => src.Id))
            .ForMember(dest => dest.MandantToken, opts => opts.MapFrom(src => src.MandantToken))
            ;
        // A disabled key beep is stored as 0 whatever its duration, e.g. disabled with 50 is
        // stored as 0 and enabled with 50 is stored as 50. An enabled beep with KeyBeep 0 is also
        // stored as 0 and reads back as disabled.
        cfg.CreateMap<HardwareParameterModel, DBHardwareParameterModel>()
            .ForMember(dest => dest.KeyBeep,
                opts => opts.MapFrom(src => (src.IsEnabledKeyBeep)?src.KeyBeep:0))
            ;
        // The enabled flag has no column of its own and is derived from KeyBeep: 50 reads back as
        // enabled with 50, and 0 reads back as disabled with 0.
        cfg.CreateMap<DBHardwareParameterModel, HardwareParameterModel>()
            // Ensure IsEnabledKeyBeep is set correctly when mapping from DB to service model
            .ForMember(dest => dest.IsEnabledKeyBeep,
                opts => opts.MapFrom(src => src.KeyBeep > 0))
            .ForMember(dest => dest.KeyBeep,
                opts => opts.MapFrom(src => src.KeyBeep));
        // Beep and repeat are passed to the hardware model as millisecond members. Display
        // brightness goes through the MapDisplayBrightnessToHardware option method of this class
        // instead of a direct copy.
        cfg.CreateMap<HardwareParameterModel, HardwareKonfigurationModel>()
            .ForMember(dest => dest.KeyBeepMilliseconds,
                opts => opts.MapFrom(src => src.KeyBeep))
            .ForMember(dest => dest.KeyRepeatMilliseconds,
                opts => opts.MapFrom(src => src.KeyRepeat))
            .ForMember(dest => dest.DisplayBrightness, MapDisplayBrightnessToHardware)
            ;

        // Turns a booking history entry into a last-event record, renaming the English members
        // (Timestamp, BookingType, Activity) to the ZT names. Unlike the event map above, this one
        // also copies the identity token and its type.
        cfg.CreateMap<BookingHistoryModel, ZTLastEventModel>()
            .ForMember(dest => dest.IdentityToken, opts => opts.MapFrom(src => src.IdentityToken))
            .ForMember(dest => dest.IdentityTokenType, opts => opts.MapFrom(src => src.IdentityTokenType))
            .ForMember(dest => dest.Zeitstempel, opts => opts.MapFrom(src => src.Timestamp))
            .ForMember(dest => dest.BuchungTyp, opts => opts.MapFrom(src => src.BookingType))
            .ForMember(dest => dest.BuchungaktionName, opts => opts.MapFrom(src => src.Activity))
            .ForMember(dest => dest.LastChange, opts => opts.MapFrom(src => src.LastChange))
            .ForMember(dest => dest.LastModifier, opts => opts.MapFrom(src => src.LastModifier))
            .ForMember(dest => dest.Id, opts => opts.MapFrom(src => src.Id))
            .ForMember(dest => dest.MandantToken, opts => opts.MapFrom(src => src.MandantToken))
            ;

        // Maps for standard models, terminal events, finger enrollment events, user interface
        // style parameters and ZE parameters are defined in these five profiles and join the same
        // configuration as the maps above.
        cfg.AddProfile<MappingProfiles.StandardModel_Profile>();
        cfg.AddProfile<MappingProfiles.ZTEventModel_Profile>();
        cfg.AddProfile<MappingProfiles.EnrollFingerEventModel_Profile>();
        cfg.AddProfile<MappingProfiles.UserInterfaceStyleParameterModel_Profile>();
        cfg.AddProfile<MappingProfiles.ZEParameterModel_Profile>();
    }
}
