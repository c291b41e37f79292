/*
 * Declares nameserver entries tied to a network interface: list them, find one by address and
 * interface or the first for an interface (both lookups may return null), add, edit, delete and
 * factory reset. DeleteAll takes an optional interface name.
 */
using LORVENIA.Interfaces.BusinessLayer.Interfaces.Models;

namespace LORVENIA.Interfaces.BusinessLayer.Interfaces
{
    public interface INameserverService
    {
        bool FactoryReset();
        NameserverModel[] GetAll();
        NameserverModel? Get(string dns, string interfaceName);
        NameserverModel? GetFirst(string interfaceName);
        NameserverModel Add(NameserverModel dns);
        NameserverModel Edit(NameserverModel dns);
        void Delete(NameserverModel dnsModel);
        void DeleteAll(string? interfaceName = null);
    }
}
