/*
 * One custom CA certificate file on the overview page, shown by its file name; its other fields
 * come from StandardViewModel.
 */
using System.ComponentModel.DataAnnotations;
using LORVENIA.Devicecontroller.WebApp.Resources;

namespace LORVENIA.Devicecontroller.WebApp.Models
{
    public class CACertificateFileViewModel : StandardViewModel
    {
        [Display(Name = nameof(WebAppText.CACertificatesFileViewModel_FileName_Display), ResourceType = typeof(WebAppText))]
        public string FileName { get; set; }
    }
}
