/*
 * Describes an Eingang definition by Name, an enum Nr and a BL_Type string, and lists the
 * EingangPortAktionDefinition entries belonging to it.
 */
using LORVENIA.Interfaces.BusinessLayer.Interfaces.Models;

namespace LORVENIA.Tuercontroller.Service.BusinessLayer.Interface
{
    public class EingangDefinition : StandardModel
    {
        public string Name { get; set; }

        public EnumEingangDefinition Nr { get; set; }

        public string BL_Type { get; set; }

        public EingangPortAktionDefinition[] EingangPortaktionDefinitionen { get; set; }
    }
}
