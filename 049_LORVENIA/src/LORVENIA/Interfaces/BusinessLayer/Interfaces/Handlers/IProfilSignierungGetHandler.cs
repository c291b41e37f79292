/*
 * Declares reads of ProfilSignierungModel. GetAll returns an array of them, and GetByScope returns
 * a single model chosen by a ProfilSignierungScopeEnum value.
 */
using LORVENIA.Interfaces.BusinessLayer.Interfaces.Enums;
using LORVENIA.Interfaces.BusinessLayer.Interfaces.Models;

namespace LORVENIA.Interfaces.BusinessLayer.Interfaces.Handlers
{
    public interface IProfilSignierungGetHandler
    {
        ProfilSignierungModel[] GetAll();

        ProfilSignierungModel GetByScope(ProfilSignierungScopeEnum profilSignierungScope);
    }
}
