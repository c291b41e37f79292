/*
 * Holds a GALSALIX person's names and transponder values, plus that person's Eingang links as a
 * list, which stays null until it is set.
 */
using LORVENIA.Interfaces.BusinessLayer.Interfaces.Models;

namespace LORVENIA.Tuercontroller.Service.BusinessLayer.Interface
{
    public class GALSALIXPersonModel : StandardModel
    {
        public string Vorname { get;  set; }
        public string Nachname { get;  set; }
        public string TransponderCodierung { get;  set; }
        public string TransponderAufdruck { get;  set; }
        public List<GALSALIXPersonEingangModel> Eingaenge { get; set; }
    }
}
