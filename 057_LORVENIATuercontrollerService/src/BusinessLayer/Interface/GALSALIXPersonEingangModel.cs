/*
 * Links one GALSALIX person to one Eingang by their two Guids.
 */
using LORVENIA.Interfaces.BusinessLayer.Interfaces.Models;

namespace LORVENIA.Tuercontroller.Service.BusinessLayer.Interface
{
    public class GALSALIXPersonEingangModel : StandardModel
    {
        public Guid GALSALIXPersonId { get; set; }
        public Guid EingangId { get; set; }
    }
}
