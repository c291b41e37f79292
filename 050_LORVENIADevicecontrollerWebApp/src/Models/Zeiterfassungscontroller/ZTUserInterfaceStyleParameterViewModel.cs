/*
 * Edit model for the terminal's display style. CreateViewModel maps a
 * UserInterfaceStyleParameterModel through the shared mapper, or starts blank when the model is
 * null. It then attaches the icon collection drop-down that the caller supplies.
 */
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using LORVENIA.Devicecontroller.WebApp.Configuration;
using LORVENIA.Devicecontroller.WebApp.Resources;
using LORVENIA.Interfaces.BusinessLayer.Interfaces.Enums;
using LORVENIA.Zeiterfassungscontroller.Service.BusinessLayer.Interfaces.Model;
using Microsoft.AspNetCore.Mvc.Rendering;

namespace LORVENIA.Devicecontroller.WebApp.Models.Zeiterfassungscontroller
{
    /// <summary>
    /// Colours, icon collection and clock of the time terminal's display.
    /// </summary>
    public class ZTUserInterfaceStyleParameterViewModel : StandardViewModel
    {
        /// <summary>
        /// Colours are held as plain strings; this class applies no format check to them.
        /// </summary>
        [Display(Name = nameof(WebAppText.ZTUserInterfaceStyleParameterViewModel_TextColor_Display), ResourceType = typeof(WebAppText))]
        public string TextColor { get; set; }

        [Display(Name = nameof(WebAppText.ZTUserInterfaceStyleParameterViewModel_ActiveColor_Display), ResourceType = typeof(WebAppText))]
        public string ActiveColor { get; set; }

        /// <summary>
        /// DisplayBackgroundColor, TextStatusColor, ListButtonFillColor and ClockLargeColor carry
        /// no Display attribute, so they have no localized label here.
        /// </summary>
        public string DisplayBackgroundColor { get; set; }

        public string TextStatusColor { get; set; }

        public string ListButtonFillColor { get; set; }

        public string ClockLargeColor { get; set; }

        [Display(Name = nameof(WebAppText.ZTUserInterfaceStyleParameterViewModel_ListButtonTextColor_Display), ResourceType = typeof(WebAppText))]
        public string ListButtonTextColor { get; set; }

        [Display(Name = nameof(WebAppText.ZTUserInterfaceStyleParameterViewModel_ThirdColor_Display), ResourceType = typeof(WebAppText))]
        public string ThirdColor { get; set; }

        [Display(Name = nameof(WebAppText.ZTUserInterfaceStyleParameterViewModel_IconCollection_Display), ResourceType = typeof(WebAppText))]
        public EnumIconCollectionTypes IconCollection { get; set; }

        [Display(Name = nameof(WebAppText.ZTUserInterfaceStyleParameterViewModel_AnalogClockEnabled_Display), ResourceType = typeof(WebAppText))]
        public bool AnalogClockEnabled { get; set; }

        [Display(Name = nameof(WebAppText.ZTUserInterfaceStyleParameterViewModel_ColorSourceDescription_Display), ResourceType = typeof(WebAppText))]
        public string ColorSourceDescription { get; set; }

        /// <summary>
        /// Not built in this class. CreateViewModel stores the caller's list as given, so a null
        /// argument leaves it null.
        /// </summary>
        public ICollection<SelectListItem> IconCollectionDropDownItems { get; set; }

        public static ZTUserInterfaceStyleParameterViewModel CreateViewModel(UserInterfaceStyleParameterModel model, ICollection<SelectListItem> iconCollectionDropDownItems)
        {
            // A null model gives null colour strings and default enum and flag values, and the
            // drop-down is still attached.
            var viewModel = model == null
                ? new ZTUserInterfaceStyleParameterViewModel()
                : MapConfigWebApp.GetMapper().Map<UserInterfaceStyleParameterModel, ZTUserInterfaceStyleParameterViewModel>(model);
            // Unlike in ZTHardwareParameterViewModel, the list is taken from the caller rather
            // than derived from IconCollection.
            viewModel.IconCollectionDropDownItems = iconCollectionDropDownItems;
            return viewModel;
        }
    }
}
