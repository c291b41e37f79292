/*
 * Names one precondition for a factory default reset and records whether it is met.
 */
namespace LORVENIA.Interfaces.BusinessLayer.Interfaces.Models
{
    public class FactoryDefaultResetPreconditionModel : StandardModel
    {
        public string? Name { get; set; }
        public bool IsConditionComplied { get; set; }
    }
}
