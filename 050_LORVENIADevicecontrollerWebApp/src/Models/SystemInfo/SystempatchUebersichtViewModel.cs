/*
 * Holds the patch list of the About page, cut to the last LatestCount entries unless ShowAll is
 * set. It also keeps the full count and the system image version.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.Linq;
using LORVENIA.Devicecontroller.WebApp.Resources;

namespace LORVENIA.Devicecontroller.WebApp.Models.SystemInfo
{
    /// <summary>
    /// The installed system patches: the latest ones, or all of them.
    /// </summary>
    public class SystempatchUebersichtViewModel
    {
        public const int LatestCount = 10;

        public string[] Systempatches { get; set; } = new string[0];

        public Version SystemImageVersion { get; set; }

        [Display(Name = nameof(WebAppText.SystempatchUebersichtViewModel_ShowAll_Display), ResourceType = typeof(WebAppText))]
        public bool ShowAll { get; set; }

        public int Count { get; set; }

        public static SystempatchUebersichtViewModel Create()
        {
            return new SystempatchUebersichtViewModel();
        }

        public static SystempatchUebersichtViewModel CreateFromModel(string[] systempatches, Version systemImageVersion, bool showAll)
        {
            // A null patch array is treated as empty, giving no entries and Count 0.
            var all = systempatches ?? new string[0];
            // TakeLast keeps the final LatestCount entries, so the end of the array counts as
            // latest. 14 patches without showAll leave entries 4 through 13, with Count 14. Fewer
            // than ten stay whole.
            return new SystempatchUebersichtViewModel
            {
                Systempatches = showAll ? all : all.TakeLast(LatestCount).ToArray(),
                SystemImageVersion = systemImageVersion,
                ShowAll = showAll,
                Count = all.Length
            };
        }
    }
}
