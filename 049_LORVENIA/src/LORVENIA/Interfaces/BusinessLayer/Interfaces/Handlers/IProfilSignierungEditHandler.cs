/*
 * Declares editing a ProfilSignierungModel: the edited model goes in, and a model of the same type
 * comes back.
 */
using LORVENIA.Interfaces.BusinessLayer.Interfaces.Models;

namespace LORVENIA.Interfaces.BusinessLayer.Interfaces.Handlers
{
    public interface IProfilSignierungEditHandler
    {
        ProfilSignierungModel Edit(ProfilSignierungModel editProfilSignierungModel);
    }
}
