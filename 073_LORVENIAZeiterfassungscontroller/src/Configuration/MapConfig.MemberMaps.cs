/*
 * Static AutoMapper member-option helpers that convert between business models (ZT…), database
 * models (DB…), profile models (ZE…), hardware models and booking history. Each helper takes an
 * `IMemberConfigurationExpression` and either ignores the member or sets one `MapFrom` expression,
 * so it can be passed as the options callback of `ForMember`. To fit storage columns, list values
 * are joined with `;` and split back, and time-of-day values are written as `HH:mm:ss` strings.
 * Enums are stored as numbers or numeric strings, and a key beep of 0 stands for "disabled". Each
 * database-to-business helper reverses its partner's encoding, so a change to one side needs the
 * matching change on the other.
 */
using AutoMapper;
using RENBETIX.Extensions.DataHub.Abstracts;
using RENBETIX.Extensions.ZEProfil.Abstracts.Enums;
using RENBETIX.Extensions.ZEProfil.Abstracts.Models;
using RENBETIX.Extensions.ZEProfil.XmlSchemas;
using RENBETIX.Extensions.ZW.Abstracts.Enums;
using LORVENIA.Interfaces.BusinessLayer.Interfaces.Models.ZT;
using LORVENIA.Interfaces.HardwareLayer.Interfaces.Models;
using LORVENIA.Zeiterfassungscontroller.Service.BusinessLayer.Interfaces;
using LORVENIA.Zeiterfassungscontroller.Service.BusinessLayer.Interfaces.Enums;
using LORVENIA.Zeiterfassungscontroller.Service.BusinessLayer.Interfaces.Model;
using LORVENIA.Zeiterfassungscontroller.Service.DBContext.Konfiguration.DBModels;
using System;
using System.Collections.Generic;
using System.Drawing.Imaging;
using System.Globalization;
using System.Linq;

namespace LORVENIA.Zeiterfassungscontroller.Service.Configuration;

public static partial class MapConfig
{
    /// <summary>
    /// Generic over all three type parameters, so one method can skip any member of any map,
    /// leaving the destination member at the value it had before mapping.
    /// </summary>
    private static void IgnoreMember<TSource, TDestination, TMember>(IMemberConfigurationExpression<TSource, TDestination, TMember> opts)
    {
        opts.Ignore();
    }

    // Buchung lookup values: business model -> database

    private static void MapKategorienToDb(IMemberConfigurationExpression<ZTBuchungLookupValueModel, DBBuchungLookupValueModel, string> opts)
    {
        // A null list stays null, and `["A","B"]` becomes `"A;B"`. An empty list becomes an empty
        // string, which `MapKategorienFromDb` reads back as null, not as an empty list.
        opts.MapFrom(src => src.Kategorien == null ? null : string.Join(";", src.Kategorien));
    }

    private static void MapSortierungToDb(IMemberConfigurationExpression<ZTBuchungLookupValueModel, DBBuchungLookupValueModel, int?> opts)
    {
        // A missing sort value is stored as `int.MaxValue`, so in ascending order such entries
        // come after any entry with an explicit value.
        opts.MapFrom<int?>(src => src.Sortierung.HasValue ? src.Sortierung : int.MaxValue);
    }

    private static void MapLookupNameToDb(IMemberConfigurationExpression<ZTBuchungLookupValueModel, DBBuchungLookupValueModel, string> opts)
    {
        opts.MapFrom(src => src.LookupName);
    }

    private static void MapParentLookupNameToDb(IMemberConfigurationExpression<ZTBuchungLookupValueModel, DBBuchungLookupValueModel, string> opts)
    {
        opts.MapFrom(src => src.ParentLookupName);
    }

    private static void MapParentLookupKeysToDb(IMemberConfigurationExpression<ZTBuchungLookupValueModel, DBBuchungLookupValueModel, string> opts)
    {
        // Same encoding as `Kategorien`: null stays null, and items are joined with `;`.
        opts.MapFrom(src => src.ParentLookupKeys == null ? null : string.Join(";", src.ParentLookupKeys));
    }

    // Buchung lookup values: database -> business model

