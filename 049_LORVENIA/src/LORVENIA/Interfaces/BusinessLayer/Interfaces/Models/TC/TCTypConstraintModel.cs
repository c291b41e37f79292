/*
 * Limits for a TC type: maximum devices, bus count and maximum entrances.
 */
namespace LORVENIA.Interfaces.BusinessLayer.Interfaces.Models.TC
{
    public class TCTypConstraintModel
    {
        public int MaxAnzahlGeraete { get; set; }
        public int AnzahlBusse { get; set; }
        public int MaxAnzahlEingaenge { get; set; }
    }
}
