/*
 * Serves two registration views with one model. The first CreateFromModel maps a stored
 * registration and, when system data exists, attaches a SystemViewModel. The second maps the same
 * registration and adds the management system's door controllers and time terminals as drop-downs,
 * each given the token to preselect. Both overloads copy MandantToken after mapping, so it is set
 * from the model whatever the mapping does.
 */
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using LORVENIA.Devicecontroller.WebApp.Configuration;
using LORVENIA.Devicecontroller.WebApp.Helpers;
using LORVENIA.Devicecontroller.WebApp.Resources;
using LORVENIA.Interfaces.BusinessLayer.Interfaces.Enums;
using LORVENIA.Interfaces.BusinessLayer.Interfaces.Models;
using Microsoft.AspNetCore.Mvc.Rendering;
using ZK.Service.NSwag;
using ZW.Service.NSwag;

namespace LORVENIA.Devicecontroller.WebApp.Models
{
    /// <summary>
    /// The cloud registration of the device (overview and step 2: the door controller or time terminal of
    /// the management system this device becomes).
    /// </summary>
    public class RegisterDeviceViewModel : StandardViewModel
    {
        public string ServiceUrl { get; set; }

        public string ServiceHost { get; set; }

        [Display(Name = nameof(WebAppText.RegisterDeviceViewModel_MandantName_Display), ResourceType = typeof(WebAppText))]
        public string MandantName { get; set; }

        [Display(Name = nameof(WebAppText.RegisterDeviceViewModel_MandantToken_Display), ResourceType = typeof(WebAppText))]
        public string MandantToken { get; set; }

        [Display(Name = nameof(WebAppText.RegisterDeviceViewModel_TuercontrollerToken_Display), ResourceType = typeof(WebAppText))]
        public string ZkmTuercontrollerToken { get; set; }

        [Display(Name = nameof(WebAppText.RegisterDeviceViewModel_ZeiterfassungsgeraetToken_Display), ResourceType = typeof(WebAppText))]
        public string ZwmZeiterfassungsgeraetToken { get; set; }

        [Display(Name = nameof(WebAppText.RegisterDeviceViewModel_IsActiveSendDataHubEvent_Display), ResourceType = typeof(WebAppText))]
        public bool IsActiveSendDataHubEvent { get; set; }

        [Display(Name = nameof(WebAppText.RegisterDeviceViewModel_IsActiveGetDataFromManagement_Display), ResourceType = typeof(WebAppText))]
        public bool IsActiveGetDataFromManagement { get; set; }

        [Display(Name = nameof(WebAppText.RegisterDeviceViewModel_IsActiveDisabledSslCertificateValidation_Display), ResourceType = typeof(WebAppText))]
        public bool IsActiveDisabledSslCertificateValidation { get; set; }

        [Display(Name = nameof(WebAppText.RegisterDeviceViewModel_RegisterDiviceState_Display), ResourceType = typeof(WebAppText))]
        public EnumRegisterDeviceState RegisterDeviceState { get; set; }

        public bool TServiceOverCloud { get; set; }

        public string RegisterDeviceInfoShort { get; set; }

        public string RegisterDeviceInfo { get; set; }

        public string TransferToken { get; set; }

        public IEnumerable<SelectListItem> TuercontrollerDropDownItems { get; set; } = new List<SelectListItem>();

        public IEnumerable<SelectListItem> ZeiterfassungsgeraetDropDownItems { get; set; } = new List<SelectListItem>();

        public SystemViewModel SystemViewModel { get; set; }

        /// <summary>
        /// Why the device cannot be unregistered now; empty when it can.
        /// </summary>
        public string DeregisterDisabledMessage { get; set; }

        /// <summary>
        /// Every state other than NotRegistered counts as registered, not only Registered.
        /// RegisterProgrammierstationUebersichtViewModel instead requires exactly Registered.
        /// </summary>
        public bool IsRegistered => RegisterDeviceState != EnumRegisterDeviceState.NotRegistered;

        public static RegisterDeviceViewModel Create()
        {
            return new RegisterDeviceViewModel();
        }

        /// <summary>
        /// model must not be null, here or in the other overload, because MandantToken is read from
        /// it right after mapping. systemModel may be null.
        /// </summary>
        public static RegisterDeviceViewModel CreateFromModel(RegisterDeviceModel model, SystemModel systemModel)
        {
            var viewModel = MapConfigWebApp.GetMapper().Map<RegisterDeviceModel, RegisterDeviceViewModel>(model);
            viewModel.MandantToken = model.MandantToken;
            // Without system data, SystemViewModel stays null, so the view has to handle that
            // case.
            if (systemModel != null)
            {
                viewModel.SystemViewModel = MapConfigWebApp.GetMapper().Map<SystemModel, SystemViewModel>(systemModel);
            }
            return viewModel;
        }

        public static RegisterDeviceViewModel CreateFromModel(RegisterDeviceModel model, ZkmTuercontrollerModel[] tuercontrollers, string selectedTuercontrollerToken,
            ZwZeiterfassungsgeraetModel[] zeiterfassungsgeraete, string selectedZeiterfassungsgeraetToken, bool tserviceOverCloud)
        {
            var viewModel = MapConfigWebApp.GetMapper().Map<RegisterDeviceModel, RegisterDeviceViewModel>(model);
            viewModel.MandantToken = model.MandantToken;
            // The flag is stored as given. The other overload leaves TServiceOverCloud as the
            // mapping set it.
            viewModel.TServiceOverCloud = tserviceOverCloud;
            // Null arrays become empty arrays, so both drop-downs are always built. The selected
            // tokens are passed through without any check.
            viewModel.TuercontrollerDropDownItems = CreateDropDownItems.TuercontrollerDropDownItems(tuercontrollers ?? new ZkmTuercontrollerModel[0], selectedTuercontrollerToken);
            viewModel.ZeiterfassungsgeraetDropDownItems = CreateDropDownItems.ZeiterfassungsgeraetDropDownItems(zeiterfassungsgeraete ?? new ZwZeiterfassungsgeraetModel[0], selectedZeiterfassungsgeraetToken);
            return viewModel;
        }
    }
}
