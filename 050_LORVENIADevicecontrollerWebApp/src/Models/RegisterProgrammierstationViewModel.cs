/*
 * Builds the form that links the programming station to a door controller. ZkmTuercontrollerToken
 * holds the chosen controller's token, and the drop-down list is built from the controllers the
 * caller passes in.
 */
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using LORVENIA.Devicecontroller.WebApp.Helpers;
using LORVENIA.Devicecontroller.WebApp.Resources;
using LORVENIA.Interfaces.BusinessLayer.Interfaces.Models;
using Microsoft.AspNetCore.Mvc.Rendering;
using ZK.Service.NSwag;

namespace LORVENIA.Devicecontroller.WebApp.Models
{
    /// <summary>
    /// Enabling the programming station: the door controller of the management system it stands for.
    /// </summary>
    public class RegisterProgrammierstationViewModel
    {
        [Display(Name = nameof(WebAppText.RegisterProgrammierstationViewModel_TuercontrollerToken_Display), ResourceType = typeof(WebAppText))]
        public string ZkmTuercontrollerToken { get; set; }

        public IEnumerable<SelectListItem> TuercontrollerDropDownItems { get; set; } = new List<SelectListItem>();

        /// <summary>
        /// Accepts a null register model or a null controller array. A null model leaves the token
        /// null. A null array becomes an empty one, so the drop-down helper always gets an array
        /// together with the current token.
        /// </summary>
        public static RegisterProgrammierstationViewModel CreateFromModel(RegisterDeviceModel registerDeviceModel, ZkmTuercontrollerModel[] tuercontrollers)
        {
            return new RegisterProgrammierstationViewModel
            {
                ZkmTuercontrollerToken = registerDeviceModel?.ZkmTuercontrollerToken,
                TuercontrollerDropDownItems = CreateDropDownItems.TuercontrollerDropDownItems(tuercontrollers ?? new ZkmTuercontrollerModel[0], registerDeviceModel?.ZkmTuercontrollerToken)
            };
        }
    }
}
