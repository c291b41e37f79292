/*
 * Groups EingangPortaktion definitions into a named, numbered set for one Eingang definition by
 * listing their Guids in an array.
 */
using LORVENIA.Interfaces.BusinessLayer.Interfaces.Models;

namespace LORVENIA.Tuercontroller.Service.BusinessLayer.Interface
{
    public class PortaktionsetDefinition : StandardModel
    {
        public Guid RefIdEingangDefinition { get; set; }

        public string Name { get; set; }

        public int Nr { get; set; }

        public Guid[] RefIdEingangPortaktionDefinitionen { get; set; }
    }
}
