/*
 * Declares lookups of mobile country and network code entries: by id, by the pair of country and
 * network codes, or all of them.
 */
using LORVENIA.Interfaces.BusinessLayer.Interfaces.Models;

namespace LORVENIA.Interfaces.BusinessLayer.Interfaces
{
    public interface IMobilfunkMccMncService
    {
        MobilfunkMccMncModel Get(Guid mccMncModelId);
        MobilfunkMccMncModel GetByCode(string mobileCountryCode, string mobileNetworkCode);
        MobilfunkMccMncModel[] GetAll();
    }
}
