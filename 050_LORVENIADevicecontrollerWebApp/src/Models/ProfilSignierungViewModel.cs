/*
 * Holds how a profile signature is checked for one scope, together with the current key, when and
 * from where it was last updated, and an optional uploaded key file. GetFileContent reads an
 * upload as text. CreateSignierungModes builds the three-entry mode drop-down, whose values are
 * the enum's integer codes written as strings.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.IO;
using System.Linq;
using LORVENIA.Devicecontroller.WebApp.Resources;
using LORVENIA.Interfaces.BusinessLayer.Interfaces.Enums;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Mvc.Rendering;

namespace LORVENIA.Devicecontroller.WebApp.Models
{
    /// <summary>
    /// How the signature of a profile (door-controller or time-terminal scope) is checked: not at all,
    /// with the key of the management server, or with an uploaded public key.
    /// </summary>
    public class ProfilSignierungViewModel : StandardViewModel
    {
        [Display(Name = nameof(WebAppText.ProfilSignierungViewModel_Key_Display), ResourceType = typeof(WebAppText))]
        public string Key { get; set; }

        [Display(Name = nameof(WebAppText.ProfilSignierungViewModel_Mode_Display), ResourceType = typeof(WebAppText))]
        public ProfilSignierungModeEnum Mode { get; set; }

        [Display(Name = nameof(WebAppText.ProfilSignierungViewModel_LastKeyUpdate_Display), ResourceType = typeof(WebAppText))]
        public DateTimeOffset LastKeyUpdate { get; set; }

        [Display(Name = nameof(WebAppText.ProfilSignierungViewModel_LastKeySource_Display), ResourceType = typeof(WebAppText))]
        public string LastKeySource { get; set; }

        public ProfilSignierungScopeEnum Scope { get; set; }

        public bool IsKeyUsed { get; set; }

        [DataType(DataType.Upload)]
        public IFormFile RsaKeyFile { get; set; }

        public IEnumerable<SelectListItem> SignierungModes { get; set; } = new List<SelectListItem>();

        /// <summary>
        /// The uploaded key file as text (a PEM or XML public key).
        /// </summary>
        public static string GetFileContent(IFormFile file)
        {
            // file must not be null. The using declaration disposes the reader when the method
            // ends, and the whole file is read into one string at once.
            using var reader = new StreamReader(file.OpenReadStream());
            return reader.ReadToEnd();
        }

        public static IEnumerable<SelectListItem> CreateSignierungModes(ProfilSignierungModeEnum selected)
        {
            // The order here is the order of the drop-down. Each entry's value is the enum's
            // integer written as text, and only the entry equal to selected is marked as selected.
            return new[]
            {
                (ProfilSignierungModeEnum.Disabled, WebAppText.ProfilSignierungModeViewModel_Mode_Disabled_Display),
                (ProfilSignierungModeEnum.Automatic, WebAppText.ProfilSignierungModeViewModel_Mode_Automatic_Display),
                (ProfilSignierungModeEnum.Manual, WebAppText.ProfilSignierungModeViewModel_Mode_Manual_Display)
            }.Select(m => new SelectListItem(m.Item2, ((int)m.Item1).ToString(), m.Item1 == selected)).ToList();
        }
    }
}
