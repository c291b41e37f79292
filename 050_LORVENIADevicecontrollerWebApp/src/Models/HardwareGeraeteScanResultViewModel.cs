using System;
using System.ComponentModel.DataAnnotations;
using LORVENIA.Devicecontroller.WebApp.Resources;

namespace LORVENIA.Devicecontroller.WebApp.Models
{
    /// <summary>
    /// A bus address at which the scan found a device of a hardware definition.
    /// </summary>
    public class HardwareGeraeteScanResultViewModel
    {
        [Display(Name = nameof(WebAppText.HardwareGeraeteScanResultViewModel_Adresse_Display), ResourceType = typeof(WebAppText))]
        public string Adresse { get; set; }

        public Guid RefIdHardwareDefinition { get; set; }

        [Display(Name = nameof(WebAppText.HardwareGeraeteScanResultViewModel_RefNameHardwareDefinition_Display), ResourceType = typeof(WebAppText))]
        public string RefNameHardwareDefinition { get; set; }
    }
}
