/*
 * Describes a Geraet definition. It holds a name, the type and Nr enums, a HardwareDefinition
 * Guid, a sort order, a standard address string, and a nullable flag for whether the address is
 * fixed.
 */
using LORVENIA.Interfaces.BusinessLayer.Interfaces.Models;

namespace LORVENIA.Tuercontroller.Service.BusinessLayer.Interface
{
    public class GeraeteDefinition : StandardModel
    {
        public string Name { get; set; }

        public EnumGeraeteTyp GeraeteTyp { get; set; }

        public EnumGeraeteDefinition Nr { get; set; }

        public Guid RefIdHardwareDefinition { get; set; }

        public int Sortierung { get; set; }

        public String StandardAdresse { get; set; }

        public Boolean? IstAdresseFest { get; set; }
    }
}
