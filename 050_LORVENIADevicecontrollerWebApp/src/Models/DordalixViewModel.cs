/*
 * Holds the DORDALIX settings for the page. Create with a settings model copies the stored values
 * through the shared mapper, or starts from defaults when there is none. It then sets the AES key,
 * derives the key state text from it and builds both drop-down lists, with the current values
 * preselected. The argument-less Create leaves the key, the state and both lists empty.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using LORVENIA.Devicecontroller.WebApp.Configuration;
using LORVENIA.Devicecontroller.WebApp.Helpers;
using LORVENIA.Devicecontroller.WebApp.Resources;
using LORVENIA.Interfaces.BusinessLayer.Interfaces.Enums;
using LORVENIA.Interfaces.BusinessLayer.Interfaces.Models;
using Microsoft.AspNetCore.Mvc.Rendering;

namespace LORVENIA.Devicecontroller.WebApp.Models
{
    /// <summary>
    /// The DORDALIX (DESFire card) page: the AES key and how cards are written and how long they stay valid.
    /// The validity is entered as hours, a time, or days and a time, after the validity type.
    /// </summary>
    public class DordalixViewModel : StandardViewModel
    {
        [Display(Name = nameof(WebAppText.DordalixViewModel_AesKey_Display), ResourceType = typeof(WebAppText))]
        public string AesKey { get; set; }

        [Display(Name = nameof(WebAppText.DordalixViewModel_State_Display), ResourceType = typeof(WebAppText))]
        public string State { get; set; }

        /// <summary>
        /// Create never sets this flag, so it stays false unless the caller sets it.
        /// </summary>
        public bool IsRoleExpert { get; set; }

        [Display(Name = nameof(WebAppText.DordalixViewModel_CardWriteType_Display), ResourceType = typeof(WebAppText))]
        public EnumDordalixCardWriteTypes CardWriteType { get; set; }

        [Display(Name = nameof(WebAppText.DordalixViewModel_ValidityType_Display), ResourceType = typeof(WebAppText))]
        public EnumDordalixCardValidityType ValidityType { get; set; }

        /// <summary>
        /// The three duration fields are nullable so that a field left blank binds as null.
        /// </summary>
        [Display(Name = nameof(WebAppText.DordalixViewModel_ValidityDurationTime_Display), ResourceType = typeof(WebAppText))]
        public TimeSpan? ValidityDurationTime { get; set; }

        [Display(Name = nameof(WebAppText.DordalixViewModel_ValidityDurationDays_Display), ResourceType = typeof(WebAppText))]
        public int? ValidityDurationDays { get; set; }

        [Display(Name = nameof(WebAppText.DordalixViewModel_ValidityDurationHours_Display), ResourceType = typeof(WebAppText))]
        public int? ValidityDurationHours { get; set; }

        /// <summary>
        /// A non-nullable int, so it is 0 when no settings were mapped.
        /// </summary>
        [Display(Name = nameof(WebAppText.DordalixViewModel_WriteRetryCount_Display), ResourceType = typeof(WebAppText))]
        public int WriteRetryCount { get; set; }

        /// <summary>
        /// Empty by default, so the view can render a model from the argument-less Create.
        /// </summary>
        public IEnumerable<SelectListItem> ValidityTypeDropDownItems { get; set; } = new List<SelectListItem>();

        public IEnumerable<SelectListItem> CardWriteTypeDropDownItems { get; set; } = new List<SelectListItem>();

        public static DordalixViewModel Create()
        {
            return new DordalixViewModel();
        }

        public static DordalixViewModel Create(string aesKey, DordalixEinstellungenModel einstellungenModel)
        {
            // Without stored settings the enums and numbers keep their default values, and those
            // defaults are what the drop-downs preselect.
            var viewModel = einstellungenModel == null
                ? Create()
                : MapConfigWebApp.GetMapper().Map<DordalixEinstellungenModel, DordalixViewModel>(einstellungenModel);
            // Set after mapping, so the key argument overrides any key the mapper may have copied.
            viewModel.AesKey = aesKey;
            // A null or whitespace-only key counts as absent and gives the inactive text. A key
            // with content gives the active text. Both texts are shared with the key update page.
            viewModel.State = string.IsNullOrWhiteSpace(aesKey) ? WebAppText.KeyUpdateViewModel_StatusRsa_Inaktiv_Display : WebAppText.KeyUpdateViewModel_StatusRsa_Aktiv_Display;
            // Built after mapping, so the current validity type and write type are the preselected
            // items.
            viewModel.ValidityTypeDropDownItems = CreateDropDownItems.GetDordalixValidityTypeDropDownItems(viewModel.ValidityType);
            viewModel.CardWriteTypeDropDownItems = CreateDropDownItems.GetDordalixCardWriteTypeDropDownItems(viewModel.CardWriteType);
            return viewModel;
        }
    }
}
