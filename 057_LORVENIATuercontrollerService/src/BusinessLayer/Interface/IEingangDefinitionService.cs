/*
 * Reads entrance definitions, either all at once or one by id.
 */
namespace LORVENIA.Tuercontroller.Service.BusinessLayer.Interface
{
    public interface IEingangDefinitionService
    {
        EingangDefinition[] GetAll();
        EingangDefinition Get(Guid idEingangDefinition);

    }
}
