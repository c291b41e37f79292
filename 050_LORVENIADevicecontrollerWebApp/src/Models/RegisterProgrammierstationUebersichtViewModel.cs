/*
 * Summarizes the programming-station state of a time terminal from the registration and the system
 * data. CreateFromModel accepts null for either input: every field read through a null model
 * becomes null, and IsRegistered becomes false.
 */
using System.ComponentModel.DataAnnotations;
using LORVENIA.Devicecontroller.WebApp.Resources;
using LORVENIA.Interfaces.BusinessLayer.Interfaces.Enums;
using LORVENIA.Interfaces.BusinessLayer.Interfaces.Models;

namespace LORVENIA.Devicecontroller.WebApp.Models
{
    /// <summary>
    /// The programming station of a registered time terminal: on while the device holds a door-controller
    /// token of the management system.
    /// </summary>
    public class RegisterProgrammierstationUebersichtViewModel
    {
        [Display(Name = nameof(WebAppText.RegisterProgrammierstationUebersichtViewModel_IdmServiceHost_Display), ResourceType = typeof(WebAppText))]
        public string IdmServiceHost { get; set; }

        [Display(Name = nameof(WebAppText.RegisterProgrammierstationUebersichtViewModel_MandantName_Display), ResourceType = typeof(WebAppText))]
        public string MandantName { get; set; }

        [Display(Name = nameof(WebAppText.RegisterProgrammierstationViewModel_TuercontrollerToken_Display), ResourceType = typeof(WebAppText))]
        public string ZkmTuercontrollerToken { get; set; }

        public string DeviceName { get; set; }

        public bool IsRegistered { get; set; }

        /// <summary>
        /// The station counts as enabled whenever a door-controller token is stored, whatever
        /// IsRegistered says. A token made only of spaces reads as disabled.
        /// </summary>
        public bool IsEnabled => !string.IsNullOrWhiteSpace(ZkmTuercontrollerToken);

        public static RegisterProgrammierstationUebersichtViewModel Create()
        {
            return new RegisterProgrammierstationUebersichtViewModel();
        }

        public static RegisterProgrammierstationUebersichtViewModel CreateFromModel(RegisterDeviceModel registerDeviceModel, SystemModel systemModel)
        {
            // IsRegistered requires exactly the Registered state, which is stricter than
            // RegisterDeviceViewModel.IsRegistered, since that accepts any state other than
            // NotRegistered.
            return new RegisterProgrammierstationUebersichtViewModel
            {
                IdmServiceHost = registerDeviceModel?.ServiceHost,
                MandantName = registerDeviceModel?.MandantName,
                ZkmTuercontrollerToken = registerDeviceModel?.ZkmTuercontrollerToken,
                IsRegistered = registerDeviceModel != null && registerDeviceModel.RegisterDeviceState == EnumRegisterDeviceState.Registered,
                DeviceName = systemModel?.DeviceNameZT
            };
        }
    }
}
