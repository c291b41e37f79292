/*
 * Assembles the About page from the system info model and the separately fetched patches,
 * certificates and OS version. The shared mapper fills the view model first. The device identity
 * values and the TC limits are then set by hand. The patch and certificate lists are built by
 * their own view models with the same showAll flag, so both lists expand or shrink together.
 */
using System;
using System.ComponentModel.DataAnnotations;
using LORVENIA.Devicecontroller.WebApp.Configuration;
using LORVENIA.Devicecontroller.WebApp.Resources;
using LORVENIA.Interfaces.BusinessLayer.Interfaces.Models;

namespace LORVENIA.Devicecontroller.WebApp.Models.SystemInfo
{
    /// <summary>
    /// The About page: maker, versions, identity of the device, and its system patches and certificates.
    /// </summary>
    public class SystemInfoViewModel : StandardViewModel
    {
        [Display(Name = nameof(WebAppText.SystemInfoViewModel_HerstellerInfo_Display), ResourceType = typeof(WebAppText))]
        public string HerstellerInfo { get; set; }

        [Display(Name = nameof(WebAppText.SystemInfoViewModel_FirmwareVersion_Display), ResourceType = typeof(WebAppText))]
        public string FirmwareVersion { get; set; }

        [Display(Name = nameof(WebAppText.SystemInfoViewModel_SystemImageVersion_Display), ResourceType = typeof(WebAppText))]
        public Version SystemImageVersion { get; set; }

        [Display(Name = nameof(WebAppText.SystemInfoViewModel_SystemImageVersionString_Display), ResourceType = typeof(WebAppText))]
        public string SystemImageVersionString { get; set; }

        [Display(Name = nameof(WebAppText.SystemInfoViewModel_Hostname_Display), ResourceType = typeof(WebAppText))]
        public string Hostname { get; set; }

        [Display(Name = nameof(WebAppText.SystemInfoViewModel_Typ_Display), ResourceType = typeof(WebAppText))]
        public string Typ { get; set; }

        [Display(Name = nameof(WebAppText.SystemInfoViewModel_SerienNummer_Display), ResourceType = typeof(WebAppText))]
        public string SerienNummer { get; set; }

        [Display(Name = nameof(WebAppText.SystemInfoViewModel_IdentityToken_Display), ResourceType = typeof(WebAppText))]
        public string IdentityToken { get; set; }

        [Display(Name = nameof(WebAppText.SystemInfoViewModel_ReaderType_Display), ResourceType = typeof(WebAppText))]
        public string ReaderType { get; set; }

        public TCSystemInfoViewModel TCSystemInfo { get; set; }

        public ZTSystemInfoViewModel ZTSystemInfo { get; set; }

        public SystemViewModel SystemModel { get; set; }

        public SystemversionViewModel Systemversion { get; set; }

        public SystempatchUebersichtViewModel SystempatchUebersicht { get; set; }

        public SystemCertificatesUebersichtViewModel SystemCertificatesUebersicht { get; set; }

        public static SystemInfoViewModel Create(SystemInfoModel systemInfo, string[] systempatches, string[] certificates, SystemversionModel systemversion, bool showAll)
        {
            var mapper = MapConfigWebApp.GetMapper();
            // systemInfo must not be null: the lines after dereference it directly.
            var viewModel = mapper.Map<SystemInfoModel, SystemInfoViewModel>(systemInfo);
            // Each identity value stays null when DeviceIdentity is null, because of the
            // null-conditional access.
            viewModel.Typ = systemInfo.DeviceIdentity?.DeviceType;
            viewModel.SerienNummer = systemInfo.DeviceIdentity?.SerialNumber;
            viewModel.IdentityToken = systemInfo.DeviceIdentity?.IdentityToken;
            viewModel.ReaderType = systemInfo.DeviceIdentity?.ReaderType;
            // The bus count and the input limit come from the constraint object of the source.
            // They are copied only when the mapper produced a TCSystemInfo view model and the
            // source has a constraint. Otherwise the view model keeps whatever values it already
            // holds.
            if (viewModel.TCSystemInfo != null && systemInfo.TCSystemInfo?.TCTypConstraint != null)
            {
                viewModel.TCSystemInfo.AnzahlBusse = systemInfo.TCSystemInfo.TCTypConstraint.AnzahlBusse;
                viewModel.TCSystemInfo.MaxAnzahlEingaenge = systemInfo.TCSystemInfo.TCTypConstraint.MaxAnzahlEingaenge;
            }
            // A null version leaves Systemversion null rather than mapping a null source.
            viewModel.Systemversion = systemversion == null ? null : mapper.Map<SystemversionModel, SystemversionViewModel>(systemversion);
            // The source's SystemImageVersion is handed to the patch list, which stores it next to
            // the patches.
            viewModel.SystempatchUebersicht = SystempatchUebersichtViewModel.CreateFromModel(systempatches, systemInfo.SystemImageVersion, showAll);
            viewModel.SystemCertificatesUebersicht = SystemCertificatesUebersichtViewModel.CreateFromModel(certificates, showAll);
            return viewModel;
        }
    }
}
