/*
 * Holds one entrance parameter for editing: which entrance and definition it belongs to, its
 * number, and whether it can be switched. It also keeps its current on/off state and integer value
 * beside their standard counterparts, and the type of that value.
 */
using System;
using System.ComponentModel.DataAnnotations;
using LORVENIA.Devicecontroller.WebApp.Resources;
using LORVENIA.Tuercontroller.Service.BusinessLayer.Interface;

namespace LORVENIA.Devicecontroller.WebApp.Models
{
    /// <summary>
    /// One parameter of an entrance (e.g. door monitoring time), on or off, with its value.
    /// </summary>
    public class HardwareEingaengeParameterViewModel : StandardViewModel
    {
        public Guid RefIdEingang { get; set; }

        public Guid RefIdParameterDefinition { get; set; }

        public EnumEingangParameter Nr { get; set; }

        [Display(Name = nameof(WebAppText.HardwareEingaengeParameterViewModel_Name_Display), ResourceType = typeof(WebAppText))]
        public string Name { get; set; }

        [Display(Name = nameof(WebAppText.HardwareEingaengeParameterViewModel_IsActive_Display), ResourceType = typeof(WebAppText))]
        public bool IsActive { get; set; }

        public bool IsActivable { get; set; }

        public bool IsActiveStandard { get; set; }

        /// <summary>
        /// Describes how Value is to be read; the value itself is always stored as an int.
        /// </summary>
        public EnumValueTyp ValueTyp { get; set; }

        [Display(Name = nameof(WebAppText.HardwareEingaengeParameterViewModel_Value_Display), ResourceType = typeof(WebAppText))]
        public int Value { get; set; }

        public int ValueStandard { get; set; }
    }
}
