/*
 * Turns the device's DNS servers into a list for display, and a null input gives an empty list.
 * Entries are sorted by Position in ascending order, so positions 2, 0, 1 come out as 0, 1, 2, and
 * equal positions keep their input order. Each entry is then mapped through
 * NameserverViewModel.Create.
 */
using System.Linq;
using LORVENIA.Interfaces.BusinessLayer.Interfaces.Models;

namespace LORVENIA.Devicecontroller.WebApp.Models
{
    public class NameserverUebersichtViewModel
    {
        public NameserverViewModel[] Nameservers { get; set; } = new NameserverViewModel[0];

        public static NameserverUebersichtViewModel Create()
        {
            return new NameserverUebersichtViewModel();
        }

        public static NameserverUebersichtViewModel Create(NameserverModel[] models)
        {
            return new NameserverUebersichtViewModel
            {
                Nameservers = (models ?? new NameserverModel[0]).OrderBy(m => m.Position).Select(NameserverViewModel.Create).ToArray()
            };
        }
    }
}
