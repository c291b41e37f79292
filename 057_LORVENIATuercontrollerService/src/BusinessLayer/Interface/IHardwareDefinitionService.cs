/*
 * Reads hardware definitions, either one by id or all at once.
 */
namespace LORVENIA.Tuercontroller.Service.BusinessLayer.Interface
{
    public interface IHardwareDefinitionService
    {
        HardwareDefinition Get(Guid idHardwareDefinition);
        HardwareDefinition[] GetAll();
    }
}
