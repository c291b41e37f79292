/*
 * Returns every port action definition as one array.
 */
namespace LORVENIA.Tuercontroller.Service.BusinessLayer.Interface
{
    public interface IPortaktionDefinitionService
    {
        PortaktionDefinition[] GetAll();
    }
}
