/*
 * The form for uploading one CA certificate file. Create sets the file extension the form offers.
 */
using System.ComponentModel.DataAnnotations;
using LORVENIA.Devicecontroller.WebApp.Resources;
using Microsoft.AspNetCore.Http;

namespace LORVENIA.Devicecontroller.WebApp.Models
{
    public class CACertificateFileUploadViewModel
    {
        /// <summary>
        /// Bound from the multipart form. It is null when no file was chosen. DataType.Upload
        /// renders it as a file input.
        /// </summary>
        [DataType(DataType.Upload)]
        [Display(Name = nameof(WebAppText.CACertificateFileUploadViewModel_Datei_Display), ResourceType = typeof(WebAppText))]
        public IFormFile FileContent { get; set; }

        /// <summary>
        /// The file extension the upload accepts, e.g. ".crt".
        /// </summary>
        public string FileExtension { get; set; }

        public static CACertificateFileUploadViewModel Create(string fileExtension)
        {
            return new CACertificateFileUploadViewModel { FileExtension = fileExtension };
        }
    }
}
