using System.ComponentModel.DataAnnotations;
using LORVENIA.Devicecontroller.WebApp.Resources;
using Microsoft.AspNetCore.Http;

namespace LORVENIA.Devicecontroller.WebApp.Models
{
    /// <summary>
    /// The company logo shown on the time terminal: upload a new one, or delete the uploaded one.
    /// </summary>
    public class FirmenLogoUpdateViewModel
    {
        [DataType(DataType.Upload)]
        [Display(Name = nameof(WebAppText.FirmenLogoUpdateViewModel_File_Display), ResourceType = typeof(WebAppText))]
        public IFormFile File { get; set; }

        public bool ExistsUploadedFile { get; set; }
    }
}
