/*
 * Reads entrance port action definitions by id, all at once, or filtered by one entrance
 * definition id.
 */
namespace LORVENIA.Tuercontroller.Service.BusinessLayer.Interface
{
    public interface IEingangPortAktionDefinitionService
    {
        EingangPortAktionDefinition Get(Guid idEingangPortAktionDefinition);
        EingangPortAktionDefinition[] GetAll();
        EingangPortAktionDefinition[] GetAllForEingangDefinition(Guid refIdEingangDefinition);
    }
}
