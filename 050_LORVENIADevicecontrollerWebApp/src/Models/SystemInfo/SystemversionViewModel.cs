/*
 * Holds the operating system image details of the About page: version, kernel and Qt versions, CA
 * certificate, platform, architecture, operating system and script API version.
 * SystemInfoViewModel fills it from SystemversionModel through the mapper.
 */
using System;
using System.ComponentModel.DataAnnotations;
using LORVENIA.Devicecontroller.WebApp.Resources;
using LORVENIA.Interfaces.BusinessLayer.Interfaces.Enums;

namespace LORVENIA.Devicecontroller.WebApp.Models.SystemInfo
{
    /// <summary>
    /// The versions of the operating system image.
    /// </summary>
    public class SystemversionViewModel : StandardViewModel
    {
        public Version Version { get; set; }
        public string Info { get; set; }
        public string Kernel { get; set; }
        public string Qt { get; set; }
        public string CACertificate { get; set; }

        [Display(Name = nameof(WebAppText.SystemversionViewModel_Plattform_Display), ResourceType = typeof(WebAppText))]
        public EnumSystemplatform Platform { get; set; }

        [Display(Name = nameof(WebAppText.SystemversionViewModel_Architecture_Display), ResourceType = typeof(WebAppText))]
        public string Architecture { get; set; }

        public string OperatingSystem { get; set; }
        public string SystemscriptApiVersion { get; set; }
    }
}