    private static void MapKategorienFromDb(IMemberConfigurationExpression<DBBuchungLookupValueModel, ZTBuchungLookupValueModel, List<string>> opts)
    {
        // Null, empty or whitespace-only text yields null. `RemoveEmptyEntries` drops empty
        // segments, so `"A;;B;"` gives `["A","B"]`, and AutoMapper copies the array into the
        // `List<string>` member.
        opts.MapFrom<string[]>(src => string.IsNullOrWhiteSpace(src.Kategorien) ? null : src.Kategorien.Split(";", StringSplitOptions.RemoveEmptyEntries));
    }

    private static void MapDisplayValueFromDb(IMemberConfigurationExpression<DBBuchungLookupValueModel, ZTBuchungLookupValueModel, string> opts)
    {
        // Only a null `DisplayValue` falls back to `Key`; an empty string is kept as it is.
        opts.MapFrom(src => src.DisplayValue == null ? src.Key : src.DisplayValue);
    }

    private static void MapLookupNameFromDb(IMemberConfigurationExpression<DBBuchungLookupValueModel, ZTBuchungLookupValueModel, string> opts)
    {
        opts.MapFrom(src => src.LookupName);
    }

    private static void MapParentLookupNameFromDb(IMemberConfigurationExpression<DBBuchungLookupValueModel, ZTBuchungLookupValueModel, string> opts)
    {
        opts.MapFrom(src => src.ParentLookupName);
    }

    private static void MapParentLookupKeysFromDb(IMemberConfigurationExpression<DBBuchungLookupValueModel, ZTBuchungLookupValueModel, List<string>> opts)
    {
        // Same decoding as `Kategorien`: blank text gives null, and empty segments are dropped.
        opts.MapFrom<string[]>(src => string.IsNullOrWhiteSpace(src.ParentLookupKeys) ? null : src.ParentLookupKeys.Split(";", StringSplitOptions.RemoveEmptyEntries));
    }

    // Automatikmodus: business model -> database

    private static void MapZeitVonToDb(IMemberConfigurationExpression<ZTAutomatikmodusModel, DBAutomatikmodusModel, string> opts)
    {
        // Only the 24-hour time of day is kept, and the date and offset are lost; for example
        // 07:30 becomes `"07:30:00"`.
        opts.MapFrom(src => src.ZeitVon.ToString("HH:mm:ss"));
    }

    private static void MapZeitBisToDb(IMemberConfigurationExpression<ZTAutomatikmodusModel, DBAutomatikmodusModel, string> opts)
    {
        opts.MapFrom(src => src.ZeitBis.ToString("HH:mm:ss"));
    }

    private static void MapAutomatikmodusTypeToDb(IMemberConfigurationExpression<ZTAutomatikmodusModel, DBAutomatikmodusModel, string> opts)
    {
        // The enum is stored as its numeric value in text form, for example 2 becomes `"2"`, which
        // `MapAutomatikmodusTypeFromDb` parses back.
        opts.MapFrom(src => ((int)src.Type).ToString());
    }

    private static void MapWochentageToDb(IMemberConfigurationExpression<ZTAutomatikmodusModel, DBAutomatikmodusModel, int?> opts)
    {
        // The enum is cast to its integer value, and null stays null so the database column can
        // stay empty.
        opts.MapFrom<int?>(src => src.Wochentage.HasValue ? (int?)(int)src.Wochentage.Value : null);
    }

    // Automatikmodus: database -> business model

    private static void MapAutomatikmodusTypeFromDb(IMemberConfigurationExpression<DBAutomatikmodusModel, ZTAutomatikmodusModel, ZEAutomatikmodusEnum> opts)
    {
        // `int.Parse` throws if the stored text is null or not a number. The parsed number is cast
        // without checking that the enum defines it.
        opts.MapFrom(src => (ZEAutomatikmodusEnum)int.Parse(src.Type));
    }

    private static void MapWochentageFromDb(IMemberConfigurationExpression<DBAutomatikmodusModel, ZTAutomatikmodusModel, ZEAutomatikmodusWochentagEnum?> opts)
    {
        // This is the reverse of `MapWochentageToDb`: a null column stays null, and any other
        // integer is cast to the enum unchecked.
        opts.MapFrom<ZEAutomatikmodusWochentagEnum?>(src => src.Wochentage.HasValue ? (ZEAutomatikmodusWochentagEnum?)(ZEAutomatikmodusWochentagEnum)src.Wochentage.Value : null);
    }

