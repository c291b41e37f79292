/*
 * Holds the outcome of the last automatic update run, when it ran and whether it succeeded, mapped
 * from FirmwareUpdateStateModel by the settings overview.
 */
using System;
using System.ComponentModel.DataAnnotations;
using LORVENIA.Devicecontroller.WebApp.Resources;

namespace LORVENIA.Devicecontroller.WebApp.Models
{
    public class FirmwareUpdateStateViewModel : StandardViewModel
    {
        [Display(Name = nameof(WebAppText.FirmwareUpdateStateViewModel_LastExecute_Display), ResourceType = typeof(WebAppText))]
        public DateTimeOffset LastExecute { get; set; }

        [Display(Name = nameof(WebAppText.FirmwareUpdateStateViewModel_Success_Display), ResourceType = typeof(WebAppText))]
        public bool Success { get; set; }
    }
}
