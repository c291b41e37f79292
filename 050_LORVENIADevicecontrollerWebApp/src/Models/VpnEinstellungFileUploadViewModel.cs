/*
 * Form model for a VPN file upload: the posted file plus the list of extensions handed to the
 * page.
 */
using System.ComponentModel.DataAnnotations;
using LORVENIA.Devicecontroller.WebApp.Resources;
using Microsoft.AspNetCore.Http;

namespace LORVENIA.Devicecontroller.WebApp.Models
{
    public class VpnEinstellungFileUploadViewModel
    {
        [DataType(DataType.Upload)]
        [Display(Name = nameof(WebAppText.VpnEinstellungFileUploadViewModel_Datei_Display), ResourceType = typeof(WebAppText))]
        public IFormFile FileContent { get; set; }

        /// <summary>
        /// The file extensions the upload accepts (".ovpn", ".zip").
        /// </summary>
        public string[] AllowedFileExtensions { get; set; } = new string[0];

        public static VpnEinstellungFileUploadViewModel CreateFromModel(string[] allowedFileExtensions)
        {
            // A null argument becomes an empty array, so after this factory, as after the default
            // initializer, AllowedFileExtensions is not null.
            return new VpnEinstellungFileUploadViewModel { AllowedFileExtensions = allowedFileExtensions ?? new string[0] };
        }
    }
}