    private static void MapZeitVonFromDb(IMemberConfigurationExpression<DBAutomatikmodusModel, ZTAutomatikmodusModel, DateTimeOffset> opts)
    {
        // The format holds no date, so the parsed value takes the current date, and `AssumeLocal`
        // gives it the local offset; only the time of day survives the round trip. Text in any
        // other format throws a `FormatException`.
        opts.MapFrom(src => DateTimeOffset.ParseExact(src.ZeitVon, "HH:mm:ss", CultureInfo.InvariantCulture, DateTimeStyles.AssumeLocal));
    }

    private static void MapZeitBisFromDb(IMemberConfigurationExpression<DBAutomatikmodusModel, ZTAutomatikmodusModel, DateTimeOffset> opts)
    {
        // Parsed like `ZeitVon`, so only the stored time of day is meaningful.
        opts.MapFrom(src => DateTimeOffset.ParseExact(src.ZeitBis, "HH:mm:ss", CultureInfo.InvariantCulture, DateTimeStyles.AssumeLocal));
    }

    // Automatikmodus: profile -> business model

    private static void MapAutomatikmodusFromProfil(IMemberConfigurationExpression<ZEAutomatikmodusModel, ZTAutomatikmodusModel, ZEAutomatikmodusEnum> opts)
    {
        opts.MapFrom(src => src.Automatikmodus);
    }

    private static void MapWochentageFromProfil(IMemberConfigurationExpression<ZEAutomatikmodusModel, ZTAutomatikmodusModel, ZEAutomatikmodusWochentagEnum?> opts)
    {
        opts.MapFrom(src => src.Wochentage);
    }

    private static void MapZeitVonFromProfil(IMemberConfigurationExpression<ZEAutomatikmodusModel, ZTAutomatikmodusModel, DateTimeOffset> opts)
    {
        // Profile times use the profile schema's `TimeFormatString`, not the fixed `HH:mm:ss` used
        // for the database. Otherwise they are parsed like the database values, with the current
        // date and the local offset.
        opts.MapFrom(src => DateTimeOffset.ParseExact(src.ZeitVon, RENBETIX.Extensions.ZEProfil.XmlSchemas.Consts.TimeFormatString, CultureInfo.InvariantCulture, DateTimeStyles.AssumeLocal));
    }

    private static void MapZeitBisFromProfil(IMemberConfigurationExpression<ZEAutomatikmodusModel, ZTAutomatikmodusModel, DateTimeOffset> opts)
    {
        opts.MapFrom(src => DateTimeOffset.ParseExact(src.ZeitBis, RENBETIX.Extensions.ZEProfil.XmlSchemas.Consts.TimeFormatString, CultureInfo.InvariantCulture, DateTimeStyles.AssumeLocal));
    }

    // Buchungslogik Folgeaktionen

    private static void MapUnerwartetFolgeaktionenToDb(IMemberConfigurationExpression<ZTBuchungslogikFolgeaktionModel, DBBuchungslogikFolgeaktionModel, string> opts)
    {
        // A null list stays null, and items are joined with `;` as for lookup categories.
        opts.MapFrom(src => src.UnerwartetFolgeaktionen == null ? null : string.Join(";", src.UnerwartetFolgeaktionen));
    }

    private static void MapFolgeaktionenUnerwartetFromDb(IMemberConfigurationExpression<DBBuchungslogikFolgeaktionModel, ZTBuchungslogikFolgeaktionModel, List<string>> opts)
    {
        // Unlike the lookup-value decoders, only null yields null. An empty string splits into an
        // empty array, so the result is an empty list.
        opts.MapFrom<string[]>(src => src.FolgeaktionenUnerwartet == null ? null : src.FolgeaktionenUnerwartet.Split(";", StringSplitOptions.RemoveEmptyEntries));
    }

