/*
 * Builds an AutoMapper mapper that converts booking-logic actions, their values and lookup entries
 * between the ZT models and the database models in both directions, and from the ZE profile models
 * into ZT. On the way to the database, a missing sort value becomes int.MaxValue, enums are stored
 * as their integer value in a string, and category lists become one semicolon-joined string. On
 * the way back, those strings are parsed again and a button id is computed.
 */
using AutoMapper;
using RENBETIX.Extensions.ZEProfil.Abstracts.Enums;
using RENBETIX.Extensions.ZEProfil.Abstracts.Models;
using LORVENIA.Zeiterfassungscontroller.Service.BusinessLayer.Interfaces.Model;
using LORVENIA.Zeiterfassungscontroller.Service.BusinessLayer.Services;
using LORVENIA.Interfaces.BusinessLayer.Interfaces.Models.ZT;
using LORVENIA.Zeiterfassungscontroller.Service.DBContext.Konfiguration.DBModels;

namespace LORVENIA.Zeiterfassungscontroller.Service.Configuration;

public static partial class MapConfig
{
    /// <summary>
    /// Each call builds a new configuration and mapper; nothing is cached here.
    /// </summary>
    public static IMapper InitializeMapperBuchungslogik()
    {
        MapperConfiguration config = new(cfg =>
        {
            // A missing sort column or row becomes int.MaxValue, which puts such actions after
            // every set value in an ascending sort. Categories ["A","B"] are stored as "A;B", and
            // a null list stays null. The standard action is stored as its integer value, for
            // example 3 as "3".
            cfg.CreateMap<ZTBuchungAktionModel, DBBuchungAktionModel>()
               .ForMember(x => x.SortierungSpalte, opts => opts.MapFrom(src => src.SortierungSpalte.HasValue ? src.SortierungSpalte : int.MaxValue))
               .ForMember(x => x.SortierungZeile, opts => opts.MapFrom(src => src.SortierungZeile.HasValue ? src.SortierungZeile : int.MaxValue))
               .ForMember(x => x.Kategorie, opts => opts.MapFrom(src => src.Kategorie == null ? null : string.Join(";", src.Kategorie)))
               .ForMember(x => x.BuchungslogikStandardaktionType, opts => opts.MapFrom(src => src.BuchungslogikStandardaktion.HasValue ? ((int)src.BuchungslogikStandardaktion).ToString() : null));

            // Categories are split on ";" with empty entries dropped, so "A;;B" reads back as
            // ["A","B"]. A blank standard-action string gives null; any other text goes through
            // int.Parse, which throws if it is not an integer. Sort values are copied as stored,
            // so int.MaxValue comes back unchanged. Ignored members keep their default value.
            cfg.CreateMap<DBBuchungAktionModel, ZTBuchungAktionModel>()
               .ForMember(x => x.ButtonId, opts => opts.MapFrom(src => ZTBuchungAktionService.CreateButtonId(src)))
               .ForMember(x => x.Kategorie, opts => opts.MapFrom(src => src.Kategorie == null ? null : src.Kategorie.Split(";", StringSplitOptions.RemoveEmptyEntries)))
               .ForMember(x => x.BuchungslogikStandardaktion, opts => opts.MapFrom(src => string.IsNullOrWhiteSpace(src.BuchungslogikStandardaktionType) ? (ZEBuchungslogikDefaultAktionEnum?)null : (ZEBuchungslogikDefaultAktionEnum?)int.Parse(src.BuchungslogikStandardaktionType)))
               .ForMember(x => x.BuchungElementId, opts => opts.Ignore())
               .ForMember(x => x.BuchungValueList, opts => opts.Ignore())
               .ForMember(x => x.ZEBuchungslogikFolgeaktion, opts => opts.Ignore());

            // Use and ScanOption are always written as integer strings. InputControl and
            // Sortierung follow the same null handling as the action map above.
            cfg.CreateMap<ZTBuchungValueModel, DBBuchungValueModel>()
               .ForMember(x => x.Use, opts => opts.MapFrom(src => ((int)src.Use).ToString()))
               .ForMember(x => x.Sortierung, opts => opts.MapFrom(src => src.Sortierung.HasValue ? src.Sortierung : int.MaxValue))
               .ForMember(x => x.InputControl, opts => opts.MapFrom(src => src.InputControl.HasValue ? ((int)src.InputControl).ToString() : null))
               .ForMember(x => x.ScanOption, opts => opts.MapFrom(src => ((int)src.ScanOption).ToString()));

            // Use is parsed without a blank check, so it must hold an integer string. A blank
            // InputControl reads back as null. Lookup name and values are left unset.
            cfg.CreateMap<DBBuchungValueModel, ZTBuchungValueModel>()
               .ForMember(x => x.Use, opts => opts.MapFrom(src => (ZEBuchungValueUseEnum)int.Parse(src.Use)))
               .ForMember(x => x.InputControl, opts => opts.MapFrom(src => string.IsNullOrWhiteSpace(src.InputControl) ? (ZEBuchungValueInputControlEnum?)null : (ZEBuchungValueInputControlEnum?)int.Parse(src.InputControl)))
               .ForMember(x => x.LookupValues, opts => opts.Ignore())
               .ForMember(x => x.LookupName, opts => opts.Ignore());

            // The ZE value list is mapped element by element through the ZE-to-ZT value map below.
            // Booking-specific and display members are left at their defaults.
            cfg.CreateMap<ZEBuchungAktionModel, ZTBuchungAktionModel>()
               .ForMember(x => x.BuchungValueList, opts => opts.MapFrom(src => src.ZEBuchungValueList))
               .ForMember(x => x.BuchungslogikStandardaktion, opts => opts.MapFrom(src => src.BuchungslogikStandardaktion))
               .ForMember(x => x.ZEBuchungslogikFolgeaktion, opts => opts.MapFrom(src => src.ZEBuchungslogikFolgeaktion))
               .ForMember(x => x.BuchungElementId, opts => opts.Ignore())
               .ForMember(x => x.ButtonId, opts => opts.Ignore())
               .ForMember(x => x.Datum, opts => opts.Ignore())
               .ForMember(x => x.PersonalNummer, opts => opts.Ignore())
               .ForMember(x => x.DisplayText1, opts => opts.Ignore())
               .ForMember(x => x.DisplayText2, opts => opts.Ignore())
               .ForMember(x => x.DisplayId, opts => opts.Ignore());

            // Lookup entries are converted through the ZEBuchungValueLookup-to-ZT map further
            // down.
            cfg.CreateMap<ZEBuchungValueModel, ZTBuchungValueModel>()
               .ForMember(x => x.LookupName, opts => opts.MapFrom(src => src.LookupName))
               .ForMember(x => x.LookupValues, opts => opts.MapFrom(src => src.ZEBuchungValueLookupList))
               .ForMember(x => x.BuchungValueElementId, opts => opts.Ignore())
               .ForMember(x => x.Temp, opts => opts.Ignore())
               .ForMember(x => x.KeyValue, opts => opts.Ignore())
               .ForMember(x => x.DisplayName, opts => opts.Ignore())
               .ForMember(x => x.DisplayId, opts => opts.Ignore())
               .ForMember(x => x.DisplayValue, opts => opts.Ignore());

            // This is the reverse of the previous map; lookup values are converted through the
            // ZT-to-ZEBuchungValueLookup map that follows.
            cfg.CreateMap<ZTBuchungValueModel, ZEBuchungValueModel>()
               .ForMember(x => x.ZEBuchungValueLookupList, opts => opts.MapFrom(src => src.LookupValues))
               .ForMember(x => x.LookupName, opts => opts.MapFrom(src => src.LookupName));

            // The parent lookup name and keys are copied explicitly in both directions, so
            // dependent lookups keep their link to the parent.
            cfg.CreateMap<ZTBuchungLookupValueModel, ZEBuchungValueLookup>()
               .ForMember(x => x.ParentLookupName, opts => opts.MapFrom(src => src.ParentLookupName))
               .ForMember(x => x.ParentLookupKeys, opts => opts.MapFrom(src => src.ParentLookupKeys));

            // Display, visibility and element-id members are not supplied by the ZE lookup and
            // stay at their defaults.
            cfg.CreateMap<ZEBuchungValueLookup, ZTBuchungLookupValueModel>()
               .ForMember(x => x.Visible, opts => opts.Ignore())
               .ForMember(x => x.Key, opts => opts.Ignore())
               .ForMember(x => x.DisplayElementText, opts => opts.Ignore())
               .ForMember(x => x.Temp, opts => opts.Ignore())
               .ForMember(x => x.ReadableValue, opts => opts.Ignore())
               .ForMember(x => x.LookupValueElementId, opts => opts.Ignore())
               .ForMember(x => x.DisplayId, opts => opts.Ignore())
               .ForMember(x => x.DisplayName, opts => opts.Ignore())
               .ForMember(x => x.DisplayValue, opts => opts.Ignore())
               .ForMember(x => x.ParentLookupName, opts => opts.MapFrom(src => src.ParentLookupName))
               .ForMember(x => x.ParentLookupKeys, opts => opts.MapFrom(src => src.ParentLookupKeys));
        });

        // The mapper knows only the type pairs registered above; mapping any other pair fails at
        // runtime with a missing type map error.
        return config.CreateMapper();
    }
}
