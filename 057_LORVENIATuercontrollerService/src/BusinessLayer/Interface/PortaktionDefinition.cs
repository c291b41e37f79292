/*
 * Names a port action and gives its EnumPortAktionTyp number.
 */
using LORVENIA.Interfaces.BusinessLayer.Interfaces.Models;

namespace LORVENIA.Tuercontroller.Service.BusinessLayer.Interface
{
    public class PortaktionDefinition : StandardModel
    {
        public string Name { get; set; }

        public EnumPortAktionTyp Nr { get; set; }
    }
}
