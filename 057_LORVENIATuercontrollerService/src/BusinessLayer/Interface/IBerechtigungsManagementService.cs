/*
 * Manages person records by id, moves transponder data in and out as a string through Import and
 * Export, and lists the entrances of the standard controller profile.
 */
using LORVENIA.Interfaces.BusinessLayer.Interfaces.Berechtigungen.Models;

namespace LORVENIA.Tuercontroller.Service.BusinessLayer.Interface
{
    public interface IBerechtigungsManagementService
    {
        GALSALIXPersonModel Get(Guid id);
        List<GALSALIXPersonModel> GetAll();

        void Add(GALSALIXPersonModel galsalixPerson);
        void Edit(GALSALIXPersonModel galsalixPerson);
        void Delete(Guid id);

        void Import(string transponderFile);
        string Export();

        EingangModel[] GetAllEingaengeForStandardProfilTuerController();

        void UpdateBerechtigungsProfil();
    }
}
