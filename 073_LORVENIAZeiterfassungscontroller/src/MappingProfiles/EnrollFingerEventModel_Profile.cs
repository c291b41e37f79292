/*
 * Sets up AutoMapper conversions in both directions between the enroll-finger event model sent by
 * the app and its stored entity. Shared event fields come from the base EventModel/EventEntity
 * maps pulled in with IncludeBase, so those base maps must be registered in the same
 * configuration. FingerJSONVersion and Version are copied onto each other, and fingerprint data is
 * Base64-encoded when stored and decoded for the response.
 */
using AutoMapper;
using RENBETIX.Extensions.ZEProfil.Extensions;
using LORVENIA.Base.Service.DBContext.Events.DBModels;
using LORVENIA.Interfaces.BusinessLayer.Interfaces.Models;
using System;

namespace LORVENIA.Zeiterfassungscontroller.Service.MappingProfiles
{
    public class EnrollFingerEventModel_Profile : Profile
    {
        /// <summary>
        /// On the response map, FingerprintQuality and PTokenisOneTimePin are ignored, so
        /// AutoMapper leaves them unset and configuration validation does not report them as
        /// unmapped.
        /// </summary>
        public EnrollFingerEventModel_Profile()
        {
            // From EnrollFingerEventModel to EventEnrollFingerEntity (Payload from App)

            CreateMap<EnrollFingerEventModel, EventEnrollFingerEntity>()
                // Einschließlich der Zuordnung von EventModel zu EventEntity
                .IncludeBase<EventModel, EventEntity>()
                .ForMember(dest => dest.Version, opts => opts.MapFrom(src => src.FingerJSONVersion))
                .ForMember(dest => dest.FingerprintDataBase64, opts => opts.MapFrom(src => src.FingerprintData.EncodeToBase64()));
            // From EventEnrollFingerEntity to EnrollFingerEventModel (Response to App)
            CreateMap<EventEnrollFingerEntity, EnrollFingerEventModel>()
                // Einschließlich der Zuordnung von EventEntity zu EventModel
                .IncludeBase<EventEntity, EventModel>()
                .ForMember(dest => dest.FingerJSONVersion, opts => opts.MapFrom(src => src.Version))
                .ForMember(dest => dest.FingerprintData, opts => opts.MapFrom(src => src.FingerprintDataBase64.DecodeFromBase64()))
                .ForMember(dest => dest.FingerprintQuality, opts => opts.Ignore())
                .ForMember(dest => dest.PTokenisOneTimePin, opts => opts.Ignore());
        }
    }
}
