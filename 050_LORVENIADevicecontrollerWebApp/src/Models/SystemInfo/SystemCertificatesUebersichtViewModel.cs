/*
 * Holds the certificate list of the About page. The list is cut to the first FirstCount entries
 * unless ShowAll is set, while Count keeps the full number.
 */
using System.ComponentModel.DataAnnotations;
using System.Linq;
using LORVENIA.Devicecontroller.WebApp.Resources;

namespace LORVENIA.Devicecontroller.WebApp.Models.SystemInfo
{
    /// <summary>
    /// The installed system certificates: the first ones, or all of them.
    /// </summary>
    public class SystemCertificatesUebersichtViewModel
    {
        public const int FirstCount = 10;

        public string[] Certificates { get; set; } = new string[0];

        [Display(Name = nameof(WebAppText.SystemCertificatesUebersichtViewModel_ShowAll_Display), ResourceType = typeof(WebAppText))]
        public bool ShowAll { get; set; }

        public int Count { get; set; }

        public static SystemCertificatesUebersichtViewModel Create()
        {
            return new SystemCertificatesUebersichtViewModel();
        }

        public static SystemCertificatesUebersichtViewModel CreateFromModel(string[] certificates, bool showAll)
        {
            // A null certificate array is treated as empty, giving no entries and Count 0.
            var all = certificates ?? new string[0];
            // Take keeps the first FirstCount entries. 25 certificates without showAll give the
            // first 10 with Count 25. Fewer than ten are kept whole.
            return new SystemCertificatesUebersichtViewModel
            {
                Certificates = showAll ? all : all.Take(FirstCount).ToArray(),
                ShowAll = showAll,
                Count = all.Length
            };
        }
    }
}
