/*
 * Registers AutoMapper conversions that move user-interface style parameters between three shapes:
 * the device edit request, the business-layer model and the database record. Incoming edits become
 * business models, which are later written as database records, and stored records are read back
 * into business models. The enum-typed members (DeviceIdentityScope, IconCollection,
 * IconCollectionDefault) are stored as text, so the database-facing maps turn them into strings
 * with ToString on the way out and rebuild them with Enum.Parse on the way in. Both
 * database-facing maps use IncludeBase, so the shared members of the base types are handled by the
 * DBDefaultModel and StandardModel mapping pairs registered with the same configuration.
 */
using System;
using AutoMapper;
using LORVENIA.Interfaces.BusinessLayer.Interfaces.Enums;
using LORVENIA.Zeiterfassungscontroller.Service.BusinessLayer.Interfaces.Model;
using LORVENIA.Zeiterfassungscontroller.Service.DBContext.Konfiguration.DBModels;

namespace LORVENIA.Zeiterfassungscontroller.Service.MappingProfiles
{
    /// <summary>
    /// UserInterfaceStyleParameterModel_Profile
    /// </summary>
    public class UserInterfaceStyleParameterModel_Profile : Profile
    {
        /// <summary>
        /// The request map lists each copied colour, icon and clock member together with its
        /// default counterpart. It ignores the corporate-design colours, ColorSourceDescription,
        /// LastChange, LastModifier and MandantToken, so the mapper leaves those at whatever the
        /// new model starts with, and AutoMapper's configuration validation does not report them as
        /// unmapped. In the database-to-business map, Enum.Parse throws if a stored string is null
        /// or names no enum member, so bad stored text fails the whole map. The computed colours
        /// and ColorSourceDescription are ignored there. Enum ToString writes a defined value as
        /// its member name and an undefined one as its number, and Enum.Parse accepts both forms,
        /// so a value written by the last map reads back unchanged.
        /// </summary>
        public UserInterfaceStyleParameterModel_Profile()
        {
            // from WEB model to BL model
            CreateMap<UserInterfaceStyleParameterEditByDeviceRequestModel, UserInterfaceStyleParameterModel>()
                .ForMember(dest => dest.ActiveColorCorporateDesign, opts => { opts.Ignore(); })
                .ForMember(dest => dest.ThirdColorCorporateDesign, opts => { opts.Ignore(); })

                .ForMember(dest => dest.Id, opts => { opts.MapFrom(src => src.Id); })
                .ForMember(dest => dest.Comment, opts => { opts.MapFrom(src => src.Comment); })
                .ForMember(dest => dest.TextColor, opts => { opts.MapFrom(src => src.TextColor); })
                .ForMember(dest => dest.TextColorDefault, opts => { opts.MapFrom(src => src.TextColorDefault); })
                .ForMember(dest => dest.ActiveColor, opts => { opts.MapFrom(src => src.ActiveColor); })
                .ForMember(dest => dest.ActiveColorDefault, opts => { opts.MapFrom(src => src.ActiveColorDefault); })

                .ForMember(dest => dest.DisplayBackgroundColor, opts => { opts.MapFrom(src => src.DisplayBackgroundColor); })
                .ForMember(dest => dest.DisplayBackgroundColorDefault, opts => { opts.MapFrom(src => src.DisplayBackgroundColorDefault); })

                .ForMember(dest => dest.TextStatusColor, opts => { opts.MapFrom(src => src.TextStatusColor); })
                .ForMember(dest => dest.TextStatusColorDefault, opts => { opts.MapFrom(src => src.TextStatusColorDefault); })

                .ForMember(dest => dest.ListButtonFillColor, opts => { opts.MapFrom(src => src.ListButtonFillColor); })
                .ForMember(dest => dest.ListButtonFillColorDefault, opts => { opts.MapFrom(src => src.ListButtonFillColorDefault); })

                .ForMember(dest => dest.ClockLargeColor, opts => { opts.MapFrom(src => src.ClockLargeColor); })
                .ForMember(dest => dest.ClockLargeColorDefault, opts => { opts.MapFrom(src => src.ClockLargeColorDefault); })

                .ForMember(dest => dest.ListButtonTextColor, opts => { opts.MapFrom(src => src.ListButtonTextColor); })
                .ForMember(dest => dest.ListButtonTextColorDefault, opts => { opts.MapFrom(src => src.ListButtonTextColorDefault); })

                .ForMember(dest => dest.ThirdColor, opts => { opts.MapFrom(src => src.ThirdColor); })
                .ForMember(dest => dest.ThirdColorDefault, opts => { opts.MapFrom(src => src.ThirdColorDefault); })

                .ForMember(dest => dest.IconCollection, opts => { opts.MapFrom(src => src.IconCollection.ToString()); })
                .ForMember(dest => dest.IconCollectionDefault, opts => { opts.MapFrom(src => src.IconCollectionDefault.ToString()); })

                .ForMember(dest => dest.DeviceIdentityScope, opts => { opts.MapFrom(src => src.DeviceIdentityScope); })

                .ForMember(dest => dest.AnalogClockEnabled, opts => { opts.MapFrom(src => src.AnalogClockEnabled); })
                .ForMember(dest => dest.AnalogClockEnabledDefault, opts => { opts.MapFrom(src => src.AnalogClockEnabledDefault); })

                .ForMember(dest => dest.ColorSourceDescription, opts => { opts.Ignore(); })
                .ForMember(dest => dest.LastChange, opts => { opts.Ignore(); })
                .ForMember(dest => dest.LastModifier, opts => { opts.Ignore(); })
                .ForMember(dest => dest.MandantToken, opts => { opts.Ignore(); })

                ;

            // from DB model to BL model
            CreateMap<DBUserInterfaceStyleParameterModel, UserInterfaceStyleParameterModel>()
                .IncludeBase<DBDefaultModel, LORVENIA.Interfaces.BusinessLayer.Interfaces.Models.StandardModel>()
                .ForMember(dest => dest.ActiveColorComputed, opts => { opts.Ignore(); })
                .ForMember(dest => dest.SecondaryColorComputed, opts => { opts.Ignore(); })
                .ForMember(dest => dest.ColorSourceDescription, opts => { opts.Ignore(); })
                .ForMember(dest => dest.DeviceIdentityScope, opts => { opts.MapFrom(src => Enum.Parse<EnumDeviceIdentityDeviceTypes>(src.DeviceIdentityScope)); })
                .ForMember(dest => dest.IconCollection, opts => { opts.MapFrom(src => Enum.Parse<EnumIconCollectionTypes>(src.IconCollection)); })
                .ForMember(dest => dest.IconCollectionDefault, opts => { opts.MapFrom(src => Enum.Parse<EnumIconCollectionTypes>(src.IconCollectionDefault)); })
                ;

            // from BL model to DB model
            CreateMap<UserInterfaceStyleParameterModel, DBUserInterfaceStyleParameterModel>()
                .IncludeBase<LORVENIA.Interfaces.BusinessLayer.Interfaces.Models.StandardModel, DBDefaultModel>()
                .ForMember(dest => dest.DeviceIdentityScope, opts => { opts.MapFrom(src => src.DeviceIdentityScope.ToString()); })
                .ForMember(dest => dest.IconCollection, opts => { opts.MapFrom(src => src.IconCollection.ToString()); })
                .ForMember(dest => dest.IconCollectionDefault, opts => { opts.MapFrom(src => src.IconCollectionDefault.ToString()); })
                ;
        }
    }
}
