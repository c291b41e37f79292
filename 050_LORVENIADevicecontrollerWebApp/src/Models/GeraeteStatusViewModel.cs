/*
 * Describes the state of one bus device for the status table, with the ids of the device and its
 * profile and optional detail info. The title shown for the state is derived from the Status
 * value.
 */
using System;
using System.ComponentModel.DataAnnotations;
using LORVENIA.Devicecontroller.WebApp.Resources;
using LORVENIA.Interfaces.HardwareLayer.Interfaces.Enums;

namespace LORVENIA.Devicecontroller.WebApp.Models
{
    /// <summary>
    /// The state of one bus device of the running profile.
    /// </summary>
    public class GeraeteStatusViewModel
    {
        [Display(Name = nameof(WebAppText.GeraeteStatusViewModel_Name_Display), ResourceType = typeof(WebAppText))]
        public string Name { get; set; }

        [Display(Name = nameof(WebAppText.GeraeteStatusViewModel_Adresse_Display), ResourceType = typeof(WebAppText))]
        public string Adresse { get; set; }

        /// <summary>
        /// StatusTitle maps Ok and Warnung to their own titles and any other value of this enum to
        /// the error title.
        /// </summary>
        [Display(Name = nameof(WebAppText.GeraeteStatusViewModel_ConnectionQualityIcon_Display), ResourceType = typeof(WebAppText))]
        public GeraeteStatusEnumV2 Status { get; set; }

        public Guid RefIdGeraet { get; set; }

        public Guid RefIdProfilTuerController { get; set; }

        /// <summary>
        /// Optional details of the device; it is null unless a caller assigns it.
        /// </summary>
        public GeraeteInfoViewModel Info { get; set; }

        /// <summary>
        /// The title of the state: ok, in the border area, or failed.
        /// </summary>
        public string StatusTitle => Status switch
        {
            GeraeteStatusEnumV2.Ok => WebAppText.GeraeteStatusViewModel_ConnectionQuality_Ok_Title_Display,
            GeraeteStatusEnumV2.Warnung => WebAppText.GeraeteStatusViewModel_ConnectionQuality_Warn_Title_Display,
            _ => WebAppText.GeraeteStatusViewModel_ConnectionQuality_Error_Title_Display
        };
    }
}
