/*
 * Holds the single schema version shown in the ZT section of the About page. It does not derive
 * from StandardViewModel, so it has no id or change stamp.
 */
using System.ComponentModel.DataAnnotations;
using LORVENIA.Devicecontroller.WebApp.Resources;

namespace LORVENIA.Devicecontroller.WebApp.Models.SystemInfo
{
    public class ZTSystemInfoViewModel
    {
        [Display(Name = nameof(WebAppText.ZTSystemInfoViewModel_ZEprofilSchemaVersion_Display), ResourceType = typeof(WebAppText))]
        public string ZEProfilSchemaVersion { get; set; }
    }
}
