/*
 * Reads device definitions, either all at once or one by id.
 */
namespace LORVENIA.Tuercontroller.Service.BusinessLayer.Interface
{
    public interface IGeraeteDefinitionService
    {
        GeraeteDefinition[] GetAll();
        GeraeteDefinition Get(Guid idGeraeteDefinition);
    }
}
