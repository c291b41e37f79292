using System.ComponentModel.DataAnnotations;
using LORVENIA.Devicecontroller.WebApp.Resources;
using Microsoft.AspNetCore.Http;

namespace LORVENIA.Devicecontroller.WebApp.Models
{
    /// <summary>
    /// The transponder file to import (the text format BerechtigungsManagement/GetExportFile writes).
    /// </summary>
    public class TransponderImportViewModel
    {
        [DataType(DataType.Upload)]
        [Display(Name = nameof(WebAppText.TransponderImportViewModel_File_Display), ResourceType = typeof(WebAppText))]
        public IFormFile File { get; set; }
    }
}
