/*
 * Declares the Dordalix settings service: reading and editing its settings model, and keeping an
 * AES key that can be read (the result may be null), saved, deleted or reset to its factory file.
 */
using LORVENIA.Interfaces.BusinessLayer.Interfaces.Models;

namespace LORVENIA.Interfaces.BusinessLayer.Interfaces
{
    public interface IDordalixService
    {
        bool FactoryResetAeskeyFile();
        string? GetAesKey();
        void SaveAesKey(string aesKey);
        void DeleteAesKey();
        DordalixEinstellungenModel GetEinstellungen();
        DordalixEinstellungenModel EditEinstellungen(DordalixEinstellungenModel dordalixEinstellungenModel);
    }
}
