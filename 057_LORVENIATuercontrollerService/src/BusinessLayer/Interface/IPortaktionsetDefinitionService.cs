/*
 * Returns the port action set definitions for one entrance definition id.
 */
namespace LORVENIA.Tuercontroller.Service.BusinessLayer.Interface
{
    public interface IPortaktionsetDefinitionService
    {
        PortaktionsetDefinition[] GetAllForEingangDefinition(Guid refIdEingangDefinition);
    }
}