    private static void MapFolgeaktionenUnerwartetFromProfil(IMemberConfigurationExpression<ZEBuchungslogikFolgeaktionModel, ZTBuchungslogikFolgeaktionModel, List<string>> opts)
    {
        // The profile list is assigned directly, and AutoMapper maps it onto the `List<string>`
        // member.
        opts.MapFrom(src => src.FolgeaktionenUnerwartet);
    }

    // Hardware parameters

    private static void MapKeyBeepToDb(IMemberConfigurationExpression<HardwareParameterModel, DBHardwareParameterModel, int> opts)
    {
        // A disabled beep is stored as 0. An enabled beep with `KeyBeep` 0 is also stored as 0, so
        // it reads back as disabled. For example, enabled with 150 stores 150, and disabled stores
        // 0.
        opts.MapFrom(src => src.IsEnabledKeyBeep ? src.KeyBeep : 0);
    }

    private static void MapIsEnabledKeyBeepFromDb(IMemberConfigurationExpression<DBHardwareParameterModel, HardwareParameterModel, bool> opts)
    {
        // The enabled flag is not stored separately; it is derived from the stored value, and zero
        // or a negative value means disabled.
        opts.MapFrom(src => src.KeyBeep > 0);
    }

    private static void MapKeyBeepFromDb(IMemberConfigurationExpression<DBHardwareParameterModel, HardwareParameterModel, int> opts)
    {
        // When the stored value is 0 or less, the model gets 100 instead, together with
        // `IsEnabledKeyBeep` false from `MapIsEnabledKeyBeepFromDb`.
        opts.MapFrom(src => src.KeyBeep > 0 ? src.KeyBeep : 100);
    }

    private static void MapKeyBeepToHardware(IMemberConfigurationExpression<HardwareParameterModel, HardwareKonfigurationModel, int?> opts)
    {
        // The same 0-for-disabled encoding as the database is sent to the hardware, mapped as an
        // `int` into the nullable member.
        opts.MapFrom<int>(src => src.IsEnabledKeyBeep ? src.KeyBeep : 0);
    }

    private static void MapKeyRepeatToHardware(IMemberConfigurationExpression<HardwareParameterModel, HardwareKonfigurationModel, int?> opts)
    {
        opts.MapFrom<int>(src => src.KeyRepeat);
    }

    private static void MapDisplayBrightnessToHardware(IMemberConfigurationExpression<HardwareParameterModel, HardwareKonfigurationModel, int?> opts)
    {
        // The hardware gets a single brightness value, which `MapDisplayBrightness` computes from
        // the home brightness and the offset.
        opts.MapFrom<int>(src => MapDisplayBrightness(src.DisplayBrightnessHome, src.DisplayBrightnessOffset));
    }

    // Booking history -> last event

    private static void MapPersonTokenFromHistory(IMemberConfigurationExpression<BookingHistoryModel, ZTLastEventModel, string> opts)
    {
        opts.MapFrom(src => src.PersonToken);
    }

    private static void MapIdentityTypeFromHistory(IMemberConfigurationExpression<BookingHistoryModel, ZTLastEventModel, IdentityTypeEnum> opts)
    {
        // A constant, not read from the source, so every last event built from history is marked
        // as identified by `PersonToken`.
        opts.MapFrom(src => IdentityTypeEnum.PersonToken);
    }

    private static void MapZeitstempelFromHistory(IMemberConfigurationExpression<BookingHistoryModel, ZTLastEventModel, DateTimeOffset> opts)
    {
        // The timestamp is built from both history fields, `Zeitstempel` and `ZeitstempelDTO`, by
        // `MapEventZeitstempel`.
        opts.MapFrom(src => MapEventZeitstempel(src.Zeitstempel, src.ZeitstempelDTO));
    }

    private static void MapBuchungsTypFromHistory(IMemberConfigurationExpression<BookingHistoryModel, ZTLastEventModel, BuchungsTypeEnum> opts)
    {
        opts.MapFrom(src => src.Typ);
    }

    private static void MapAktionNameFromHistory(IMemberConfigurationExpression<BookingHistoryModel, ZTLastEventModel, string> opts)
    {
        // The history's `ZEBuchungAktionName` becomes the event's action name.
        opts.MapFrom(src => src.ZEBuchungAktionName);
    }
}
